namespace InstallationApp
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label labelProxyConfiguration;
            System.Windows.Forms.Label labelProxyPort;
            System.Windows.Forms.Label labelProxyServer;
            System.Windows.Forms.Label labelLoggingLevel;
            System.Windows.Forms.Label labelMasterPasscode;
            System.Windows.Forms.Label labelDefaultDomain;
            System.Windows.Forms.Label labelMfaPolicy;
            System.Windows.Forms.Label labelAutoPushMethod;
            System.Windows.Forms.Label labelOfflinePolicy;
            System.Windows.Forms.GroupBox groupBoxAuthenticationServer;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanelAuthenticationServer;
            System.Windows.Forms.GroupBox groupBox8;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
            System.Windows.Forms.Label labelFIDOAppId;
            System.Windows.Forms.TableLayoutPanel tableLayoutPanelServerMisc;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.labelServerLoginName = new System.Windows.Forms.Label();
            this.labelServerEndpoint = new System.Windows.Forms.Label();
            this.labelServerLoginPassword = new System.Windows.Forms.Label();
            this.labelServerTimeout = new System.Windows.Forms.Label();
            this.textBoxServerLoginName = new System.Windows.Forms.TextBox();
            this.textBoxServerLoginPassword = new System.Windows.Forms.TextBox();
            this.combBoxServerEndpoint = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxCommsTimeout = new System.Windows.Forms.ComboBox();
            this.buttonTestEndpoint = new System.Windows.Forms.Button();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxDefaultDomain = new System.Windows.Forms.TextBox();
            this.comboOffLineAuth = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxMasterPasscode = new System.Windows.Forms.TextBox();
            this.buttonSetBypassCode = new System.Windows.Forms.Button();
            this.combo2FaPolicy = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.labelBuildDate = new System.Windows.Forms.Label();
            this.labelCopyWrite = new System.Windows.Forms.Label();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxInitialAuthMethod = new System.Windows.Forms.ComboBox();
            this.checkBoxPushApp = new System.Windows.Forms.CheckBox();
            this.checkBoxPushVoice = new System.Windows.Forms.CheckBox();
            this.checkBoxPushSMS = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPushAppName = new System.Windows.Forms.TextBox();
            this.textBoxPushAppReason = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAllowOtp = new System.Windows.Forms.CheckBox();
            this.checkBoxCall = new System.Windows.Forms.CheckBox();
            this.checkBoxSendEmail = new System.Windows.Forms.CheckBox();
            this.checkboxSendSMS = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAllowFidoSecurityKeys = new System.Windows.Forms.CheckBox();
            this.labelSecure = new System.Windows.Forms.Label();
            this.comboBoxSecure = new System.Windows.Forms.ComboBox();
            this.checkBoxAllowUserToChangePassword = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFidoAppId = new System.Windows.Forms.TextBox();
            this.textBoxFido2Origin = new System.Windows.Forms.TextBox();
            this.Fido2Origin = new System.Windows.Forms.Label();
            this.checkBoxAllowOfflineFido2 = new System.Windows.Forms.CheckBox();
            this.groupBoxHardwareConfiguration = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelHardwareConfiguration = new System.Windows.Forms.TableLayoutPanel();
            this.labelNfcReaders = new System.Windows.Forms.Label();
            this.textBoxNfcReaders = new System.Windows.Forms.TextBox();
            this.buttonEditNfcReaders = new System.Windows.Forms.Button();
            this.buttonClearNfcReaders = new System.Windows.Forms.Button();
            this.textBoxProxyPort = new System.Windows.Forms.TextBox();
            this.textBoxProxyDomain = new System.Windows.Forms.TextBox();
            this.comboBoxProxyType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxLog = new System.Windows.Forms.ListBox();
            this.comboBoxLogLevel = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLogPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLogFilenameBase = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLogFilenameExtension = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            labelProxyConfiguration = new System.Windows.Forms.Label();
            labelProxyPort = new System.Windows.Forms.Label();
            labelProxyServer = new System.Windows.Forms.Label();
            labelLoggingLevel = new System.Windows.Forms.Label();
            labelMasterPasscode = new System.Windows.Forms.Label();
            labelDefaultDomain = new System.Windows.Forms.Label();
            labelMfaPolicy = new System.Windows.Forms.Label();
            labelAutoPushMethod = new System.Windows.Forms.Label();
            labelOfflinePolicy = new System.Windows.Forms.Label();
            groupBoxAuthenticationServer = new System.Windows.Forms.GroupBox();
            tableLayoutPanelAuthenticationServer = new System.Windows.Forms.TableLayoutPanel();
            groupBox8 = new System.Windows.Forms.GroupBox();
            tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelServerMisc = new System.Windows.Forms.TableLayoutPanel();
            labelFIDOAppId = new System.Windows.Forms.Label();
            groupBoxAuthenticationServer.SuspendLayout();
            tableLayoutPanelAuthenticationServer.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            groupBox8.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            tableLayoutPanelBottom.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            tableLayoutPanel15.SuspendLayout();
            tableLayoutPanel14.SuspendLayout();
            tableLayoutPanelServerMisc.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            groupBox4.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox6.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            groupBox7.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            groupBoxHardwareConfiguration.SuspendLayout();
            tableLayoutPanelHardwareConfiguration.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox5.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            tableLayoutPanelTop.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelServerLoginName
            // 
            this.labelServerLoginName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelServerLoginName.AutoSize = true;
            this.labelServerLoginName.Location = new System.Drawing.Point(4, 7);
            this.labelServerLoginName.Margin = new System.Windows.Forms.Padding(4);
            this.labelServerLoginName.Name = "labelServerLoginName";
            this.labelServerLoginName.Size = new System.Drawing.Size(120, 16);
            this.labelServerLoginName.TabIndex = 29;
            this.labelServerLoginName.Text = "Application Key Id: ";
            // 
            // labelServerEndpoint
            // 
            this.labelServerEndpoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelServerEndpoint.AutoSize = true;
            this.labelServerEndpoint.Location = new System.Drawing.Point(4, 68);
            this.labelServerEndpoint.Margin = new System.Windows.Forms.Padding(4);
            this.labelServerEndpoint.Name = "labelServerEndpoint";
            this.labelServerEndpoint.Size = new System.Drawing.Size(90, 16);
            this.labelServerEndpoint.TabIndex = 8;
            this.labelServerEndpoint.Text = "Server Name:";
            // 
            // labelServerLoginPassword
            // 
            this.labelServerLoginPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelServerLoginPassword.AutoSize = true;
            this.labelServerLoginPassword.Location = new System.Drawing.Point(4, 37);
            this.labelServerLoginPassword.Margin = new System.Windows.Forms.Padding(4);
            this.labelServerLoginPassword.Name = "labelServerLoginPassword";
            this.labelServerLoginPassword.Size = new System.Drawing.Size(103, 16);
            this.labelServerLoginPassword.TabIndex = 7;
            this.labelServerLoginPassword.Text = "Application Key:";
            // 
            // labelServerTimeout
            // 
            this.labelServerTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelServerTimeout.AutoSize = true;
            this.labelServerTimeout.Location = new System.Drawing.Point(4, 102);
            this.labelServerTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.labelServerTimeout.Name = "labelServerTimeout";
            this.labelServerTimeout.Size = new System.Drawing.Size(169, 16);
            this.labelServerTimeout.TabIndex = 15;
            this.labelServerTimeout.Text = "Connection Timeout (secs):";
            // 
            // labelProxyConfiguration
            // 
            labelProxyConfiguration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelProxyConfiguration.AutoSize = true;
            labelProxyConfiguration.Location = new System.Drawing.Point(4, 10);
            labelProxyConfiguration.Margin = new System.Windows.Forms.Padding(4);
            labelProxyConfiguration.Name = "labelProxyConfiguration";
            labelProxyConfiguration.Size = new System.Drawing.Size(123, 16);
            labelProxyConfiguration.TabIndex = 51;
            labelProxyConfiguration.Text = "Configuration Type:";
            // 
            // labelProxyPort
            // 
            labelProxyPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelProxyPort.AutoSize = true;
            labelProxyPort.Location = new System.Drawing.Point(4, 84);
            labelProxyPort.Margin = new System.Windows.Forms.Padding(4);
            labelProxyPort.Name = "labelProxyPort";
            labelProxyPort.Size = new System.Drawing.Size(71, 16);
            labelProxyPort.TabIndex = 49;
            labelProxyPort.Text = "Proxy Port:";
            // 
            // labelProxyServer
            // 
            labelProxyServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelProxyServer.AutoSize = true;
            labelProxyServer.Location = new System.Drawing.Point(4, 47);
            labelProxyServer.Margin = new System.Windows.Forms.Padding(4);
            labelProxyServer.Name = "labelProxyServer";
            labelProxyServer.Size = new System.Drawing.Size(87, 16);
            labelProxyServer.TabIndex = 48;
            labelProxyServer.Text = "Proxy Server:";
            // 
            // labelLoggingLevel
            // 
            labelLoggingLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelLoggingLevel.AutoSize = true;
            labelLoggingLevel.Location = new System.Drawing.Point(4, 8);
            labelLoggingLevel.Margin = new System.Windows.Forms.Padding(4);
            labelLoggingLevel.Name = "labelLoggingLevel";
            labelLoggingLevel.Size = new System.Drawing.Size(95, 16);
            labelLoggingLevel.TabIndex = 45;
            labelLoggingLevel.Text = "Logging Level:";
            // 
            // labelDefaultDomain
            // 
            labelDefaultDomain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelDefaultDomain.AutoSize = true;
            labelDefaultDomain.Location = new System.Drawing.Point(4, 40);
            labelDefaultDomain.Margin = new System.Windows.Forms.Padding(4);
            labelDefaultDomain.Name = "labelDefaultDomain";
            labelDefaultDomain.Size = new System.Drawing.Size(102, 16);
            labelDefaultDomain.TabIndex = 41;
            labelDefaultDomain.Text = "Default Domain:";
            // 
            // labelMfaPolicy
            // 
            labelMfaPolicy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelMfaPolicy.AutoSize = true;
            labelMfaPolicy.Location = new System.Drawing.Point(4, 71);
            labelMfaPolicy.Margin = new System.Windows.Forms.Padding(4);
            labelMfaPolicy.Name = "labelMfaPolicy";
            labelMfaPolicy.Size = new System.Drawing.Size(156, 16);
            labelMfaPolicy.TabIndex = 34;
            labelMfaPolicy.Text = "MFA Enforcement Policy:";
            // 
            // labelAutoPushMethod
            // 
            labelAutoPushMethod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelAutoPushMethod.AutoSize = true;
            labelAutoPushMethod.Location = new System.Drawing.Point(4, 92);
            labelAutoPushMethod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelAutoPushMethod.Name = "labelAutoPushMethod";
            labelAutoPushMethod.Size = new System.Drawing.Size(118, 16);
            labelAutoPushMethod.TabIndex = 19;
            labelAutoPushMethod.Text = "Auto Push Method:";
            // 
            // labelOfflinePolicy
            // 
            labelOfflinePolicy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelOfflinePolicy.AutoSize = true;
            labelOfflinePolicy.Location = new System.Drawing.Point(4, 103);
            labelOfflinePolicy.Margin = new System.Windows.Forms.Padding(4);
            labelOfflinePolicy.Name = "labelOfflinePolicy";
            labelOfflinePolicy.Size = new System.Drawing.Size(138, 16);
            labelOfflinePolicy.TabIndex = 9;
            labelOfflinePolicy.Text = "Offline Security Policy:";
            // 
            // labelMasterPasscode
            // 
            labelMasterPasscode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelMasterPasscode.AutoSize = true;
            labelMasterPasscode.Location = new System.Drawing.Point(4, 8);
            labelMasterPasscode.Margin = new System.Windows.Forms.Padding(4);
            labelMasterPasscode.Name = "labelMasterPasscode";
            labelMasterPasscode.Size = new System.Drawing.Size(171, 16);
            labelMasterPasscode.TabIndex = 17;
            labelMasterPasscode.Text = "Master Passcode Override:";
            // 
            // labelFIDOAppId
            // 
            labelFIDOAppId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelFIDOAppId.AutoSize = true;
            labelFIDOAppId.Location = new System.Drawing.Point(4, 7);
            labelFIDOAppId.Margin = new System.Windows.Forms.Padding(4);
            labelFIDOAppId.Name = "labelFIDOAppId";
            labelFIDOAppId.Size = new System.Drawing.Size(74, 16);
            labelFIDOAppId.TabIndex = 28;
            labelFIDOAppId.Text = "U2F AppId:";
            // 
            // labelNfcReaders
            // 
            this.labelNfcReaders.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelNfcReaders.AutoSize = true;
            this.labelNfcReaders.Location = new System.Drawing.Point(4, 22);
            this.labelNfcReaders.Margin = new System.Windows.Forms.Padding(4);
            this.labelNfcReaders.Name = "labelNfcReaders";
            this.labelNfcReaders.Size = new System.Drawing.Size(144, 16);
            this.labelNfcReaders.TabIndex = 0;
            this.labelNfcReaders.Text = "Allowed NFC Readers:";
            // 
            // groupBoxAuthenticationServer
            // 
            groupBoxAuthenticationServer.AutoSize = true;
            groupBoxAuthenticationServer.Controls.Add(tableLayoutPanelAuthenticationServer);
            groupBoxAuthenticationServer.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxAuthenticationServer.Location = new System.Drawing.Point(4, 4);
            groupBoxAuthenticationServer.Margin = new System.Windows.Forms.Padding(4);
            groupBoxAuthenticationServer.Name = "groupBoxAuthenticationServer";
            groupBoxAuthenticationServer.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            groupBoxAuthenticationServer.Size = new System.Drawing.Size(565, 157);
            groupBoxAuthenticationServer.TabIndex = 18;
            groupBoxAuthenticationServer.TabStop = false;
            groupBoxAuthenticationServer.Text = "PelreZa Authentication Server";
            // 
            // tableLayoutPanelAuthenticationServer
            // 
            tableLayoutPanelAuthenticationServer.AutoSize = true;
            tableLayoutPanelAuthenticationServer.ColumnCount = 2;
            tableLayoutPanelAuthenticationServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelAuthenticationServer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelAuthenticationServer.Controls.Add(this.labelServerLoginName, 0, 0);
            tableLayoutPanelAuthenticationServer.Controls.Add(this.labelServerEndpoint, 0, 2);
            tableLayoutPanelAuthenticationServer.Controls.Add(this.labelServerLoginPassword, 0, 1);
            tableLayoutPanelAuthenticationServer.Controls.Add(this.labelServerTimeout, 0, 3);
            tableLayoutPanelAuthenticationServer.Controls.Add(this.textBoxServerLoginName, 1, 0);
            tableLayoutPanelAuthenticationServer.Controls.Add(this.textBoxServerLoginPassword, 1, 1);
            tableLayoutPanelAuthenticationServer.Controls.Add(this.combBoxServerEndpoint, 1, 2);
            tableLayoutPanelAuthenticationServer.Controls.Add(this.tableLayoutPanel2, 1, 3);
            tableLayoutPanelAuthenticationServer.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelAuthenticationServer.Location = new System.Drawing.Point(8, 22);
            tableLayoutPanelAuthenticationServer.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanelAuthenticationServer.Name = "tableLayoutPanelAuthenticationServer";
            tableLayoutPanelAuthenticationServer.RowCount = 5;
            tableLayoutPanelAuthenticationServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelAuthenticationServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelAuthenticationServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelAuthenticationServer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelAuthenticationServer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelAuthenticationServer.Size = new System.Drawing.Size(549, 128);
            tableLayoutPanelAuthenticationServer.TabIndex = 0;
            // 
            // textBoxServerLoginName
            // 
            this.textBoxServerLoginName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxServerLoginName.Location = new System.Drawing.Point(181, 4);
            this.textBoxServerLoginName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxServerLoginName.Name = "textBoxServerLoginName";
            this.textBoxServerLoginName.Size = new System.Drawing.Size(364, 22);
            this.textBoxServerLoginName.TabIndex = 0;
            // 
            // textBoxServerLoginPassword
            // 
            this.textBoxServerLoginPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxServerLoginPassword.Location = new System.Drawing.Point(181, 34);
            this.textBoxServerLoginPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxServerLoginPassword.Name = "textBoxServerLoginPassword";
            this.textBoxServerLoginPassword.Size = new System.Drawing.Size(364, 22);
            this.textBoxServerLoginPassword.TabIndex = 1;
            // 
            // combBoxServerEndpoint
            // 
            this.combBoxServerEndpoint.Dock = System.Windows.Forms.DockStyle.Top;
            this.combBoxServerEndpoint.Location = new System.Drawing.Point(181, 64);
            this.combBoxServerEndpoint.Margin = new System.Windows.Forms.Padding(4);
            this.combBoxServerEndpoint.Name = "combBoxServerEndpoint";
            this.combBoxServerEndpoint.Size = new System.Drawing.Size(364, 24);
            this.combBoxServerEndpoint.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.comboBoxCommsTimeout, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonTestEndpoint, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(177, 92);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(372, 36);
            this.tableLayoutPanel2.TabIndex = 30;
            // 
            // comboBoxCommsTimeout
            // 
            this.comboBoxCommsTimeout.Location = new System.Drawing.Point(4, 4);
            this.comboBoxCommsTimeout.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxCommsTimeout.Name = "comboBoxCommsTimeout";
            this.comboBoxCommsTimeout.Size = new System.Drawing.Size(76, 24);
            this.comboBoxCommsTimeout.TabIndex = 3;
            // 
            // buttonTestEndpoint
            // 
            this.buttonTestEndpoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTestEndpoint.Location = new System.Drawing.Point(217, 4);
            this.buttonTestEndpoint.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTestEndpoint.Name = "buttonTestEndpoint";
            this.buttonTestEndpoint.Size = new System.Drawing.Size(151, 28);
            this.buttonTestEndpoint.TabIndex = 4;
            this.buttonTestEndpoint.Text = "Test Connection";
            this.buttonTestEndpoint.UseVisualStyleBackColor = true;
            this.buttonTestEndpoint.Click += new System.EventHandler(this.buttonTestEndpoint_Click);
            // 
            // groupBox8
            // 
            groupBox8.AutoSize = true;
            groupBox8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox8.Controls.Add(tableLayoutPanel5);
            groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox8.Location = new System.Drawing.Point(577, 4);
            groupBox8.Margin = new System.Windows.Forms.Padding(4);
            groupBox8.Name = "groupBox8";
            groupBox8.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            groupBox8.Size = new System.Drawing.Size(566, 157);
            groupBox8.TabIndex = 25;
            groupBox8.TabStop = false;
            groupBox8.Text = "Miscellaneous";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(this.textBoxDefaultDomain, 1, 1);
            tableLayoutPanel5.Controls.Add(labelMasterPasscode, 0, 0);
            tableLayoutPanel5.Controls.Add(this.comboOffLineAuth, 1, 3);
            tableLayoutPanel5.Controls.Add(labelOfflinePolicy, 0, 3);
            tableLayoutPanel5.Controls.Add(labelDefaultDomain, 0, 1);
            tableLayoutPanel5.Controls.Add(tableLayoutPanel6, 1, 0);
            tableLayoutPanel5.Controls.Add(this.combo2FaPolicy, 1, 2);
            tableLayoutPanel5.Controls.Add(labelMfaPolicy, 0, 2);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(8, 22);
            tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 5;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel5.Size = new System.Drawing.Size(550, 128);
            tableLayoutPanel5.TabIndex = 0;
            // 
            // textBoxDefaultDomain
            // 
            this.textBoxDefaultDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxDefaultDomain.Location = new System.Drawing.Point(183, 37);
            this.textBoxDefaultDomain.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDefaultDomain.Name = "textBoxDefaultDomain";
            this.textBoxDefaultDomain.Size = new System.Drawing.Size(363, 22);
            this.textBoxDefaultDomain.TabIndex = 7;
            // 
            // comboOffLineAuth
            // 
            this.comboOffLineAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOffLineAuth.Location = new System.Drawing.Point(183, 99);
            this.comboOffLineAuth.Margin = new System.Windows.Forms.Padding(4);
            this.comboOffLineAuth.Name = "comboOffLineAuth";
            this.comboOffLineAuth.Size = new System.Drawing.Size(277, 24);
            this.comboOffLineAuth.TabIndex = 9;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.ColumnCount = 2;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel6.Controls.Add(this.textBoxMasterPasscode, 0, 0);
            tableLayoutPanel6.Controls.Add(this.buttonSetBypassCode, 1, 0);
            tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel6.Location = new System.Drawing.Point(179, 0);
            tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 1;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel6.Size = new System.Drawing.Size(371, 33);
            tableLayoutPanel6.TabIndex = 18;
            // 
            // textBoxMasterPasscode
            // 
            this.textBoxMasterPasscode.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxMasterPasscode.Enabled = false;
            this.textBoxMasterPasscode.Location = new System.Drawing.Point(4, 4);
            this.textBoxMasterPasscode.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMasterPasscode.Name = "textBoxMasterPasscode";
            this.textBoxMasterPasscode.Size = new System.Drawing.Size(280, 22);
            this.textBoxMasterPasscode.TabIndex = 5;
            this.textBoxMasterPasscode.TabStop = false;
            // 
            // buttonSetBypassCode
            // 
            this.buttonSetBypassCode.Location = new System.Drawing.Point(292, 4);
            this.buttonSetBypassCode.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSetBypassCode.Name = "buttonSetBypassCode";
            this.buttonSetBypassCode.Size = new System.Drawing.Size(75, 25);
            this.buttonSetBypassCode.TabIndex = 6;
            this.buttonSetBypassCode.Text = "Update";
            this.buttonSetBypassCode.UseVisualStyleBackColor = true;
            this.buttonSetBypassCode.Click += new System.EventHandler(this.buttonSetBypassCode_Click);
            // 
            // combo2FaPolicy
            // 
            this.combo2FaPolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo2FaPolicy.Location = new System.Drawing.Point(183, 67);
            this.combo2FaPolicy.Margin = new System.Windows.Forms.Padding(4);
            this.combo2FaPolicy.Name = "combo2FaPolicy";
            this.combo2FaPolicy.Size = new System.Drawing.Size(300, 24);
            this.combo2FaPolicy.TabIndex = 8;
            // 
            // tableLayoutPanelBottom
            // 
            tableLayoutPanelBottom.AutoSize = true;
            tableLayoutPanelBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelBottom.ColumnCount = 3;
            tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelBottom.Controls.Add(tableLayoutPanel13, 0, 0);
            tableLayoutPanelBottom.Controls.Add(tableLayoutPanel15, 2, 0);
            tableLayoutPanelBottom.Controls.Add(tableLayoutPanel14, 1, 0);
            tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            tableLayoutPanelBottom.Location = new System.Drawing.Point(16, 739);
            tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            tableLayoutPanelBottom.RowCount = 1;
            tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelBottom.Size = new System.Drawing.Size(1147, 50);
            tableLayoutPanelBottom.TabIndex = 26;
            // 
            // tableLayoutPanel13
            // 
            tableLayoutPanel13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            tableLayoutPanel13.AutoSize = true;
            tableLayoutPanel13.ColumnCount = 1;
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel13.Controls.Add(this.labelBuildDate, 0, 0);
            tableLayoutPanel13.Controls.Add(this.labelCopyWrite, 0, 1);
            tableLayoutPanel13.Location = new System.Drawing.Point(4, 4);
            tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel13.Name = "tableLayoutPanel13";
            tableLayoutPanel13.RowCount = 2;
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel13.Size = new System.Drawing.Size(69, 42);
            tableLayoutPanel13.TabIndex = 0;
            // 
            // labelBuildDate
            // 
            this.labelBuildDate.AutoSize = true;
            this.labelBuildDate.Location = new System.Drawing.Point(3, 0);
            this.labelBuildDate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.labelBuildDate.Name = "labelBuildDate";
            this.labelBuildDate.Size = new System.Drawing.Size(63, 16);
            this.labelBuildDate.TabIndex = 16;
            this.labelBuildDate.Text = "builddate";
            // 
            // labelCopyWrite
            // 
            this.labelCopyWrite.AutoSize = true;
            this.labelCopyWrite.Location = new System.Drawing.Point(3, 26);
            this.labelCopyWrite.Name = "labelCopyWrite";
            this.labelCopyWrite.Size = new System.Drawing.Size(37, 16);
            this.labelCopyWrite.TabIndex = 17;
            this.labelCopyWrite.Text = "copy";
            // 
            // tableLayoutPanel15
            // 
            tableLayoutPanel15.Anchor = System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel15.AutoSize = true;
            tableLayoutPanel15.ColumnCount = 2;
            tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel15.Controls.Add(this.buttonImport, 0, 0);
            tableLayoutPanel15.Controls.Add(this.buttonExport, 1, 0);
            tableLayoutPanel15.Location = new System.Drawing.Point(927, 5);
            tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel15.Name = "tableLayoutPanel15";
            tableLayoutPanel15.RowCount = 1;
            tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel15.Size = new System.Drawing.Size(216, 39);
            tableLayoutPanel15.TabIndex = 2;
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonImport.Location = new System.Drawing.Point(4, 4);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(4);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(100, 31);
            this.buttonImport.TabIndex = 4;
            this.buttonImport.Text = "Import";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonExport.Location = new System.Drawing.Point(112, 4);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(100, 31);
            this.buttonExport.TabIndex = 5;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // tableLayoutPanel14
            // 
            tableLayoutPanel14.Anchor = System.Windows.Forms.AnchorStyles.None;
            tableLayoutPanel14.AutoSize = true;
            tableLayoutPanel14.ColumnCount = 3;
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel14.Controls.Add(this.btnOK, 0, 0);
            tableLayoutPanel14.Controls.Add(this.buttonApply, 1, 0);
            tableLayoutPanel14.Controls.Add(this.buttonCancel, 2, 0);
            tableLayoutPanel14.Location = new System.Drawing.Point(411, 5);
            tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel14.Name = "tableLayoutPanel14";
            tableLayoutPanel14.RowCount = 1;
            tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel14.Size = new System.Drawing.Size(324, 39);
            tableLayoutPanel14.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(4, 4);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 31);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonApply.Location = new System.Drawing.Point(112, 4);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(4);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(100, 31);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(220, 4);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 31);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // tableLayoutPanelServerMisc
            // 
            tableLayoutPanelServerMisc.AutoSize = true;
            tableLayoutPanelServerMisc.ColumnCount = 2;
            tableLayoutPanelTop.SetColumnSpan(tableLayoutPanelServerMisc, 2);
            tableLayoutPanelServerMisc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelServerMisc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanelServerMisc.Controls.Add(this.tableLayoutPanel3, 0, 1);
            tableLayoutPanelServerMisc.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelServerMisc.Location = new System.Drawing.Point(0, 347);
            tableLayoutPanelServerMisc.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelServerMisc.Name = "tableLayoutPanelServerMisc";
            tableLayoutPanelServerMisc.RowCount = 2;
            tableLayoutPanelServerMisc.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelServerMisc.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelServerMisc.Size = new System.Drawing.Size(1147, 250);
            tableLayoutPanelServerMisc.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanelServerMisc.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.Controls.Add(this.groupBox4, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 2, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(4, 4);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1139, 242);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // groupBox4
            // 
            groupBox4.AutoSize = true;
            groupBox4.Controls.Add(tableLayoutPanel8);
            groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox4.Location = new System.Drawing.Point(383, 4);
            groupBox4.Margin = new System.Windows.Forms.Padding(4);
            groupBox4.Name = "groupBox4";
            groupBox4.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            groupBox4.Size = new System.Drawing.Size(371, 234);
            groupBox4.TabIndex = 21;
            groupBox4.TabStop = false;
            groupBox4.Text = "Permitted Push Authentication Methods:";
            // 
            // tableLayoutPanel8
            // 
            tableLayoutPanel8.AutoSize = true;
            tableLayoutPanel8.ColumnCount = 2;
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel8.Controls.Add(labelAutoPushMethod, 0, 3);
            tableLayoutPanel8.Controls.Add(this.comboBoxInitialAuthMethod, 1, 3);
            tableLayoutPanel8.Controls.Add(this.checkBoxPushApp, 0, 0);
            tableLayoutPanel8.Controls.Add(this.checkBoxPushVoice, 0, 1);
            tableLayoutPanel8.Controls.Add(this.checkBoxPushSMS, 0, 2);
            tableLayoutPanel8.Controls.Add(label3, 0, 4);
            tableLayoutPanel8.Controls.Add(label5, 0, 5);
            tableLayoutPanel8.Controls.Add(this.textBoxPushAppName, 1, 4);
            tableLayoutPanel8.Controls.Add(this.textBoxPushAppReason, 1, 5);
            tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel8.Location = new System.Drawing.Point(8, 22);
            tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 7;
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel8.Size = new System.Drawing.Size(355, 205);
            tableLayoutPanel8.TabIndex = 0;
            // 
            // comboBoxInitialAuthMethod
            // 
            this.comboBoxInitialAuthMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInitialAuthMethod.Location = new System.Drawing.Point(130, 88);
            this.comboBoxInitialAuthMethod.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxInitialAuthMethod.Name = "comboBoxInitialAuthMethod";
            this.comboBoxInitialAuthMethod.Size = new System.Drawing.Size(180, 24);
            this.comboBoxInitialAuthMethod.TabIndex = 16;
            // 
            // checkBoxPushApp
            // 
            this.checkBoxPushApp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPushApp.AutoSize = true;
            tableLayoutPanel8.SetColumnSpan(this.checkBoxPushApp, 2);
            this.checkBoxPushApp.Location = new System.Drawing.Point(4, 4);
            this.checkBoxPushApp.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPushApp.Name = "checkBoxPushApp";
            this.checkBoxPushApp.Size = new System.Drawing.Size(191, 20);
            this.checkBoxPushApp.TabIndex = 13;
            this.checkBoxPushApp.Text = InstallationApp.FrmMain.ListBoxPushApp;
            // 
            // checkBoxPushVoice
            // 
            this.checkBoxPushVoice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPushVoice.AutoSize = true;
            tableLayoutPanel8.SetColumnSpan(this.checkBoxPushVoice, 2);
            this.checkBoxPushVoice.Location = new System.Drawing.Point(4, 32);
            this.checkBoxPushVoice.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPushVoice.Name = "checkBoxPushVoice";
            this.checkBoxPushVoice.Size = new System.Drawing.Size(187, 20);
            this.checkBoxPushVoice.TabIndex = 14;
            this.checkBoxPushVoice.Text = InstallationApp.FrmMain.ListBoxPushVoice;
            // 
            // checkBoxPushSMS
            // 
            this.checkBoxPushSMS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxPushSMS.AutoSize = true;
            tableLayoutPanel8.SetColumnSpan(this.checkBoxPushSMS, 2);
            this.checkBoxPushSMS.Location = new System.Drawing.Point(4, 60);
            this.checkBoxPushSMS.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxPushSMS.Name = "checkBoxPushSMS";
            this.checkBoxPushSMS.Size = new System.Drawing.Size(151, 20);
            this.checkBoxPushSMS.TabIndex = 15;
            this.checkBoxPushSMS.Text = InstallationApp.FrmMain.ListBoxPushSms;
            this.checkBoxPushSMS.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(4, 123);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(108, 16);
            label3.TabIndex = 24;
            label3.Text = "Push App Name:";
            // 
            // label5
            // 
            label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(4, 153);
            label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(91, 16);
            label5.TabIndex = 25;
            label5.Text = "Push Reason:";
            // 
            // textBoxPushAppName
            // 
            this.textBoxPushAppName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxPushAppName.Location = new System.Drawing.Point(130, 120);
            this.textBoxPushAppName.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPushAppName.Name = "textBoxPushAppName";
            this.textBoxPushAppName.Size = new System.Drawing.Size(221, 22);
            this.textBoxPushAppName.TabIndex = 26;
            // 
            // textBoxPushAppReason
            // 
            this.textBoxPushAppReason.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxPushAppReason.Location = new System.Drawing.Point(130, 150);
            this.textBoxPushAppReason.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPushAppReason.Name = "textBoxPushAppReason";
            this.textBoxPushAppReason.Size = new System.Drawing.Size(221, 22);
            this.textBoxPushAppReason.TabIndex = 27;
            // 
            // groupBox3
            // 
            groupBox3.AutoSize = true;
            groupBox3.Controls.Add(tableLayoutPanel7);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox3.Location = new System.Drawing.Point(4, 4);
            groupBox3.Margin = new System.Windows.Forms.Padding(4);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            groupBox3.Size = new System.Drawing.Size(371, 234);
            groupBox3.TabIndex = 20;
            groupBox3.TabStop = false;
            groupBox3.Text = "Permitted Oath Authentication Methods:";
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.AutoSize = true;
            tableLayoutPanel7.ColumnCount = 1;
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel7.Controls.Add(this.checkBoxAllowOtp, 0, 0);
            tableLayoutPanel7.Controls.Add(this.checkBoxCall, 0, 1);
            tableLayoutPanel7.Controls.Add(this.checkBoxSendEmail, 0, 2);
            tableLayoutPanel7.Controls.Add(this.checkboxSendSMS, 0, 3);
            tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel7.Location = new System.Drawing.Point(8, 22);
            tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 5;
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel7.Size = new System.Drawing.Size(355, 205);
            tableLayoutPanel7.TabIndex = 0;
            // 
            // checkBoxAllowOtp
            // 
            this.checkBoxAllowOtp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAllowOtp.AutoSize = true;
            this.checkBoxAllowOtp.Location = new System.Drawing.Point(4, 4);
            this.checkBoxAllowOtp.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxAllowOtp.Name = "checkBoxAllowOtp";
            this.checkBoxAllowOtp.Size = new System.Drawing.Size(124, 20);
            this.checkBoxAllowOtp.TabIndex = 10;
            this.checkBoxAllowOtp.Text = "Enter passcode";
            this.checkBoxAllowOtp.CheckedChanged += new System.EventHandler(this.checkBoxAllowOtp_CheckedChanged);
            // 
            // checkBoxCall
            // 
            this.checkBoxCall.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxCall.AutoSize = true;
            this.checkBoxCall.Location = new System.Drawing.Point(4, 32);
            this.checkBoxCall.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCall.Name = "checkBoxCall";
            this.checkBoxCall.Size = new System.Drawing.Size(182, 20);
            this.checkBoxCall.TabIndex = 11;
            this.checkBoxCall.Text = "Call phone with passcode";
            // 
            // checkBoxSendEmail
            // 
            this.checkBoxSendEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxSendEmail.AutoSize = true;
            this.checkBoxSendEmail.Location = new System.Drawing.Point(4, 60);
            this.checkBoxSendEmail.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSendEmail.Name = "checkBoxSendEmail";
            this.checkBoxSendEmail.Size = new System.Drawing.Size(175, 20);
            this.checkBoxSendEmail.TabIndex = 18;
            this.checkBoxSendEmail.Text = "Send passcode to email";
            // 
            // checkboxSendSMS
            // 
            this.checkboxSendSMS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkboxSendSMS.AutoSize = true;
            this.checkboxSendSMS.Location = new System.Drawing.Point(4, 88);
            this.checkboxSendSMS.Margin = new System.Windows.Forms.Padding(4);
            this.checkboxSendSMS.Name = "checkboxSendSMS";
            this.checkboxSendSMS.Size = new System.Drawing.Size(171, 20);
            this.checkboxSendSMS.TabIndex = 12;
            this.checkboxSendSMS.Text = "Send passcode to SMS";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            tableLayoutPanel1.Controls.Add(groupBox6, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBox7, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(758, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(381, 242);
            tableLayoutPanel1.TabIndex = 25;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(tableLayoutPanel11);
            groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox6.Location = new System.Drawing.Point(4, 4);
            groupBox6.Margin = new System.Windows.Forms.Padding(4);
            groupBox6.Name = "groupBox6";
            groupBox6.Padding = new System.Windows.Forms.Padding(8, 7, 8, 5);
            groupBox6.Size = new System.Drawing.Size(373, 113);
            groupBox6.TabIndex = 23;
            groupBox6.TabStop = false;
            groupBox6.Text = "Optional Protection:";
            // 
            // tableLayoutPanel11
            // 
            tableLayoutPanel11.ColumnCount = 2;
            tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel11.Controls.Add(this.checkBoxAllowFidoSecurityKeys, 0, 2);
            tableLayoutPanel11.Controls.Add(labelSecure, 0, 0);
            tableLayoutPanel11.Controls.Add(this.comboBoxSecure, 1, 0);
            tableLayoutPanel11.Controls.Add(this.checkBoxAllowUserToChangePassword, 0, 1);
            tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel11.Location = new System.Drawing.Point(8, 22);
            tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(2);
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            tableLayoutPanel11.RowCount = 3;
            tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel11.Size = new System.Drawing.Size(357, 86);
            tableLayoutPanel11.TabIndex = 0;
            // 
            // checkBoxAllowFidoSecurityKeys
            // 
            this.checkBoxAllowFidoSecurityKeys.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAllowFidoSecurityKeys.AutoSize = true;
            this.checkBoxAllowFidoSecurityKeys.Checked = true;
            this.checkBoxAllowFidoSecurityKeys.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAllowFidoSecurityKeys.Location = new System.Drawing.Point(4, 64);
            this.checkBoxAllowFidoSecurityKeys.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxAllowFidoSecurityKeys.Name = "checkBoxAllowFidoSecurityKeys";
            this.checkBoxAllowFidoSecurityKeys.Size = new System.Drawing.Size(179, 20);
            this.checkBoxAllowFidoSecurityKeys.TabIndex = 19;
            this.checkBoxAllowFidoSecurityKeys.Text = "Allow FIDO Security Keys";
            this.checkBoxAllowFidoSecurityKeys.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxAllowFidoSecurityKeys.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.checkBoxAllowFidoSecurityKeys.CheckedChanged += new System.EventHandler(this.checkBoxAllowFidoSecurityKeys_CheckedChanged);
            // 
            // labelSecure
            // 
            labelSecure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            labelSecure.AutoSize = true;
            labelSecure.Location = new System.Drawing.Point(4, 8);
            labelSecure.Margin = new System.Windows.Forms.Padding(4);
            labelSecure.Name = "labelSecure";
            labelSecure.Size = new System.Drawing.Size(223, 20);
            labelSecure.TabIndex = 20;
            labelSecure.Text = "Secure Windows operations:";
            // 
            // comboBoxSecure
            // 
            this.comboBoxSecure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSecure.Location = new System.Drawing.Point(239, 5);
            this.comboBoxSecure.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSecure.Name = "comboBoxSecure";
            this.comboBoxSecure.Size = new System.Drawing.Size(161, 24);
            this.comboBoxSecure.TabIndex = 21;
            // 
            // checkBoxAllowUserToChangePassword
            // 
            this.checkBoxAllowUserToChangePassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAllowUserToChangePassword.AutoSize = true;
            this.checkBoxAllowUserToChangePassword.Checked = true;
            this.checkBoxAllowUserToChangePassword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAllowUserToChangePassword.Location = new System.Drawing.Point(4, 36);
            this.checkBoxAllowUserToChangePassword.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxAllowUserToChangePassword.Name = "checkBoxAllowUserToChangePassword";
            this.checkBoxAllowUserToChangePassword.Size = new System.Drawing.Size(171, 20);
            this.checkBoxAllowUserToChangePassword.TabIndex = 18;
            this.checkBoxAllowUserToChangePassword.Text = "Allow password change";
            this.checkBoxAllowUserToChangePassword.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            // 
            // groupBox7
            // 
            groupBox7.AutoSize = true;
            groupBox7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox7.Controls.Add(tableLayoutPanel4);
            groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox7.Location = new System.Drawing.Point(4, 125);
            groupBox7.Margin = new System.Windows.Forms.Padding(4);
            groupBox7.Name = "groupBox7";
            groupBox7.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            groupBox7.Size = new System.Drawing.Size(373, 113);
            groupBox7.TabIndex = 24;
            groupBox7.TabStop = false;
            groupBox7.Text = "FIDO";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(labelFIDOAppId, 0, 0);
            tableLayoutPanel4.Controls.Add(this.textBoxFidoAppId, 1, 0);
            tableLayoutPanel4.Controls.Add(this.textBoxFido2Origin, 1, 1);
            tableLayoutPanel4.Controls.Add(this.Fido2Origin, 0, 1);
            tableLayoutPanel4.Controls.Add(this.checkBoxAllowOfflineFido2, 0, 2);
            tableLayoutPanel4.SetColumnSpan(this.checkBoxAllowOfflineFido2, 2);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(8, 22);
            tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 4;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.Size = new System.Drawing.Size(357, 84);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // textBoxFidoAppId
            // 
            this.textBoxFidoAppId.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxFidoAppId.Location = new System.Drawing.Point(98, 4);
            this.textBoxFidoAppId.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFidoAppId.Name = "textBoxFidoAppId";
            this.textBoxFidoAppId.Size = new System.Drawing.Size(255, 22);
            this.textBoxFidoAppId.TabIndex = 10;
            // 
            // textBoxFido2Origin
            // 
            this.textBoxFido2Origin.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxFido2Origin.Location = new System.Drawing.Point(98, 34);
            this.textBoxFido2Origin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFido2Origin.Name = "textBoxFido2Origin";
            this.textBoxFido2Origin.Size = new System.Drawing.Size(255, 22);
            this.textBoxFido2Origin.TabIndex = 30;
            // 
            // Fido2Origin
            // 
            this.Fido2Origin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Fido2Origin.AutoSize = true;
            this.Fido2Origin.Location = new System.Drawing.Point(4, 37);
            this.Fido2Origin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Fido2Origin.Name = "Fido2Origin";
            this.Fido2Origin.Size = new System.Drawing.Size(86, 16);
            this.Fido2Origin.TabIndex = 29;
            this.Fido2Origin.Text = "FIDO2 Origin:";
            // 
            // checkBoxAllowOfflineFido2
            // 
            this.checkBoxAllowOfflineFido2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAllowOfflineFido2.AutoSize = true;
            this.checkBoxAllowOfflineFido2.Location = new System.Drawing.Point(4, 64);
            this.checkBoxAllowOfflineFido2.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxAllowOfflineFido2.Name = "checkBoxAllowOfflineFido2";
            this.checkBoxAllowOfflineFido2.Size = new System.Drawing.Size(183, 20);
            this.checkBoxAllowOfflineFido2.TabIndex = 31;
            this.checkBoxAllowOfflineFido2.Text = "Allow Offline FIDO2";
            // 
            // groupBoxHardwareConfiguration
            // 
            groupBoxHardwareConfiguration.AutoSize = true;
            groupBoxHardwareConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTop.SetColumnSpan(groupBoxHardwareConfiguration, 2);
            groupBoxHardwareConfiguration.Controls.Add(tableLayoutPanelHardwareConfiguration);
            groupBoxHardwareConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxHardwareConfiguration.Location = new System.Drawing.Point(4, 601);
            groupBoxHardwareConfiguration.Margin = new System.Windows.Forms.Padding(4);
            groupBoxHardwareConfiguration.MinimumSize = new System.Drawing.Size(1139, 84);
            groupBoxHardwareConfiguration.Name = "groupBoxHardwareConfiguration";
            groupBoxHardwareConfiguration.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            groupBoxHardwareConfiguration.Size = new System.Drawing.Size(1139, 100);
            groupBoxHardwareConfiguration.TabIndex = 4;
            groupBoxHardwareConfiguration.TabStop = false;
            groupBoxHardwareConfiguration.Text = "Hardware Configuration";
            // 
            // tableLayoutPanelHardwareConfiguration
            // 
            tableLayoutPanelHardwareConfiguration.AutoSize = true;
            tableLayoutPanelHardwareConfiguration.ColumnCount = 4;
            tableLayoutPanelHardwareConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHardwareConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelHardwareConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHardwareConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelHardwareConfiguration.Controls.Add(labelNfcReaders, 0, 0);
            tableLayoutPanelHardwareConfiguration.Controls.Add(this.textBoxNfcReaders, 1, 0);
            tableLayoutPanelHardwareConfiguration.Controls.Add(this.buttonEditNfcReaders, 2, 0);
            tableLayoutPanelHardwareConfiguration.Controls.Add(this.buttonClearNfcReaders, 3, 0);
            tableLayoutPanelHardwareConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelHardwareConfiguration.Location = new System.Drawing.Point(13, 27);
            tableLayoutPanelHardwareConfiguration.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanelHardwareConfiguration.Name = "tableLayoutPanelHardwareConfiguration";
            tableLayoutPanelHardwareConfiguration.RowCount = 1;
            tableLayoutPanelHardwareConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelHardwareConfiguration.Size = new System.Drawing.Size(1113, 61);
            tableLayoutPanelHardwareConfiguration.TabIndex = 0;
            // 
            // textBoxNfcReaders
            // 
            this.textBoxNfcReaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxNfcReaders.Location = new System.Drawing.Point(156, 4);
            this.textBoxNfcReaders.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxNfcReaders.Multiline = true;
            this.textBoxNfcReaders.Name = "textBoxNfcReaders";
            this.textBoxNfcReaders.ReadOnly = true;
            this.textBoxNfcReaders.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNfcReaders.Size = new System.Drawing.Size(787, 53);
            this.textBoxNfcReaders.TabIndex = 1;
            this.textBoxNfcReaders.TabStop = false;
            this.textBoxNfcReaders.Text = "All NFC Readers Allowed";
            // 
            // buttonEditNfcReaders
            // 
            this.buttonEditNfcReaders.Location = new System.Drawing.Point(951, 4);
            this.buttonEditNfcReaders.Margin = new System.Windows.Forms.Padding(4);
            this.buttonEditNfcReaders.Name = "buttonEditNfcReaders";
            this.buttonEditNfcReaders.Size = new System.Drawing.Size(75, 28);
            this.buttonEditNfcReaders.TabIndex = 2;
            this.buttonEditNfcReaders.Text = "Edit...";
            this.buttonEditNfcReaders.UseVisualStyleBackColor = true;
            this.buttonEditNfcReaders.Click += new System.EventHandler(this.buttonEditNfcReaders_Click);
            // 
            // buttonClearNfcReaders
            // 
            this.buttonClearNfcReaders.Location = new System.Drawing.Point(1034, 4);
            this.buttonClearNfcReaders.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClearNfcReaders.Name = "buttonClearNfcReaders";
            this.buttonClearNfcReaders.Size = new System.Drawing.Size(75, 28);
            this.buttonClearNfcReaders.TabIndex = 3;
            this.buttonClearNfcReaders.Text = "Clear";
            this.buttonClearNfcReaders.UseVisualStyleBackColor = true;
            this.buttonClearNfcReaders.Click += new System.EventHandler(this.buttonClearNfcReaders_Click);
            // 
            // textBoxProxyPort
            // 
            this.textBoxProxyPort.Location = new System.Drawing.Point(135, 78);
            this.textBoxProxyPort.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxProxyPort.Name = "textBoxProxyPort";
            this.textBoxProxyPort.Size = new System.Drawing.Size(65, 22);
            this.textBoxProxyPort.TabIndex = 15;
            this.textBoxProxyPort.TextChanged += new System.EventHandler(this.textBoxProxyPort_TextChanged);
            this.textBoxProxyPort.Leave += new System.EventHandler(this.textBoxProxyPort_Leave);
            // 
            // textBoxProxyDomain
            // 
            this.textBoxProxyDomain.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxProxyDomain.Location = new System.Drawing.Point(135, 41);
            this.textBoxProxyDomain.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxProxyDomain.Name = "textBoxProxyDomain";
            this.textBoxProxyDomain.Size = new System.Drawing.Size(419, 22);
            this.textBoxProxyDomain.TabIndex = 14;
            this.textBoxProxyDomain.Leave += new System.EventHandler(this.textBoxProxyDomain_Leave);
            // 
            // comboBoxProxyType
            // 
            this.comboBoxProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProxyType.Location = new System.Drawing.Point(135, 4);
            this.comboBoxProxyType.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxProxyType.Name = "comboBoxProxyType";
            this.comboBoxProxyType.Size = new System.Drawing.Size(161, 24);
            this.comboBoxProxyType.TabIndex = 19;
            this.comboBoxProxyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxProxyConfig_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            groupBox1.AutoSize = true;
            groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTop.SetColumnSpan(groupBox1, 2);
            groupBox1.Controls.Add(this.listBoxLog);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(4, 709);
            groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 12);
            groupBox1.MinimumSize = new System.Drawing.Size(1139, 84);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            groupBox1.Size = new System.Drawing.Size(1139, 84);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "Activity Log";
            // 
            // listBoxLog
            // 
            this.listBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxLog.FormattingEnabled = true;
            this.listBoxLog.HorizontalScrollbar = true;
            this.listBoxLog.ItemHeight = 16;
            this.listBoxLog.Location = new System.Drawing.Point(13, 27);
            this.listBoxLog.Margin = new System.Windows.Forms.Padding(4);
            this.listBoxLog.Name = "listBoxLog";
            this.listBoxLog.Size = new System.Drawing.Size(1113, 45);
            this.listBoxLog.TabIndex = 0;
            this.listBoxLog.TabStop = false;
            // 
            // comboBoxLogLevel
            // 
            this.comboBoxLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLogLevel.Location = new System.Drawing.Point(113, 4);
            this.comboBoxLogLevel.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxLogLevel.Name = "comboBoxLogLevel";
            this.comboBoxLogLevel.Size = new System.Drawing.Size(139, 24);
            this.comboBoxLogLevel.TabIndex = 12;
            // 
            // groupBox5
            // 
            groupBox5.AutoSize = true;
            groupBox5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox5.Controls.Add(tableLayoutPanel10);
            groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox5.Location = new System.Drawing.Point(4, 169);
            groupBox5.Margin = new System.Windows.Forms.Padding(4);
            groupBox5.Name = "groupBox5";
            groupBox5.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            groupBox5.Size = new System.Drawing.Size(565, 174);
            groupBox5.TabIndex = 22;
            groupBox5.TabStop = false;
            groupBox5.Text = "Logging:";
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.AutoSize = true;
            tableLayoutPanel10.ColumnCount = 2;
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel10.Controls.Add(this.comboBoxLogLevel, 1, 0);
            tableLayoutPanel10.Controls.Add(labelLoggingLevel, 0, 0);
            tableLayoutPanel10.Controls.Add(label1, 0, 1);
            tableLayoutPanel10.Controls.Add(this.textBoxLogPath, 1, 1);
            tableLayoutPanel10.Controls.Add(label2, 0, 2);
            tableLayoutPanel10.Controls.Add(this.textBoxLogFilenameBase, 1, 2);
            tableLayoutPanel10.Controls.Add(label4, 0, 3);
            tableLayoutPanel10.Controls.Add(this.textBoxLogFilenameExtension, 1, 3);
            tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel10.Location = new System.Drawing.Point(8, 22);
            tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 5;
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel10.Size = new System.Drawing.Size(549, 145);
            tableLayoutPanel10.TabIndex = 0;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 39);
            label1.Margin = new System.Windows.Forms.Padding(4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(63, 16);
            label1.TabIndex = 46;
            label1.Text = "Log Path:";
            // 
            // textBoxLogPath
            // 
            this.textBoxLogPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxLogPath.Location = new System.Drawing.Point(113, 36);
            this.textBoxLogPath.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxLogPath.Name = "textBoxLogPath";
            this.textBoxLogPath.Size = new System.Drawing.Size(432, 22);
            this.textBoxLogPath.TabIndex = 47;
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(4, 69);
            label2.Margin = new System.Windows.Forms.Padding(4);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(101, 16);
            label2.TabIndex = 48;
            label2.Text = "Filename Base:";
            // 
            // textBoxLogFilenameBase
            // 
            this.textBoxLogFilenameBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxLogFilenameBase.Location = new System.Drawing.Point(113, 66);
            this.textBoxLogFilenameBase.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxLogFilenameBase.Name = "textBoxLogFilenameBase";
            this.textBoxLogFilenameBase.Size = new System.Drawing.Size(432, 22);
            this.textBoxLogFilenameBase.TabIndex = 49;
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(4, 99);
            label4.Margin = new System.Windows.Forms.Padding(4);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(87, 16);
            label4.TabIndex = 50;
            label4.Text = "Filename Ext:";
            // 
            // textBoxLogFilenameExtension
            // 
            this.textBoxLogFilenameExtension.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxLogFilenameExtension.Location = new System.Drawing.Point(113, 96);
            this.textBoxLogFilenameExtension.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxLogFilenameExtension.Name = "textBoxLogFilenameExtension";
            this.textBoxLogFilenameExtension.Size = new System.Drawing.Size(432, 22);
            this.textBoxLogFilenameExtension.TabIndex = 51;
            // 
            // tableLayoutPanelTop
            // 
            tableLayoutPanelTop.AutoSize = true;
            tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTop.ColumnCount = 2;
            tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            tableLayoutPanelTop.Controls.Add(groupBox2, 1, 1);
            tableLayoutPanelTop.Controls.Add(groupBox5, 0, 1);
            tableLayoutPanelTop.Controls.Add(groupBox8, 1, 0);
            tableLayoutPanelTop.Controls.Add(groupBoxAuthenticationServer, 0, 0);
            tableLayoutPanelTop.Controls.Add(tableLayoutPanelServerMisc, 0, 2);
            tableLayoutPanelTop.Controls.Add(groupBoxHardwareConfiguration, 0, 3);
            tableLayoutPanelTop.Controls.Add(groupBox1, 0, 5);
            tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTop.Location = new System.Drawing.Point(16, 15);
            tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            tableLayoutPanelTop.RowCount = 6;
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanelTop.Size = new System.Drawing.Size(1147, 724);
            tableLayoutPanelTop.TabIndex = 27;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tableLayoutPanel9);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox2.Location = new System.Drawing.Point(577, 169);
            groupBox2.Margin = new System.Windows.Forms.Padding(4);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(4);
            groupBox2.Size = new System.Drawing.Size(566, 174);
            groupBox2.TabIndex = 26;
            groupBox2.TabStop = false;
            groupBox2.Text = "Web Proxy";
            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.ColumnCount = 2;
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel9.Controls.Add(this.textBoxProxyPort, 1, 2);
            tableLayoutPanel9.Controls.Add(labelProxyConfiguration, 0, 0);
            tableLayoutPanel9.Controls.Add(this.textBoxProxyDomain, 1, 1);
            tableLayoutPanel9.Controls.Add(labelProxyServer, 0, 1);
            tableLayoutPanel9.Controls.Add(this.comboBoxProxyType, 1, 0);
            tableLayoutPanel9.Controls.Add(labelProxyPort, 0, 2);
            tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel9.Location = new System.Drawing.Point(4, 19);
            tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(4);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 4;
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel9.Size = new System.Drawing.Size(558, 151);
            tableLayoutPanel9.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(1179, 804);
            this.Controls.Add(tableLayoutPanelTop);
            this.Controls.Add(tableLayoutPanelBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmMain";
            this.Padding = new System.Windows.Forms.Padding(16, 15, 16, 15);
            this.Text = "PelreZa Logon Configuration Manager";
            this.Load += new System.EventHandler(this.frmMain_Load);
            groupBoxAuthenticationServer.ResumeLayout(false);
            groupBoxAuthenticationServer.PerformLayout();
            tableLayoutPanelAuthenticationServer.ResumeLayout(false);
            tableLayoutPanelAuthenticationServer.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            groupBox8.ResumeLayout(false);
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            tableLayoutPanelBottom.ResumeLayout(false);
            tableLayoutPanelBottom.PerformLayout();
            tableLayoutPanel13.ResumeLayout(false);
            tableLayoutPanel13.PerformLayout();
            tableLayoutPanel15.ResumeLayout(false);
            tableLayoutPanel14.ResumeLayout(false);
            tableLayoutPanelServerMisc.ResumeLayout(false);
            tableLayoutPanelServerMisc.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            tableLayoutPanel8.ResumeLayout(false);
            tableLayoutPanel8.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBox6.ResumeLayout(false);
            tableLayoutPanel11.ResumeLayout(false);
            tableLayoutPanel11.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            groupBoxHardwareConfiguration.ResumeLayout(false);
            groupBoxHardwareConfiguration.PerformLayout();
            tableLayoutPanelHardwareConfiguration.ResumeLayout(false);
            tableLayoutPanelHardwareConfiguration.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel10.PerformLayout();
            tableLayoutPanelTop.ResumeLayout(false);
            tableLayoutPanelTop.PerformLayout();
            groupBox2.ResumeLayout(false);
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox listBoxLog;
        private System.Windows.Forms.TextBox textBoxServerLoginName;
        private System.Windows.Forms.ComboBox comboOffLineAuth;
        private System.Windows.Forms.ComboBox combBoxServerEndpoint;
        private System.Windows.Forms.TextBox textBoxServerLoginPassword;
        private System.Windows.Forms.Button buttonTestEndpoint;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.ComboBox comboBoxCommsTimeout;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.ComboBox comboBoxInitialAuthMethod;
        private System.Windows.Forms.CheckBox checkboxSendSMS;
        private System.Windows.Forms.CheckBox checkBoxPushVoice;
        private System.Windows.Forms.CheckBox checkBoxPushApp;
        private System.Windows.Forms.CheckBox checkBoxSendEmail;
        private System.Windows.Forms.CheckBox checkBoxCall;
        private System.Windows.Forms.CheckBox checkBoxPushSMS;
        private System.Windows.Forms.Button buttonSetBypassCode;
        private System.Windows.Forms.TextBox textBoxMasterPasscode;
        private System.Windows.Forms.ComboBox combo2FaPolicy;
        private System.Windows.Forms.CheckBox checkBoxAllowUserToChangePassword;
        private System.Windows.Forms.TextBox textBoxDefaultDomain;
        private System.Windows.Forms.ComboBox comboBoxLogLevel;
        private System.Windows.Forms.CheckBox checkBoxAllowOtp;
        private System.Windows.Forms.Label labelSecure;
        private System.Windows.Forms.ComboBox comboBoxSecure;
        private System.Windows.Forms.TextBox textBoxProxyPort;
        private System.Windows.Forms.TextBox textBoxProxyDomain;
        private System.Windows.Forms.ComboBox comboBoxProxyType;
        private System.Windows.Forms.Label labelBuildDate;
        private System.Windows.Forms.Label labelCopyWrite;
        private System.Windows.Forms.Label labelServerLoginName;
        private System.Windows.Forms.Label labelServerLoginPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLogPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxLogFilenameBase;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxLogFilenameExtension;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPushAppName;
        private System.Windows.Forms.TextBox textBoxPushAppReason;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label labelServerEndpoint;
        private System.Windows.Forms.Label labelServerTimeout;
        private System.Windows.Forms.Label Fido2Origin;
        private System.Windows.Forms.TextBox textBoxFido2Origin;
        private System.Windows.Forms.CheckBox checkBoxAllowFidoSecurityKeys;
        private System.Windows.Forms.TextBox textBoxFidoAppId;
        private System.Windows.Forms.CheckBox checkBoxAllowOfflineFido2;
        private System.Windows.Forms.GroupBox groupBoxHardwareConfiguration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHardwareConfiguration;
        private System.Windows.Forms.Label labelNfcReaders;
        private System.Windows.Forms.TextBox textBoxNfcReaders;
        private System.Windows.Forms.Button buttonEditNfcReaders;
        private System.Windows.Forms.Button buttonClearNfcReaders;
    }
}
