/*
 * Runs the configuration window that loads credential-provider settings from HKLM into the
 * controls, lets the user edit them, and writes them back under the same key. frmMain_Load first
 * fills every combo with defaults, then reads the registry when the key exists or applies default
 * values when it does not, and attaches change tracking only afterwards so that loading does not
 * count as an edit. SaveSettings validates the input, then WriteRegistryItems writes every value
 * into one opened key and hands that key to the logging, proxy and NFC savers; OK, Apply and
 * Export all go through this path. Import fills the controls from a property file without writing
 * anything, while Export saves first and then copies the current values to a file. NFC reader
 * edits stay pending in two fields until the next save applies them or Cancel discards them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DalveVan.Crypto;
using DalveVan.SyleLio;
using System.Web;

namespace InstallationApp
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Holds the master passcode exactly as it will be stored: NoPasscode, a value built by
        /// SetMasterByPassCode, or a stored value passed through unchanged. The text box shows only
        /// an enabled or disabled status, so this field is what gets written to the registry and to
        /// the export file.
        /// </summary>
        private string _hashPassCode = PartnerUserPassword.NoPasscode;
        /// <summary>
        /// Server endpoint aliases offered in combBoxServerEndpoint. LoadServerEndPoint selects
        /// among them by matching text without regard to case.
        /// </summary>
        public const string ListBoxProd = "mfa";
        public const string ListBoxSandbox = "mfa-sandbox";
        /// <summary>
        /// Display texts of the proxy type combo. The codes actually stored are ProxyTypeNone,
        /// ProxyTypeManual and ProxyTypeAuto below.
        /// </summary>
        private const string ListBoxProxyTypeNone = "None";
        private const string ListBoxProxyTypeManual = "Manual";
        private const string ListBoxProxyTypeAuto = "Auto";
        /// <summary>
        /// Offline policy labels. LoadOffLineAuth pairs "Require Offline MFA" with
        /// OfflineOptionOffline2Fa "0", "Not Allowed" with OfflineOption2Fa "1", and "Username and
        /// Password Only" with OfflineOption1Fa "2".
        /// </summary>
        public const string ListBoxRevert = "Username and Password Only";
        public const string ListBoxRequire = "Not Allowed";
        public const string ListBoxOffline = "Require Offline MFA";
        /// <summary>
        /// MFA policy labels. Load2FaPolicy pairs them with OnlineOption2Fa "0" (all users),
        /// OnlineOption1FaNoSpUser "1" and OnlineOption1FaSpUserNoDevice "2".
        /// </summary>
        public const string ListBoxAnyUser = "All users logging on";
        public const string ListBoxUsersWithSpAccount = "Only users with PelreZa account";
        public const string ListBoxUsersWithSpAccountAndDevices = "Only users with PelreZa account and token";
        /// <summary>
        /// Each display label in this block has a matching *Val code, and the code is what
        /// SaveSettings writes as AutoAuthMethod. ListBoxNoneVal is empty, so an empty stored value
        /// selects "None" when it is loaded.
        /// </summary>
        public const string ListBoxNone = "None";
        public const string ListBoxNoneVal = "";
        public const string ListBoxPushSms = "Push Prompt to SMS";
        public const string ListBoxPushSmsVal = "pushsms";
        public const string ListBoxPushApp = "Push Prompt to Mobile App";
        public const string ListBoxPushAppVal = "pushapp";
        public const string ListBoxPushVoice = "Push Prompt to Call Phone";
        public const string ListBoxPushVoiceVal = "pushvoice";
        public const string ListBoxPrompt = "Prompt for login method";
        public const string ListBoxPromptVal = "prompt";
        public const string ListBoxSecurityKey = "Prompt For Fido security key";
        public const string ListBoxSecurityKeyVal = "securitykey";
        /// <summary>
        /// Connection timeout choices in seconds. LoadConnectionTimeOutCombBox lists them from 5 to
        /// 10, and WriteRegistryItems falls back to ListBox10 when the timeout text is empty.
        /// </summary>
        public const string ListBox10 = "10";
        public const string ListBox9 = "9";
        public const string ListBox8 = "8";
        public const string ListBox7 = "7";
        public const string ListBox6 = "6";
        public const string ListBox5 = "5";
        public const string ErrorCaptionBadEndpoint = "Verify Server Endpoint";
        /// <summary>
        /// Registry value names under the credential-provider key. The import/export property file
        /// uses the same names as its keys, so a name change affects both the registry and files.
        /// </summary>
        public const string SyleLioKeyAuthServerUrl = "AuthServerURL";
        public const string SyleLioKeyAuthServerToken = "AuthServerToken";
        public const string SyleLioKeyAuthServerKey = "AuthServerKey";
        public const string SyleLioKeyConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";
        public const string SyleLioKeyBypassCode = "BypassCode";
        public const string SyleLioKeyDefaultDomain = "DefaultDomain";
        public const string SyleLioKeyAllowOffLineAuth = "AllowOffLineAuth";
        public const string SyleLioKeyAllowOtp = "AllowOtp";
        public const string SyleLioKeyAllowSms = "AllowSMS";
        public const string SyleLioKeyAllowEmail = "AllowEmail";
        public const string SyleLioKeyAllowCall = "AllowCall";
        public const string SyleLioKeyAllowPushSms = "AllowPushSMS";
        public const string SyleLioKeyAllowPushApp = "AllowPushApp";
        public const string SyleLioKeyAllowPushVoice = "AllowPushVoice";
        public const string SyleLioKeyAutoAuthMethod = "AutoAuthMethod";
        public const string SyleLioKeyPushAppName = "PushAppName";
        public const string SyleLioKeyPushReason = "PushReason";
        public const string SyleLioKeyOnlySecureWindowsLogin = "OnlySecureWindowsLogin";
        public const string SyleLioKeyAllowUserToChangePassword = "AllowUserToChangePassword";
        public const string SyleLioKeyForceLocalAuthenitcation = "ForceLocalAuth";
        public const string SyleLioKeyAllowPasswordless = "AllowFido2Passwordless";
        public const string SyleLioKeyAllowSecurityKey = "AllowFido2SecurityKey";
        public const string SyleLioKeyAllowOfflineFido2 = "AllowOfflineFido2";
        public const string SyleLioKeyU2FAppId = "U2FAppId";
        public const string SyleLioKeyFido2Origin = "FIDO2Origin";
        /// <summary>
        /// Name of the signature property in export files. IsPassCodeCorrect also compares
        /// decrypted text against this same string, so it serves both as a key and as the expected
        /// plaintext.
        /// </summary>
        public const string SyleLioEncryptionSignature = "EncryptionSignature";
        public const string SyleLioSessionSeconds = "SessionSeconds";
        public const string SyleLioSfaFallBackOptions = "SFAFallbackOption";
        public const string SyleLioKeyAuthLoginLocation = "AuthLoginLocation";
        private const string SyleLioKeyProxyType = "ProxySetting";
        public const string SyleLioKeyTraceOn = "TraceOn";
        public const string SyleLioKeyTraceFilePath = "TraceFilePath";
        public const string SyleLioKeyLogLevel = "LogLevel";
        /// <summary>
        /// Log level values written to LogLevel. The ListBoxLogLevel* labels below hold identical
        /// strings, so SaveRegistryLoggingSettings can write an item's Text and still match what
        /// LoadLoggingLevelComboBox searches by Value.
        /// </summary>
        public const string LogLevelNone = "None";
        public const string LogLevelTrace = "Trace";
        public const string LogLevelInfo = "Info";
        public const string LogLevelWarning = "Warning";
        public const string LogLevelError = "Error";
        public const string SyleLioKeyLogFilenameBase = "LogFilenameBase";
        public const string SyleLioKeyLogFilenameExtension = "LogFilenameExtension";
        private const string SyleLioKeyProxyDomain = "ProxyDomain";
        private const string SyleLioKeyProxyPort = "ProxyPort";
        public const string ListBoxLogLevelNone = "None";
        public const string ListBoxLogLevelTrace = "Trace";
        public const string ListBoxLogLevelInfo = "Info";
        public const string ListBoxLogLevelWarning = "Warning";
        public const string ListBoxLogLevelError = "Error";
        /// <summary>
        /// Defaults used by LoadDefaultLoggingSettings when the key is absent, and as
        /// GetCredProvKeyString fallbacks when individual logging values are missing.
        /// </summary>
        public const string DefaultTracePath = @"C:\Windows\Temp";
        public const string DefaultLogLevel = LogLevelNone;
        public const string DefaultLogFilenameBase = "SPWLM";
        public const string DefaultLogFilenameExtension = "log";
        /// <summary>
        /// Proxy type codes stored in ProxySetting. Only ProxyTypeManual makes SaveProxySettings
        /// keep ProxyDomain and ProxyPort.
        /// </summary>
        private const string ProxyTypeNone = "0";
        private const string ProxyTypeManual = "1";
        private const string ProxyTypeAuto = "2";
        /// <summary>
        /// Stored codes for the MFA enforcement policy, saved under SFAFallbackOption.
        /// </summary>
        private const string OnlineOption2Fa = "0";
        private const string OnlineOption1FaNoSpUser = "1";
        private const string OnlineOption1FaSpUserNoDevice = "2";
        /// <summary>
        /// Items of comboBoxSecure. Index 0 is written as OnlySecureWindowsLogin "1" and index 1 as
        /// "0".
        /// </summary>
        private const string WindowsLoginLockOnly = "Login/Lock";
        private const string WindowsLoginLockUAC = "Login/Lock/UAC";
        /// <summary>
        /// Stored codes for AllowOffLineAuth.
        /// </summary>
        private const string OfflineOption2Fa = "1";
        private const string OfflineOptionOffline2Fa = "0";
        private const string OfflineOption1Fa = "2";
        /// <summary>
        /// Set by MarkAsChanged through the handlers that SetupChangeTracking attaches. It is
        /// cleared after loading and after a successful OK or Apply, and buttonCancel_Click asks
        /// before discarding changes while it is set.
        /// </summary>
        private bool _hasUnsavedChanges = false;
        /// <summary>
        /// The toast label and its hide timer are created once in InitializeToastNotification.
        /// ShowToastMessage returns early if the label is missing.
        /// </summary>
        private Label _toastLabel;
        private Timer _toastTimer;

        // NFC reader tracking for pending changes
        private System.Collections.Generic.List<string> pendingNfcReaders = null;
        /// <summary>
        /// Pending NFC state. When both are unset there is no change; isPendingClearNfcReaders true
        /// means the stored list will be deleted so that all readers are allowed; a non-null
        /// pendingNfcReaders means that list will be written. The edit and clear handlers keep at
        /// most one of the two active.
        /// </summary>
        private bool isPendingClearNfcReaders = false;

        /// <summary>
        /// The designer controls must exist before the toast label is added to them, so
        /// InitializeComponent runs first.
        /// </summary>
        public FrmMain(string[] args) {
            InitializeComponent();
            InitializeToastNotification();
        }

        /// <summary>
        /// Fixed Iv and Salt values that EncryptField and DecryptField pass to EncryptionHelper
        /// together with a user passcode.
        /// </summary>
        public const string Iv = "B426D3C61A6F36ACC163A23BFF80917D";
        public const string Salt = "FBD23A47F501508B";
        public static string SyleLioProductName = "PelreZa";
        public static string SyleLioSubProductName = "CredProv";
        /// <summary>
        /// Relative path under HKLM, used with OpenSubKey. CredProvKeyPath prefixes the hive name
        /// so that Registry.GetValue, which needs a full path, can read the same key.
        /// </summary>
        public static string CredProvSubKeyPath = @"SOFTWARE\" + SyleLioProductName + @"\" + SyleLioSubProductName;
        public static string CredProvKeyPath = Registry.LocalMachine.Name + @"\" + CredProvSubKeyPath;
        /// <summary>
        /// Set to 1 when OK closes the form and to 2 when Cancel does. It stays 0 if the form
        /// closes any other way.
        /// </summary>
        public int ResponseCode;
        public const string SyleLioV1CredentialProviderGuid = "{9BBB7665-A3FB-438d-80A2-CBD0FD295563}";
        public const string SyleLioV1CredentialProviderName = "PelreZaCredentialProvider";
        /// <summary>
        /// Written back unchanged as AuthLoginLocation on every save. ReadRegistry loads it,
        /// leaving it empty when the value is missing, and Import replaces it, using "0" when the
        /// file has none.
        /// </summary>
        private string _authLoginLocation = "0";
        private string _session = "0";

        #region CONTROL EVENT CODE
        /// <summary>
        /// Applied as MaxLength to the push name and reason boxes. MaxLength limits typing only, so
        /// longer values read from the registry or from a file are kept as they are.
        /// </summary>
        private const int MaxPushName = 20;
        private const int MaxPushReason = 20;

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Sets the labels, limits and combos, then loads either stored or default values. The
        /// order matters because ReadRegistry and the other loaders overwrite the defaults that are
        /// set first.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            labelBuildDate.Text = Util.GetBuildDateDisplay();
            labelCopyWrite.Text = $@"Copyright © PelreZa Corp. 2013-{DateTime.Now.Year}. All rights reserved.";
            textBoxPushAppName.MaxLength = MaxPushName;
            textBoxPushAppReason.MaxLength = MaxPushReason;

            // The combos are filled with defaults before any registry read, so each has items and
            // a selection even when the key is absent. Load2FaPolicy(OnlineOption2Fa) selects "All
            // users logging on", which is not its index 0.
            LoadOffLineAuth("");
            // "-1" matches no item value, so the combo falls back to index 0, the prompt option.
            // Passing "" here would select "None" instead.
            LoadInitialAuth("-1");
            Load2FaPolicy(OnlineOption2Fa);
            LoadLoggingLevelComboBox(LogLevelNone);
            // "1" selects index 0, Login/Lock.
            LoadSecureComboBox("1");

            // If there are stored values, load stored values into the forms, otherwise defaults will be assigned on the forms
            if (CredProvKeyPathExists())
            {
                listBoxLog.Items.Add(@"Reading registry settings.");
                // ReadRegistry re-runs the combo loaders with the stored values, replacing the
                // defaults just set.
                ReadRegistry();

                listBoxLog.Items.Add(@"Loading server endpoints.");
                LoadRegistryAuthenticationServerSettings();

                listBoxLog.Items.Add(@"Loading proxy settings.");
                LoadRegistryProxyConfiguration();

                listBoxLog.Items.Add(@"Loading logging settings.");
                LoadRegistryLoggingSettings();

                listBoxLog.Items.Add(@"Loading NFC readers configuration.");
                LoadNfcAllowedReaders();
            }
            else
            {
                listBoxLog.Items.Add(@"Registry has not been setup yet. Export disabled.");
                listBoxLog.Items.Add(@"Click the Save button to save the WLM settings.");
                this.buttonExport.Enabled = false;

                // With no key: an empty endpoint selects the first alias, an empty timeout selects
                // 5 seconds, the proxy type is None with empty fields, and the default log
                // settings apply.
                LoadDefaultAuthenticationServerSettings();
                LoadDefaultProxyConfiguration();
                LoadDefaultLoggingSettings();

                listBoxLog.Items.Add(@"Loading NFC readers configuration.");
                // The NFC display still loads here. Registry.GetValue returns null for a missing
                // key, and the null-or-empty check shows that as all readers allowed.
                LoadNfcAllowedReaders();
            }

            // Initialize change tracking after all loading is complete
            SetupChangeTracking();
            _hasUnsavedChanges = false;
        }

        /// <summary>
        /// Wired as the form's AcceptButton, so pressing Enter also runs this save-and-close path.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // SaveSettings catches its own errors and returns false. On false it has already
            // logged or shown the reason, so nothing else happens here and the form stays open.
            try
            {
                // Save settings and show success toast
                if (SaveSettings(false))
                {
                    ShowToastMessage("Settings saved successfully");
                    _hasUnsavedChanges = false;
                    
                    // Close after a short delay to show the toast
                    var closeTimer = new Timer { Interval = 1000 };
                    closeTimer.Tick += (s, args) =>
                    {
                        closeTimer.Stop();
                        closeTimer.Dispose();
                        DialogResult = DialogResult.OK;
                        ResponseCode = 1;
                        Close();
                    };
                    closeTimer.Start();
                }
            }
            catch (System.Exception ex)
            {
                listBoxLog.Items.Add(@"WLM settings were NOT saved. Error=" + ex.Message + @".");
                listBoxLog.Refresh();
                ShowToastMessage("Failed to save settings", isError: true);
            }
        }

        /// <summary>
        /// Wired as the form's CancelButton, so pressing Escape also runs this handler.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Check if there are unsaved changes
            if (_hasUnsavedChanges)
            {
                // Asks only when MarkAsChanged has run since loading or since the last successful
                // save. A value edited back to its old text still counts as a change.
                var result = MessageBox.Show(
                    "You have unsaved changes. Are you sure you want to exit without saving?",
                    "Unsaved Changes",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.No)
                {
                    return; // User chose to stay and continue working
                }
                
                // Reset pending changes before closing
                ResetPendingChanges();
            }

            // Nothing is written on cancel. Values already saved by Apply stay in the registry.
            DialogResult = DialogResult.Cancel;
            ResponseCode = 2;
            Close();
        }

        /// <summary>
        /// Rebuilds the auto push method combo from ListItem entries whose Value is the stored
        /// code, then selects the item whose Value equals key. Null becomes "" and therefore
        /// selects "None"; an unknown code such as "-1" selects index 0, the prompt option.
        /// </summary>
        private void LoadInitialAuth(string key)
        {
            comboBoxInitialAuthMethod.Items.Clear();
            var item = new System.Web.UI.WebControls.ListItem(FrmMain.ListBoxPrompt, FrmMain.ListBoxPromptVal);
            comboBoxInitialAuthMethod.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(FrmMain.ListBoxNone, FrmMain.ListBoxNoneVal);
            comboBoxInitialAuthMethod.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(FrmMain.ListBoxPushApp, FrmMain.ListBoxPushAppVal);
            comboBoxInitialAuthMethod.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(FrmMain.ListBoxPushVoice, FrmMain.ListBoxPushVoiceVal);
            comboBoxInitialAuthMethod.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(FrmMain.ListBoxPushSms, FrmMain.ListBoxPushSmsVal);
            comboBoxInitialAuthMethod.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(FrmMain.ListBoxSecurityKey, FrmMain.ListBoxSecurityKeyVal);
            comboBoxInitialAuthMethod.Items.Add(item);

            key = string.IsNullOrEmpty(key) ? "" : key;
            var index = FindCustomComboBoxItem(comboBoxInitialAuthMethod, key);
            var selectedIndex = index != -1 ? index : 0;
            comboBoxInitialAuthMethod.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Same rebuild pattern as LoadInitialAuth, except that an empty or null key skips the
        /// search and keeps index 0, "Require Offline MFA" with code "0". An unknown code also
        /// lands on index 0.
        /// </summary>
        private void LoadOffLineAuth(string key)
        {
            comboOffLineAuth.Items.Clear();
            var item = new System.Web.UI.WebControls.ListItem(ListBoxOffline, OfflineOptionOffline2Fa);
            comboOffLineAuth.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(ListBoxRequire, OfflineOption2Fa);
            comboOffLineAuth.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(ListBoxRevert, OfflineOption1Fa);
            comboOffLineAuth.Items.Add(item);

            var selectedIndex = 0;
            if (!string.IsNullOrEmpty(key))
            {
                var index = FindCustomComboBoxItem(comboOffLineAuth, key);
                selectedIndex = index != -1 ? index : 0;
            }

            comboOffLineAuth.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Rebuilds the MFA policy combo. Empty or unknown keys select index 0, the
        /// users-with-account option coded "1". For example, key "2" matches the third item and
        /// selects index 2.
        /// </summary>
        private void Load2FaPolicy(string key)
        {
            combo2FaPolicy.Items.Clear();
            var item = new System.Web.UI.WebControls.ListItem(ListBoxUsersWithSpAccount, OnlineOption1FaNoSpUser);
            combo2FaPolicy.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(ListBoxAnyUser, OnlineOption2Fa);
            combo2FaPolicy.Items.Add(item);
            
            item = new System.Web.UI.WebControls.ListItem(ListBoxUsersWithSpAccountAndDevices, OnlineOption1FaSpUserNoDevice);
            combo2FaPolicy.Items.Add(item);

            var selectedIndex = 0;
            if (!string.IsNullOrEmpty(key))
            {
                var index = FindCustomComboBoxItem(combo2FaPolicy, key);
                selectedIndex = index != -1 ? index : 0;
            }

            combo2FaPolicy.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Matches on the item's ToString, which for a System.Web ListItem is its Text. Used only
        /// for the timeout combo, whose items are built from text alone. The comparison is ordinal
        /// and case-sensitive, and the method returns -1 when nothing matches.
        /// </summary>
        private int FindComboBoxItem(ComboBox cbx, string key)
        {
            for (var i = 0; i < cbx.Items.Count; i++)
            {
                if (cbx.Items[i].ToString().Equals(key)) return i;
            }

            return -1;
        }

        /// <summary>
        /// Matches on ListItem.Value with case-sensitive Equals and returns the first match or -1.
        /// Every item must be a ListItem, or the cast throws.
        /// </summary>
        private int FindCustomComboBoxItem(ComboBox cbx, string key)
        {
            for (var i = 0; i < cbx.Items.Count; i++)
            {
                var item = ((System.Web.UI.WebControls.ListItem)cbx.Items[i]);
                if (item.Value.Equals(key))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Only the proxy check runs before a save. If it fails, it shows a message and the save is
        /// skipped.
        /// </summary>
        private bool IsValidAllSettings()
        {
            return IsValidProxyConfiguration();
        }

        /// <summary>
        /// Validates, normalises and writes every setting in one pass; preExport changes only the
        /// log text. It returns true only when WriteRegistryItems finished. Any exception it
        /// throws, including a registry permission error, is logged here and turned into false.
        /// </summary>
        private bool SaveSettings(bool preExport)
        {
            try
            {
                if (!IsValidAllSettings()) return false;

                // These SelectedItem casts rely on the combos having been filled by their Load*
                // methods, each of which always sets a selection.
                var autoAuthMethodItem = (System.Web.UI.WebControls.ListItem)comboBoxInitialAuthMethod.SelectedItem;
                var offlineItem = (System.Web.UI.WebControls.ListItem)comboOffLineAuth.SelectedItem;
                var onlineItem = (System.Web.UI.WebControls.ListItem)combo2FaPolicy.SelectedItem;

                textBoxFidoAppId.Text = textBoxFidoAppId.Text.TrimEnd('/');
                textBoxFido2Origin.Text = textBoxFido2Origin.Text.TrimEnd('/');

                // Validate auto push method vs FIDO settings
                if (!checkBoxAllowFidoSecurityKeys.Checked && autoAuthMethodItem.Value == ListBoxSecurityKeyVal)
                {
                    // This check runs before any registry write, so an invalid pairing leaves the
                    // stored settings untouched. The FIDO checkbox handler resets the combo only
                    // at the moment the box is unchecked, so choosing the security-key method
                    // afterwards reaches this check.
                    MessageBox.Show(
                        "Cannot set Auto Push Method to \"Prompt For Fido security key\" when \"Allow FIDO Security Keys\" is disabled.\n\nPlease either enable \"Allow FIDO Security Keys\" or select a different Auto Push Method.",
                        @"Invalid Configuration",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                listBoxLog.Items.Add(preExport ? @"Saving registry settings before Export..." : @"Writing registry settings...");
                listBoxLog.Refresh();

                // Flags are passed as "1" or "0". SessionSeconds is read from the registry and
                // written back unchanged, comboBoxSecure index 0 maps to "1", and the last
                // argument, allowPasswordless, is always "0".
                WriteRegistryItems(combBoxServerEndpoint.Text,
                    textBoxServerLoginName.Text,
                    textBoxServerLoginPassword.Text,
                    _hashPassCode,
                    offlineItem.Value,
                    comboBoxCommsTimeout.Text,
                    autoAuthMethodItem.Value,
                    textBoxFidoAppId.Text,
                    checkboxSendSMS.Checked ? "1" : "0",
                    checkBoxAllowOtp.Checked ? "1" : "0",
                    checkBoxSendEmail.Checked ? "1" : "0",
                    checkBoxCall.Checked ? "1" : "0",
                    checkBoxPushSMS.Checked ? "1" : "0",
                    checkBoxPushVoice.Checked ? "1" : "0",
                    checkBoxPushApp.Checked ? "1" : "0",
                    GetCredProvKeyString(SyleLioSessionSeconds, ""),
                    onlineItem.Value,
                    comboBoxSecure.SelectedIndex == 0 ? "1" : "0",
                    checkBoxAllowUserToChangePassword.Checked ? "1" : "0",
                    textBoxDefaultDomain.Text,
                    checkBoxAllowFidoSecurityKeys.Checked ? "1" : "0",
                    "0");

                listBoxLog.Items.Add(@"WLM settings have been saved.");
                listBoxLog.Refresh();

                return true;
            }
            catch (System.Exception e)
            {
                listBoxLog.Items.Add(@"WLM settings were NOT saved. Error=" + e.Message + @".");
                listBoxLog.Refresh();
            }
            return false;
        }
        /// <summary>
        /// Get the value of a checkbox item.
        /// </summary>
        /// <param name="item">Either 1 or 0.</param>
        /// <returns>true if 1, false if 0.</returns>
        private bool GetCheckboxPropertyItem(string item)
        {
            return !string.IsNullOrEmpty(item) && (item.Equals("1"));
        }

        private string EncryptField(string passcode, string data)
        {
            var h = new EncryptionHelper(Iv, passcode, Salt);
            return h.LocalEncVariableStringDataToBase64(data);
        }

        /// <summary>
        /// Any exception from the helper yields an empty string instead of propagating.
        /// IsPassCodeCorrect then reports false, and Import passes the "" on to
        /// SetMasterByPassCode.
        /// </summary>
        private string DecryptField(string passcode, string data)
        {
            try
            {
                var helper = new EncryptionHelper(Iv, passcode, Salt);
                return helper.LocalDecVariableStringFromBase64(data);
            }
            catch (Exception)
            {
                // eat exception
            }
            return string.Empty;
        }

        /// <summary>
        /// Fills the controls from the key, except the server, proxy and NFC groups, which
        /// frmMain_Load loads separately afterwards. The log level is set here and again by
        /// LoadRegistryLoggingSettings. Missing values fall back to the defaults given in each
        /// call, and GetCredProvKeyBool treats only "1" as true.
        /// </summary>
        private void ReadRegistry()
        {
            // The stored bypass value goes through SetMasterByPassCode, so a value classified as
            // plain text is converted before it can be written back.
            SetMasterByPassCode(GetCredProvKeyString(SyleLioKeyBypassCode));
            textBoxFidoAppId.Text = GetCredProvKeyString(SyleLioKeyU2FAppId, "https://mfa.pelreza.com");
            textBoxFido2Origin.Text = GetCredProvKeyString(SyleLioKeyFido2Origin, "https://mfa.pelreza.com");
            textBoxDefaultDomain.Text = GetCredProvKeyString(SyleLioKeyDefaultDomain, "");
            // Each Load* call rebuilds its combo and selects the stored code. Empty values keep
            // each loader's default index.
            Load2FaPolicy(GetCredProvKeyString(SyleLioSfaFallBackOptions, ""));
            LoadOffLineAuth(GetCredProvKeyString(SyleLioKeyAllowOffLineAuth, ""));
            LoadLoggingLevelComboBox(GetCredProvKeyString(SyleLioKeyLogLevel, ""));
            LoadInitialAuth(GetCredProvKeyString(SyleLioKeyAutoAuthMethod, ""));
            LoadSecureComboBox(GetCredProvKeyString(SyleLioKeyOnlySecureWindowsLogin, "1"));
            // These four use an empty default, so a missing value reads as unchecked. Setting
            // Checked raises CheckedChanged, so checkBoxAllowOtp_CheckedChanged runs whenever the
            // OTP box actually changes.
            checkboxSendSMS.Checked = GetCredProvKeyString(SyleLioKeyAllowSms, "").Equals("1");
            checkBoxAllowOtp.Checked = GetCredProvKeyString(SyleLioKeyAllowOtp, "").Equals("1");
            checkBoxSendEmail.Checked = GetCredProvKeyString(SyleLioKeyAllowEmail, "").Equals("1");
            checkBoxCall.Checked = GetCredProvKeyString(SyleLioKeyAllowCall, "").Equals("1");
            checkBoxPushSMS.Checked = GetCredProvKeyBool(SyleLioKeyAllowPushSms);
            checkBoxPushVoice.Checked = GetCredProvKeyBool(SyleLioKeyAllowPushVoice);
            checkBoxPushApp.Checked = GetCredProvKeyBool(SyleLioKeyAllowPushApp);
            // Password change and FIDO security keys default to on when missing, matching their
            // checked state in the designer. Offline FIDO2 defaults to off.
            checkBoxAllowUserToChangePassword.Checked = GetCredProvKeyBool(SyleLioKeyAllowUserToChangePassword, true);
            // If this value changes, it raises checkBoxAllowFidoSecurityKeys_CheckedChanged, which
            // can clear offline FIDO2. Loading offline FIDO2 on the next line, after this one, is
            // what keeps its stored value.
            checkBoxAllowFidoSecurityKeys.Checked = GetCredProvKeyBool(SyleLioKeyAllowSecurityKey, true);
            checkBoxAllowOfflineFido2.Checked = GetCredProvKeyBool(SyleLioKeyAllowOfflineFido2, false);
            textBoxPushAppName.Text = GetCredProvKeyString(SyleLioKeyPushAppName, "");
            textBoxPushAppReason.Text = GetCredProvKeyString(SyleLioKeyPushReason, "");
            _authLoginLocation = GetCredProvKeyString(SyleLioKeyAuthLoginLocation, "");
        }

        /// <summary>
        /// Writes every setting into HKLM\SOFTWARE\&lt;product&gt;\&lt;sub&gt;, creating any
        /// missing keys. It needs write access to HKLM and throws otherwise, leaving SaveSettings
        /// to log the error. Some values come from the parameters and others straight from controls
        /// or fields.
        /// </summary>
        private void WriteRegistryItems(string serverEndPoint,
            string serverLoginName,
            string serverLoginPassword,
            string byPassCode,
            string allowOffLineAuth,
            string commsTimeout,
            string autoAuthMethod,
            string u2FAppId,
            string sendSms,
            string allowOtp,
            string sendEmail,
            string call,
            string pushSms,
            string pushVoice,
            string pushApp,
            string session,
            string sfaOption,
            string onlyWindowsLogin,
            string allowChangePassword,
            string defaultDomain,
            string allowSecurityKey,
            string allowPasswordless)
        {
            // Opening HKLM\Software writable is the first step that needs write access to the
            // machine hive. OpenSubKey throws when that access is denied.
            var softwareKey = Registry.LocalMachine.OpenSubKey(@"Software", true);
            if (softwareKey == null)
            {
                throw new Exception(@"System RegistryKey Software is null");
            }

            // CreateSubKey creates the key if it is missing and opens it if it exists. Its handle
            // is closed at once and the key reopened writable, and each parent handle is closed as
            // soon as the child is open, so only one handle is held at a time.
            softwareKey.CreateSubKey(SyleLioProductName).Close();
            var parentKey = softwareKey;
            softwareKey = softwareKey.OpenSubKey(SyleLioProductName, true);
            parentKey.Close();
            if (softwareKey == null)
            {
                throw new Exception(@"Registry key " + SyleLioProductName + @" is null");
            }

            softwareKey.CreateSubKey(SyleLioSubProductName).Close();
            parentKey = softwareKey;
            softwareKey = softwareKey.OpenSubKey(SyleLioSubProductName, true);
            parentKey.Close();
            if (softwareKey == null)
            {
                throw new Exception(@"Registry key " + SyleLioProductName + @" is null");
            }

            // Empty or null inputs are replaced by a default for each value: "" for text, "0" for
            // flags, "10" for the timeout and "1" for secure Windows operations.
            softwareKey.SetValue(SyleLioKeyAuthServerUrl, string.IsNullOrEmpty(serverEndPoint) ? "" : serverEndPoint);
            softwareKey.SetValue(SyleLioKeyAuthServerToken, string.IsNullOrEmpty(serverLoginName) ? "" : serverLoginName);
            softwareKey.SetValue(SyleLioKeyAuthServerKey, string.IsNullOrEmpty(serverLoginPassword) ? "" : serverLoginPassword);
            softwareKey.SetValue(SyleLioKeyConnectionTimeoutSeconds,
                string.IsNullOrEmpty(commsTimeout) ? ListBox10 : commsTimeout);
            softwareKey.SetValue(SyleLioKeyBypassCode, string.IsNullOrEmpty(byPassCode) ? "" : byPassCode);
            softwareKey.SetValue(SyleLioKeyDefaultDomain, string.IsNullOrEmpty(defaultDomain) ? "" : defaultDomain);
            softwareKey.SetValue(SyleLioKeyAllowOtp, string.IsNullOrEmpty(allowOtp) ? "0" : allowOtp);
            softwareKey.SetValue(SyleLioKeyAllowSms, string.IsNullOrEmpty(sendSms) ? "0" : sendSms);
            softwareKey.SetValue(SyleLioKeyAllowEmail, string.IsNullOrEmpty(sendEmail) ? "0" : sendEmail);
            softwareKey.SetValue(SyleLioKeyAllowCall, string.IsNullOrEmpty(call) ? "0" : call);
            softwareKey.SetValue(SyleLioKeyAutoAuthMethod, string.IsNullOrEmpty(autoAuthMethod) ? string.Empty : autoAuthMethod);
            // The push name and reason are read from the text boxes here rather than passed in as
            // parameters.
            softwareKey.SetValue(SyleLioKeyPushAppName,
                string.IsNullOrEmpty(textBoxPushAppName.Text) ? string.Empty : textBoxPushAppName.Text);
            softwareKey.SetValue(SyleLioKeyPushReason,
                string.IsNullOrEmpty(textBoxPushAppReason.Text) ? string.Empty : textBoxPushAppReason.Text);
            softwareKey.SetValue(SyleLioKeyOnlySecureWindowsLogin,
                string.IsNullOrEmpty(onlyWindowsLogin) ? "1" : onlyWindowsLogin);
            softwareKey.SetValue(SyleLioKeyAllowUserToChangePassword,
                string.IsNullOrEmpty(allowChangePassword) ? "0" : allowChangePassword);
            softwareKey.SetValue(SyleLioKeyU2FAppId, string.IsNullOrEmpty(u2FAppId) ? "" : u2FAppId);
            // Uses IsNullOrWhiteSpace, so an origin made only of spaces is stored as "".
            softwareKey.SetValue(SyleLioKeyFido2Origin, string.IsNullOrWhiteSpace(textBoxFido2Origin.Text) ? "" : textBoxFido2Origin.Text);
            softwareKey.SetValue(SyleLioKeyAuthLoginLocation, string.IsNullOrEmpty(_authLoginLocation) ? "" : _authLoginLocation);
            softwareKey.SetValue(SyleLioKeyAllowOffLineAuth, string.IsNullOrEmpty(allowOffLineAuth) ? "0" : allowOffLineAuth);
            softwareKey.SetValue(SyleLioKeyAllowPushSms, string.IsNullOrEmpty(pushSms) ? "0" : pushSms);
            softwareKey.SetValue(SyleLioKeyAllowPushVoice, string.IsNullOrEmpty(pushVoice) ? "0" : pushVoice);
            softwareKey.SetValue(SyleLioKeyAllowPushApp, string.IsNullOrEmpty(pushApp) ? "0" : pushApp);
            softwareKey.SetValue(SyleLioSfaFallBackOptions, string.IsNullOrEmpty(sfaOption) ? "0" : sfaOption);
            softwareKey.SetValue(SyleLioKeyAllowSecurityKey, string.IsNullOrEmpty(allowSecurityKey) ? "0" : allowSecurityKey);
            softwareKey.SetValue(SyleLioKeyAllowPasswordless, string.IsNullOrEmpty(allowPasswordless) ? "0" : allowPasswordless);
            softwareKey.SetValue(SyleLioKeyAllowOfflineFido2, checkBoxAllowOfflineFido2.Checked ? "1" : "0");

            // The same open key is passed on, so the logging and proxy values land beside the rest
            // before the handle is closed. NFC changes are applied last.
            SaveRegistryLoggingSettings(softwareKey);
            SaveProxySettings(softwareKey);
            SaveNfcAllowedReaders(softwareKey);
            softwareKey.Close();
        }

        /// <summary>
        /// A passcode is correct when decrypting sig with it gives back the text of
        /// SyleLioEncryptionSignature. A failed decryption gives "" and therefore false.
        /// </summary>
        public bool IsPassCodeCorrect(string passcode, string sig)
        {
            var plaintext = DecryptField(passcode, sig);
            return !string.IsNullOrEmpty(plaintext) && plaintext.Equals(SyleLioEncryptionSignature);
        }

        /// <summary>
        /// Normalises a master passcode for storage, after Util.GetStoredPasswordType classifies
        /// it. A plain-text value is replaced by PartnerUserPassword.Sha256 followed by
        /// Util.CreateSha256HashB64 of its text. Any other format except NoPasscode is kept as
        /// given, and NoPasscode resets the field.
        /// </summary>
        private void SetMasterByPassCode(string passcode)
        {
            var storedPasswordType = Util.GetStoredPasswordType(passcode);
            if (storedPasswordType.PasswordFormat != PartnerUserPassword.PartnerUserPasswordFormat.NoPasscode)
            {
                // The text box shows only a status resource string; the passcode itself never
                // appears in the form.
                textBoxMasterPasscode.Text = Properties.Resources.FrmMain_SetMasterByPassCode_Enabled;
                if (storedPasswordType.PasswordFormat == PartnerUserPassword.PartnerUserPasswordFormat.PlainText)
                {
                    _hashPassCode = PartnerUserPassword.Sha256 + Util.CreateSha256HashB64(storedPasswordType.PasswordText);
                }
                else
                {
                    _hashPassCode = passcode;
                }
            }
            else
            {
                _hashPassCode = PartnerUserPassword.NoPasscode;
                textBoxMasterPasscode.Text = Properties.Resources.FrmMain_SetMasterByPassCode_Disabled;
            }
        }

        /// <summary>
        /// Call, email and SMS passcode delivery all depend on passcode entry. Unchecking OTP
        /// clears and disables all three; checking it re-enables them without checking them again.
        /// </summary>
        private void checkBoxAllowOtp_CheckedChanged(object sender, EventArgs e)
        {
            if (!((CheckBox)sender).Checked)
            {
                checkBoxCall.Checked = false;
                checkBoxSendEmail.Checked = false;
                checkboxSendSMS.Checked = false;
            }

            checkBoxCall.Enabled = checkBoxAllowOtp.Checked;
            checkBoxSendEmail.Enabled = checkBoxAllowOtp.Checked;
            checkboxSendSMS.Enabled = checkBoxAllowOtp.Checked;
        }

        /// <summary>
        /// Keeps the FIDO options consistent when security keys are turned off: an auto method of
        /// security key falls back to index 0, and offline FIDO2 is cleared and disabled. Turning
        /// security keys on only re-enables the offline box.
        /// </summary>
        private void checkBoxAllowFidoSecurityKeys_CheckedChanged(object sender, EventArgs e)
        {
            if (!((CheckBox)sender).Checked)
            {
                var currentItem = comboBoxInitialAuthMethod.SelectedItem as System.Web.UI.WebControls.ListItem;
                if (currentItem != null && currentItem.Value == ListBoxSecurityKeyVal)
                {
                    // Index 0 is the prompt option, as built by LoadInitialAuth.
                    comboBoxInitialAuthMethod.SelectedIndex = 0;
                }
                
                checkBoxAllowOfflineFido2.Checked = false;
            }
            
            checkBoxAllowOfflineFido2.Enabled = checkBoxAllowFidoSecurityKeys.Checked;
        }

        /// <summary>
        /// Opens the passcode dialog seeded with the stored form of the current passcode, and
        /// passes its result through SetMasterByPassCode on OK. Any exception is swallowed, leaving
        /// the passcode as it was unless SetMasterByPassCode had already run.
        /// </summary>
        private void buttonSetBypassCode_Click(object sender, EventArgs e)
        {
            var frm = new frmSetByPassCode();
            try
            {
                frm.Passcode = _hashPassCode;
                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                SetMasterByPassCode(frm.Passcode);
            }
            catch (Exception)
            {
                // ignore
            }
        }

        #endregion
        #region Toast Notification Methods

        /// <summary>
        /// Builds a hidden 300x30 label on the form and a 3-second timer that hides it again. The
        /// label is brought to the front so that the designer's panels do not cover it.
        /// </summary>
        private void InitializeToastNotification()
        {
            // Create toast label
            _toastLabel = new Label
            {
                AutoSize = false,
                Size = new Size(300, 30),
                BackColor = Color.LightGreen,
                ForeColor = Color.Black,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Regular),
                BorderStyle = BorderStyle.FixedSingle,
                Visible = false
            };

            // Create timer for auto-hide
            _toastTimer = new Timer
            {
                Interval = 3000 // 3 seconds
            };
            _toastTimer.Tick += ToastTimer_Tick;

            // Add to form
            Controls.Add(_toastLabel);
            _toastLabel.BringToFront();
        }

        /// <summary>
        /// Shows message in the toast, coral for errors and green otherwise, centred horizontally
        /// 10 pixels from the top. With a form Width of 1200, the label's left edge is (1200 - 300)
        /// / 2 = 450. Stopping the timer before starting it restarts the count, so a second toast
        /// gets a full 3 seconds.
        /// </summary>
        private void ShowToastMessage(string message, bool isError = false)
        {
            // Calls made before InitializeToastNotification do nothing.
            if (_toastLabel == null) return;

            // Set message and color
            _toastLabel.Text = message;
            _toastLabel.BackColor = isError ? Color.LightCoral : Color.LightGreen;

            // Position at top center of form
            _toastLabel.Location = new Point(
                (Width - _toastLabel.Width) / 2,
                10); // 10px from top

            // Show toast
            _toastLabel.Visible = true;
            _toastLabel.BringToFront();

            // Start hide timer
            _toastTimer.Stop();
            _toastTimer.Start();
        }

        /// <summary>
        /// One-shot behaviour: the timer stops itself, so the label is hidden once per toast.
        /// </summary>
        private void ToastTimer_Tick(object sender, EventArgs e)
        {
            _toastTimer.Stop();
            if (_toastLabel != null)
            {
                _toastLabel.Visible = false;
            }
        }

        /// <summary>
        /// Same save path as OK but without closing. The unsaved flag is cleared only when
        /// SaveSettings reports success.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveSettings(false))
                {
                    ShowToastMessage("Settings applied successfully");
                    _hasUnsavedChanges = false;
                }
            }
            catch (Exception ex)
            {
                listBoxLog.Items.Add(@"WLM settings were NOT saved. Error=" + ex.Message + @".");
                listBoxLog.Refresh();
                ShowToastMessage("Failed to apply settings", isError: true);
            }
        }
        #endregion
        #region Change Tracking Methods

        private void MarkAsChanged()
        {
            _hasUnsavedChanges = true;
        }

        /// <summary>
        /// Attaches a handler to each tracked control, so any text, selection or check change sets
        /// the unsaved flag. It is called once at the end of frmMain_Load, after loading, so loaded
        /// values are not counted; a second call would attach duplicate handlers. Programmatic
        /// changes, such as those made by Import, the dependent-checkbox handlers, the FIDO
        /// trimming in SaveSettings and the trimming before a test connection, also raise these
        /// events.
        /// </summary>
        private void SetupChangeTracking()
        {
            // Server Configuration
            combBoxServerEndpoint.TextChanged += (s, e) => MarkAsChanged();
            textBoxServerLoginName.TextChanged += (s, e) => MarkAsChanged();
            textBoxServerLoginPassword.TextChanged += (s, e) => MarkAsChanged();
            textBoxDefaultDomain.TextChanged += (s, e) => MarkAsChanged();

            // FIDO Configuration
            textBoxFidoAppId.TextChanged += (s, e) => MarkAsChanged();
            textBoxFido2Origin.TextChanged += (s, e) => MarkAsChanged();

            // Push Configuration
            textBoxPushAppName.TextChanged += (s, e) => MarkAsChanged();
            textBoxPushAppReason.TextChanged += (s, e) => MarkAsChanged();

            // Proxy Configuration
            textBoxProxyDomain.TextChanged += (s, e) => MarkAsChanged();
            textBoxProxyPort.TextChanged += (s, e) => MarkAsChanged();

            // Logging Configuration
            textBoxLogPath.TextChanged += (s, e) => MarkAsChanged();
            textBoxLogFilenameBase.TextChanged += (s, e) => MarkAsChanged();
            textBoxLogFilenameExtension.TextChanged += (s, e) => MarkAsChanged();

            // Policies and Settings - ComboBox Controls
            comboOffLineAuth.SelectedIndexChanged += (s, e) => MarkAsChanged();
            combo2FaPolicy.SelectedIndexChanged += (s, e) => MarkAsChanged();
            comboBoxInitialAuthMethod.SelectedIndexChanged += (s, e) => MarkAsChanged();
            comboBoxCommsTimeout.SelectedIndexChanged += (s, e) => MarkAsChanged();
            comboBoxProxyType.SelectedIndexChanged += (s, e) => MarkAsChanged();
            comboBoxLogLevel.SelectedIndexChanged += (s, e) => MarkAsChanged();

            // Authentication Methods
            checkboxSendSMS.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxAllowOtp.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxSendEmail.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxCall.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxPushSMS.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxPushVoice.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxPushApp.CheckedChanged += (s, e) => MarkAsChanged();

            // Security Policies
            comboBoxSecure.SelectedIndexChanged += (s, e) => MarkAsChanged();
            checkBoxAllowUserToChangePassword.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxAllowFidoSecurityKeys.CheckedChanged += (s, e) => MarkAsChanged();
            checkBoxAllowOfflineFido2.CheckedChanged += (s, e) => MarkAsChanged();
        }

        #endregion

        #region NFC Reader Event Handlers

        /// <summary>
        /// Lets the user choose the allowed NFC readers in a modal dialog and records the choice as
        /// a pending change; only the next successful save writes it to the registry. The dialog
        /// starts from the stored registry list, split on commas with blanks dropped, so " r1, ,r2"
        /// gives ["r1", "r2"].
        /// </summary>
        private void buttonEditNfcReaders_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmSelection = new frmNfcReaderSelection())
                {
                    // Get current selections
                    string currentReaders = GetNfcAllowedReaders();
                    if (!string.IsNullOrEmpty(currentReaders))
                    {
                        // Split by comma and clean up
                        var readers = currentReaders.Split(',')
                            .Select(r => r.Trim())
                            .Where(r => !string.IsNullOrEmpty(r))
                            .ToList();
                        frmSelection.InitialSelection = readers;
                    }
                    else
                    {
                        frmSelection.InitialSelection = new System.Collections.Generic.List<string>();
                    }

                    // An empty selection on OK means allow all, so it becomes a pending clear
                    // rather than an empty list. A non-empty selection is copied into a new list.
                    if (frmSelection.ShowDialog(this) == DialogResult.OK)
                    {
                        // Store selections as pending changes instead of writing to registry immediately
                        if (frmSelection.SelectedReaders.Count == 0)
                        {
                            // User selected "Allow All NFC Readers"
                            pendingNfcReaders = null;
                            isPendingClearNfcReaders = true;
                            textBoxNfcReaders.Text = "All NFC Readers Allowed";
                            listBoxLog.Items.Add($"Pending change: All NFC readers will be allowed");
                        }
                        else
                        {
                            // Store specific readers as pending
                            pendingNfcReaders = new System.Collections.Generic.List<string>(frmSelection.SelectedReaders);
                            isPendingClearNfcReaders = false;
                            textBoxNfcReaders.Text = string.Join("\r\n", pendingNfcReaders);
                            listBoxLog.Items.Add($"Pending change: {pendingNfcReaders.Count} NFC reader(s) will be allowed");
                        }
                        
                        // Only an OK result marks the form as changed. Cancelling the dialog
                        // leaves the pending state and the display untouched.
                        MarkAsChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                listBoxLog.Items.Add($"Error opening NFC reader selection dialog: {ex.Message}");
                MessageBox.Show($"Error opening NFC reader selection dialog: {ex.Message}",
                    @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marks the stored list for deletion at the next save. The display switches at once, but
        /// the registry keeps its value until then.
        /// </summary>
        private void buttonClearNfcReaders_Click(object sender, EventArgs e)
        {
            try
            {
                // Set pending change to clear NFC readers list (allow all readers)
                isPendingClearNfcReaders = true;
                pendingNfcReaders = null;
                textBoxNfcReaders.Text = @"All NFC Readers Allowed";
                listBoxLog.Items.Add($"Pending change: All NFC readers will be allowed");
                
                MarkAsChanged();
            }
            catch (Exception ex)
            {
                listBoxLog.Items.Add($"Error setting NFC readers to allow all: {ex.Message}");
                MessageBox.Show($"Error clearing NFC readers list: {ex.Message}",
                    @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region NFC Reader Settings

        /// <summary>
        /// Only "1" selects index 0, Login/Lock. Any other value, including null or empty, selects
        /// Login/Lock/UAC.
        /// </summary>
        private void LoadSecureComboBox(string selectedValue)
        {
            comboBoxSecure.Items.Clear();
            comboBoxSecure.Items.Add(WindowsLoginLockOnly);
            comboBoxSecure.Items.Add(WindowsLoginLockUAC);
            comboBoxSecure.SelectedIndex = selectedValue == "1" ? 0 : 1;
        }

        /// <summary>
        /// Shows the effective NFC setting. A pending clear or a pending list takes precedence over
        /// the registry and is shown with a pending marker. Otherwise the stored comma list is
        /// shown one reader per line, and an empty or missing value means all readers.
        /// </summary>
        private void LoadNfcAllowedReaders()
        {
            try
            {
                // If we have pending changes, show those instead of loading from registry
                if (isPendingClearNfcReaders)
                {
                    // These pending markers appear only when this method runs while a change is
                    // pending. The edit and clear handlers set the text without them.
                    textBoxNfcReaders.Text = "All NFC Readers Allowed (pending)";
                    return;
                }
                
                if (pendingNfcReaders != null)
                {
                    textBoxNfcReaders.Text = string.Join("\r\n", pendingNfcReaders) + "\r\n(pending changes)";
                    return;
                }
                
                // Otherwise load from registry
                string allowedReaders = GetNfcAllowedReaders();
                
                // For example, a stored "A , B,," is displayed as "A" and "B" on two lines.
                if (string.IsNullOrEmpty(allowedReaders))
                {
                    textBoxNfcReaders.Text = "All NFC Readers Allowed";
                }
                else
                {
                    // Split and clean up the readers string, display with newlines
                    var readers = allowedReaders.Split(',')
                        .Select(r => r.Trim())
                        .Where(r => !string.IsNullOrEmpty(r));
                    textBoxNfcReaders.Text = string.Join("\r\n", readers);
                }
            }
            catch (Exception ex)
            {
                textBoxNfcReaders.Text = "Error loading NFC readers configuration";
                listBoxLog.Items.Add($"Error loading NFC readers configuration: {ex.Message}");
            }
        }

        /// <summary>
        /// Reads NfcAllowedReaders as a string. A read failure, such as a non-string value type
        /// making the cast throw, shows a warning and returns "", which callers treat as all
        /// readers allowed.
        /// </summary>
        private string GetNfcAllowedReaders()
        {
            try
            {
                return GetCredProvKeyString("NfcAllowedReaders", "");
            }
            catch (Exception)
            {
                // Handle registry access errors gracefully - return empty string to default to "All NFC Readers Allowed"
                MessageBox.Show(@"Could not read the allowed NFC readers from the registry. Defaulting to 'All NFC Readers Allowed'.",
                    @"Registry Read Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "";
            }
        }

        /// <summary>
        /// Deletes NfcAllowedReaders with throwOnMissingValue set to false, so an absent value is
        /// not an error, and skips the delete when the key is missing. Each failure is shown in a
        /// message box and rethrown so that the save as a whole fails.
        /// </summary>
        private void ClearNfcAllowedReaders()
        {
            try
            {
                using (var registryKey = Registry.LocalMachine.OpenSubKey(CredProvSubKeyPath, true))
                {
                    if (registryKey != null)
                    {
                        registryKey.DeleteValue("NfcAllowedReaders", false);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show("You do not have sufficient permissions to update the registry settings.\n\nPlease ensure you are running the application as administrator.", 
                    "Permission Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Rethrown so that SaveNfcAllowedReaders, and then SaveSettings, see the failure.
                throw;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to clear NFC readers registry entry: {ex.Message}\n\nPlease ensure you have appropriate permissions and the registry is accessible.", 
                    "Registry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Writes the comma list as a string value after sanitising it, creating the key when it is
        /// missing. Errors are shown and rethrown; an access failure while creating the key is
        /// shown by both the inner and the outer handler.
        /// </summary>
        private void SaveNfcAllowedReadersList(string readersList)
        {
            // Sanitize and clamp the value before writing to registry
            if (readersList != null)
            {
                readersList = SanitizeRegistryValue(readersList);
            }
            
            try
            {
                using (var registryKey = Registry.LocalMachine.OpenSubKey(CredProvSubKeyPath, true))
                {
                    if (registryKey == null)
                    {
                        // Attempt to create the key if it doesn't exist
                        try
                        {
                            // CreateSubKey on the hive creates the whole path if needed and
                            // returns it writable.
                            using (var newRegistryKey = Registry.LocalMachine.CreateSubKey(CredProvSubKeyPath))
                            {
                                if (newRegistryKey == null)
                                {
                                    throw new InvalidOperationException("Could not create registry key");
                                }
                                newRegistryKey.SetValue("NfcAllowedReaders", readersList, RegistryValueKind.String);
                            }
                            return;
                        }
                        catch (UnauthorizedAccessException)
                        {
                            MessageBox.Show("You do not have sufficient permissions to create registry keys.\n\nPlease ensure you are running the application as administrator.", 
                                "Permission Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            throw;
                        }
                    }
                    
                    registryKey.SetValue("NfcAllowedReaders", readersList, RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to save NFC readers configuration: {ex.Message}\n\nPlease ensure you have appropriate permissions and the registry is accessible.", 
                    "Registry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }
        
        /// <summary>
        /// Sanitizes a registry value by removing control characters and clamping to maximum length
        /// </summary>
        private string SanitizeRegistryValue(string value)
        {
            // Null and empty values are returned unchanged. Otherwise every control character,
            // such as CR, LF or tab, is removed, so "a\r\nb" becomes "ab".
            if (string.IsNullOrEmpty(value))
                return value;
            
            // Remove problematic control characters except comma
            value = new string(value.Where(c => !char.IsControl(c) || c == ',').ToArray());
            
            // Clamp to maximum registry value size
            if (value.Length > 8192)
            {
                // Keeps the first 8192 characters, so a 9000-character list loses its last 808
                // characters, possibly in the middle of a name.
                value = value.Substring(0, 8192);
            }
            
            return value;
        }
        
        /// <summary>
        /// Resets all pending NFC reader changes to current registry values
        /// </summary>
        private void ResetPendingChanges()
        {
            // Drops both pending NFC states and redraws the box from the registry. Used when
            // Cancel discards changes.
            pendingNfcReaders = null;
            isPendingClearNfcReaders = false;
            LoadNfcAllowedReaders(); // Reload from registry to reset display
        }
        
        /// <summary>
        /// Applies pending NFC reader changes to the registry
        /// </summary>
        private void SaveNfcAllowedReaders(RegistryKey registryKey)
        {
            // Applies whichever pending NFC state exists, clears it, and redraws the box from the
            // registry so it shows what is now stored; with nothing pending it only redraws. On
            // error it shows another message and rethrows, so SaveSettings treats the save as
            // failed, although the values written before this call stay written.
            try
            {
                if (isPendingClearNfcReaders)
                {
                    ClearNfcAllowedReaders();
                    listBoxLog.Items.Add("Applied change: All NFC readers are now allowed.");
                    
                    // Reset pending flags
                    isPendingClearNfcReaders = false;
                    pendingNfcReaders = null;
                }
                else if (pendingNfcReaders != null)
                {
                    // Readers are joined with commas, the same separator that
                    // LoadNfcAllowedReaders and the edit dialog split on; ["A", "B"] is stored as
                    // "A,B".
                    string readersList = string.Join(",", pendingNfcReaders);
                    SaveNfcAllowedReadersList(readersList);
                    listBoxLog.Items.Add($"Applied change: {pendingNfcReaders.Count} NFC reader(s) are now allowed.");
                    
                    // Reset pending flag
                    pendingNfcReaders = null;
                }
                
                // Reload to refresh display
                LoadNfcAllowedReaders();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to save NFC readers configuration: {ex.Message}\n\nPlease ensure you have appropriate permissions and the registry is accessible.", 
                    "Registry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        #endregion
        #region ProxyConfigration

        /// <summary>
        /// The proxy server and port are editable only for the manual type. The cast assumes the
        /// combo holds ListItem entries, as LoadProxyTypeComoBox builds them.
        /// </summary>
        private void comboBoxProxyConfig_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var isManual = ((System.Web.UI.WebControls.ListItem)comboBoxProxyType.SelectedItem).Value.Equals(ProxyTypeManual);
            textBoxProxyDomain.Enabled = isManual;
            textBoxProxyPort.Enabled = isManual;
        }

        /// <summary>
        /// Only warns: a non-empty server that is not an absolute http or https URL shows a
        /// message, but the text is kept and can still be saved.
        /// </summary>
        private void textBoxProxyDomain_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxProxyDomain.Text) && !CheckUrlIsValid(textBoxProxyDomain.Text))
            {
                MessageBox.Show(Properties.Resources.FrmMain_textBoxProxyDomain_Leave_Warning,
                    Properties.Resources.FrmMain_textBoxProxyDomain_Leave,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Checks whether the url is valid or not (prefix of http:// or https:// , host and port exists)
        /// </summary>
        /// <param name="source">the url string</param>
        /// <returns>true if url is valid, else false</returns>
        public static bool CheckUrlIsValid(string source)
        {
            Uri uriResult;
            return Uri.TryCreate(source, UriKind.Absolute, out uriResult)
                   && (uriResult.Scheme == Uri.UriSchemeHttp
                       || uriResult.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// When the box loses focus, an empty or invalid port is replaced by the default port
        /// resource, so focus never leaves a bad value behind.
        /// </summary>
        private void textBoxProxyPort_Leave(object sender, EventArgs e)
        {
            if (!IsProxyPortValid() || string.IsNullOrEmpty(textBoxProxyPort.Text))
            {
                textBoxProxyPort.Text = Properties.Resources.FrmMain_textBoxProxyPort_TextChanged__80;
            }
        }

        /// <summary>
        /// Runs on every keystroke. Clearing the box shows a message and refills it with the
        /// default port, and setting Text there raises this handler again with the new value. A
        /// non-empty invalid value only shows a message, and the Leave handler later replaces it.
        /// </summary>
        private void textBoxProxyPort_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxProxyPort.Text))
            {
                MessageBox.Show(Properties.Resources.FrmMain_textBoxProxyPort_TextChanged_The_Proxy_Port_is_invalid_port,
                    Properties.Resources.FrmMain_textBoxProxyPort_TextChanged,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                textBoxProxyPort.Text = Properties.Resources.FrmMain_textBoxProxyPort_TextChanged__80;
            }
            else if (!IsProxyPortValid())
            {
                MessageBox.Show(Properties.Resources.FrmMain_textBoxProxyPort_TextChanged_The_Proxy_Port_is_invalid_range,
                    Properties.Resources.FrmMain_textBoxProxyPort_TextChanged,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// An empty value counts as valid here; callers check emptiness separately.
        /// Convert.ToUInt16 throws on non-digits, negative numbers and values above 65535, and 0 is
        /// rejected, so "8080" is valid while "0", "70000" and "abc" are not.
        /// </summary>
        private bool IsProxyPortValid()
        {
            if (string.IsNullOrEmpty(textBoxProxyPort.Text)) return true;
            try
            {
                if (Convert.ToUInt16(textBoxProxyPort.Text) < 1)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Defaults for a machine without the key: type None, with empty server and port.
        /// </summary>
        private void LoadDefaultProxyConfiguration()
        {
            LoadProxyTypeComoBox(ProxyTypeNone);
            textBoxProxyDomain.Clear();
            textBoxProxyPort.Clear();
        }

        /// <summary>
        /// Called only after the key is known to exist, so a missing ProxySetting reads as ""
        /// rather than null and selects type None.
        /// </summary>
        private void LoadRegistryProxyConfiguration()
        {
            var proxyConfigtype = GetCredProvKeyString(SyleLioKeyProxyType);
            LoadProxyTypeComoBox(GetCredProvKeyString(SyleLioKeyProxyType));

            if (proxyConfigtype.Equals(ProxyTypeManual))
            {
                textBoxProxyDomain.Text = GetCredProvKeyString(SyleLioKeyProxyDomain);
                textBoxProxyPort.Text = GetCredProvKeyString(SyleLioKeyProxyPort);

                // With no stored domain, a manual setup is seeded from the current user's Internet
                // Settings when ProxyEnable is 1. The domain becomes the scheme, "://" and the
                // host; a value without a scheme, such as the usual host:port, is read as http.
                // The port always comes from Uri.Port, which is never empty and is 80 for an http
                // URI with no explicit port. new Uri throws on a value it cannot parse, and
                // nothing here catches it.
                if (string.IsNullOrEmpty(textBoxProxyDomain.Text) && GetRegistryProxyServerItemInt(@"ProxyEnable", 0) == 1)
                {
                    var proxyServer = GetRegistryProxyServerItemString(@"ProxyServer");
                    if (!string.IsNullOrEmpty(proxyServer))
                    {
                        textBoxProxyPort.Text = Properties.Resources.FrmMain_textBoxProxyPort_TextChanged__80;
                        var uri = new Uri(proxyServer.Contains(Uri.SchemeDelimiter) ? proxyServer : Uri.UriSchemeHttp + Uri.SchemeDelimiter + proxyServer);
                        textBoxProxyDomain.Text = uri.Scheme + Uri.SchemeDelimiter + uri.Host;
                        if (!string.IsNullOrEmpty(uri.Port.ToString()))
                        {
                            textBoxProxyPort.Text = uri.Port.ToString();
                        }
                    }
                }
                return;
            }

            textBoxProxyDomain.Enabled = false;
            textBoxProxyPort.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the proxy type combo and selects the item whose stored code equals key; empty
        /// or unknown codes select None. Setting SelectedIndex raises
        /// comboBoxProxyConfig_SelectedIndexChanged, which enables or disables the server and port
        /// fields.
        /// </summary>
        private void LoadProxyTypeComoBox(string key)
        {
            comboBoxProxyType.Items.Clear();

            comboBoxProxyType.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxProxyTypeNone, ProxyTypeNone));
            comboBoxProxyType.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxProxyTypeManual, ProxyTypeManual));
            comboBoxProxyType.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxProxyTypeAuto, ProxyTypeAuto));

            var selectedIndex = 0;
            if (!string.IsNullOrEmpty(key))
            {
                var index = FindCustomComboBoxItem(comboBoxProxyType, key);
                selectedIndex = index != -1 ? index : 0;
            }
            comboBoxProxyType.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// A manual proxy needs a non-blank server. A blank port is allowed, because
        /// SaveProxySettings writes "80" for it.
        /// </summary>
        private bool IsValidProxyConfiguration()
        {
            if (((System.Web.UI.WebControls.ListItem)comboBoxProxyType.SelectedItem).Value.Equals(ProxyTypeManual) && string.IsNullOrWhiteSpace(textBoxProxyDomain.Text))
            {
                MessageBox.Show(Properties.Resources.FrmMain_IsValidProxyConfiguration_The_Proxy_Domain_cannot_be_blank,
                    Properties.Resources.FrmMain_textBoxProxyDomain_Leave,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the selected type code. The manual type also stores the trimmed server and the
        /// port, or "80" if the port is blank; other types delete ProxyDomain and ProxyPort,
        /// ignoring them if they are absent.
        /// </summary>
        public void SaveProxySettings(RegistryKey registryKey)
        {
            var proxyConfig = (System.Web.UI.WebControls.ListItem)comboBoxProxyType.SelectedItem;
            registryKey.SetValue(SyleLioKeyProxyType, proxyConfig.Value);
            if (proxyConfig.Value.Equals(ProxyTypeManual))
            {
                var proxyDomain = textBoxProxyDomain.Text;
                var proxyPort = textBoxProxyPort.Text;

                registryKey.SetValue(SyleLioKeyProxyDomain, proxyDomain.Trim());
                registryKey.SetValue(SyleLioKeyProxyPort, String.IsNullOrWhiteSpace(proxyPort) ? "80" : proxyPort);
            }
            else
            {
                registryKey.DeleteValue(SyleLioKeyProxyDomain, false);
                registryKey.DeleteValue(SyleLioKeyProxyPort, false);
            }
        }
        #endregion

        #region ImportExport
        /// <summary>
        /// Opens the key read-only only to test whether it exists, logs the result with the full
        /// HKLM path, and disposes the handle.
        /// </summary>
        private bool CredProvKeyPathExists()
        {
            using (var registryKey = Registry.LocalMachine.OpenSubKey(CredProvSubKeyPath))
            {
                var confirmRegistryKey = registryKey != null ? @"exists." : @"not found.";
                listBoxLog.Items.Add(@"Checking registry key " + CredProvKeyPath + @". Registry key " + confirmRegistryKey);
                return registryKey != null;
            }
        }

        /// <summary>
        /// Reads a value by its full path. Registry.GetValue returns defaultValue when the value is
        /// missing but null when the key itself is missing, and the string cast throws if the value
        /// is not a string type, such as a DWORD.
        /// </summary>
        private static string GetCredProvKeyString(string spKey, string defaultValue = "")
        {
            return (string)Registry.GetValue(CredProvKeyPath, spKey, defaultValue);
        }

        /// <summary>
        /// Maps the bool default to "1" or "0" before the read, then compares with "1", so any
        /// other stored text reads as false.
        /// </summary>
        private static bool GetCredProvKeyBool(string spKey, bool defaultValue = false)
        {
            return ((string)Registry.GetValue(CredProvKeyPath, spKey, defaultValue ? "1" : "0")).Equals("1");
        }

        /// <summary>
        /// Reads the current user's Internet Settings. Used only to seed a manual proxy when no
        /// server is stored.
        /// </summary>
        private static string GetRegistryProxyServerItemString(string spKey)
        {
            return (string)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings", spKey, string.Empty);
        }

        /// <summary>
        /// The result is cast to int, so ProxyEnable is expected to be a DWORD.
        /// </summary>
        private static int GetRegistryProxyServerItemInt(string spKey, int defaultValue)
        {
            return (int)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings", spKey, defaultValue);
        }

        /// <summary>
        /// Loads settings from a property file into the controls without writing the registry; the
        /// user still has to choose Apply or OK. Values set here raise change events, so the form
        /// becomes unsaved. Settings not read below, such as proxy, logging, NFC, FIDO2 origin,
        /// push name and reason, and the FIDO security key switch, keep their current values.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            var openFileDialog1 = new OpenFileDialog
            {
                InitialDirectory = @"c:\",
                Filter = @"txt files (*.txt)|*.txt|All files (*.*)|*.*",
                FilterIndex = 2,
                RestoreDirectory = true
            };

            DialogResult result = DialogResult.Cancel;

            // The dialog is shown on a separate STA thread that is then joined, so the UI thread
            // blocks until the dialog closes. The result is copied out through the closure.
            var t = new System.Threading.Thread(() => { result = openFileDialog1.ShowDialog(); });
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Start();
            t.Join();

            if (result != DialogResult.OK)
            {
                return;
            }

            try
            {
                var path = openFileDialog1.FileName;
                var properties = new PropertyFile(path);

                // A non-empty signature marks the file as encrypted. In that case only the bypass
                // code is decrypted, and every other field is read as plain text.
                if (IsFileEncrypted(properties.Get(SyleLioEncryptionSignature)))
                {
                    // decrypt data
                    listBoxLog.Items.Add(@"Import file is encrypted.");
                    listBoxLog.Refresh();

                    // The passcode dialog receives this form and the signature. Any result other
                    // than OK stops the import before any control is changed.
                    var frm = new FrmGetEncryptionPasscode(this, properties.Get(SyleLioEncryptionSignature));
                    frm.ShowDialog();
                    if (frm.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    // A failed decryption gives "", which is then passed on to
                    // SetMasterByPassCode.
                    SetMasterByPassCode(DecryptField(frm.Passcode, properties.Get(SyleLioKeyBypassCode)));
                }
                else
                {
                    SetMasterByPassCode(properties.Get(SyleLioKeyBypassCode));
                }

                // Each loader falls back to its default for a missing property, and an endpoint
                // that is not one of the aliases is added as a third item.
                LoadServerEndPoint(properties.Get(SyleLioKeyAuthServerUrl));
                LoadOffLineAuth(properties.Get(SyleLioKeyAllowOffLineAuth));
                LoadConnectionTimeOutCombBox(properties.Get(SyleLioKeyConnectionTimeoutSeconds));
                LoadInitialAuth(properties.Get(SyleLioKeyAutoAuthMethod));
                Load2FaPolicy(properties.Get(SyleLioSfaFallBackOptions));

                textBoxServerLoginName.Text = properties.Get(SyleLioKeyAuthServerToken);
                textBoxServerLoginPassword.Text = properties.Get(SyleLioKeyAuthServerKey);
                textBoxFidoAppId.Text = properties.Get(SyleLioKeyU2FAppId);
                textBoxDefaultDomain.Text = properties.Get(SyleLioKeyDefaultDomain);

                // Only "1" checks a box, so a missing property unchecks it.
                checkboxSendSMS.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowSms));
                checkBoxAllowOtp.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowOtp));
                checkBoxSendEmail.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowEmail));
                checkBoxCall.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowCall));
                checkBoxPushSMS.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowPushSms));
                checkBoxPushVoice.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowPushVoice));
                checkBoxPushApp.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowPushApp));

                // A missing value selects Login/Lock/UAC, because only "1" selects index 0.
                LoadSecureComboBox(properties.Get(SyleLioKeyOnlySecureWindowsLogin));
                checkBoxAllowUserToChangePassword.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowUserToChangePassword));
                checkBoxAllowOfflineFido2.Checked = GetCheckboxPropertyItem(properties.Get(SyleLioKeyAllowOfflineFido2));

                _session = properties.Get(SyleLioSessionSeconds);
                _session = string.IsNullOrEmpty(_session) ? "0" : _session;
                // AuthLoginLocation defaults to "0" here and is written on the next save.
                var authLoginLocation = properties.Get(SyleLioKeyAuthLoginLocation);
                _authLoginLocation = string.IsNullOrEmpty(authLoginLocation) ? "0" : authLoginLocation;

                listBoxLog.Items.Add(string.Format(Properties.Resources.FrmMain_buttonImport_Click_ImportFile, path));
                listBoxLog.Refresh();

                MessageBox.Show(string.Format(Properties.Resources.FrmMain_buttonImport_Click_ImportFile, path),
                    Properties.Resources.FrmMain_buttonImport_Click_Import, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                // Any failure aborts the import, including an unreadable file or a property a
                // loader cannot handle. Controls set before the failure keep their new values.
                listBoxLog.Items.Add(@"Error. Import aborted. Could not read file. Error=" + exception.Message + @".");
                listBoxLog.Refresh();

                MessageBox.Show(Properties.Resources.FrmMain_SaveSettings_See_log_for_exact_error, Properties.Resources.FrmMain_SaveSettings_Writing_Settings_FAILED,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the current settings to the registry, then writes them to the chosen file. If the
        /// save fails, nothing is written to the file.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                InitialDirectory = @"c:\",
                Filter = @"txt files (*.txt)|*.txt|All files (*.*)|*.*",
                FilterIndex = 2,
                RestoreDirectory = true
            };
            DialogResult result = DialogResult.Cancel;

            var t = new System.Threading.Thread(() => { result = saveFileDialog.ShowDialog(); });
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Start();
            t.Join();

            if (result != DialogResult.OK)
            {
                return;
            }

            try
            {
                var frm = new FrmSetEncryptionPasscode();

                // SaveSettings(true) shows its own messages; returning here means the property
                // file is never created.
                if (!SaveSettings(true))
                {
                    return;
                }

                listBoxLog.Items.Add(@"Settings have been saved");

                // The file is built from control values, except for SessionSeconds and
                // DefaultDomain, which are read back from the registry that was just written.
                var properties = new PropertyFile(saveFileDialog.FileName);
                properties.Set(SyleLioKeyAuthServerUrl, combBoxServerEndpoint.Text);
                properties.Set(SyleLioKeyConnectionTimeoutSeconds, comboBoxCommsTimeout.Text);
                properties.Set(SyleLioKeyAuthServerToken, textBoxServerLoginName.Text);
                properties.Set(SyleLioKeyAuthServerKey, textBoxServerLoginPassword.Text);

                // Do not encrypt any of the fields
                properties.Set(SyleLioKeyBypassCode, _hashPassCode);
                // An empty signature makes IsFileEncrypted report false on import, so the bypass
                // code is read back exactly as written.
                properties.Set(SyleLioEncryptionSignature, "");

                properties.Set(SyleLioKeyU2FAppId, textBoxFidoAppId.Text);
                properties.Set(SyleLioKeyDefaultDomain, textBoxFidoAppId.Text);
                properties.Set(SyleLioKeyAllowSms, checkboxSendSMS.Checked ? "1" : "0");
                properties.Set(SyleLioKeyAllowOtp, checkBoxAllowOtp.Checked ? "1" : "0");
                properties.Set(SyleLioKeyAllowEmail, checkBoxSendEmail.Checked ? "1" : "0");
                properties.Set(SyleLioKeyAllowCall, checkBoxCall.Checked ? "1" : "0");
                properties.Set(SyleLioKeyAllowPushSms, checkBoxPushSMS.Checked ? "1" : "0");
                properties.Set(SyleLioKeyAllowPushVoice, checkBoxPushVoice.Checked ? "1" : "0");
                properties.Set(SyleLioKeyAllowPushApp, checkBoxPushApp.Checked ? "1" : "0");
                // Same mapping as SaveSettings: Login/Lock, at index 0, is written as "1".
                properties.Set(SyleLioKeyOnlySecureWindowsLogin, comboBoxSecure.SelectedIndex == 0 ? "1" : "0");
                properties.Set(SyleLioKeyAllowUserToChangePassword, checkBoxAllowUserToChangePassword.Checked ? "1" : "0");
                properties.Set(SyleLioKeyAllowOfflineFido2, checkBoxAllowOfflineFido2.Checked ? "1" : "0");

                var autoAuthMethod = (System.Web.UI.WebControls.ListItem)comboBoxInitialAuthMethod.SelectedItem;
                properties.Set(SyleLioKeyAutoAuthMethod, autoAuthMethod.Value);

                var offLineOption = (System.Web.UI.WebControls.ListItem)comboOffLineAuth.SelectedItem;
                properties.Set(SyleLioKeyAllowOffLineAuth, offLineOption.Value);

                var sfaOption = (System.Web.UI.WebControls.ListItem)combo2FaPolicy.SelectedItem;
                properties.Set(SyleLioSfaFallBackOptions, sfaOption.Value);

                // The file gets the level's Value, while the registry save writes its Text. The
                // two are identical strings for every level.
                var logLevelOption = (System.Web.UI.WebControls.ListItem)comboBoxLogLevel.SelectedItem;
                properties.Set(SyleLioKeyLogLevel, logLevelOption.Value);

                // A missing SessionSeconds is exported as "0".
                var session = GetCredProvKeyString(SyleLioSessionSeconds);
                properties.Set(SyleLioSessionSeconds, string.IsNullOrEmpty(session) ? "0" : session);

                // This Set replaces the DefaultDomain entry written earlier in this method, so the
                // file holds the domain stored in the registry.
                var defaultDomain = GetCredProvKeyString(SyleLioKeyDefaultDomain);
                properties.Set(SyleLioKeyDefaultDomain, string.IsNullOrEmpty(defaultDomain) ? "" : defaultDomain);

                properties.Save();

                listBoxLog.Refresh();
            }
            catch (Exception exception)
            {
                listBoxLog.Items.Add(@"Error. Configuration aborted. Could not write to file from disk Error=" + exception.Message + @".");
                listBoxLog.Refresh();

                MessageBox.Show(Properties.Resources.FrmMain_SaveSettings_See_log_for_exact_error, Properties.Resources.FrmMain_SaveSettings_Writing_Settings_FAILED,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Any non-empty signature counts as encrypted.
        /// </summary>
        private static bool IsFileEncrypted(string sig)
        {
            return !string.IsNullOrEmpty(sig);
        }

        #endregion

        #region Logging

        /// <summary>
        /// Applies the default level None together with the default path, base name and extension.
        /// </summary>
        private void LoadDefaultLoggingSettings()
        {
            LoadLoggingLevelComboBox(DefaultLogLevel);
            textBoxLogPath.Text = DefaultTracePath;
            textBoxLogFilenameBase.Text = DefaultLogFilenameBase;
            textBoxLogFilenameExtension.Text = DefaultLogFilenameExtension;
        }

        /// <summary>
        /// Converts an old TraceOn value into LogLevel and deletes it, then loads the logging
        /// fields, using defaults for missing values. The migration opens the key writable, so it
        /// needs write access to HKLM even when the user is only viewing settings.
        /// </summary>
        private void LoadRegistryLoggingSettings()
        {
            // Migrate the old on/off trace setting to a log level and delete the old registry entry
            var traceOn = GetCredProvKeyString(SyleLioKeyTraceOn, null);
            if (traceOn != null)
            {
                using (var registryKey = Registry.LocalMachine.OpenSubKey(CredProvSubKeyPath, true))
                {
                    // "1" becomes Trace and any other value None. DeleteValue would throw if
                    // TraceOn were missing, but it was just read.
                    registryKey.SetValue(SyleLioKeyLogLevel, traceOn.Equals(@"1") ? LogLevelTrace : LogLevelNone);
                    registryKey.DeleteValue(SyleLioKeyTraceOn);
                }
            }

            // Write out the log values
            LoadLoggingLevelComboBox(GetCredProvKeyString(SyleLioKeyLogLevel, LogLevelNone));
            textBoxLogPath.Text = GetCredProvKeyString(SyleLioKeyTraceFilePath, DefaultTracePath);
            textBoxLogFilenameBase.Text = GetCredProvKeyString(SyleLioKeyLogFilenameBase, DefaultLogFilenameBase);
            textBoxLogFilenameExtension.Text = GetCredProvKeyString(SyleLioKeyLogFilenameExtension, DefaultLogFilenameExtension);
        }

        private void SaveRegistryLoggingSettings()
        {
            // Opens the key writable itself and delegates. The overload below is used when a key
            // is already open.
            using (var registryKey = Registry.LocalMachine.OpenSubKey(CredProvSubKeyPath, true))
            {
                SaveRegistryLoggingSettings(registryKey);
            }
        }

        /// <summary>
        /// Writes the selected level's Text and the trimmed path and base name. The extension also
        /// loses surrounding spaces and dots, so " .log. " is stored as "log".
        /// </summary>
        private void SaveRegistryLoggingSettings(RegistryKey registryKey)
        {
            registryKey.SetValue(SyleLioKeyLogLevel, ((System.Web.UI.WebControls.ListItem)comboBoxLogLevel.SelectedItem).Text);
            registryKey.SetValue(SyleLioKeyTraceFilePath, textBoxLogPath.Text.Trim());
            registryKey.SetValue(SyleLioKeyLogFilenameBase, textBoxLogFilenameBase.Text.Trim());
            registryKey.SetValue(SyleLioKeyLogFilenameExtension, textBoxLogFilenameExtension.Text.Trim(new[] { ' ', '.' }));
        }

        /// <summary>
        /// Rebuilds the level combo; an empty or unknown key selects None. The lookup is by Value
        /// and case-sensitive, so "trace" would fall back to None.
        /// </summary>
        private void LoadLoggingLevelComboBox(string key)
        {
            comboBoxLogLevel.Items.Clear();
            comboBoxLogLevel.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxLogLevelNone, LogLevelNone));
            comboBoxLogLevel.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxLogLevelTrace, LogLevelTrace));
            comboBoxLogLevel.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxLogLevelInfo, LogLevelInfo));
            comboBoxLogLevel.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxLogLevelWarning, LogLevelWarning));
            comboBoxLogLevel.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxLogLevelError, LogLevelError));

            var selectedIndex = 0;
            if (!string.IsNullOrEmpty(key))
            {
                var index = FindCustomComboBoxItem(comboBoxLogLevel, key);
                selectedIndex = index != -1 ? index : 0;
            }

            comboBoxLogLevel.SelectedIndex = selectedIndex;
        }
        #endregion

        #region ConnectionServer

        /// <summary>
        /// An empty endpoint selects the first alias, and an empty timeout selects 5 seconds.
        /// </summary>
        private void LoadDefaultAuthenticationServerSettings()
        {
            LoadServerEndPoint(@"");
            LoadConnectionTimeOutCombBox(@"");
        }

        /// <summary>
        /// The application key id and key go straight into the text boxes; the endpoint and timeout
        /// go through their loaders.
        /// </summary>
        private void LoadRegistryAuthenticationServerSettings()
        {
            textBoxServerLoginName.Text = GetCredProvKeyString(SyleLioKeyAuthServerToken);
            textBoxServerLoginPassword.Text = GetCredProvKeyString(SyleLioKeyAuthServerKey);
            LoadServerEndPoint(GetCredProvKeyString(SyleLioKeyAuthServerUrl));
            LoadConnectionTimeOutCombBox(GetCredProvKeyString(SyleLioKeyConnectionTimeoutSeconds));
        }

        /// <summary>
        /// Lists the two aliases, adds key as a third item when it is non-empty and differs from
        /// both, then selects the first item whose text equals key without regard to case.
        /// "mfa-sandbox" selects index 1, "host.example" is added and selected at index 2, and ""
        /// keeps index 0. "MFA" is added as a third item but selects index 0, because "mfa" matches
        /// first without regard to case.
        /// </summary>
        private void LoadServerEndPoint(string key)
        {
            combBoxServerEndpoint.Items.Clear();
            // Items.Add returns the new item's index, 0 here, and the loop below advances it
            // alongside the items.
            var index = combBoxServerEndpoint.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxProd));
            combBoxServerEndpoint.Items.Add(new System.Web.UI.WebControls.ListItem(ListBoxSandbox));
            if (!key.Equals(ListBoxSandbox) && !key.Equals(ListBoxProd) && !string.IsNullOrEmpty(key))
            {
                combBoxServerEndpoint.Items.Add(new System.Web.UI.WebControls.ListItem(key));
            }

            // Index 0 is the fallback when key matches nothing.
            combBoxServerEndpoint.SelectedIndex = 0;
            foreach (var item in combBoxServerEndpoint.Items)
            {
                if (item.ToString().ToLower().Equals(key.ToLower()))
                {
                    combBoxServerEndpoint.SelectedIndex = index;
                    return;
                }
                index++;
            }
        }

        /// <summary>
        /// Lists 5 to 10 seconds and selects the item with matching text. A non-empty key not in
        /// the list is appended and selected, so "12" becomes index 6. An empty key selects index
        /// 0, "5".
        /// </summary>
        private void LoadConnectionTimeOutCombBox(string key)
        {
            comboBoxCommsTimeout.Items.Clear();
            var index = comboBoxCommsTimeout.Items.Add(new System.Web.UI.WebControls.ListItem(ListBox5));
            comboBoxCommsTimeout.Items.Add(new System.Web.UI.WebControls.ListItem(ListBox6));
            comboBoxCommsTimeout.Items.Add(new System.Web.UI.WebControls.ListItem(ListBox7));
            comboBoxCommsTimeout.Items.Add(new System.Web.UI.WebControls.ListItem(ListBox8));
            comboBoxCommsTimeout.Items.Add(new System.Web.UI.WebControls.ListItem(ListBox9));
            comboBoxCommsTimeout.Items.Add(new System.Web.UI.WebControls.ListItem(ListBox10));

            if (!string.IsNullOrEmpty(key))
            {
                var i = FindComboBoxItem(comboBoxCommsTimeout, key);
                index = i != -1 ? i : comboBoxCommsTimeout.Items.Add(new System.Web.UI.WebControls.ListItem(key));
            }

            comboBoxCommsTimeout.SelectedIndex = index;
        }

        /// <summary>
        /// Checks the connection fields, normalises the server name, calls the validation endpoint
        /// with the application key, and reports the result in a message box. Nothing is saved, but
        /// the field text may be trimmed or rewritten.
        /// </summary>
        private void buttonTestEndpoint_Click(object sender, EventArgs e)
        {
            #region Get Values

            // The labels are reset here and then turned red for each problem field; the red colour
            // itself is the error flag tested below.
            labelServerLoginName.ForeColor = Color.Black;
            labelServerLoginPassword.ForeColor = Color.Black;
            labelServerEndpoint.ForeColor = Color.Black;
            labelServerTimeout.ForeColor = Color.Black;

            #region trim fields

            // Trimmed values are written back to the controls, which raises change events and
            // marks the form unsaved if anything was trimmed.
            textBoxServerLoginName.Text = textBoxServerLoginName.Text.Trim();
            textBoxServerLoginPassword.Text = textBoxServerLoginPassword.Text.Trim();
            combBoxServerEndpoint.Text = combBoxServerEndpoint.Text.Trim();
            comboBoxCommsTimeout.Text = comboBoxCommsTimeout.Text.Trim();

            #endregion

            #region check fields not empty

            if (string.IsNullOrEmpty(textBoxServerLoginName.Text))
            {
                labelServerLoginName.ForeColor = Color.Red;
            }

            if (string.IsNullOrEmpty(textBoxServerLoginPassword.Text))
            {
                labelServerLoginPassword.ForeColor = Color.Red;
            }

            if (string.IsNullOrEmpty(combBoxServerEndpoint.Text))
            {
                labelServerEndpoint.ForeColor = Color.Red;
            }

            int endpointTimeout;
            // Passing TryParse here ensures the later int.Parse cannot fail.
            if (string.IsNullOrEmpty(comboBoxCommsTimeout.Text) || !int.TryParse(comboBoxCommsTimeout.Text, out endpointTimeout))
            {
                labelServerTimeout.ForeColor = Color.Red;
            }

            // Any red label stops the test before the network call.
            if (labelServerLoginPassword.ForeColor == Color.Red ||
                labelServerLoginName.ForeColor == Color.Red ||
                labelServerEndpoint.ForeColor == Color.Red ||
                labelServerTimeout.ForeColor == Color.Red)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.FrmMain_buttonTestEndpoint_Click_ERROR__Hightlighted_fields_cannot_be_left_blank,
                    ErrorCaptionBadEndpoint, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            #endregion

            // Normalises the server name: known aliases become fixed host names via Util, a URL is
            // cut down to its host, and a bare name without a dot gets a fixed domain suffix
            // appended.
            var url = combBoxServerEndpoint.Text;
            if (Util.IsEndpointSandboxMfaAlias(url))
            {
                url = @"mfa-sandbox.pelreza.com";
            }
            else if (Util.IsEndpointProductionMfaAlias(url))
            {
                url = @"mfa.pelreza.com";
            }
            else if (url.Contains(@"://"))
            {
                var hostStart = url.IndexOf(@"://", StringComparison.Ordinal) + 3;
                var pathStart = url.IndexOf('/', hostStart);
                url = pathStart > 0 ? url.Substring(hostStart, pathStart - hostStart) : url.Substring(hostStart);
                combBoxServerEndpoint.Text = url;
            }
            else if (!url.Contains(@"."))
            {
                // For example, "acme" gets the fixed suffix, but "acme.example" is used as it is.
                url += @".pelreza.com";
            }

            string message;
            try
            {
                // The scheme is always https, and the key id and key are URL-encoded because they
                // go in the query string.
                var u = new StringBuilder(@"https://");
                u.Append(url);
                u.Append(@"/AuthServer/ValidateOTP.aspx?");
                u.Append(@"PLN=" + HttpUtility.UrlEncode(textBoxServerLoginName.Text));
                u.Append(@"&PLP=" + HttpUtility.UrlEncode(textBoxServerLoginPassword.Text));
                u.Append(@"&PUL=VERIFY_SERVER");
                u.Append(@"&PS=");
                u.Append(@"&O=VER");

                var w = WebRequest.Create(u.ToString()) as HttpWebRequest;
                w.Method = @"GET";
                // The timeout is the seconds value times 1000, so "10" gives 10000 ms.
                w.Timeout = int.Parse(comboBoxCommsTimeout.Text) * 1000;
                // GetResponse throws WebException for HTTP error codes and network failures, and
                // the catch below turns those into a cannot-connect message.
                using (var sr = new StreamReader(((HttpWebResponse)w.GetResponse()).GetResponseStream()))
                {
                    var response = sr.ReadToEnd();

                    // The reply is split on newlines. Only 6 or 7 parts are accepted, with the
                    // status code in part 2 and the message in part 3, counting from zero.
                    var responseItems = response.Split('\n');
                    if (responseItems.Length != 6 && responseItems.Length != 7)
                    {
                        // For example, a reply of 3 lines is reported as a bad server name with 3
                        // parameters.
                        message = string.Format("BAD SERVER NAME: Invalid response. Only {0} parameters", responseItems.Length);
                    }
                    else
                    {
                        // A non-numeric status throws here and is reported as a connection error.
                        var statusCode = Convert.ToInt16(responseItems[2]);
                        message = responseItems[3];

                        switch (statusCode)
                        {
                            // 9001 is treated as success, 9000 and 9131 as a bad application key,
                            // and any other code is shown with the server's own message.
                            case 9001:
                                MessageBox.Show(@"SUCCESS: VALID SERVER NAME: [" + url + @"]", ErrorCaptionBadEndpoint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;

                            case 9000:
                            case 9131:
                                message = @"ERROR: [" + url + @"]: INVALID APPLICATION KEY.";
                                break;

                            default:
                                message = string.Format("ERROR: [{0}]: ", url) + message;
                                break;
                        }
                    }
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                message = @"ERROR: Cannot connect to '" + url + "'.\nERROR=" + ex.Message + @".";
            }

            // Reached for every outcome except success, including a wrong part count and any
            // exception.
            MessageBox.Show(message, ErrorCaptionBadEndpoint, MessageBoxButtons.OK, MessageBoxIcon.Error);

            #endregion
        }

        #endregion
    }
}
