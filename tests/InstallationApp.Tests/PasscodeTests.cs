/*
 * UI tests of the master passcode override and the import passcode dialog. The override tests open
 * frmSetByPassCode from FrmMain's Update button and answer it with steps. They then read the
 * form's private _hashPassCode and its status box. The last test shows FrmGetEncryptionPasscode
 * directly, with a signature made by EncryptField.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DalveVan.SyleLio;
using Xunit;

namespace InstallationApp.Tests
{
    public class PasscodeTests
    {
        private static string Sha256Of(string code)
        {
            // This is the form the tests expect in _hashPassCode for a typed code: the Sha256
            // prefix followed by the Base64 SHA-256 hash of the code.
            return PartnerUserPassword.Sha256 + Util.CreateSha256HashB64(code);
        }

        /// <summary>
        /// A step that answers the Update dialog: the check box state, the typed code, then OK.
        /// </summary>
        private static System.Func<Form, bool> SetByPassCode(bool allow, string code)
        {
            return form =>
            {
                if (!(form is frmSetByPassCode)) return false;
                Ui.Get<CheckBox>(form, "checkboxAllowBypassCode").Checked = allow;
                Ui.Get<TextBox>(form, "textBoxPasscode").Text = code;
                Ui.ClickLater(form, "btnOK");
                return true;
            };
        }

        [Fact]
        public void Update_HashesATypedCode_KeepsTheStoredOneWhenEmpty_AndDisablingStoresNotAllowed()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                var box = Ui.Get<TextBox>(form, "textBoxMasterPasscode");

                // The dialog hands back 2468 as plain text, and the form keeps its hash and shows
                // Enabled.
                Ui.Answering(() => Ui.Click(form, "buttonSetBypassCode"), SetByPassCode(true, "2468"));
                Assert.Equal(Sha256Of("2468"), Ui.Field(form, "_hashPassCode"));
                Assert.Equal("Enabled", box.Text);

                Ui.Answering(() => Ui.Click(form, "buttonSetBypassCode"), dialog =>
                {
                    if (!(dialog is frmSetByPassCode)) return false;
                    // With a hash stored, the dialog opens checked, and OK with nothing typed
                    // keeps that hash.
                    Assert.True(Ui.Get<CheckBox>(dialog, "checkboxAllowBypassCode").Checked);
                    Ui.ClickLater(dialog, "btnOK");
                    return true;
                });
                Assert.Equal(Sha256Of("2468"), Ui.Field(form, "_hashPassCode"));

                // Unchecking the box gives NoPasscode, shown as Disabled, and Apply writes
                // NoPasscode to the key.
                Ui.Answering(() => Ui.Click(form, "buttonSetBypassCode"), SetByPassCode(false, ""));
                Assert.Equal(PartnerUserPassword.NoPasscode, Ui.Field(form, "_hashPassCode"));
                Assert.Equal("Disabled", box.Text);

                Ui.Click(form, "buttonApply");
                Assert.Equal(PartnerUserPassword.NoPasscode, CredProvKey.Get("BypassCode"));
            }
        }

        [Fact]
        public void Update_WithNoCodeTypedOrStored_AsksForOneAndStaysOpen()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                var texts = new List<string>();
                // The box is checked with nothing typed or stored. OK shows one warning and leaves
                // the dialog open, so a later step has to cancel it.
                Ui.Answering(() => Ui.Click(form, "buttonSetBypassCode"),
                    SetByPassCode(true, ""),
                    Ui.MessageBox(texts),
                    dialog =>
                    {
                        if (!(dialog is frmSetByPassCode)) return false;
                        Ui.ClickLater(dialog, "btnCancel");
                        return true;
                    });
                Assert.Single(texts);
                Assert.Equal(PartnerUserPassword.NoPasscode, Ui.Field(form, "_hashPassCode"));
            }
        }

        [Fact]
        public void StoredPlainTextPasscode_IsHashedOnLoad()
        {
            // A plain code found in the key is hashed when the form loads, so _hashPassCode holds
            // the hash rather than 1357.
            using (new CredProvKey("BypassCode", "1357"))
            using (var form = Ui.OpenMain())
            {
                Assert.Equal(Sha256Of("1357"), Ui.Field(form, "_hashPassCode"));
                Assert.Equal("Enabled", Ui.Get<TextBox>(form, "textBoxMasterPasscode").Text);
            }
        }

        [Fact]
        public void ImportPasscodeDialog_RefusesAWrongPasscode_AndKeepsTheRightOne()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                var signature = (string)Ui.Call(form, "EncryptField", "right", FrmMain.SyleLioEncryptionSignature);
                var texts = new List<string>();
                var dialog = new FrmGetEncryptionPasscode(form, signature);
                // The first step answers the first form shown, which is the passcode dialog. The
                // wrong code brings one error box, and the right one closes with OK and sets
                // Passcode.
                Ui.Answering(() => dialog.ShowDialog(),
                    d =>
                    {
                        Ui.Get<TextBox>(d, "textBoxPasscode").Text = "wrong";
                        Ui.ClickLater(d, "btnOK");
                        return true;
                    },
                    Ui.MessageBox(texts),
                    d =>
                    {
                        if (!(d is FrmGetEncryptionPasscode)) return false;
                        Ui.Get<TextBox>(d, "textBoxPasscode").Text = "right";
                        Ui.ClickLater(d, "btnOK");
                        return true;
                    });
                Assert.Equal(new[] { "The passcode you entered is incorrect." }, texts);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("right", dialog.Passcode);
            }
        }
    }
}
