/*
 * Asks for an encrypted import file's passcode and checks it against the file's signature through
 * the owning FrmMain. A rejected code shows an error and the dialog stays open for another try. An
 * accepted code is stored in Passcode and the dialog closes with OK. Cancel closes through the
 * button's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InstallationApp;
using InstallationApp.Properties;

namespace DalveVan.SyleLio
{
    /// <summary>
    /// Asks for the passcode of an encrypted settings file. OK closes only when the owner accepts
    /// the passcode against the file's signature.
    /// </summary>
    public class FrmGetEncryptionPasscode : Form
    {
        private readonly FrmMain _owner;
        private readonly string _signature;
        private Label labelPasscode;
        private TextBox textBoxPasscode;
        private Button btnOK;
        private Button btnCancel;

        public FrmGetEncryptionPasscode(FrmMain owner, string signature)
        {
            InitializeComponent();
            _owner = owner;
            _signature = signature;
            Passcode = string.Empty;
        }

        /// <summary>
        /// The accepted passcode, set only when the dialog closes with OK.
        /// </summary>
        public string Passcode { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!_owner.IsPassCodeCorrect(textBoxPasscode.Text, _signature))
            {
                MessageBox.Show(Resources.FrmMain_buttonImport_Click_The_passcode_you_entered_is_incorrect__,
                    Resources.FrmMain_buttonImport_Click_Passcode_Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Passcode is stored before DialogResult is set. Setting DialogResult on a modal form
            // ends ShowDialog, and the caller reads Passcode right after that.
            Passcode = textBoxPasscode.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            labelPasscode = new Label();
            textBoxPasscode = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            this.SuspendLayout();
            // 
            // labelPasscode
            // 
            labelPasscode.AutoSize = true;
            labelPasscode.Location = new Point(12, 15);
            labelPasscode.Name = "labelPasscode";
            labelPasscode.Text = "Passcode:";
            // 
            // textBoxPasscode
            // 
            textBoxPasscode.Location = new Point(80, 12);
            textBoxPasscode.Name = "textBoxPasscode";
            textBoxPasscode.Size = new Size(200, 20);
            textBoxPasscode.TabIndex = 0;
            textBoxPasscode.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(124, 45);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(205, 45);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            // 
            // FrmGetEncryptionPasscode
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(294, 82);
            this.Controls.Add(labelPasscode);
            this.Controls.Add(textBoxPasscode);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "FrmGetEncryptionPasscode";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import File Passcode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
