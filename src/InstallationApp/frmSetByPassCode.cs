/*
 * Lets the user turn the master passcode override on or off and type a new code. On Load, the
 * check box state comes from the incoming Passcode through Util.GetStoredPasswordType. The
 * CheckedChanged handler is then run once by hand so that the captions and the text box match. OK
 * picks the outgoing value in this order: disabled, a typed code, or the stored code when one
 * exists. Cancel never touches Passcode, so it keeps the value it came in with.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InstallationApp
{
    /// <summary>
    /// Sets the master passcode override. Passcode comes in as FrmMain holds it (NoPasscode or a
    /// stored form) and goes out as NoPasscode, a newly typed plain-text code, or the stored code
    /// unchanged.
    /// </summary>
    public class frmSetByPassCode : Form
    {
        private CheckBox checkboxAllowBypassCode;
        private Label labelPasscode;
        private TextBox textBoxPasscode;
        private Button btnOK;
        private Button btnCancel;

        public frmSetByPassCode()
        {
            InitializeComponent();
            Passcode = PartnerUserPassword.NoPasscode;
        }

        public string Passcode { get; set; }

        private void frmSetByPassCode_Load(object sender, EventArgs e)
        {
            checkboxAllowBypassCode.Checked = Util.GetStoredPasswordType(Passcode).PasswordFormat !=
                                              PartnerUserPassword.PartnerUserPasswordFormat.NoPasscode;
            // Setting Checked raises CheckedChanged only when the value changes. With the box left
            // unchecked no event fires, so without this call the text box would stay enabled and
            // the check box caption unset.
            checkboxAllowBypassCode_CheckedChanged(checkboxAllowBypassCode, EventArgs.Empty);
        }

        private void checkboxAllowBypassCode_CheckedChanged(object sender, EventArgs e)
        {
            checkboxAllowBypassCode.Text = checkboxAllowBypassCode.Checked
                ? Properties.Resources.frmSetByPassCode_checkboxAllowBypassCode_Checked
                : Properties.Resources.frmSetByPassCode_checkboxAllowBypassCode_Unchecked;
            labelPasscode.Text = checkboxAllowBypassCode.Checked
                ? Properties.Resources.frmSetByPassCode_checkboxAllowBypassCode_CheckedChanged
                : string.Empty;
            textBoxPasscode.Enabled = checkboxAllowBypassCode.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!checkboxAllowBypassCode.Checked)
            {
                Passcode = PartnerUserPassword.NoPasscode;
            }
            else if (!string.IsNullOrEmpty(textBoxPasscode.Text))
            {
                Passcode = textBoxPasscode.Text;
            }
            else if (Util.GetStoredPasswordType(Passcode).PasswordFormat ==
                     PartnerUserPassword.PartnerUserPasswordFormat.NoPasscode)
            {
                // Nothing typed and nothing stored: there is no code to keep.
                MessageBox.Show(@"Enter a master passcode, or clear the check box to disable it.",
                    @"Master Passcode", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This line is reached with Passcode untouched when the box is checked, nothing is
            // typed and a code is stored, so the stored form is kept as is.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            checkboxAllowBypassCode = new CheckBox();
            labelPasscode = new Label();
            textBoxPasscode = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            this.SuspendLayout();
            // 
            // checkboxAllowBypassCode
            // 
            checkboxAllowBypassCode.AutoSize = true;
            checkboxAllowBypassCode.Location = new Point(12, 12);
            checkboxAllowBypassCode.Name = "checkboxAllowBypassCode";
            checkboxAllowBypassCode.TabIndex = 0;
            checkboxAllowBypassCode.CheckedChanged += checkboxAllowBypassCode_CheckedChanged;
            // 
            // labelPasscode
            // 
            labelPasscode.AutoSize = true;
            labelPasscode.Location = new Point(12, 40);
            labelPasscode.Name = "labelPasscode";
            // 
            // textBoxPasscode
            // 
            textBoxPasscode.Location = new Point(12, 60);
            textBoxPasscode.Name = "textBoxPasscode";
            textBoxPasscode.Size = new Size(330, 20);
            textBoxPasscode.TabIndex = 1;
            textBoxPasscode.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(186, 95);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(267, 95);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            // 
            // frmSetByPassCode
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(354, 132);
            this.Controls.Add(checkboxAllowBypassCode);
            this.Controls.Add(labelPasscode);
            this.Controls.Add(textBoxPasscode);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "frmSetByPassCode";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "Master Passcode Override";
            this.Load += frmSetByPassCode_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
