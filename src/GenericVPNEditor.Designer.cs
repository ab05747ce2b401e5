namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    partial class GenericVPNEditor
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
            this.lblOpeningArguments = new System.Windows.Forms.Label();
            this.txtExecutableFileName = new System.Windows.Forms.TextBox();
            this.lblExecutable = new System.Windows.Forms.Label();
            this.imVPNDetails = new System.Windows.Forms.PictureBox();
            this.butApplication = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblClosingArguments = new System.Windows.Forms.Label();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.lblHost = new System.Windows.Forms.Label();
            this.lblWaitInterval = new System.Windows.Forms.Label();
            this.numWaitInterval = new System.Windows.Forms.NumericUpDown();
            this.lblSec = new System.Windows.Forms.Label();
            this.butPassword = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.gbCredentials = new System.Windows.Forms.GroupBox();
            this.lblTheseInParameters = new System.Windows.Forms.Label();
            this.gbVPNDetails = new System.Windows.Forms.GroupBox();
            this.txtOpenArguments = new System.Windows.Forms.TextBox();
            this.txtCloseArguments = new System.Windows.Forms.TextBox();
            this.imCredentials = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imVPNDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitInterval)).BeginInit();
            this.gbCredentials.SuspendLayout();
            this.gbVPNDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imCredentials)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOpeningArguments
            // 
            this.lblOpeningArguments.Location = new System.Drawing.Point(16, 64);
            this.lblOpeningArguments.Name = "lblOpeningArguments";
            this.lblOpeningArguments.Size = new System.Drawing.Size(109, 29);
            this.lblOpeningArguments.TabIndex = 5;
            this.lblOpeningArguments.Text = "Opening arguments";
            this.lblOpeningArguments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtExecutableFileName
            // 
            this.txtExecutableFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExecutableFileName.Location = new System.Drawing.Point(131, 41);
            this.txtExecutableFileName.Name = "txtExecutableFileName";
            this.txtExecutableFileName.Size = new System.Drawing.Size(332, 20);
            this.txtExecutableFileName.TabIndex = 6;
            // 
            // lblExecutable
            // 
            this.lblExecutable.AutoSize = true;
            this.lblExecutable.Location = new System.Drawing.Point(16, 45);
            this.lblExecutable.Name = "lblExecutable";
            this.lblExecutable.Size = new System.Drawing.Size(60, 13);
            this.lblExecutable.TabIndex = 2;
            this.lblExecutable.Text = "Executable";
            // 
            // imVPNDetails
            // 
            this.imVPNDetails.BackColor = System.Drawing.Color.Transparent;
            this.imVPNDetails.Location = new System.Drawing.Point(16, 16);
            this.imVPNDetails.Name = "imVPNDetails";
            this.imVPNDetails.Size = new System.Drawing.Size(32, 32);
            this.imVPNDetails.TabIndex = 14;
            this.imVPNDetails.TabStop = false;
            // 
            // butApplication
            // 
            this.butApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butApplication.Location = new System.Drawing.Point(467, 40);
            this.butApplication.Name = "butApplication";
            this.butApplication.Size = new System.Drawing.Size(33, 23);
            this.butApplication.TabIndex = 7;
            this.butApplication.Text = "...";
            this.butApplication.UseVisualStyleBackColor = true;
            this.butApplication.Click += new System.EventHandler(this.butApplication_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "exe";
            this.openFileDialog.Filter = "VPN executable|*.exe";
            // 
            // lblClosingArguments
            // 
            this.lblClosingArguments.Location = new System.Drawing.Point(16, 91);
            this.lblClosingArguments.Name = "lblClosingArguments";
            this.lblClosingArguments.Size = new System.Drawing.Size(106, 27);
            this.lblClosingArguments.TabIndex = 7;
            this.lblClosingArguments.Text = "Closing arguments";
            this.lblClosingArguments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(131, 15);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(169, 20);
            this.txtHost.TabIndex = 1;
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new System.Drawing.Point(16, 19);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(29, 13);
            this.lblHost.TabIndex = 0;
            this.lblHost.Text = "Host";
            // 
            // lblWaitInterval
            // 
            this.lblWaitInterval.AutoSize = true;
            this.lblWaitInterval.Location = new System.Drawing.Point(16, 123);
            this.lblWaitInterval.Name = "lblWaitInterval";
            this.lblWaitInterval.Size = new System.Drawing.Size(66, 13);
            this.lblWaitInterval.TabIndex = 28;
            this.lblWaitInterval.Text = "Wait interval";
            // 
            // numWaitInterval
            // 
            this.numWaitInterval.Location = new System.Drawing.Point(131, 119);
            this.numWaitInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numWaitInterval.Name = "numWaitInterval";
            this.numWaitInterval.Size = new System.Drawing.Size(100, 20);
            this.numWaitInterval.TabIndex = 10;
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(237, 123);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(24, 13);
            this.lblSec.TabIndex = 29;
            this.lblSec.Text = "sec";
            // 
            // butPassword
            // 
            this.butPassword.Location = new System.Drawing.Point(303, 67);
            this.butPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new System.Drawing.Size(24, 24);
            this.butPassword.TabIndex = 4;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new System.EventHandler(this.butPassword_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(16, 73);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 32;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(131, 69);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(169, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(131, 18);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(169, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(16, 22);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 30;
            this.lblUserName.Text = "User name";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(131, 43);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(169, 20);
            this.txtDomain.TabIndex = 2;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(16, 47);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(43, 13);
            this.lblDomain.TabIndex = 35;
            this.lblDomain.Text = "Domain";
            // 
            // gbCredentials
            // 
            this.gbCredentials.Controls.Add(this.lblTheseInParameters);
            this.gbCredentials.Controls.Add(this.txtUserName);
            this.gbCredentials.Controls.Add(this.txtDomain);
            this.gbCredentials.Controls.Add(this.lblUserName);
            this.gbCredentials.Controls.Add(this.lblDomain);
            this.gbCredentials.Controls.Add(this.txtPassword);
            this.gbCredentials.Controls.Add(this.butPassword);
            this.gbCredentials.Controls.Add(this.lblPassword);
            this.gbCredentials.Location = new System.Drawing.Point(67, 167);
            this.gbCredentials.Name = "gbCredentials";
            this.gbCredentials.Size = new System.Drawing.Size(506, 102);
            this.gbCredentials.TabIndex = 2;
            this.gbCredentials.TabStop = false;
            this.gbCredentials.Text = "Credentials";
            // 
            // lblTheseInParameters
            // 
            this.lblTheseInParameters.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblTheseInParameters.Location = new System.Drawing.Point(330, 18);
            this.lblTheseInParameters.Name = "lblTheseInParameters";
            this.lblTheseInParameters.Size = new System.Drawing.Size(170, 67);
            this.lblTheseInParameters.TabIndex = 36;
            this.lblTheseInParameters.Text = "Use these in your parameters: \r\n   - $USERNAME$ \r\n   - $DOMAIN$ \r\n   - $HOST$\r\n   - $P" +
                "ASSWORD$";
            // 
            // gbVPNDetails
            // 
            this.gbVPNDetails.Controls.Add(this.txtOpenArguments);
            this.gbVPNDetails.Controls.Add(this.txtCloseArguments);
            this.gbVPNDetails.Controls.Add(this.txtExecutableFileName);
            this.gbVPNDetails.Controls.Add(this.lblHost);
            this.gbVPNDetails.Controls.Add(this.txtHost);
            this.gbVPNDetails.Controls.Add(this.lblSec);
            this.gbVPNDetails.Controls.Add(this.lblOpeningArguments);
            this.gbVPNDetails.Controls.Add(this.lblWaitInterval);
            this.gbVPNDetails.Controls.Add(this.lblExecutable);
            this.gbVPNDetails.Controls.Add(this.numWaitInterval);
            this.gbVPNDetails.Controls.Add(this.butApplication);
            this.gbVPNDetails.Controls.Add(this.lblClosingArguments);
            this.gbVPNDetails.Location = new System.Drawing.Point(67, 11);
            this.gbVPNDetails.Name = "gbVPNDetails";
            this.gbVPNDetails.Size = new System.Drawing.Size(506, 150);
            this.gbVPNDetails.TabIndex = 1;
            this.gbVPNDetails.TabStop = false;
            this.gbVPNDetails.Text = "VPN Details";
            // 
            // txtOpenArguments
            // 
            this.txtOpenArguments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOpenArguments.Location = new System.Drawing.Point(131, 68);
            this.txtOpenArguments.Name = "txtOpenArguments";
            this.txtOpenArguments.Size = new System.Drawing.Size(332, 20);
            this.txtOpenArguments.TabIndex = 30;
            // 
            // txtCloseArguments
            // 
            this.txtCloseArguments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCloseArguments.Location = new System.Drawing.Point(131, 94);
            this.txtCloseArguments.Name = "txtCloseArguments";
            this.txtCloseArguments.Size = new System.Drawing.Size(332, 20);
            this.txtCloseArguments.TabIndex = 31;
            // 
            // imCredentials
            // 
            this.imCredentials.BackColor = System.Drawing.Color.Transparent;
            this.imCredentials.Location = new System.Drawing.Point(16, 173);
            this.imCredentials.Name = "imCredentials";
            this.imCredentials.Size = new System.Drawing.Size(32, 32);
            this.imCredentials.TabIndex = 15;
            this.imCredentials.TabStop = false;
            // 
            // GenericVPNEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.imCredentials);
            this.Controls.Add(this.gbVPNDetails);
            this.Controls.Add(this.gbCredentials);
            this.Controls.Add(this.imVPNDetails);
            this.Name = "GenericVPNEditor";
            this.Size = new System.Drawing.Size(584, 288);
            ((System.ComponentModel.ISupportInitialize)(this.imVPNDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitInterval)).EndInit();
            this.gbCredentials.ResumeLayout(false);
            this.gbCredentials.PerformLayout();
            this.gbVPNDetails.ResumeLayout(false);
            this.gbVPNDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imCredentials)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox imVPNDetails;
        private System.Windows.Forms.TextBox txtExecutableFileName;
        private System.Windows.Forms.Label lblExecutable;
        private System.Windows.Forms.Label lblOpeningArguments;
        private System.Windows.Forms.Button butApplication;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblClosingArguments;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.Label lblWaitInterval;
        private System.Windows.Forms.NumericUpDown numWaitInterval;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.Button butPassword;
        private System.Windows.Forms.Label lblPassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.GroupBox gbCredentials;
        private System.Windows.Forms.GroupBox gbVPNDetails;
        private System.Windows.Forms.TextBox txtOpenArguments;
        private System.Windows.Forms.TextBox txtCloseArguments;
        private System.Windows.Forms.PictureBox imCredentials;
        private System.Windows.Forms.Label lblTheseInParameters;
    }
}
