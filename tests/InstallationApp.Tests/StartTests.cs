using System.Windows.Forms;
using Xunit;

namespace InstallationApp.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsDefaultsWithoutTheKey_AndEveryStoredValueWithIt()
        {
            // The key is prepared before OpenMain because the form reads it in Load when shown.
            // The nested usings dispose the form before the key is restored.
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                Assert.Equal("PelreZa Logon Configuration Manager", form.Text);
                // The build label holds a four-part version starting 1.0, then three two-digit
                // groups in brackets, which come from the version's third part.
                Assert.Matches(@"^Build: 1\.0\.\d+\.\d+ \[\d\d-\d\d-\d\d\]$", Ui.Get<Label>(form, "labelBuildDate").Text);
                Assert.StartsWith("Copyright © PelreZa Corp. 2013-", Ui.Get<Label>(form, "labelCopyWrite").Text);
                // With no stored key there is nothing to export, so Export starts disabled.
                Assert.False(Ui.Get<Button>(form, "buttonExport").Enabled);
                Assert.Equal("mfa", Ui.Get<ComboBox>(form, "combBoxServerEndpoint").Text);
                Assert.Equal("5", Ui.Get<ComboBox>(form, "comboBoxCommsTimeout").Text);
                Assert.Equal(FrmMain.ListBoxAnyUser, Ui.Get<ComboBox>(form, "combo2FaPolicy").Text);
                Assert.Equal(FrmMain.ListBoxOffline, Ui.Get<ComboBox>(form, "comboOffLineAuth").Text);
                Assert.Equal("None", Ui.Get<ComboBox>(form, "comboBoxProxyType").Text);
                Assert.Equal(FrmMain.DefaultTracePath, Ui.Get<TextBox>(form, "textBoxLogPath").Text);
                Assert.Equal("All NFC Readers Allowed", Ui.Get<TextBox>(form, "textBoxNfcReaders").Text);
                // The form showed defaults and never wrote them, so the key is still absent.
                Assert.False(CredProvKey.Exists());
            }

            // The arguments alternate name and value, and every value is written as a string.
            using (new CredProvKey("AuthServerURL", "auth.example.org", "AuthServerToken", "key-id",
                       "AuthServerKey", "secret", "ConnectionTimeoutSeconds", "8", "BypassCode", "{notallowed}",
                       "DefaultDomain", "CORP", "SFAFallbackOption", "2", "AllowOffLineAuth", "2",
                       "AutoAuthMethod", "pushapp", "OnlySecureWindowsLogin", "0", "AllowOtp", "1", "AllowSMS", "1",
                       "AllowPushApp", "1", "AllowFido2SecurityKey", "0", "U2FAppId", "https://fido.example.org",
                       "ProxySetting", "1", "ProxyDomain", "http://proxy.example.org", "ProxyPort", "3128",
                       "LogLevel", "Warning", "TraceFilePath", "/var/log/credprov", "NfcAllowedReaders", "A,B"))
            using (var form = Ui.OpenMain())
            {
                // Once the key holds values, Export becomes enabled.
                Assert.True(Ui.Get<Button>(form, "buttonExport").Enabled);
                Assert.Equal("auth.example.org", Ui.Get<ComboBox>(form, "combBoxServerEndpoint").Text);
                Assert.Equal("key-id", Ui.Get<TextBox>(form, "textBoxServerLoginName").Text);
                Assert.Equal("secret", Ui.Get<TextBox>(form, "textBoxServerLoginPassword").Text);
                Assert.Equal("8", Ui.Get<ComboBox>(form, "comboBoxCommsTimeout").Text);
                // A stored bypass code of {notallowed} shows as Disabled rather than as the raw
                // text.
                Assert.Equal("Disabled", Ui.Get<TextBox>(form, "textBoxMasterPasscode").Text);
                Assert.Equal("CORP", Ui.Get<TextBox>(form, "textBoxDefaultDomain").Text);
                // SFAFallbackOption "2" selects the devices-and-account policy, while
                // AllowOffLineAuth "2" selects the revert entry.
                Assert.Equal(FrmMain.ListBoxUsersWithSpAccountAndDevices, Ui.Get<ComboBox>(form, "combo2FaPolicy").Text);
                Assert.Equal(FrmMain.ListBoxRevert, Ui.Get<ComboBox>(form, "comboOffLineAuth").Text);
                Assert.Equal(FrmMain.ListBoxPushApp, Ui.Get<ComboBox>(form, "comboBoxInitialAuthMethod").Text);
                // OnlySecureWindowsLogin "0" shows as Login/Lock/UAC.
                Assert.Equal("Login/Lock/UAC", Ui.Get<ComboBox>(form, "comboBoxSecure").Text);
                Assert.True(Ui.Get<CheckBox>(form, "checkBoxAllowOtp").Checked);
                Assert.True(Ui.Get<CheckBox>(form, "checkboxSendSMS").Checked);
                // No email value is stored, so this box stays unchecked.
                Assert.False(Ui.Get<CheckBox>(form, "checkBoxSendEmail").Checked);
                Assert.True(Ui.Get<CheckBox>(form, "checkBoxPushApp").Checked);
                Assert.False(Ui.Get<CheckBox>(form, "checkBoxAllowFidoSecurityKeys").Checked);
                Assert.Equal("https://fido.example.org", Ui.Get<TextBox>(form, "textBoxFidoAppId").Text);
                // ProxySetting "1" shows as Manual.
                Assert.Equal("Manual", Ui.Get<ComboBox>(form, "comboBoxProxyType").Text);
                Assert.Equal("http://proxy.example.org", Ui.Get<TextBox>(form, "textBoxProxyDomain").Text);
                Assert.Equal("3128", Ui.Get<TextBox>(form, "textBoxProxyPort").Text);
                Assert.Equal("Warning", Ui.Get<ComboBox>(form, "comboBoxLogLevel").Text);
                Assert.Equal("/var/log/credprov", Ui.Get<TextBox>(form, "textBoxLogPath").Text);
                // No filename base is stored, so the default remains.
                Assert.Equal(FrmMain.DefaultLogFilenameBase, Ui.Get<TextBox>(form, "textBoxLogFilenameBase").Text);
                // The comma-separated list "A,B" is shown one reader per line, split with CRLF.
                Assert.Equal("A\r\nB", Ui.Get<TextBox>(form, "textBoxNfcReaders").Text);
            }
        }
    }
}
