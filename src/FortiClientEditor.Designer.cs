namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    partial class FortiClientEditor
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
            this.imLogo = new System.Windows.Forms.PictureBox();
            this.gbFortiClient = new System.Windows.Forms.GroupBox();
            this.cbTunnel = new System.Windows.Forms.ComboBox();
            this.lblTunnel = new System.Windows.Forms.Label();
            this.gbFortiSSL = new System.Windows.Forms.GroupBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.numHostPort = new System.Windows.Forms.NumericUpDown();
            this.lblHost = new System.Windows.Forms.Label();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.cbSessionName = new System.Windows.Forms.ComboBox();
            this.lblSessionName = new System.Windows.Forms.Label();
            this.butPassword = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.rbFortiClient = new System.Windows.Forms.RadioButton();
            this.rbFortiSSL = new System.Windows.Forms.RadioButton();
            this.chkShowCommand = new System.Windows.Forms.CheckBox();
            this.lblAdditionalParameter = new System.Windows.Forms.Label();
            this.txtAdditionalParameter = new System.Windows.Forms.TextBox();
            this.lblWaitDelay = new System.Windows.Forms.Label();
            this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
            this.chkLegacyDisconnect = new System.Windows.Forms.CheckBox();
            this.chkOpenAsHidden = new System.Windows.Forms.CheckBox();
            this.chkUseTaskKillToDisconnect = new System.Windows.Forms.CheckBox();
            this.chkIgnoreServerCertificateWarning = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).BeginInit();
            this.gbFortiClient.SuspendLayout();
            this.gbFortiSSL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHostPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // imLogo
            // 
            this.imLogo.BackColor = System.Drawing.Color.Transparent;
            this.imLogo.Location = new System.Drawing.Point(16, 16);
            this.imLogo.Name = "imLogo";
            this.imLogo.Size = new System.Drawing.Size(32, 32);
            this.imLogo.TabIndex = 14;
            this.imLogo.TabStop = false;
            // 
            // gbFortiClient
            // 
            this.gbFortiClient.Controls.Add(this.cbTunnel);
            this.gbFortiClient.Controls.Add(this.lblTunnel);
            this.gbFortiClient.Location = new System.Drawing.Point(56, 36);
            this.gbFortiClient.Name = "gbFortiClient";
            this.gbFortiClient.Size = new System.Drawing.Size(395, 58);
            this.gbFortiClient.TabIndex = 1;
            this.gbFortiClient.TabStop = false;
            // 
            // cbTunnel
            // 
            this.cbTunnel.FormattingEnabled = true;
            this.cbTunnel.Location = new System.Drawing.Point(91, 20);
            this.cbTunnel.Name = "cbTunnel";
            this.cbTunnel.Size = new System.Drawing.Size(282, 21);
            this.cbTunnel.TabIndex = 1;
            // 
            // lblTunnel
            // 
            this.lblTunnel.AutoSize = true;
            this.lblTunnel.Location = new System.Drawing.Point(17, 23);
            this.lblTunnel.Name = "lblTunnel";
            this.lblTunnel.Size = new System.Drawing.Size(40, 13);
            this.lblTunnel.TabIndex = 23;
            this.lblTunnel.Text = "Tunnel";
            // 
            // gbFortiSSL
            // 
            this.gbFortiSSL.Controls.Add(this.lblPort);
            this.gbFortiSSL.Controls.Add(this.numHostPort);
            this.gbFortiSSL.Controls.Add(this.lblHost);
            this.gbFortiSSL.Controls.Add(this.txtHost);
            this.gbFortiSSL.Controls.Add(this.cbSessionName);
            this.gbFortiSSL.Controls.Add(this.lblSessionName);
            this.gbFortiSSL.Location = new System.Drawing.Point(56, 123);
            this.gbFortiSSL.Name = "gbFortiSSL";
            this.gbFortiSSL.Size = new System.Drawing.Size(395, 92);
            this.gbFortiSSL.TabIndex = 3;
            this.gbFortiSSL.TabStop = false;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(258, 55);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 93;
            this.lblPort.Text = "Port";
            // 
            // numHostPort
            // 
            this.numHostPort.Location = new System.Drawing.Point(296, 52);
            this.numHostPort.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numHostPort.Name = "numHostPort";
            this.numHostPort.Size = new System.Drawing.Size(77, 20);
            this.numHostPort.TabIndex = 87;
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new System.Drawing.Point(17, 54);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(29, 13);
            this.lblHost.TabIndex = 92;
            this.lblHost.Text = "Host";
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(91, 52);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(155, 20);
            this.txtHost.TabIndex = 86;
            // 
            // cbSessionName
            // 
            this.cbSessionName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSessionName.Enabled = false;
            this.cbSessionName.FormattingEnabled = true;
            this.cbSessionName.Location = new System.Drawing.Point(91, 20);
            this.cbSessionName.Name = "cbSessionName";
            this.cbSessionName.Size = new System.Drawing.Size(282, 21);
            this.cbSessionName.TabIndex = 1;
            this.cbSessionName.Tag = "[Value]";
            this.cbSessionName.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblSessionName
            // 
            this.lblSessionName.Location = new System.Drawing.Point(17, 11);
            this.lblSessionName.Name = "lblSessionName";
            this.lblSessionName.Size = new System.Drawing.Size(73, 41);
            this.lblSessionName.TabIndex = 25;
            this.lblSessionName.Text = "Session name";
            this.lblSessionName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // butPassword
            // 
            this.butPassword.Location = new System.Drawing.Point(304, 258);
            this.butPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new System.Drawing.Size(24, 24);
            this.butPassword.TabIndex = 94;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new System.EventHandler(this.butPassword_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(73, 263);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 91;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(147, 260);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(154, 20);
            this.txtPassword.TabIndex = 89;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(147, 230);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(154, 20);
            this.txtUserName.TabIndex = 88;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(73, 233);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 90;
            this.lblUserName.Text = "User name";
            // 
            // rbFortiClient
            // 
            this.rbFortiClient.AutoSize = true;
            this.rbFortiClient.Checked = true;
            this.rbFortiClient.Location = new System.Drawing.Point(56, 13);
            this.rbFortiClient.Name = "rbFortiClient";
            this.rbFortiClient.Size = new System.Drawing.Size(71, 17);
            this.rbFortiClient.TabIndex = 0;
            this.rbFortiClient.TabStop = true;
            this.rbFortiClient.Text = "FortiClient";
            this.rbFortiClient.UseVisualStyleBackColor = true;
            this.rbFortiClient.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbFortiSSL
            // 
            this.rbFortiSSL.AutoSize = true;
            this.rbFortiSSL.Location = new System.Drawing.Point(56, 100);
            this.rbFortiSSL.Name = "rbFortiSSL";
            this.rbFortiSSL.Size = new System.Drawing.Size(65, 17);
            this.rbFortiSSL.TabIndex = 2;
            this.rbFortiSSL.Text = "FortiSSL";
            this.rbFortiSSL.UseVisualStyleBackColor = true;
            this.rbFortiSSL.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkShowCommand
            // 
            this.chkShowCommand.AutoSize = true;
            this.chkShowCommand.Location = new System.Drawing.Point(460, 265);
            this.chkShowCommand.Name = "chkShowCommand";
            this.chkShowCommand.Size = new System.Drawing.Size(103, 17);
            this.chkShowCommand.TabIndex = 9;
            this.chkShowCommand.Text = "Show Command";
            this.chkShowCommand.UseVisualStyleBackColor = true;
            // 
            // lblAdditionalParameter
            // 
            this.lblAdditionalParameter.AutoSize = true;
            this.lblAdditionalParameter.Location = new System.Drawing.Point(457, 91);
            this.lblAdditionalParameter.Name = "lblAdditionalParameter";
            this.lblAdditionalParameter.Size = new System.Drawing.Size(103, 13);
            this.lblAdditionalParameter.TabIndex = 6;
            this.lblAdditionalParameter.Text = "Additional parameter";
            // 
            // txtAdditionalParameter
            // 
            this.txtAdditionalParameter.Location = new System.Drawing.Point(460, 107);
            this.txtAdditionalParameter.Name = "txtAdditionalParameter";
            this.txtAdditionalParameter.Size = new System.Drawing.Size(114, 20);
            this.txtAdditionalParameter.TabIndex = 7;
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new System.Drawing.Point(457, 46);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
            this.lblWaitDelay.TabIndex = 4;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new System.Drawing.Point(460, 62);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new System.Drawing.Size(63, 20);
            this.numWaitDelay.TabIndex = 5;
            this.numWaitDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // chkLegacyDisconnect
            // 
            this.chkLegacyDisconnect.AutoSize = true;
            this.chkLegacyDisconnect.Location = new System.Drawing.Point(460, 156);
            this.chkLegacyDisconnect.Name = "chkLegacyDisconnect";
            this.chkLegacyDisconnect.Size = new System.Drawing.Size(116, 17);
            this.chkLegacyDisconnect.TabIndex = 8;
            this.chkLegacyDisconnect.Text = "Legacy disconnect";
            this.chkLegacyDisconnect.UseVisualStyleBackColor = true;
            // 
            // chkOpenAsHidden
            // 
            this.chkOpenAsHidden.AutoSize = true;
            this.chkOpenAsHidden.Location = new System.Drawing.Point(460, 179);
            this.chkOpenAsHidden.Name = "chkOpenAsHidden";
            this.chkOpenAsHidden.Size = new System.Drawing.Size(101, 17);
            this.chkOpenAsHidden.TabIndex = 15;
            this.chkOpenAsHidden.Text = "Open as hidden";
            this.chkOpenAsHidden.UseVisualStyleBackColor = true;
            // 
            // chkUseTaskKillToDisconnect
            // 
            this.chkUseTaskKillToDisconnect.AutoSize = true;
            this.chkUseTaskKillToDisconnect.Location = new System.Drawing.Point(460, 133);
            this.chkUseTaskKillToDisconnect.Name = "chkUseTaskKillToDisconnect";
            this.chkUseTaskKillToDisconnect.Size = new System.Drawing.Size(147, 17);
            this.chkUseTaskKillToDisconnect.TabIndex = 95;
            this.chkUseTaskKillToDisconnect.Text = "Use taskkill to disconnect";
            this.chkUseTaskKillToDisconnect.UseVisualStyleBackColor = true;
            this.chkUseTaskKillToDisconnect.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkIgnoreServerCertificateWarning
            // 
            this.chkIgnoreServerCertificateWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIgnoreServerCertificateWarning.Location = new System.Drawing.Point(460, 202);
            this.chkIgnoreServerCertificateWarning.Name = "chkIgnoreServerCertificateWarning";
            this.chkIgnoreServerCertificateWarning.Size = new System.Drawing.Size(136, 57);
            this.chkIgnoreServerCertificateWarning.TabIndex = 96;
            this.chkIgnoreServerCertificateWarning.Text = "Ignore server certificate warning";
            this.chkIgnoreServerCertificateWarning.UseVisualStyleBackColor = true;
            // 
            // FortiClientEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chkIgnoreServerCertificateWarning);
            this.Controls.Add(this.chkUseTaskKillToDisconnect);
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.chkOpenAsHidden);
            this.Controls.Add(this.chkLegacyDisconnect);
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtAdditionalParameter);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblAdditionalParameter);
            this.Controls.Add(this.chkShowCommand);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.rbFortiSSL);
            this.Controls.Add(this.rbFortiClient);
            this.Controls.Add(this.gbFortiSSL);
            this.Controls.Add(this.gbFortiClient);
            this.Controls.Add(this.imLogo);
            this.Name = "FortiClientEditor";
            this.Size = new System.Drawing.Size(636, 372);
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
            this.gbFortiClient.ResumeLayout(false);
            this.gbFortiClient.PerformLayout();
            this.gbFortiSSL.ResumeLayout(false);
            this.gbFortiSSL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHostPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox imLogo;
        private System.Windows.Forms.GroupBox gbFortiClient;
        private System.Windows.Forms.ComboBox cbTunnel;
        private System.Windows.Forms.Label lblTunnel;
        private System.Windows.Forms.GroupBox gbFortiSSL;
        private System.Windows.Forms.RadioButton rbFortiClient;
        private System.Windows.Forms.RadioButton rbFortiSSL;
        private System.Windows.Forms.ComboBox cbSessionName;
        private System.Windows.Forms.Label lblSessionName;
        private System.Windows.Forms.CheckBox chkShowCommand;
        private System.Windows.Forms.Label lblAdditionalParameter;
        private System.Windows.Forms.TextBox txtAdditionalParameter;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown numHostPort;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.Label lblPassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Button butPassword;
        private System.Windows.Forms.Label lblWaitDelay;
        private System.Windows.Forms.NumericUpDown numWaitDelay;
        private System.Windows.Forms.CheckBox chkLegacyDisconnect;
        private System.Windows.Forms.CheckBox chkOpenAsHidden;
        private System.Windows.Forms.CheckBox chkUseTaskKillToDisconnect;
        private System.Windows.Forms.CheckBox chkIgnoreServerCertificateWarning;
    }
}
