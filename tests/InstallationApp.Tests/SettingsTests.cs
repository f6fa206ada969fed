/*
 * UI tests of how FrmMain saves and loads its settings. Apply and OK write each control's value to
 * the CredProvKey key. Bad proxy and FIDO combinations are refused, and Cancel asks before
 * dropping edits. Proxy, port and logging values are normalised, and dependent check boxes follow
 * the OTP and FIDO key switches. Each test opens the form over a CredProvKey scope seeded with the
 * values it needs. One test also changes the current user's Internet Settings proxy values and
 * restores them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace InstallationApp.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ApplyThenOk_WriteEveryValueAsShown_AndASecondLoadShowsThem()
        {
            using (new CredProvKey())
            {
                using (var form = Ui.OpenMain())
                {
                    // Each control gets a value whose stored form is checked below. Some are edge
                    // inputs: an empty timeout, a FIDO App ID with two trailing slashes and an
                    // origin with one.
                    Ui.Get<ComboBox>(form, "combBoxServerEndpoint").Text = "auth.example.org";
                    Ui.Get<TextBox>(form, "textBoxServerLoginName").Text = "key-id";
                    Ui.Get<TextBox>(form, "textBoxServerLoginPassword").Text = "secret";
                    Ui.Get<ComboBox>(form, "comboBoxCommsTimeout").Text = "";
                    Ui.Get<TextBox>(form, "textBoxDefaultDomain").Text = "CORP";
                    // Combo entries are picked by index. The map below shows how each is stored:
                    // combo2FaPolicy index 2 as SFAFallbackOption 2, comboOffLineAuth index 1 as
                    // AllowOffLineAuth 1, initial method index 5 as securitykey, and
                    // comboBoxSecure index 0 as OnlySecureWindowsLogin 1.
                    Ui.Get<ComboBox>(form, "combo2FaPolicy").SelectedIndex = 2;
                    Ui.Get<ComboBox>(form, "comboOffLineAuth").SelectedIndex = 1;
                    Ui.Get<ComboBox>(form, "comboBoxInitialAuthMethod").SelectedIndex = 5;
                    Ui.Get<ComboBox>(form, "comboBoxSecure").SelectedIndex = 0;
                    Ui.Get<CheckBox>(form, "checkBoxAllowOtp").Checked = true;
                    Ui.Get<CheckBox>(form, "checkBoxSendEmail").Checked = true;
                    Ui.Get<CheckBox>(form, "checkBoxPushVoice").Checked = true;
                    Ui.Get<CheckBox>(form, "checkBoxAllowUserToChangePassword").Checked = false;
                    Ui.Get<CheckBox>(form, "checkBoxAllowOfflineFido2").Checked = true;
                    Ui.Get<TextBox>(form, "textBoxFidoAppId").Text = "https://fido.example.org//";
                    Ui.Get<TextBox>(form, "textBoxFido2Origin").Text = "https://origin.example.org/";
                    Ui.Get<TextBox>(form, "textBoxPushAppName").Text = "Logon";
                    Ui.Get<TextBox>(form, "textBoxPushAppReason").Text = "Sign in";

                    // Apply saves but leaves the form open. It also rewrites the App ID box
                    // without its trailing slashes.
                    Ui.Click(form, "buttonApply");
                    Assert.True(form.Visible);
                    Assert.Equal("https://fido.example.org", Ui.Get<TextBox>(form, "textBoxFidoAppId").Text);

                    // Worked cases in this map: the blank timeout is stored as 10 and BypassCode
                    // as {notallowed}. Untouched boxes keep their defaults, such as AllowSMS 0 and
                    // AllowFido2SecurityKey 1. Both FIDO URLs lose their trailing slashes.
                    var expected = new Dictionary<string, string>
                    {
                        { "AuthServerURL", "auth.example.org" }, { "AuthServerToken", "key-id" },
                        { "AuthServerKey", "secret" }, { "ConnectionTimeoutSeconds", "10" },
                        { "BypassCode", "{notallowed}" }, { "DefaultDomain", "CORP" }, { "SFAFallbackOption", "2" },
                        { "AllowOffLineAuth", "1" }, { "AutoAuthMethod", "securitykey" },
                        { "OnlySecureWindowsLogin", "1" }, { "AllowOtp", "1" }, { "AllowSMS", "0" },
                        { "AllowEmail", "1" }, { "AllowCall", "0" }, { "AllowPushSMS", "0" },
                        { "AllowPushVoice", "1" }, { "AllowPushApp", "0" }, { "AllowUserToChangePassword", "0" },
                        { "AllowFido2SecurityKey", "1" }, { "AllowFido2Passwordless", "0" },
                        { "AllowOfflineFido2", "1" }, { "U2FAppId", "https://fido.example.org" },
                        { "FIDO2Origin", "https://origin.example.org" }, { "PushAppName", "Logon" },
                        { "PushReason", "Sign in" }, { "ProxySetting", "0" }, { "LogLevel", "None" },
                        { "TraceFilePath", FrmMain.DefaultTracePath }, { "LogFilenameBase", "SPWLM" },
                        { "LogFilenameExtension", "log" }
                    };
                    foreach (var value in expected)
                    {
                        // The message names the key and its stored value, so a failure shows which
                        // setting differs.
                        Assert.True(value.Value == CredProvKey.Get(value.Key), value.Key + " is " + CredProvKey.Get(value.Key));
                    }

                    Ui.Get<TextBox>(form, "textBoxDefaultDomain").Text = "CORP2";
                    // OK saves the later domain edit and closes. PumpUntil waits for the form to
                    // be disposed, and ResponseCode 1 marks a close by OK.
                    Ui.Click(form, "btnOK");
                    Assert.True(Ui.PumpUntil(() => form.IsDisposed));
                    Assert.Equal(1, form.ResponseCode);
                    Assert.Equal("CORP2", CredProvKey.Get("DefaultDomain"));
                }

                // A second form over the same key shows the saved values, including the timeout of
                // 10 and the Login/Lock entry.
                using (var form = Ui.OpenMain())
                {
                    Assert.Equal("auth.example.org", Ui.Get<ComboBox>(form, "combBoxServerEndpoint").Text);
                    Assert.Equal("10", Ui.Get<ComboBox>(form, "comboBoxCommsTimeout").Text);
                    Assert.Equal(FrmMain.ListBoxSecurityKey, Ui.Get<ComboBox>(form, "comboBoxInitialAuthMethod").Text);
                    Assert.Equal("Login/Lock", Ui.Get<ComboBox>(form, "comboBoxSecure").Text);
                    Assert.True(Ui.Get<CheckBox>(form, "checkBoxSendEmail").Checked);
                    Assert.False(Ui.Get<CheckBox>(form, "checkBoxAllowUserToChangePassword").Checked);
                    Assert.Equal("https://origin.example.org", Ui.Get<TextBox>(form, "textBoxFido2Origin").Text);
                }
            }
        }

        [Fact]
        public void Save_RefusesManualProxyWithoutDomain_AndFidoPromptWithFidoKeysOff()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                var texts = new List<string>();
                // Index 1 is the manual proxy. A domain of only spaces counts as blank, so Apply
                // shows an error and nothing is written.
                Ui.Get<ComboBox>(form, "comboBoxProxyType").SelectedIndex = 1;
                Ui.Get<TextBox>(form, "textBoxProxyDomain").Text = "  ";
                Ui.Answering(() => Ui.Click(form, "buttonApply"), Ui.MessageBox(texts));
                Assert.False(CredProvKey.Exists());

                // Import can leave this pair, since it sets the method without the FIDO box.
                Ui.Get<ComboBox>(form, "comboBoxProxyType").SelectedIndex = 0;
                Ui.Get<CheckBox>(form, "checkBoxAllowFidoSecurityKeys").Checked = false;
                // LoadInitialAuth selects the FIDO prompt directly, without the check box rule, so
                // OK meets a method that needs the FIDO keys box while that box is off.
                Ui.Call(form, "LoadInitialAuth", FrmMain.ListBoxSecurityKeyVal);
                Ui.Answering(() => Ui.Click(form, "btnOK"), Ui.MessageBox(texts));
                // This waits a bounded time for a close that must not happen, since OK refused to
                // save.
                Ui.PumpUntil(() => form.IsDisposed, 1500);

                Assert.False(CredProvKey.Exists());
                Assert.False(form.IsDisposed);
                Assert.Equal("The Proxy Domain cannot be blank.", texts[0]);
                Assert.StartsWith("Cannot set Auto Push Method to \"Prompt For Fido security key\"", texts[1]);
            }
        }

        [Fact]
        public void Cancel_ClosesAtOnceWithoutChanges_AndAsksFirstAfterAnEdit()
        {
            using (new CredProvKey())
            {
                using (var form = Ui.OpenMain())
                {
                    // With no edits, Cancel closes at once and sets ResponseCode to 2.
                    Ui.Click(form, "buttonCancel");
                    Assert.True(form.IsDisposed);
                    Assert.Equal(2, form.ResponseCode);
                }

                using (var form = Ui.OpenMain())
                {
                    var texts = new List<string>();
                    Ui.Get<TextBox>(form, "textBoxDefaultDomain").Text = "CORP";
                    // After an edit, Cancel asks first. No keeps the form open with ResponseCode
                    // 0, and Yes closes it with 2 without writing anything.
                    Ui.Answering(() => Ui.Click(form, "buttonCancel"), Ui.MessageBox(texts, DialogResult.No));
                    Assert.Single(texts);
                    Assert.False(form.IsDisposed);
                    Assert.Equal(0, form.ResponseCode);

                    Ui.Answering(() => Ui.Click(form, "buttonCancel"), Ui.MessageBox(texts, DialogResult.Yes));
                    Assert.True(form.IsDisposed);
                    Assert.Equal(2, form.ResponseCode);
                    Assert.False(CredProvKey.Exists());
                }
            }
        }

        [Fact]
        public void Proxy_ManualWritesTrimmedDomainAndPort80WhenBlank_AutoDeletesBoth()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                // Choosing manual enables the domain box. On save the domain is trimmed, and the
                // empty port is stored as 80.
                Ui.Get<ComboBox>(form, "comboBoxProxyType").SelectedIndex = 1;
                Assert.True(Ui.Get<TextBox>(form, "textBoxProxyDomain").Enabled);
                Ui.Get<TextBox>(form, "textBoxProxyDomain").Text = " http://proxy.example.org ";
                Ui.Click(form, "buttonApply");
                Assert.Equal("1", CredProvKey.Get("ProxySetting"));
                Assert.Equal("http://proxy.example.org", CredProvKey.Get("ProxyDomain"));
                Assert.Equal("80", CredProvKey.Get("ProxyPort"));

                // Index 2 disables the domain box, and Apply deletes both ProxyDomain and
                // ProxyPort.
                Ui.Get<ComboBox>(form, "comboBoxProxyType").SelectedIndex = 2;
                Assert.False(Ui.Get<TextBox>(form, "textBoxProxyDomain").Enabled);
                Ui.Click(form, "buttonApply");
                Assert.Equal("2", CredProvKey.Get("ProxySetting"));
                Assert.Null(CredProvKey.Get("ProxyDomain"));
                Assert.Null(CredProvKey.Get("ProxyPort"));
            }
        }

        [Fact]
        public void Proxy_ManualWithoutDomain_IsSeededFromTheUsersHostAndPort_AndLaterSettingsStillLoad()
        {
            var names = new[] { "ProxyEnable", "ProxyServer" };
            // The key asks for a manual proxy with no domain and also holds LogLevel and
            // NfcAllowedReaders. This checks that seeding from the user's proxy still lets the
            // settings after it load.
            using (new CredProvKey("ProxySetting", "1", "LogLevel", "Warning", "NfcAllowedReaders", "A,B"))
            using (var settings = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings"))
            {
                // The user's own values are saved first so that the finally block can restore
                // them, or delete those that did not exist.
                var saved = new[] { settings.GetValue(names[0]), settings.GetValue(names[1]) };
                settings.SetValue(names[0], 1);
                settings.SetValue(names[1], "127.0.0.1:3128");
                try
                {
                    using (var form = Ui.OpenMain())
                    {
                        Assert.Equal("http://127.0.0.1", Ui.Get<TextBox>(form, "textBoxProxyDomain").Text);
                        Assert.Equal("3128", Ui.Get<TextBox>(form, "textBoxProxyPort").Text);
                        Assert.Equal("Warning", Ui.Get<ComboBox>(form, "comboBoxLogLevel").Text);
                        Assert.Equal("A\r\nB", Ui.Get<TextBox>(form, "textBoxNfcReaders").Text);
                    }
                }
                finally
                {
                    for (var i = 0; i < names.Length; i++)
                    {
                        // Passing false keeps DeleteValue from throwing when the value is missing.
                        if (saved[i] == null) settings.DeleteValue(names[i], false);
                        else settings.SetValue(names[i], saved[i]);
                    }
                }
            }
        }

        [Fact]
        public void ProxyPort_RefusesZeroNegativeTooLargeAndText_AndRefillsEmptyWith80()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                var port = Ui.Get<TextBox>(form, "textBoxProxyPort");
                var texts = new List<string>();
                // 0, -1 and 70000 fall outside 1 to 65535 and abc is not a number. Each one brings
                // one invalid-port message.
                foreach (var bad in new[] { "0", "-1", "70000", "abc" })
                {
                    Ui.Answering(() => port.Text = bad, Ui.MessageBox(texts));
                }
                Assert.All(texts, t => Assert.Equal("The Proxy Port is invalid. Enter a port from 1 to 65535.", t));
                Assert.Equal(4, texts.Count);

                // After the refused inputs, leaving the box puts 80 in it.
                Ui.Call(form, "textBoxProxyPort_Leave", port, EventArgs.Empty);
                Assert.Equal("80", port.Text);
                // The valid 8080 must bring no message, as no step is given to answer one.
                Ui.Answering(() => port.Text = "8080");

                // Clearing the box reports the default and puts 80 back. This is the fifth
                // message, at index 4.
                Ui.Answering(() => port.Text = "", Ui.MessageBox(texts));
                Assert.Equal("The Proxy Port is invalid. The default port 80 is used.", texts[4]);
                Assert.Equal("80", port.Text);
            }
        }

        [Fact]
        public void Logging_MigratesTraceOnOnLoad_AndSavesLevelPathBaseAndExtension()
        {
            // A key with TraceOn=1 is converted as soon as the form loads: LogLevel becomes Trace
            // and TraceOn is deleted.
            using (new CredProvKey("TraceOn", "1"))
            using (var form = Ui.OpenMain())
            {
                Assert.Equal("Trace", CredProvKey.Get("LogLevel"));
                Assert.Null(CredProvKey.Get("TraceOn"));
                Assert.Equal("Trace", Ui.Get<ComboBox>(form, "comboBoxLogLevel").Text);

                // Index 4 of the level combo is stored as Error. The path is trimmed, and the
                // extension loses its spaces and leading dot.
                Ui.Get<ComboBox>(form, "comboBoxLogLevel").SelectedIndex = 4;
                Ui.Get<TextBox>(form, "textBoxLogPath").Text = " /var/log/credprov ";
                Ui.Get<TextBox>(form, "textBoxLogFilenameBase").Text = "credprov";
                Ui.Get<TextBox>(form, "textBoxLogFilenameExtension").Text = " .log";
                Ui.Click(form, "buttonApply");

                Assert.Equal("Error", CredProvKey.Get("LogLevel"));
                Assert.Equal("/var/log/credprov", CredProvKey.Get("TraceFilePath"));
                Assert.Equal("credprov", CredProvKey.Get("LogFilenameBase"));
                Assert.Equal("log", CredProvKey.Get("LogFilenameExtension"));
            }
        }

        [Fact]
        public void UncheckingOtpOrFidoKeys_ClearsTheBoxesThatDependOnThem()
        {
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                var otp = Ui.Get<CheckBox>(form, "checkBoxAllowOtp");
                var methods = new[] { "checkBoxCall", "checkBoxSendEmail", "checkboxSendSMS" };
                otp.Checked = true;
                foreach (var name in methods) Ui.Get<CheckBox>(form, name).Checked = true;
                // Clearing OTP unchecks and disables the call, email and SMS boxes that depend on
                // it.
                otp.Checked = false;
                foreach (var name in methods)
                {
                    Assert.False(Ui.Get<CheckBox>(form, name).Checked);
                    Assert.False(Ui.Get<CheckBox>(form, name).Enabled);
                }

                var autoMethod = Ui.Get<ComboBox>(form, "comboBoxInitialAuthMethod");
                var offline = Ui.Get<CheckBox>(form, "checkBoxAllowOfflineFido2");
                autoMethod.SelectedIndex = 5;
                offline.Checked = true;
                // Turning FIDO keys off moves the initial method from the security key entry at
                // index 5 to index 0. It also unchecks and disables offline FIDO2.
                Ui.Get<CheckBox>(form, "checkBoxAllowFidoSecurityKeys").Checked = false;
                Assert.Equal(0, autoMethod.SelectedIndex);
                Assert.False(offline.Checked);
                Assert.False(offline.Enabled);
            }
        }
    }
}
