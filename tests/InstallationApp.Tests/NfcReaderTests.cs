/*
 * UI tests of FrmMain's allowed NFC readers and the reader selection dialog. Each test points the
 * readers file at its own temporary path. Its lines are reader names with an optional |state
 * suffix. The steps wait for a finished scan before reading or changing the checked list. Choices
 * stay pending in the form and reach NfcAllowedReaders only on Apply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InstallationApp.Tests
{
    /// <summary>
    /// Runs the reader dialog over the PC/SC stand-in of stubs/winscard, which .ci/run builds and
    /// puts on LD_LIBRARY_PATH; it lists the readers of the file named by PCSC_READERS_FILE.
    /// </summary>
    public class NfcReaderTests : IDisposable
    {
        private readonly string _readersFile = Path.Combine(Path.GetTempPath(), "nfc-readers-" + Guid.NewGuid() + ".txt");

        public NfcReaderTests()
        {
            // xUnit runs the constructor once per test, so each test lists readers from a fresh
            // path.
            Environment.SetEnvironmentVariable("PCSC_READERS_FILE", _readersFile);
        }

        public void Dispose()
        {
            File.Delete(_readersFile);
        }

        private static CheckedListBox List(Form dialog)
        {
            return Ui.Get<CheckedListBox>(dialog, "checkedListBoxReaders");
        }

        /// <summary>
        /// The rows as shown, each with "x " before it when checked.
        /// </summary>
        private static string[] Rows(Form dialog)
        {
            var list = List(dialog);
            // Example: a checked "Reader A [Connected]" becomes "x Reader A [Connected]", and an
            // unchecked item gets two spaces, so asserts can compare whole rows.
            return list.Items.Cast<object>().Select((item, i) => (list.GetItemChecked(i) ? "x " : "  ") + item).ToArray();
        }

        /// <summary>
        /// A step that waits for the dialog to finish a scan whose rows include the given text.
        /// </summary>
        private static Func<Form, bool> Listed(string text, Action<Form> then)
        {
            return form =>
            {
                // An enabled Refresh button is taken as the sign that a scan has finished, so rows
                // are read only after that.
                if (!(form is frmNfcReaderSelection) || !Ui.Get<Button>(form, "btnRefresh").Enabled) return false;
                if (!Rows(form).Any(row => row.Contains(text))) return false;
                then(form);
                return true;
            };
        }

        [Fact]
        public void EditReaders_ListsThemConnectedFirst_KeepsEarlierChoices_AndSaveWritesTheChoice()
        {
            // As the first assert shows, connected readers come first, sorted by name. After them,
            // Gone Reader, stored but not listed, and the unavailable Old Reader appear as
            // Disconnected. Reader A and Gone Reader start checked from the stored value.
            File.WriteAllLines(_readersFile, new[] { "Reader B", "Reader A", "Old Reader|unavailable", "Card Reader|present" });
            using (new CredProvKey("NfcAllowedReaders", "Reader A,Gone Reader"))
            using (var form = Ui.OpenMain())
            {
                string[] first = null, refreshed = null, all = null, none = null;
                var okWithNone = true;
                Ui.Answering(() => Ui.Click(form, "buttonEditNfcReaders"),
                    Listed("Reader A", dialog =>
                    {
                        first = Rows(dialog);
                        // Reader C is added before Refresh is clicked, so the next step waits for
                        // a rescan that shows it.
                        File.AppendAllText(_readersFile, "Reader C\n");
                        Ui.ClickLater(dialog, "btnRefresh");
                    }),
                    Listed("Reader C", dialog =>
                    {
                        refreshed = Rows(dialog);
                        Ui.Click(dialog, "btnSelectAll");
                        all = Rows(dialog);
                        Ui.Click(dialog, "btnSelectNone");
                        none = Rows(dialog);
                        // OK is disabled when nothing is checked. This is recorded before any row
                        // is checked again.
                        okWithNone = Ui.Get<Button>(dialog, "btnOK").Enabled;
                        var list = List(dialog);
                        // The indexes follow the refreshed list of Card Reader, Reader A, Reader
                        // B, Reader C, Gone Reader and Old Reader, so 1 and 2 pick Reader A and
                        // Reader B.
                        list.SetItemChecked(1, true);
                        list.SetItemChecked(2, true);
                        Ui.ClickLater(dialog, "btnOK");
                    }));

                Assert.Equal(new[]
                {
                    "  Card Reader [Connected]", "x Reader A [Connected]", "  Reader B [Connected]",
                    "x Gone Reader [Disconnected]", "  Old Reader [Disconnected]"
                }, first);
                Assert.Contains("  Reader C [Connected]", refreshed);
                Assert.All(all, row => Assert.StartsWith("x ", row));
                Assert.All(none, row => Assert.StartsWith("  ", row));
                Assert.False(okWithNone);

                var box = Ui.Get<TextBox>(form, "textBoxNfcReaders");
                // The box shows the choice joined by CRLF and a log line marks it as pending. The
                // stored value stays the old one until Apply.
                Assert.Equal("Reader A\r\nReader B", box.Text);
                Assert.Contains("Pending change: 2 NFC reader(s) will be allowed", Ui.Get<ListBox>(form, "listBoxLog").Items.Cast<string>());
                Assert.Equal("Reader A,Gone Reader", CredProvKey.Get("NfcAllowedReaders"));

                Ui.Click(form, "buttonApply");
                // Apply writes the choice comma-separated. Gone Reader is gone because it was left
                // unchecked.
                Assert.Equal("Reader A,Reader B", CredProvKey.Get("NfcAllowedReaders"));
                Assert.Equal("Reader A\r\nReader B", box.Text);
            }
        }

        [Fact]
        public void NoServiceOrNoReaders_ShowsItsMessageAndThePlaceholderRow_AndOkAllowsAll()
        {
            // A null File deletes the readers file, so the scan reports that the Smart Card
            // service is not running. An empty file lists no reader. Both cases show a message box
            // and a single placeholder row.
            var cases = new[]
            {
                new { File = (string)null, Message = "Smart Card service is not running." },
                new { File = "", Message = "No NFC readers were detected on this system." }
            };
            foreach (var scan in cases)
            {
                File.Delete(_readersFile);
                if (scan.File != null) File.WriteAllText(_readersFile, scan.File);
                using (new CredProvKey())
                using (var form = Ui.OpenMain())
                {
                    var texts = new List<string>();
                    string[] rows = null;
                    var okEnabled = false;
                    Ui.Answering(() => Ui.Click(form, "buttonEditNfcReaders"),
                        Ui.MessageBox(texts),
                        Listed("No NFC readers found", dialog =>
                        {
                            rows = Rows(dialog);
                            okEnabled = Ui.Get<Button>(dialog, "btnOK").Enabled;
                            // Checking the placeholder and pressing OK is accepted, and it means
                            // that all readers are allowed.
                            List(dialog).SetItemChecked(0, true);
                            Ui.ClickLater(dialog, "btnOK");
                        }));

                    Assert.StartsWith(scan.Message, texts.Single());
                    Assert.Equal(new[] { "  No NFC readers found" }, rows);
                    Assert.True(okEnabled);
                    Assert.Equal("All NFC Readers Allowed", Ui.Get<TextBox>(form, "textBoxNfcReaders").Text);
                    Assert.Contains("Pending change: All NFC readers will be allowed", Ui.Get<ListBox>(form, "listBoxLog").Items.Cast<string>());
                }
            }
        }

        [Fact]
        public void ClearReaders_AllowsAllAndSaveDeletesTheValue()
        {
            using (new CredProvKey("NfcAllowedReaders", "Reader A"))
            using (var form = Ui.OpenMain())
            {
                // Clear changes only the form. Apply then deletes the stored value but keeps the
                // key itself.
                Ui.Click(form, "buttonClearNfcReaders");
                Assert.Equal("All NFC Readers Allowed", Ui.Get<TextBox>(form, "textBoxNfcReaders").Text);
                Assert.Equal("Reader A", CredProvKey.Get("NfcAllowedReaders"));

                Ui.Click(form, "buttonApply");
                Assert.Null(CredProvKey.Get("NfcAllowedReaders"));
                Assert.True(CredProvKey.Exists());
            }
        }
    }
}
