namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    partial class CiscoAnyConnectVPNEditor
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHost = new System.Windows.Forms.Label();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.imLogo = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblWaitDelay = new System.Windows.Forms.Label();
            this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
            this.butPassword = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.chkConnectAnywayConfirmation = new System.Windows.Forms.CheckBox();
            this.chkKillVpnCliExeBeforeOpen = new System.Windows.Forms.CheckBox();
            this.chkKillVpnUiExeBeforeOpen = new System.Windows.Forms.CheckBox();
            this.chkSpecifyGroupNumber = new System.Windows.Forms.CheckBox();
            this.numGroupNumber = new System.Windows.Forms.NumericUpDown();
            this.lblWaitPriorCredential = new System.Windows.Forms.Label();
            this.numWaitPriorCredential = new System.Windows.Forms.NumericUpDown();
            this.chkLegacyKillMethod = new System.Windows.Forms.CheckBox();
            this.chkDigitalCertificateAnswer = new System.Windows.Forms.CheckBox();
            this.cbDigitalCertificateAnswer = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblDeviceNumber = new System.Windows.Forms.Label();
            this.numSecondPasswordModeDeviceNumber = new System.Windows.Forms.NumericUpDown();
            this.numAfterSecondPasswordWaitTime = new System.Windows.Forms.NumericUpDown();
            this.lblWaitAfterSecondPassword = new System.Windows.Forms.Label();
            this.cbSecondPassword = new System.Windows.Forms.ComboBox();
            this.lblSecondPasswordMode = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.cbConnectAnywayMode = new System.Windows.Forms.ComboBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.lblPIN = new System.Windows.Forms.Label();
            this.txtPin = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.numAfterPinDelay = new System.Windows.Forms.NumericUpDown();
            this.lblAfterPinDelay = new System.Windows.Forms.Label();
            this.chkSendPin = new System.Windows.Forms.CheckBox();
            this.cbWindowConfirmationConnectAnyway = new System.Windows.Forms.ComboBox();
            this.lblUseWindowConfirmationForConnectAnywayPrompt = new System.Windows.Forms.Label();
            this.lblTheDigitalCertificateAnswerMustBeSetToNo = new System.Windows.Forms.Label();
            this.cbSecondPrompt = new System.Windows.Forms.ComboBox();
            this.lblDigitalCertificateSecondPrompt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitPriorCredential)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecondPasswordModeDeviceNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterSecondPasswordWaitTime)).BeginInit();
            this.tpAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterPinDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new System.Drawing.Point(54, 11);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(29, 13);
            this.lblHost.TabIndex = 20;
            this.lblHost.Text = "Host";
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(197, 7);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(214, 20);
            this.txtHost.TabIndex = 0;
            // 
            // imLogo
            // 
            this.imLogo.BackColor = System.Drawing.Color.Transparent;
            this.imLogo.Location = new System.Drawing.Point(6, 15);
            this.imLogo.Name = "imLogo";
            this.imLogo.Size = new System.Drawing.Size(32, 32);
            this.imLogo.TabIndex = 14;
            this.imLogo.TabStop = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "pdf";
            this.openFileDialog.Filter = "VPN executable|*.exe";
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new System.Drawing.Point(53, 333);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
            this.lblWaitDelay.TabIndex = 103;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new System.Drawing.Point(197, 331);
            this.numWaitDelay.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new System.Drawing.Size(63, 20);
            this.numWaitDelay.TabIndex = 12;
            this.numWaitDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // butPassword
            // 
            this.butPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPassword.Location = new System.Drawing.Point(380, 56);
            this.butPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new System.Drawing.Size(24, 24);
            this.butPassword.TabIndex = 3;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new System.EventHandler(this.butPassword_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(54, 62);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 106;
            this.lblPassword.Text = "Password";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(54, 36);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 104;
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserName.Location = new System.Drawing.Point(197, 33);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // chkConnectAnywayConfirmation
            // 
            this.chkConnectAnywayConfirmation.AutoSize = true;
            this.chkConnectAnywayConfirmation.Location = new System.Drawing.Point(198, 209);
            this.chkConnectAnywayConfirmation.Name = "chkConnectAnywayConfirmation";
            this.chkConnectAnywayConfirmation.Size = new System.Drawing.Size(175, 17);
            this.chkConnectAnywayConfirmation.TabIndex = 5;
            this.chkConnectAnywayConfirmation.Text = "\"Connect anyway\" confirmation";
            this.chkConnectAnywayConfirmation.UseVisualStyleBackColor = true;
            this.chkConnectAnywayConfirmation.CheckedChanged += new System.EventHandler(this.chkConnectAnywayConfirmation_CheckedChanged);
            // 
            // chkKillVpnCliExeBeforeOpen
            // 
            this.chkKillVpnCliExeBeforeOpen.AutoSize = true;
            this.chkKillVpnCliExeBeforeOpen.Location = new System.Drawing.Point(275, 331);
            this.chkKillVpnCliExeBeforeOpen.Name = "chkKillVpnCliExeBeforeOpen";
            this.chkKillVpnCliExeBeforeOpen.Size = new System.Drawing.Size(151, 17);
            this.chkKillVpnCliExeBeforeOpen.TabIndex = 13;
            this.chkKillVpnCliExeBeforeOpen.Text = "Kill Vpncli.exe before open";
            this.chkKillVpnCliExeBeforeOpen.UseVisualStyleBackColor = true;
            // 
            // chkKillVpnUiExeBeforeOpen
            // 
            this.chkKillVpnUiExeBeforeOpen.AutoSize = true;
            this.chkKillVpnUiExeBeforeOpen.Location = new System.Drawing.Point(275, 354);
            this.chkKillVpnUiExeBeforeOpen.Name = "chkKillVpnUiExeBeforeOpen";
            this.chkKillVpnUiExeBeforeOpen.Size = new System.Drawing.Size(149, 17);
            this.chkKillVpnUiExeBeforeOpen.TabIndex = 14;
            this.chkKillVpnUiExeBeforeOpen.Text = "Kill Vpnui.exe before open";
            this.chkKillVpnUiExeBeforeOpen.UseVisualStyleBackColor = true;
            // 
            // chkSpecifyGroupNumber
            // 
            this.chkSpecifyGroupNumber.AutoSize = true;
            this.chkSpecifyGroupNumber.Location = new System.Drawing.Point(197, 305);
            this.chkSpecifyGroupNumber.Name = "chkSpecifyGroupNumber";
            this.chkSpecifyGroupNumber.Size = new System.Drawing.Size(129, 17);
            this.chkSpecifyGroupNumber.TabIndex = 10;
            this.chkSpecifyGroupNumber.Text = "Specify group number";
            this.chkSpecifyGroupNumber.UseVisualStyleBackColor = true;
            this.chkSpecifyGroupNumber.CheckedChanged += new System.EventHandler(this.chkSpecifyGroupNumber_CheckedChanged);
            // 
            // numGroupNumber
            // 
            this.numGroupNumber.Location = new System.Drawing.Point(363, 304);
            this.numGroupNumber.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numGroupNumber.Name = "numGroupNumber";
            this.numGroupNumber.Size = new System.Drawing.Size(63, 20);
            this.numGroupNumber.TabIndex = 11;
            // 
            // lblWaitPriorCredential
            // 
            this.lblWaitPriorCredential.AutoSize = true;
            this.lblWaitPriorCredential.Location = new System.Drawing.Point(54, 113);
            this.lblWaitPriorCredential.Name = "lblWaitPriorCredential";
            this.lblWaitPriorCredential.Size = new System.Drawing.Size(101, 13);
            this.lblWaitPriorCredential.TabIndex = 108;
            this.lblWaitPriorCredential.Text = "Wait prior credential";
            // 
            // numWaitPriorCredential
            // 
            this.numWaitPriorCredential.Location = new System.Drawing.Point(198, 111);
            this.numWaitPriorCredential.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numWaitPriorCredential.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWaitPriorCredential.Name = "numWaitPriorCredential";
            this.numWaitPriorCredential.Size = new System.Drawing.Size(63, 20);
            this.numWaitPriorCredential.TabIndex = 4;
            this.numWaitPriorCredential.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // chkLegacyKillMethod
            // 
            this.chkLegacyKillMethod.AutoSize = true;
            this.chkLegacyKillMethod.Location = new System.Drawing.Point(275, 377);
            this.chkLegacyKillMethod.Name = "chkLegacyKillMethod";
            this.chkLegacyKillMethod.Size = new System.Drawing.Size(114, 17);
            this.chkLegacyKillMethod.TabIndex = 15;
            this.chkLegacyKillMethod.Text = "Legacy kill method";
            this.chkLegacyKillMethod.UseVisualStyleBackColor = true;
            // 
            // chkDigitalCertificateAnswer
            // 
            this.chkDigitalCertificateAnswer.AutoSize = true;
            this.chkDigitalCertificateAnswer.Location = new System.Drawing.Point(197, 282);
            this.chkDigitalCertificateAnswer.Name = "chkDigitalCertificateAnswer";
            this.chkDigitalCertificateAnswer.Size = new System.Drawing.Size(141, 17);
            this.chkDigitalCertificateAnswer.TabIndex = 8;
            this.chkDigitalCertificateAnswer.Text = "Digital certificate answer";
            this.chkDigitalCertificateAnswer.UseVisualStyleBackColor = true;
            this.chkDigitalCertificateAnswer.CheckedChanged += new System.EventHandler(this.chkDigitalCertificateAnswer_CheckedChanged);
            // 
            // cbDigitalCertificateAnswer
            // 
            this.cbDigitalCertificateAnswer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDigitalCertificateAnswer.FormattingEnabled = true;
            this.cbDigitalCertificateAnswer.Items.AddRange(new object[] {
            "y",
            "n"});
            this.cbDigitalCertificateAnswer.Location = new System.Drawing.Point(363, 280);
            this.cbDigitalCertificateAnswer.Name = "cbDigitalCertificateAnswer";
            this.cbDigitalCertificateAnswer.Size = new System.Drawing.Size(48, 21);
            this.cbDigitalCertificateAnswer.TabIndex = 9;
            this.cbDigitalCertificateAnswer.Tag = "[Value]";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(543, 395);
            this.tabControl.TabIndex = 109;
            // 
            // tpGeneral
            // 
            this.tpGeneral.AutoScroll = true;
            this.tpGeneral.Controls.Add(this.lblDeviceNumber);
            this.tpGeneral.Controls.Add(this.numSecondPasswordModeDeviceNumber);
            this.tpGeneral.Controls.Add(this.numAfterSecondPasswordWaitTime);
            this.tpGeneral.Controls.Add(this.lblWaitAfterSecondPassword);
            this.tpGeneral.Controls.Add(this.cbSecondPassword);
            this.tpGeneral.Controls.Add(this.lblSecondPasswordMode);
            this.tpGeneral.Controls.Add(this.txtDomain);
            this.tpGeneral.Controls.Add(this.lblDomain);
            this.tpGeneral.Controls.Add(this.cbConnectAnywayMode);
            this.tpGeneral.Controls.Add(this.imLogo);
            this.tpGeneral.Controls.Add(this.cbDigitalCertificateAnswer);
            this.tpGeneral.Controls.Add(this.lblHost);
            this.tpGeneral.Controls.Add(this.chkDigitalCertificateAnswer);
            this.tpGeneral.Controls.Add(this.txtHost);
            this.tpGeneral.Controls.Add(this.chkLegacyKillMethod);
            this.tpGeneral.Controls.Add(this.numWaitDelay);
            this.tpGeneral.Controls.Add(this.lblWaitPriorCredential);
            this.tpGeneral.Controls.Add(this.lblWaitDelay);
            this.tpGeneral.Controls.Add(this.numWaitPriorCredential);
            this.tpGeneral.Controls.Add(this.txtUserName);
            this.tpGeneral.Controls.Add(this.numGroupNumber);
            this.tpGeneral.Controls.Add(this.lblUserName);
            this.tpGeneral.Controls.Add(this.chkSpecifyGroupNumber);
            this.tpGeneral.Controls.Add(this.txtPassword);
            this.tpGeneral.Controls.Add(this.lblPassword);
            this.tpGeneral.Controls.Add(this.butPassword);
            this.tpGeneral.Controls.Add(this.chkKillVpnUiExeBeforeOpen);
            this.tpGeneral.Controls.Add(this.chkConnectAnywayConfirmation);
            this.tpGeneral.Controls.Add(this.chkKillVpnCliExeBeforeOpen);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(535, 369);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblDeviceNumber
            // 
            this.lblDeviceNumber.AutoSize = true;
            this.lblDeviceNumber.Location = new System.Drawing.Point(352, 140);
            this.lblDeviceNumber.Name = "lblDeviceNumber";
            this.lblDeviceNumber.Size = new System.Drawing.Size(79, 13);
            this.lblDeviceNumber.TabIndex = 117;
            this.lblDeviceNumber.Text = "Device number";
            // 
            // numSecondPasswordModeDeviceNumber
            // 
            this.numSecondPasswordModeDeviceNumber.Location = new System.Drawing.Point(455, 137);
            this.numSecondPasswordModeDeviceNumber.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numSecondPasswordModeDeviceNumber.Name = "numSecondPasswordModeDeviceNumber";
            this.numSecondPasswordModeDeviceNumber.Size = new System.Drawing.Size(42, 20);
            this.numSecondPasswordModeDeviceNumber.TabIndex = 116;
            // 
            // numAfterSecondPasswordWaitTime
            // 
            this.numAfterSecondPasswordWaitTime.Location = new System.Drawing.Point(198, 164);
            this.numAfterSecondPasswordWaitTime.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.numAfterSecondPasswordWaitTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAfterSecondPasswordWaitTime.Name = "numAfterSecondPasswordWaitTime";
            this.numAfterSecondPasswordWaitTime.Size = new System.Drawing.Size(63, 20);
            this.numAfterSecondPasswordWaitTime.TabIndex = 115;
            this.numAfterSecondPasswordWaitTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblWaitAfterSecondPassword
            // 
            this.lblWaitAfterSecondPassword.AutoSize = true;
            this.lblWaitAfterSecondPassword.Location = new System.Drawing.Point(55, 166);
            this.lblWaitAfterSecondPassword.Name = "lblWaitAfterSecondPassword";
            this.lblWaitAfterSecondPassword.Size = new System.Drawing.Size(139, 13);
            this.lblWaitAfterSecondPassword.TabIndex = 114;
            this.lblWaitAfterSecondPassword.Text = "Wait after second password";
            // 
            // cbSecondPassword
            // 
            this.cbSecondPassword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecondPassword.FormattingEnabled = true;
            this.cbSecondPassword.Location = new System.Drawing.Point(198, 137);
            this.cbSecondPassword.Name = "cbSecondPassword";
            this.cbSecondPassword.Size = new System.Drawing.Size(123, 21);
            this.cbSecondPassword.TabIndex = 113;
            this.cbSecondPassword.Tag = "[Value]";
            this.cbSecondPassword.SelectedIndexChanged += new System.EventHandler(this.cbSecondPassword_SelectedIndexChanged);
            // 
            // lblSecondPasswordMode
            // 
            this.lblSecondPasswordMode.AutoSize = true;
            this.lblSecondPasswordMode.Location = new System.Drawing.Point(55, 140);
            this.lblSecondPasswordMode.Name = "lblSecondPasswordMode";
            this.lblSecondPasswordMode.Size = new System.Drawing.Size(121, 13);
            this.lblSecondPasswordMode.TabIndex = 112;
            this.lblSecondPasswordMode.Text = "Second password mode";
            // 
            // txtDomain
            // 
            this.txtDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDomain.Location = new System.Drawing.Point(197, 85);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(180, 20);
            this.txtDomain.TabIndex = 110;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(54, 88);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(43, 13);
            this.lblDomain.TabIndex = 111;
            this.lblDomain.Text = "Domain";
            // 
            // cbConnectAnywayMode
            // 
            this.cbConnectAnywayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConnectAnywayMode.FormattingEnabled = true;
            this.cbConnectAnywayMode.Location = new System.Drawing.Point(213, 232);
            this.cbConnectAnywayMode.Name = "cbConnectAnywayMode";
            this.cbConnectAnywayMode.Size = new System.Drawing.Size(198, 21);
            this.cbConnectAnywayMode.TabIndex = 109;
            this.cbConnectAnywayMode.Tag = "[Value]";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(197, 59);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.lblPIN);
            this.tpAdvanced.Controls.Add(this.txtPin);
            this.tpAdvanced.Controls.Add(this.numAfterPinDelay);
            this.tpAdvanced.Controls.Add(this.lblAfterPinDelay);
            this.tpAdvanced.Controls.Add(this.chkSendPin);
            this.tpAdvanced.Controls.Add(this.cbWindowConfirmationConnectAnyway);
            this.tpAdvanced.Controls.Add(this.lblUseWindowConfirmationForConnectAnywayPrompt);
            this.tpAdvanced.Controls.Add(this.lblTheDigitalCertificateAnswerMustBeSetToNo);
            this.tpAdvanced.Controls.Add(this.cbSecondPrompt);
            this.tpAdvanced.Controls.Add(this.lblDigitalCertificateSecondPrompt);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(535, 369);
            this.tpAdvanced.TabIndex = 1;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // lblPIN
            // 
            this.lblPIN.AutoSize = true;
            this.lblPIN.Location = new System.Drawing.Point(86, 225);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Size = new System.Drawing.Size(25, 13);
            this.lblPIN.TabIndex = 116;
            this.lblPIN.Text = "PIN";
            // 
            // txtPin
            // 
            this.txtPin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPin.Location = new System.Drawing.Point(275, 222);
            this.txtPin.Name = "txtPin";
            this.txtPin.PasswordChar = '*';
            this.txtPin.Size = new System.Drawing.Size(139, 20);
            this.txtPin.TabIndex = 115;
            this.txtPin.UseSystemPasswordChar = true;
            // 
            // numAfterPinDelay
            // 
            this.numAfterPinDelay.Location = new System.Drawing.Point(275, 253);
            this.numAfterPinDelay.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numAfterPinDelay.Name = "numAfterPinDelay";
            this.numAfterPinDelay.Size = new System.Drawing.Size(63, 20);
            this.numAfterPinDelay.TabIndex = 113;
            // 
            // lblAfterPinDelay
            // 
            this.lblAfterPinDelay.AutoSize = true;
            this.lblAfterPinDelay.Location = new System.Drawing.Point(86, 255);
            this.lblAfterPinDelay.Name = "lblAfterPinDelay";
            this.lblAfterPinDelay.Size = new System.Drawing.Size(78, 13);
            this.lblAfterPinDelay.TabIndex = 114;
            this.lblAfterPinDelay.Text = "After PIN delay";
            // 
            // chkSendPin
            // 
            this.chkSendPin.AutoSize = true;
            this.chkSendPin.Location = new System.Drawing.Point(34, 199);
            this.chkSendPin.Name = "chkSendPin";
            this.chkSendPin.Size = new System.Drawing.Size(72, 17);
            this.chkSendPin.TabIndex = 112;
            this.chkSendPin.Text = "Send PIN";
            this.chkSendPin.UseVisualStyleBackColor = true;
            this.chkSendPin.Click += new System.EventHandler(this.chkSendPin_Click);
            // 
            // cbWindowConfirmationConnectAnyway
            // 
            this.cbWindowConfirmationConnectAnyway.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWindowConfirmationConnectAnyway.FormattingEnabled = true;
            this.cbWindowConfirmationConnectAnyway.Location = new System.Drawing.Point(275, 124);
            this.cbWindowConfirmationConnectAnyway.Name = "cbWindowConfirmationConnectAnyway";
            this.cbWindowConfirmationConnectAnyway.Size = new System.Drawing.Size(214, 21);
            this.cbWindowConfirmationConnectAnyway.TabIndex = 111;
            this.cbWindowConfirmationConnectAnyway.Tag = "[Value]";
            // 
            // lblUseWindowConfirmationForConnectAnywayPrompt
            // 
            this.lblUseWindowConfirmationForConnectAnywayPrompt.Location = new System.Drawing.Point(31, 124);
            this.lblUseWindowConfirmationForConnectAnywayPrompt.Name = "lblUseWindowConfirmationForConnectAnywayPrompt";
            this.lblUseWindowConfirmationForConnectAnywayPrompt.Size = new System.Drawing.Size(238, 43);
            this.lblUseWindowConfirmationForConnectAnywayPrompt.TabIndex = 110;
            this.lblUseWindowConfirmationForConnectAnywayPrompt.Text = "Use window confirmation for \"Connect anyway\" prompt";
            // 
            // lblTheDigitalCertificateAnswerMustBeSetToNo
            // 
            this.lblTheDigitalCertificateAnswerMustBeSetToNo.ForeColor = System.Drawing.Color.Navy;
            this.lblTheDigitalCertificateAnswerMustBeSetToNo.Location = new System.Drawing.Point(54, 52);
            this.lblTheDigitalCertificateAnswerMustBeSetToNo.Name = "lblTheDigitalCertificateAnswerMustBeSetToNo";
            this.lblTheDigitalCertificateAnswerMustBeSetToNo.Size = new System.Drawing.Size(414, 32);
            this.lblTheDigitalCertificateAnswerMustBeSetToNo.TabIndex = 2;
            this.lblTheDigitalCertificateAnswerMustBeSetToNo.Text = "* The digital certificate answer must be set to \"No\" for this option to work prop" +
    "erly. You must also specify a group number.";
            // 
            // cbSecondPrompt
            // 
            this.cbSecondPrompt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecondPrompt.FormattingEnabled = true;
            this.cbSecondPrompt.Location = new System.Drawing.Point(275, 19);
            this.cbSecondPrompt.Name = "cbSecondPrompt";
            this.cbSecondPrompt.Size = new System.Drawing.Size(214, 21);
            this.cbSecondPrompt.TabIndex = 1;
            this.cbSecondPrompt.Tag = "[Value]";
            // 
            // lblDigitalCertificateSecondPrompt
            // 
            this.lblDigitalCertificateSecondPrompt.AutoSize = true;
            this.lblDigitalCertificateSecondPrompt.Location = new System.Drawing.Point(31, 22);
            this.lblDigitalCertificateSecondPrompt.Name = "lblDigitalCertificateSecondPrompt";
            this.lblDigitalCertificateSecondPrompt.Size = new System.Drawing.Size(158, 13);
            this.lblDigitalCertificateSecondPrompt.TabIndex = 0;
            this.lblDigitalCertificateSecondPrompt.Text = "Digital certificate second prompt";
            // 
            // CiscoAnyConnectVPNEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Name = "CiscoAnyConnectVPNEditor";
            this.Size = new System.Drawing.Size(543, 395);
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGroupNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitPriorCredential)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecondPasswordModeDeviceNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterSecondPasswordWaitTime)).EndInit();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterPinDelay)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        private System.Windows.Forms.PictureBox imLogo;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblWaitDelay;
        private System.Windows.Forms.NumericUpDown numWaitDelay;
        private System.Windows.Forms.Button butPassword;
        private System.Windows.Forms.Label lblPassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.CheckBox chkConnectAnywayConfirmation;
        private System.Windows.Forms.CheckBox chkKillVpnCliExeBeforeOpen;
        private System.Windows.Forms.CheckBox chkKillVpnUiExeBeforeOpen;
        private System.Windows.Forms.CheckBox chkSpecifyGroupNumber;
        private System.Windows.Forms.NumericUpDown numGroupNumber;
        private System.Windows.Forms.Label lblWaitPriorCredential;
        private System.Windows.Forms.NumericUpDown numWaitPriorCredential;
        private System.Windows.Forms.CheckBox chkLegacyKillMethod;
        private System.Windows.Forms.CheckBox chkDigitalCertificateAnswer;
        private System.Windows.Forms.ComboBox cbDigitalCertificateAnswer;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.ComboBox cbSecondPrompt;
        private System.Windows.Forms.Label lblDigitalCertificateSecondPrompt;
        private System.Windows.Forms.Label lblTheDigitalCertificateAnswerMustBeSetToNo;
        private System.Windows.Forms.ComboBox cbConnectAnywayMode;
        private System.Windows.Forms.ComboBox cbWindowConfirmationConnectAnyway;
        private System.Windows.Forms.Label lblUseWindowConfirmationForConnectAnywayPrompt;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.Label lblPIN;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPin;
        private System.Windows.Forms.NumericUpDown numAfterPinDelay;
        private System.Windows.Forms.Label lblAfterPinDelay;
        private System.Windows.Forms.CheckBox chkSendPin;
        private System.Windows.Forms.ComboBox cbSecondPassword;
        private System.Windows.Forms.Label lblSecondPasswordMode;
        private System.Windows.Forms.NumericUpDown numAfterSecondPasswordWaitTime;
        private System.Windows.Forms.Label lblWaitAfterSecondPassword;
        private System.Windows.Forms.NumericUpDown numSecondPasswordModeDeviceNumber;
        private System.Windows.Forms.Label lblDeviceNumber;
    }
}
