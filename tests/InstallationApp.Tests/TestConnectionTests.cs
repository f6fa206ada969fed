/*
 * Drives Test Connection against a server whose port and credentials come from environment
 * variables. Each test fills the endpoint, key id, key and timeout on a fresh main form with an
 * emptied settings key, then clicks the button. It collects the text of the single message box
 * and, after it, the name of each label turned red. The test compares that list as a whole, so a
 * missing or extra message or label fails it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace InstallationApp.Tests
{
    /// <summary>
    /// Test Connection against the authentication-server stand-in that .ci/run starts with
    /// stubs/authserver/start on AUTHSERVER_PORT, with AUTHSERVER_KEY_ID and AUTHSERVER_KEY.
    /// </summary>
    public class TestConnectionTests
    {
        /// <summary>
        /// This is null when the variable is unset, and the URLs are then built with no port.
        /// </summary>
        private static readonly string Port = Environment.GetEnvironmentVariable("AUTHSERVER_PORT");

        private static List<string> TestConnection(string server, string keyId, string key, string timeout = "5")
        {
            var texts = new List<string>();
            using (new CredProvKey())
            using (var form = Ui.OpenMain())
            {
                Ui.Get<ComboBox>(form, "combBoxServerEndpoint").Text = server;
                Ui.Get<TextBox>(form, "textBoxServerLoginName").Text = keyId;
                Ui.Get<TextBox>(form, "textBoxServerLoginPassword").Text = key;
                Ui.Get<ComboBox>(form, "comboBoxCommsTimeout").Text = timeout;
                // Exactly one message box step is offered, so a second dialog or none at all fails
                // inside Answering.
                Ui.Answering(() => Ui.Click(form, "buttonTestEndpoint"), Ui.MessageBox(texts));
                // The labels are read after the click, so red label names follow the message text
                // in the returned list.
                foreach (var label in new[] { "labelServerLoginName", "labelServerLoginPassword", "labelServerEndpoint", "labelServerTimeout" })
                {
                    if (Ui.Get<Label>(form, label).ForeColor == Color.Red) texts.Add(label);
                }
            }
            return texts;
        }

        [Fact]
        public void TestConnection_WithTheRightKey_ReportsAValidServer()
        {
            var texts = TestConnection("https://localhost:" + Port + "/AuthServer",
                Environment.GetEnvironmentVariable("AUTHSERVER_KEY_ID"), Environment.GetEnvironmentVariable("AUTHSERVER_KEY"));
            // The path after the host is not echoed, because the message names only host:port.
            Assert.Equal(new[] { "SUCCESS: VALID SERVER NAME: [localhost:" + Port + "]" }, texts);
        }

        [Fact]
        public void TestConnection_WithAWrongKey_ReportsAnInvalidApplicationKey()
        {
            var texts = TestConnection("https://localhost:" + Port, Environment.GetEnvironmentVariable("AUTHSERVER_KEY_ID"), "wrong key");
            Assert.Equal(new[] { "ERROR: [localhost:" + Port + "]: INVALID APPLICATION KEY." }, texts);
        }

        [Fact]
        public void TestConnection_WithBlankFields_MarksThemRedAndSendsNothing()
        {
            // A whitespace-only key id and an empty timeout count as blank, so only their two
            // labels turn red.
            var texts = TestConnection("https://localhost:" + Port, " ", "key", "");
            Assert.Equal(new[] { "ERROR: Highlighted fields cannot be left blank.", "labelServerLoginName", "labelServerTimeout" }, texts);
        }

        [Fact]
        public void TestConnection_WithNothingListening_CannotConnect()
        {
            var texts = TestConnection("https://localhost:1", "key-id", "key");
            // StartsWith allows further text after the fixed opening, and Single requires exactly
            // one message.
            Assert.StartsWith("ERROR: Cannot connect to 'localhost:1'.", Assert.Single(texts));
        }
    }
}
