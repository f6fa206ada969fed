/*
 * Shows a dialog that lists the smart card readers reported by the Windows Smart Card service,
 * marks each one as connected or disconnected, and lets the user check which ones to keep. On load
 * or Refresh, RefreshReaderListAsync runs DiscoverNfcReaders on a worker thread with a 10 second
 * limit. Discovery calls the winscard listing functions, reads each reader's state through
 * CheckReaderStatus and keeps the result in a 30 second cache. The list is then rebuilt: readers
 * from InitialSelection that were not found are added as disconnected rows, and every name in
 * InitialSelection is pre-checked. UpdateButtonStates keeps OK, Select All and Select None in step
 * with the check marks, and OK copies the checked names into SelectedReaders before closing.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;

namespace InstallationApp
{
    public class frmNfcReaderSelection : Form
    {
        /// <summary>
        /// Last discovery result, mapping reader name to connected flag. DiscoverNfcReaders
        /// replaces it after each scan that gets past the context and listing calls, and it hands
        /// out copies. btnRefresh_Click empties it to force a rescan.
        /// </summary>
        private Dictionary<string, bool> _cachedReaders = new Dictionary<string, bool>();
        /// <summary>
        /// MinValue makes the cache age exceed any timeout, so the first discovery always scans. It
        /// is set to local DateTime.Now after each stored scan.
        /// </summary>
        private DateTime _lastDiscoveryTime = DateTime.MinValue;
        /// <summary>
        /// Cached results younger than this are reused: a scan taken 20 seconds ago is served
        /// again, while one taken 31 seconds ago triggers a new query.
        /// </summary>
        private readonly TimeSpan _cacheTimeout = TimeSpan.FromSeconds(30);

        // Smart Card API constants and imports
        private const uint SCARD_SCOPE_SYSTEM = 2;
        /// <summary>
        /// Return codes from the winscard calls are compared as signed ints. The unchecked casts
        /// let the 0x8010xxxx values, which exceed int.MaxValue, be written in hex.
        /// </summary>
        private const int SCARD_S_SUCCESS = 0;
        private const int SCARD_E_NO_SERVICE = unchecked((int)0x8010001D);
        private const int SCARD_E_NO_READERS_AVAILABLE = unchecked((int)0x8010002E);
        
        // Reader state constants
        private const uint SCARD_STATE_UNAWARE = 0x00000000;
        private const uint SCARD_STATE_IGNORE = 0x00000001;
        private const uint SCARD_STATE_CHANGED = 0x00000002;
        /// <summary>
        /// CheckReaderStatus tests only this bit and SCARD_STATE_UNAVAILABLE in dwEventState. Every
        /// other flag, including EMPTY and PRESENT, leaves a reader counted as connected.
        /// </summary>
        private const uint SCARD_STATE_UNKNOWN = 0x00000004;
        private const uint SCARD_STATE_UNAVAILABLE = 0x00000008;
        private const uint SCARD_STATE_EMPTY = 0x00000010;
        private const uint SCARD_STATE_PRESENT = 0x00000020;
        private const uint SCARD_STATE_ATRMATCH = 0x00000040;
        private const uint SCARD_STATE_EXCLUSIVE = 0x00000080;
        private const uint SCARD_STATE_INUSE = 0x00000100;
        private const uint SCARD_STATE_MUTE = 0x00000200;
        private const uint SCARD_STATE_UNPOWERED = 0x00000400;
        
        // Additional error codes
        private const int SCARD_E_NO_SMARTCARD = unchecked((int)0x8010000C);
        /// <summary>
        /// These codes feed only GetScardErrorMessage, which turns a failing return value into text
        /// for the warning boxes.
        /// </summary>
        private const int SCARD_E_PROTO_MISMATCH = unchecked((int)0x8010000F);
        private const int SCARD_E_NOT_READY = unchecked((int)0x80100010);
        private const int SCARD_E_INVALID_HANDLE = unchecked((int)0x80100003);
        private const int SCARD_E_INVALID_PARAMETER = unchecked((int)0x80100004);
        private const int SCARD_E_INVALID_VALUE = unchecked((int)0x80100011);
        private const int SCARD_E_READER_UNAVAILABLE = unchecked((int)0x80100017);
        private const int SCARD_E_SERVICE_STOPPED = unchecked((int)0x8010001E);
        private const int SCARD_E_SHARING_VIOLATION = unchecked((int)0x8010000B);
        private const int SCARD_E_SYSTEM_CANCELLED = unchecked((int)0x80100012);
        private const int SCARD_E_TIMEOUT = unchecked((int)0x8010000A);
        private const int SCARD_E_UNSUPPORTED_FEATURE = unchecked((int)0x80100022);
        private const int SCARD_F_COMM_ERROR = unchecked((int)0x80100013);
        private const int SCARD_F_INTERNAL_ERROR = unchecked((int)0x80100014);
        private const int SCARD_W_REMOVED_CARD = unchecked((int)0x80100069);
        private const int SCARD_W_RESET_CARD = unchecked((int)0x80100068);
        private const int SCARD_W_UNPOWERED_CARD = unchecked((int)0x80100067);
        private const int SCARD_W_UNRESPONSIVE_CARD = unchecked((int)0x80100066);
        private const int SCARD_W_UNSUPPORTED_CARD = unchecked((int)0x80100065);

        /// <summary>
        /// Container created in the constructor that owns toolTip. Dispose releases it, and the
        /// tooltip with it.
        /// </summary>
        private IContainer components;
        private ToolTip toolTip;
        private TableLayoutPanel tableLayoutPanelMain;
        private CheckedListBox checkedListBoxReaders;
        private TableLayoutPanel tableLayoutPanelButtons;
        private Button btnSelectAll;
        private Button btnSelectNone;
        private Button btnRefresh;
        private TableLayoutPanel tableLayoutPanelDialogButtons;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Opens a resource manager context with system scope. DiscoverNfcReaders passes the handle
        /// to the listing and status calls and releases it in its finally block.
        /// </summary>
        [DllImport("winscard.dll", CharSet = CharSet.Auto)]
        private static extern int SCardEstablishContext(uint dwScope, IntPtr pvReserved1, IntPtr pvReserved2, out IntPtr phContext);

        [DllImport("winscard.dll", CharSet = CharSet.Auto)]
        private static extern int SCardReleaseContext(IntPtr hContext);

        /// <summary>
        /// Called twice: first with a null buffer to learn the size, then with a buffer of that
        /// size. With CharSet.Auto the wide-character export is used on Windows, so the length
        /// counts UTF-16 chars, matching the char[] buffer.
        /// </summary>
        [DllImport("winscard.dll", CharSet = CharSet.Auto)]
        private static extern int SCardListReaders(IntPtr hContext, string mszGroups, 
            [Out] char[] mszReaders, ref uint pcchReaders);
            
        /// <summary>
        /// The array is marshalled in and out, so the dwEventState values written by the service
        /// reach the managed array after the call.
        /// </summary>
        [DllImport("winscard.dll", CharSet = CharSet.Auto)]
        private static extern int SCardGetStatusChange(IntPtr hContext, uint dwTimeout, 
            [In, Out] SCARD_READERSTATE[] rgReaderStates, uint cReaders);
            
        /// <summary>
        /// Sequential layout mirrors the native reader-state record field for field. szReader is
        /// marshalled as a string pointer in the platform character set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SCARD_READERSTATE
        {
            public string szReader;
            public IntPtr pvUserData;
            public uint dwCurrentState;
            public uint dwEventState;
            public uint cbAtr;
            /// <summary>
            /// A fixed 36-byte inline array gives the struct a constant native size. Its contents
            /// are not read anywhere in this class.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] rgbAtr;
        }

        // Helper class for ListBox items
        private class ReaderItem
        {
            /// <summary>
            /// Row object for the list. The owner-drawn painter, btnOK_Click and GetSelectedReaders
            /// read these two values. String rows are placeholders and are skipped wherever readers
            /// are counted or collected.
            /// </summary>
            public string ReaderName { get; }
            public bool IsConnected { get; }
            
            public ReaderItem(string readerName, bool isConnected)
            {
                ReaderName = readerName;
                IsConnected = isConnected;
            }
            
            /// <summary>
            /// Gives, for example, "Reader1 [Connected]". CheckedListBoxReaders_DrawItem paints the
            /// name and status itself instead of using this text.
            /// </summary>
            public override string ToString()
            {
                return $"{ReaderName} {(IsConnected ? "[Connected]" : "[Disconnected]")}";
            }
        }

        /// <summary>
        /// Filled by btnOK_Click with the checked names exactly as shown, without sanitizing. It
        /// stays empty if the dialog is cancelled.
        /// </summary>
        public List<string> SelectedReaders { get; private set; }
        /// <summary>
        /// Names the caller wants pre-checked. RefreshReaderListAsync matches them by exact,
        /// case-sensitive comparison and lists any that were not discovered as disconnected rows,
        /// so an earlier choice stays visible while its reader is absent.
        /// </summary>
        public List<string> InitialSelection { get; set; }

        /// <summary>
        /// Builds the controls first, because every step after refers to them. The Load handler
        /// then starts the first discovery.
        /// </summary>
        public frmNfcReaderSelection()
        {
            InitializeComponent();
            SelectedReaders = new List<string>();
            InitialSelection = new List<string>();

            // Initialize keyboard handling
            KeyPreview = true;
            // With KeyPreview set, the form sees key presses before the focused control, so the
            // shortcuts also work while the list has focus.
            this.KeyDown += FrmNfcReaderSelection_KeyDown;

            // Set up tooltips for buttons
            components = new Container();
            // components is created here because InitializeComponent does not assign it. The
            // tooltip is added to it so that Dispose frees it.
            toolTip = new ToolTip(components);
            toolTip.SetToolTip(btnRefresh, "Refresh the list of available NFC readers (F5)");
            toolTip.SetToolTip(btnSelectAll, "Select all available NFC readers (Ctrl+A)");
            toolTip.SetToolTip(btnSelectNone, "Deselect all NFC readers (Ctrl+N)");
            // checkedListBoxReaders_SelectedIndexChanged replaces this text once a reader row is
            // selected.
            toolTip.SetToolTip(checkedListBoxReaders, "Space to toggle selection, Arrow keys to navigate. Status is shown after reader name: Green circle = Connected, Red circle = Disconnected");
            toolTip.SetToolTip(btnOK, "Save changes and close dialog (Enter)");
            toolTip.SetToolTip(btnCancel, "Discard changes and close dialog (Escape)");

            // Configure tab order
            checkedListBoxReaders.TabIndex = 0;
            // These override the TabIndex values set in InitializeComponent. TabIndex orders
            // siblings within their own layout panel, and the panels are ordered list, buttons,
            // dialog buttons. Tab therefore visits the list, Refresh, Select All, Select None, OK,
            // then Cancel.
            btnRefresh.TabIndex = 1;
            btnSelectAll.TabIndex = 2;
            btnSelectNone.TabIndex = 3;
            btnOK.TabIndex = 4;
            btnCancel.TabIndex = 5;

            // Set minimum window size for better usability
            this.MinimumSize = new Size(500, 400);

            // Set accessibility properties
            this.AccessibleDescription = "Dialog for selecting which NFC readers are allowed for authentication";
            // Screen-reader text describing the coloured circles that
            // CheckedListBoxReaders_DrawItem paints after each name.
            checkedListBoxReaders.AccessibleDescription = "List of available NFC readers. Reader status is shown after the name: Green circle for connected readers, red circle for disconnected readers. Use space to toggle selection.";
            btnSelectAll.AccessibleDescription = "Select all available NFC readers";
            btnSelectNone.AccessibleDescription = "Deselect all NFC readers";
            btnRefresh.AccessibleDescription = "Refresh the list of available NFC readers";

            // Configure the CheckedListBox for custom drawing
            checkedListBoxReaders.DrawMode = DrawMode.OwnerDrawFixed;
            // OwnerDrawFixed gives every row the same height and routes painting through
            // CheckedListBoxReaders_DrawItem, which draws the checkbox, name, status circle and
            // status text itself.
            checkedListBoxReaders.DrawItem += CheckedListBoxReaders_DrawItem;
        }

        /// <summary>
        /// Keys are checked in this order, so F5 is tested first. Shortcuts go through
        /// PerformClick, which does nothing while a button is disabled, and Enter acts only while
        /// OK is enabled. Setting Handled stops the key from reaching the focused control.
        /// </summary>
        private void FrmNfcReaderSelection_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                btnRefresh.PerformClick();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                btnSelectAll.PerformClick();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.N)
            {
                btnSelectNone.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return && btnOK.Enabled)
            {
                btnOK.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// async void because this is an event handler. The buttons start disabled so nothing can
        /// act on the list before the first discovery finishes; RefreshReaderListAsync disables
        /// Refresh itself.
        /// </summary>
        private async void frmNfcReaderSelection_Load(object sender, EventArgs e)
        {
            // Disable buttons initially
            btnOK.Enabled = false;
            btnSelectAll.Enabled = false;
            btnSelectNone.Enabled = false;

            await RefreshReaderListAsync();
        }

        /// <summary>
        /// Emptying the cache and resetting the time makes DiscoverNfcReaders ignore the 30 second
        /// reuse window and query the service again.
        /// </summary>
        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            // Clear cache to force a fresh scan
            _cachedReaders.Clear();
            _lastDiscoveryTime = DateTime.MinValue;
            await RefreshReaderListAsync();
        }

        /// <summary>
        /// SetItemChecked raises ItemCheck, which queues further UpdateButtonStates calls. The
        /// direct call here updates the buttons at once.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxReaders.Items.Count; i++)
            {
                checkedListBoxReaders.SetItemChecked(i, true);
            }
            UpdateButtonStates();
        }

        /// <summary>
        /// Mirror of btnSelectAll_Click. With nothing checked, UpdateButtonStates disables OK
        /// unless the list has no reader rows.
        /// </summary>
        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxReaders.Items.Count; i++)
            {
                checkedListBoxReaders.SetItemChecked(i, false);
            }
            UpdateButtonStates();
        }

        /// <summary>
        /// OfType skips placeholder string rows, which the user can check by clicking them. Names
        /// are copied as displayed, without the sanitizing and de-duplication that
        /// GetSelectedReaders applies.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectedReaders.Clear();
            foreach (ReaderItem item in checkedListBoxReaders.CheckedItems.OfType<ReaderItem>())
            {
                SelectedReaders.Add(item.ReaderName);
            }
            
            // Close also ends the form when it was shown with Show rather than ShowDialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// InitializeComponent also gives btnCancel DialogResult.Cancel and makes it the
        /// CancelButton, so Escape and this click both end with Cancel and leave SelectedReaders
        /// unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// For example, with 2 of 3 readers checked, counting inside this handler while the third
        /// is being checked would still find 2 and leave Select All enabled.
        /// </summary>
        private void checkedListBoxReaders_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Use BeginInvoke to ensure the check state is updated before we check it
            this.BeginInvoke(new Action(UpdateButtonStates));
        }

        /// <summary>
        /// Replaces the list's tooltip with the selected reader's name and status. Selecting a
        /// placeholder row leaves the previous tooltip in place.
        /// </summary>
        private void checkedListBoxReaders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update tooltip when selection changes
            if (checkedListBoxReaders.SelectedItem is ReaderItem reader)
            {
                string status = reader.IsConnected ? "Connected" : "Disconnected";
                string statusIndicator = reader.IsConnected ? "Green" : "Red";
                toolTip.SetToolTip(checkedListBoxReaders, $"{reader.ReaderName} - {status} ({statusIndicator} circle)");
            }
        }

        /// <summary>
        /// Paints each row itself because DrawMode is OwnerDrawFixed. Reader rows get a checkbox,
        /// the name, a 12-pixel status circle and the status text, side by side; placeholder
        /// strings get only text. Index is -1 when there is no item to draw.
        /// </summary>
        private void CheckedListBoxReaders_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;

            // Draw the background
            e.DrawBackground();

            // Determine if the item is selected
            bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            
            // Fills the whole row with the system highlight or window colour over what
            // DrawBackground painted, so the text brush chosen below contrasts with it.
            if (isSelected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
            }

            // Get the item
            var item = checkedListBoxReaders.Items[e.Index];
            
            // Handle custom ReaderItem
            if (item is ReaderItem reader)
            {
                // Text colour pairs with the fill above: highlight text on the highlight fill,
                // window text on the window fill.
                Brush textBrush = isSelected ? SystemBrushes.HighlightText : SystemBrushes.WindowText;
                
                // Get the check state
                CheckState checkState = checkedListBoxReaders.GetItemCheckState(e.Index);
                
                // Checkbox bounds
                Rectangle checkBounds = new Rectangle(
                    e.Bounds.X + 1, 
                    e.Bounds.Y + 1, 
                    15, 
                    e.Bounds.Height - 2);
                    
                // Draw checkbox
                ControlPaint.DrawCheckBox(
                    e.Graphics,
                    checkBounds,
                    checkState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
                
                // Draw text
                int textStart = checkBounds.Right + 2;
                // The text area starts 2 pixels right of the 15-pixel checkbox. With Bounds.X at
                // 0, the checkbox spans x 1 to 16 and text starts at x 18.
                Rectangle textBounds = new Rectangle(
                    textStart,
                    e.Bounds.Y,
                    e.Bounds.Width - textStart,
                    e.Bounds.Height);
                
                // Draw reader name
                using (var font = new Font(e.Font, FontStyle.Regular))
                {
                    // Draw reader name
                    var nameSize = e.Graphics.MeasureString(reader.ReaderName, font);
                    // The name is drawn 2 pixels below the row top. Its measured width from
                    // MeasureString positions the circle that follows.
                    e.Graphics.DrawString(
                        reader.ReaderName,
                        font,
                        textBrush,
                        textBounds.X,
                        textBounds.Y + 2);
                    
                    // Status circle after the name
                    int statusCircleSize = 12;
                    // Centres the 12-pixel circle vertically. A 16-pixel row gives (16 - 12) / 2 =
                    // 2, so the circle spans y+2 to y+14.
                    int statusCenterY = e.Bounds.Y + (e.Bounds.Height - statusCircleSize) / 2;
                    // The circle starts 5 pixels after the measured name: text at x 18 with a
                    // 100-pixel name puts it at x 123.
                    int statusCircleX = textBounds.X + (int)nameSize.Width + 5;
                    
                    // Create a rectangle for the status circle
                    Rectangle statusCircleRect = new Rectangle(
                        statusCircleX,
                        statusCenterY,
                        statusCircleSize,
                        statusCircleSize);
                        
                    // Draw status circle
                    Brush statusBrush = reader.IsConnected ? Brushes.LimeGreen : Brushes.Red;
                    // LimeGreen for connected and Red for disconnected, matching the tooltip and
                    // accessible descriptions set in the constructor.
                    e.Graphics.FillEllipse(statusBrush, statusCircleRect);
                    
                    // Add a subtle border
                    using (Pen borderPen = new Pen(Color.Black))
                    {
                        // The pen is created and disposed for each row. The black outline keeps
                        // the circle distinct on both the highlight and window fills.
                        e.Graphics.DrawEllipse(borderPen, statusCircleRect);
                    }
                    
                    // Draw status text next to the circle
                    string statusText = reader.IsConnected ? " (Connected)" : " (Disconnected)";
                    // Status text starts 5 pixels right of the circle, so the row reads name,
                    // circle, status.
                    e.Graphics.DrawString(
                        statusText,
                        font,
                        textBrush,
                        statusCircleRect.Right + 5,
                        textBounds.Y + 2);
                }
            }
            else if (item is string message)
            {
                // Handle string items (placeholder messages)
                Brush textBrush = isSelected ? SystemBrushes.HighlightText : SystemBrushes.WindowText;
                // Placeholder messages start 20 pixels in, near where reader names begin after the
                // checkbox. No checkbox is drawn for them even though they can be checked.
                e.Graphics.DrawString(
                    message,
                    e.Font,
                    textBrush,
                    e.Bounds.X + 20,
                    e.Bounds.Y + 2);
            }

            // Draw focus rectangle if needed
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Rebuilds the list: it shows a placeholder, locks the buttons, runs discovery on a worker
        /// thread and races it against a 10 second delay. The awaits resume on the UI thread, so
        /// the list and buttons are changed only there. The finally block restores the cursor and
        /// re-enables Refresh whether the scan finished, timed out or threw.
        /// </summary>
        private async Task RefreshReaderListAsync()
        {
            try
            {
                // The placeholder is a plain string row, so code that counts readers ignores it
                // while discovery runs.
                checkedListBoxReaders.Items.Clear();
                checkedListBoxReaders.Items.Add("Discovering NFC readers...");
                
                Cursor = Cursors.WaitCursor;
                btnRefresh.Enabled = false;
                btnSelectAll.Enabled = false;
                btnSelectNone.Enabled = false;
                btnOK.Enabled = false;

                // Set a timeout for the discovery process
                Task<Dictionary<string, bool>> discoveryTask = Task.Run(() => DiscoverNfcReaders());
                // WhenAny completes with whichever task ends first. The discovery task is not
                // cancelled on timeout and may still finish later and update the cache.
                Task timeoutTask = Task.Delay(10000); // 10 second timeout
                
                // Wait for either discovery to complete or timeout
                if (await Task.WhenAny(discoveryTask, timeoutTask) == timeoutTask)
                {
                    // Discovery timed out
                    checkedListBoxReaders.Items.Clear();
                    checkedListBoxReaders.Items.Add("Reader discovery timed out");
                    
                    // The modal message box blocks here until it is dismissed; Refresh is
                    // re-enabled by the finally block afterwards.
                    MessageBox.Show(
                        "The NFC reader discovery process timed out. This may indicate an issue with the Smart Card service or drivers.",
                        "Discovery Timeout",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                        
                    // After a timeout the list holds only the message and OK is enabled, so the
                    // user can close with an empty selection. Select All and Select None stay
                    // disabled because UpdateButtonStates is not called on this path.
                    btnOK.Enabled = true;
                    return;
                }
                
                // Get the discovery results
                Dictionary<string, bool> readers = await discoveryTask;
                
                // Clear existing items
                checkedListBoxReaders.Items.Clear();

                // This branch is also taken when DiscoverNfcReaders stops on a service or listing
                // error, since it then returns an empty dictionary. InitialSelection names are not
                // listed here, so OK yields an empty SelectedReaders, and UpdateButtonStates sees
                // zero reader rows and keeps OK enabled.
                if (readers.Count == 0)
                {
                    checkedListBoxReaders.Items.Add("No NFC readers found");
                    btnSelectAll.Enabled = false;
                    btnSelectNone.Enabled = false;
                    btnOK.Enabled = true;  // Allow OK even with no readers
                }
                else
                {
                    // Get all current reader names
                    var currentReaderNames = readers.Keys.ToList();

                    // Create a merged dictionary of current readers plus any preselected readers that aren't currently found
                    var mergedReaders = InitialSelection
                        .Where(name => !currentReaderNames.Contains(name))
                        .ToDictionary(
                            name => name,     // Keep original name
                            name => false     // Mark as disconnected
                        );

                    // Add all current readers with their actual status
                    var allReaders = new Dictionary<string, bool>(readers);
                    foreach (var reader in mergedReaders)
                    {
                        // Each preselected name that discovery did not report is added as false
                        // (disconnected), while discovered readers keep their own status.
                        // Duplicate missing names in InitialSelection make ToDictionary throw,
                        // which lands in the catch below and shows an error row.
                        allReaders[reader.Key] = reader.Value;
                    }

                    // Now add all readers to the checked list box
                    foreach (var reader in allReaders.OrderByDescending(r => r.Value).ThenBy(r => r.Key))
                    {
                        // Rows are ordered connected first, then by name using the default string
                        // comparer: {B: true, A: false, C: true} is listed as B, C, A.
                        string readerName = reader.Key;
                        bool isConnected = reader.Value;

                        // Create a reader item with the status
                        var readerItem = new ReaderItem(readerName, isConnected);
                        // Add returns the new row's index, which SetItemChecked needs. Each check
                        // raises ItemCheck and queues a deferred UpdateButtonStates.
                        int index = checkedListBoxReaders.Items.Add(readerItem);
                        
                        // Set checked state if this reader is in the initial selection, regardless of connection status
                        if (InitialSelection.Contains(readerName))
                        {
                            // A preselected reader stays checked even when disconnected, so
                            // pressing OK without changes keeps the earlier choice.
                            checkedListBoxReaders.SetItemChecked(index, true);
                        }
                    }

                    // Enabled here, then narrowed by UpdateButtonStates: with all rows checked
                    // Select All turns off, and with none checked Select None turns off.
                    btnSelectAll.Enabled = true;
                    btnSelectNone.Enabled = true;
                }
                
                // Sets OK and AcceptButton from the new rows on both the empty and filled paths.
                // The timeout path returned before reaching this point.
                UpdateButtonStates();
            }
            catch (Exception ex)
            {
                // Any exception from discovery or list building ends here. The list shows the
                // message, and OK stays disabled until a later call re-enables it.
                checkedListBoxReaders.Items.Clear();
                checkedListBoxReaders.Items.Add($"Error: {ex.Message}");
                
                btnSelectAll.Enabled = false;
                btnSelectNone.Enabled = false;
                btnOK.Enabled = false;
            }
            finally
            {
                // This also runs after the return in the timeout branch, so Refresh becomes usable
                // again on every path.
                Cursor = Cursors.Default;
                btnRefresh.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread through Task.Run and returns reader name to connected flag. A
        /// service error, an absence of readers or a failed call shows a message box and returns an
        /// empty, uncached dictionary. The context handle is released in finally on every exit
        /// after it is obtained.
        /// </summary>
        private Dictionary<string, bool> DiscoverNfcReaders()
        {
            // Return cached results if still valid
            if (_cachedReaders.Count > 0 && (DateTime.Now - _lastDiscoveryTime) < _cacheTimeout)
            {
                // A non-empty cache younger than 30 seconds is returned as a copy, so later
                // changes by the caller cannot reach it. An empty cache never counts as valid, so
                // a scan that found nothing is repeated next time.
                return new Dictionary<string, bool>(_cachedReaders);
            }

            // Early returns hand back this empty dictionary, which RefreshReaderListAsync shows as
            // "No NFC readers found".
            var readers = new Dictionary<string, bool>();
            // Starts at zero so the finally block skips the release when no context was obtained.
            IntPtr hContext = IntPtr.Zero;

            try
            {
                // Establish context with the Smart Card service
                int result = SCardEstablishContext(SCARD_SCOPE_SYSTEM, IntPtr.Zero, IntPtr.Zero, out hContext);
                // A stopped service gets its own instructions; other failures use the text from
                // GetScardErrorMessage.
                if (result == SCARD_E_NO_SERVICE)
                {
                    MessageBox.Show("Smart Card service is not running.\n\n" +
                                "Please ensure the Smart Card service is running by:\n" +
                                "1. Open Services (services.msc)\n" +
                                "2. Locate 'Smart Card' service\n" +
                                "3. Ensure it is set to Automatic and Started",
                                "Smart Card Service Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return readers;
                }
                else if (result != SCARD_S_SUCCESS)
                {
                    string errorMsg = GetScardErrorMessage(result);
                    MessageBox.Show($"Failed to establish Smart Card context: {errorMsg}",
                                "Smart Card Connection Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return readers;
                }

                // First call to get the required buffer size
                uint readerLength = 0;
                // A null group string lists readers from all groups. With a null buffer the call
                // only writes the needed length, counted in characters and including the
                // terminating nulls.
                result = SCardListReaders(hContext, null, null, ref readerLength);
                
                // The absence of readers is reported as an error code rather than an empty list,
                // so it is handled here, before any buffer is allocated.
                if (result == SCARD_E_NO_READERS_AVAILABLE)
                {
                    MessageBox.Show("No NFC readers were detected on this system.\n\n" +
                                "You can still proceed with an empty selection, which will allow all readers.",
                                "No NFC Readers Found",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                    return readers;
                }
                else if (result != SCARD_S_SUCCESS)
                {
                    string errorMsg = GetScardErrorMessage(result);
                    MessageBox.Show($"Failed to enumerate NFC readers: {errorMsg}",
                                "Reader Enumeration Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return readers;
                }

                // Second call to get the actual reader names
                char[] buffer = new char[readerLength];
                // The second call fills a buffer sized by the first. A failure here ends discovery
                // with an empty, uncached result.
                result = SCardListReaders(hContext, null, buffer, ref readerLength);
                
                if (result != SCARD_S_SUCCESS)
                {
                    string errorMsg = GetScardErrorMessage(result);
                    MessageBox.Show($"Failed to retrieve NFC reader information: {errorMsg}",
                                "Reader Information Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return readers;
                }

                // Parse the buffer to get reader names
                var readerNames = GetNamesFromMultiString(buffer);
                
                // GetNamesFromMultiString returns trimmed, sanitized names. An empty list skips
                // the status check and leaves an empty result, which is stored but never served
                // from the cache.
                if (readerNames != null && readerNames.Count > 0)
                {
                    // Check status of each reader
                    var readerStatus = CheckReaderStatus(hContext, readerNames);
                    
                    // CheckReaderStatus returns nothing only when its guard rejects the call, so
                    // the fallback below runs only in that case.
                    if (readerStatus.Count > 0)
                    {
                        // Copied into a new dictionary whose keys are the sanitized names passed
                        // to CheckReaderStatus.
                        readers = new Dictionary<string, bool>(readerStatus);
                    }
                    else
                    {
                        // Fallback: if status check failed, assume all are connected
                        for (int i = 0; i < readerNames.Count; i++)
                        {
                            try
                            {
                                string name = readerNames[i];
                                if (!string.IsNullOrWhiteSpace(name))
                                {
                                    // Names are trimmed again, and a later duplicate overwrites an
                                    // earlier one; all are marked connected.
                                    readers[name.Trim()] = true; // Default to connected if status check fails
                                }
                            }
                            catch (Exception) { /* Continue processing other readers */ }
                        }
                    }
                }
                
                // Cache the results
                _cachedReaders = new Dictionary<string, bool>(readers);
                // The cache stores a copy of the final result together with the local time of this
                // scan.
                _lastDiscoveryTime = DateTime.Now;
                
                return readers;
            }
            finally
            {
                if (hContext != IntPtr.Zero)
                {
                    // Releases the context opened by SCardEstablishContext, including after the
                    // early returns above.
                    SCardReleaseContext(hContext);
                }
            }
        }
        
        /// <summary>
        /// Asks the service once for the state of all readers and maps each to connected or not. A
        /// bad status code or an exception reports every reader as connected, so a status failure
        /// does not hide a reader. Duplicate names collapse into one entry.
        /// </summary>
        private Dictionary<string, bool> CheckReaderStatus(IntPtr context, List<string> readerNames)
        {
            var result = new Dictionary<string, bool>();
            
            // With nothing to query or no context, it returns an empty dictionary, which
            // DiscoverNfcReaders answers by marking all readers connected.
            if (readerNames == null || readerNames.Count == 0 || context == IntPtr.Zero)
            {
                return result;
            }
            
            try
            {
                // Prepare the reader state array
                var readerStates = new SCARD_READERSTATE[readerNames.Count];
                for (int i = 0; i < readerNames.Count; i++)
                {
                    // UNAWARE as the current state tells the service the caller knows nothing yet,
                    // so it reports the present state in dwEventState.
                    readerStates[i] = new SCARD_READERSTATE
                    {
                        szReader = readerNames[i],
                        dwCurrentState = SCARD_STATE_UNAWARE
                    };
                }
                
                // Get the current state of all readers
                int status = SCardGetStatusChange(context, 0, readerStates, (uint)readerStates.Length);
                
                // A timeout of 0 makes SCardGetStatusChange return at once with the present state
                // instead of waiting for a change.
                if (status == SCARD_S_SUCCESS)
                {
                    for (int i = 0; i < readerStates.Length; i++)
                    {
                        string readerName = readerNames[i];
                        // dwEventState is read because the array was marshalled back after the
                        // call; dwCurrentState still holds UNAWARE.
                        uint state = readerStates[i].dwEventState;
                        
                        // A reader is considered connected if it doesn't have UNKNOWN or UNAVAILABLE states
                        bool isConnected = 
                            (state & SCARD_STATE_UNKNOWN) == 0 && 
                            (state & SCARD_STATE_UNAVAILABLE) == 0;
                            
                        // Connected means neither UNKNOWN (0x4) nor UNAVAILABLE (0x8) is set: 0x12
                        // (changed, empty) counts as connected, while 0x0A (changed, unavailable)
                        // does not.
                        result[readerName] = isConnected;
                    }
                }
                else
                {
                    // If we can't get status, assume all readers are connected
                    foreach (var readerName in readerNames)
                    {
                        // Any non-success code marks every reader as connected.
                        result[readerName] = true;
                    }
                }
            }
            catch (Exception)
            {
                // In case of any error, assume all readers are connected
                foreach (var readerName in readerNames)
                {
                    // Exceptions are handled the same way as a failed call.
                    result[readerName] = true;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Reads the current check marks directly instead of SelectedReaders. It skips placeholder
        /// rows, sanitizes each name and drops duplicates, keeping first-seen order. On an
        /// exception it shows a warning and returns the names gathered before the failure.
        /// </summary>
        public List<string> GetSelectedReaders()
        {
            var selectedReaders = new List<string>();
            
            try
            {
                foreach (int index in checkedListBoxReaders.CheckedIndices)
                {
                    if (index >= 0 && index < checkedListBoxReaders.Items.Count)
                    {
                        var item = checkedListBoxReaders.Items[index];
                        if (item is ReaderItem readerItem)
                        {
                            // Only store the reader name without status
                            if (!string.IsNullOrWhiteSpace(readerItem.ReaderName))
                            {
                                string sanitizedName = SanitizeReaderName(readerItem.ReaderName);
                                // Names that sanitize to empty are dropped, and the Contains check
                                // keeps one copy of names that become equal after sanitizing.
                                if (!string.IsNullOrEmpty(sanitizedName) && !selectedReaders.Contains(sanitizedName))
                                {
                                    selectedReaders.Add(sanitizedName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("There was a problem processing your selection. Please try again.",
                              "Selection Error",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
            }

            return selectedReaders;
        }

        private void UpdateButtonStates()
        {
            // Counts take only readers, not placeholder text rows. OK needs at least one checked
            // reader unless the list has no readers. While OK is disabled, AcceptButton is cleared
            // so Enter does not trigger it.
            int checkedCount = checkedListBoxReaders.CheckedItems.OfType<ReaderItem>().Count();
            // Placeholder rows are strings, so timeout, empty and error messages give a total of
            // 0. Any later call, for instance from checking a placeholder row, therefore enables
            // OK.
            int totalCount = checkedListBoxReaders.Items.OfType<ReaderItem>().Count();

            // Enable OK button if there are no readers (edge case) or if at least one reader is selected
            btnOK.Enabled = totalCount == 0 || checkedCount > 0;

            // Set default buttons
            AcceptButton = btnOK.Enabled ? btnOK : null;
            // CancelButton is reassigned on every call, so Escape keeps mapping to Cancel
            // alongside the KeyDown handler.
            CancelButton = btnCancel;
            
            // Update button states based on selection
            if (totalCount > 0)
            {
                bool allSelected = checkedCount == totalCount;
                bool anySelected = checkedCount > 0;
                
                // Select All is available only while something is unchecked, and Select None only
                // while something is checked. With 2 of 3 checked, both are enabled. With no
                // readers listed both keep their previous state.
                btnSelectAll.Enabled = !allSelected;
                btnSelectNone.Enabled = anySelected;
            }
        }

        /// <summary>
        /// Splitting on '\0' with RemoveEmptyEntries drops the double terminator and any unused
        /// buffer space: "A\0B\0\0" yields A and B. Each part is trimmed and then sanitized, and
        /// parts that end up empty are skipped.
        /// </summary>
        private List<string> GetNamesFromMultiString(char[] buffer)
        {
            // Parse the multi-string to get reader names
            // Multi-strings are null-terminated strings that are linked together.
            // The list of strings is terminated by a second NULL character.
            
            var readers = new List<string>();
            try
            {
                // A buffer of 0 or 1 chars cannot hold even the two nulls of an empty list, so it
                // returns no names.
                if (buffer == null || buffer.Length < 2)
                    return readers;

                // Convert the buffer to a string
                string multiString = new string(buffer);
                
                // Split by the null character (which separates strings in a multi-string)
                string[] parts = multiString.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);

                // Add non-empty readers to the list, ensuring they're properly sanitized
                foreach (string part in parts)
                {
                    if (!string.IsNullOrWhiteSpace(part))
                    {
                        string sanitizedName = SanitizeReaderName(part.Trim());
                        if (!string.IsNullOrEmpty(sanitizedName))
                        {
                            readers.Add(sanitizedName);
                        }
                    }
                }
                
                return readers;
            }
            catch (Exception)
            {
                MessageBox.Show("There was a problem parsing the NFC reader names. Some readers may not appear in the list.",
                              "Reader Name Error",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
                // On failure a warning is shown and an empty list is returned, so
                // DiscoverNfcReaders ends with no readers even if some names were parsed.
                return new List<string>();
            }
        }

        /// <summary>
        /// Drops control characters as defined by char.IsControl, which include '\0', tab and
        /// newline, and cuts the result to 255 chars: a 300-char name keeps its first 255. Null or
        /// whitespace-only input gives an empty string. Leading and trailing spaces are kept, so
        /// callers trim first.
        /// </summary>
        private string SanitizeReaderName(string readerName)
        {
            if (string.IsNullOrWhiteSpace(readerName))
                return string.Empty;

            // Remove any control characters
            readerName = new string(readerName.Where(c => !char.IsControl(c)).ToArray());
            
            // Limit the length
            const int maxLength = 255; // Reasonable limit for reader names
            if (readerName.Length > maxLength)
                readerName = readerName.Substring(0, maxLength);
                
            return readerName;
        }
        
        /// <summary>
        /// Maps the SCARD return codes declared above to text for the warning boxes. Any other code
        /// falls to the default, which prints the value as eight hex digits. A negative int prints
        /// in two's complement, so 0x8010xxxx codes appear as written in the constants.
        /// </summary>
        private string GetScardErrorMessage(int errorCode)
        {
            switch (errorCode)
            {
                case SCARD_E_NO_SERVICE:
                    return "The Smart Card service is not running.";
                case SCARD_E_NO_READERS_AVAILABLE:
                    return "No smart card readers are available.";
                case SCARD_E_NO_SMARTCARD:
                    return "No smart card is in the reader.";
                case SCARD_E_PROTO_MISMATCH:
                    return "The requested protocols are incompatible with the protocol currently in use.";
                case SCARD_E_NOT_READY:
                    return "The reader or card is not ready to accept commands.";
                case SCARD_E_INVALID_HANDLE:
                    return "The specified handle is invalid.";
                case SCARD_E_INVALID_PARAMETER:
                    return "One or more parameters provided were invalid.";
                case SCARD_E_INVALID_VALUE:
                    return "One or more values provided were invalid.";
                case SCARD_E_READER_UNAVAILABLE:
                    return "The specified reader is not currently available for use.";
                case SCARD_E_SERVICE_STOPPED:
                    return "The Smart Card service has been stopped.";
                case SCARD_E_SHARING_VIOLATION:
                    return "The smart card cannot be accessed because of other outstanding connections.";
                case SCARD_E_SYSTEM_CANCELLED:
                    return "The action was canceled by the system, possibly due to a resource shortage.";
                case SCARD_E_TIMEOUT:
                    return "The operation has timed out.";
                case SCARD_E_UNSUPPORTED_FEATURE:
                    return "This feature is not supported.";
                case SCARD_F_COMM_ERROR:
                    return "An internal communications error has been detected.";
                case SCARD_F_INTERNAL_ERROR:
                    return "An internal error has been detected.";
                case SCARD_W_REMOVED_CARD:
                    return "The smart card has been removed.";
                case SCARD_W_RESET_CARD:
                    return "The smart card has been reset.";
                case SCARD_W_UNPOWERED_CARD:
                    return "Power has been removed from the smart card.";
                case SCARD_W_UNRESPONSIVE_CARD:
                    return "The smart card is not responding to a reset.";
                case SCARD_W_UNSUPPORTED_CARD:
                    return "The reader cannot communicate with the card due to ATR string configuration conflicts.";
                default:
                    return $"Unknown error (Code: 0x{errorCode:X8})";
            }
        }

        /// <summary>
        /// Disposes the components container, and with it the tooltip, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler except DrawItem and
        /// KeyDown. The main table has a stretching list row above two 35-pixel button rows, and a
        /// 100% filler column pushes OK and Cancel to the right. The AcceptButton, MinimumSize and
        /// TabIndex values set here are later replaced by the constructor and UpdateButtonStates.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelMain = new TableLayoutPanel();
            checkedListBoxReaders = new CheckedListBox();
            tableLayoutPanelButtons = new TableLayoutPanel();
            btnSelectAll = new Button();
            btnSelectNone = new Button();
            btnRefresh = new Button();
            tableLayoutPanelDialogButtons = new TableLayoutPanel();
            btnOK = new Button();
            btnCancel = new Button();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelButtons.SuspendLayout();
            tableLayoutPanelDialogButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 1;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.Controls.Add(checkedListBoxReaders, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelButtons, 0, 1);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelDialogButtons, 0, 2);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(12, 12);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 3;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanelMain.Size = new Size(460, 274);
            tableLayoutPanelMain.TabIndex = 0;
            // 
            // checkedListBoxReaders
            // 
            checkedListBoxReaders.CheckOnClick = true;
            checkedListBoxReaders.Dock = DockStyle.Fill;
            checkedListBoxReaders.FormattingEnabled = true;
            checkedListBoxReaders.HorizontalScrollbar = true;
            checkedListBoxReaders.IntegralHeight = false;
            checkedListBoxReaders.Location = new Point(3, 3);
            checkedListBoxReaders.Name = "checkedListBoxReaders";
            checkedListBoxReaders.Size = new Size(454, 198);
            checkedListBoxReaders.TabIndex = 0;
            checkedListBoxReaders.ItemCheck += checkedListBoxReaders_ItemCheck;
            checkedListBoxReaders.SelectedIndexChanged += checkedListBoxReaders_SelectedIndexChanged;
            // 
            // tableLayoutPanelButtons
            // 
            tableLayoutPanelButtons.ColumnCount = 4;
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelButtons.Controls.Add(btnSelectAll, 0, 0);
            tableLayoutPanelButtons.Controls.Add(btnSelectNone, 1, 0);
            tableLayoutPanelButtons.Controls.Add(btnRefresh, 2, 0);
            tableLayoutPanelButtons.Dock = DockStyle.Fill;
            tableLayoutPanelButtons.Location = new Point(0, 204);
            tableLayoutPanelButtons.Margin = new Padding(0);
            tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            tableLayoutPanelButtons.RowCount = 1;
            tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelButtons.Size = new Size(460, 35);
            tableLayoutPanelButtons.TabIndex = 1;
            // 
            // btnSelectAll
            // 
            btnSelectAll.Dock = DockStyle.Fill;
            btnSelectAll.Location = new Point(3, 3);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new Size(74, 29);
            btnSelectAll.TabIndex = 0;
            btnSelectAll.Text = "Select All";
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // btnSelectNone
            // 
            btnSelectNone.Dock = DockStyle.Fill;
            btnSelectNone.Location = new Point(83, 3);
            btnSelectNone.Name = "btnSelectNone";
            btnSelectNone.Size = new Size(74, 29);
            btnSelectNone.TabIndex = 1;
            btnSelectNone.Text = "Select None";
            btnSelectNone.UseVisualStyleBackColor = true;
            btnSelectNone.Click += btnSelectNone_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Dock = DockStyle.Fill;
            btnRefresh.Location = new Point(163, 3);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(74, 29);
            btnRefresh.TabIndex = 2;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // tableLayoutPanelDialogButtons
            // 
            tableLayoutPanelDialogButtons.ColumnCount = 3;
            tableLayoutPanelDialogButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelDialogButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
            tableLayoutPanelDialogButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
            tableLayoutPanelDialogButtons.Controls.Add(btnOK, 1, 0);
            tableLayoutPanelDialogButtons.Controls.Add(btnCancel, 2, 0);
            tableLayoutPanelDialogButtons.Dock = DockStyle.Fill;
            tableLayoutPanelDialogButtons.Location = new Point(0, 239);
            tableLayoutPanelDialogButtons.Margin = new Padding(0);
            tableLayoutPanelDialogButtons.Name = "tableLayoutPanelDialogButtons";
            tableLayoutPanelDialogButtons.RowCount = 1;
            tableLayoutPanelDialogButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelDialogButtons.Size = new Size(460, 35);
            tableLayoutPanelDialogButtons.TabIndex = 2;
            // 
            // btnOK
            // 
            btnOK.Dock = DockStyle.Fill;
            btnOK.Location = new Point(313, 3);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(69, 29);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Fill;
            btnCancel.Location = new Point(388, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(69, 29);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // frmNfcReaderSelection
            // 
            AcceptButton = btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(484, 298);
            this.Controls.Add(tableLayoutPanelMain);
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = false;
            MinimizeBox = false;
            this.MinimumSize = new Size(400, 250);
            this.Name = "frmNfcReaderSelection";
            this.Padding = new Padding(12);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Allowed NFC Readers";
            Load += frmNfcReaderSelection_Load;
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelButtons.ResumeLayout(false);
            tableLayoutPanelDialogButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
