namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	partial class CheckPointVPN1SecureClientEditor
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
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblProfileName = new System.Windows.Forms.Label();
			this.txtProfileName = new System.Windows.Forms.TextBox();
			this.imLogo = new System.Windows.Forms.PictureBox();
			this.lblCertificatePath = new System.Windows.Forms.Label();
			this.lblCertificatePassword = new System.Windows.Forms.Label();
			this.butPassword = new System.Windows.Forms.Button();
			this.butCertificatePassword = new System.Windows.Forms.Button();
			this.chkDisplayDisconnectProgress = new System.Windows.Forms.CheckBox();
			this.txtCertificatePath = new System.Windows.Forms.TextBox();
			this.butCertificatePath = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.lblWaitDelay = new System.Windows.Forms.Label();
			this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
			this.txtCertificatePassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			((System.ComponentModel.ISupportInitialize)(this.imLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(64, 68);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(53, 13);
			this.lblPassword.TabIndex = 4;
			this.lblPassword.Text = "Password";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(169, 38);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(169, 20);
			this.txtUserName.TabIndex = 3;
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new System.Drawing.Point(64, 42);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(58, 13);
			this.lblUserName.TabIndex = 2;
			this.lblUserName.Text = "User name";
			// 
			// lblProfileName
			// 
			this.lblProfileName.AutoSize = true;
			this.lblProfileName.Location = new System.Drawing.Point(64, 12);
			this.lblProfileName.Name = "lblProfileName";
			this.lblProfileName.Size = new System.Drawing.Size(65, 13);
			this.lblProfileName.TabIndex = 0;
			this.lblProfileName.Text = "Profile name";
			// 
			// txtProfileName
			// 
			this.txtProfileName.Location = new System.Drawing.Point(169, 8);
			this.txtProfileName.Name = "txtProfileName";
			this.txtProfileName.Size = new System.Drawing.Size(215, 20);
			this.txtProfileName.TabIndex = 1;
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
			// lblCertificatePath
			// 
			this.lblCertificatePath.AutoSize = true;
			this.lblCertificatePath.Location = new System.Drawing.Point(64, 94);
			this.lblCertificatePath.Name = "lblCertificatePath";
			this.lblCertificatePath.Size = new System.Drawing.Size(78, 13);
			this.lblCertificatePath.TabIndex = 15;
			this.lblCertificatePath.Text = "Certificate path";
			// 
			// lblCertificatePassword
			// 
			this.lblCertificatePassword.AutoSize = true;
			this.lblCertificatePassword.Location = new System.Drawing.Point(64, 120);
			this.lblCertificatePassword.Name = "lblCertificatePassword";
			this.lblCertificatePassword.Size = new System.Drawing.Size(78, 13);
			this.lblCertificatePassword.TabIndex = 17;
			this.lblCertificatePassword.Text = "Cert. Password";
			// 
			// butPassword
			// 
			this.butPassword.Location = new System.Drawing.Point(341, 62);
			this.butPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.butPassword.Name = "butPassword";
			this.butPassword.Size = new System.Drawing.Size(24, 24);
			this.butPassword.TabIndex = 24;
			this.butPassword.Tag = "[Value]";
			this.butPassword.UseVisualStyleBackColor = true;
			this.butPassword.Click += new System.EventHandler(this.butPassword_Click);
			// 
			// butCertificatePassword
			// 
			this.butCertificatePassword.Location = new System.Drawing.Point(341, 114);
			this.butCertificatePassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.butCertificatePassword.Name = "butCertificatePassword";
			this.butCertificatePassword.Size = new System.Drawing.Size(24, 24);
			this.butCertificatePassword.TabIndex = 26;
			this.butCertificatePassword.Tag = "[Value]";
			this.butCertificatePassword.UseVisualStyleBackColor = true;
			this.butCertificatePassword.Click += new System.EventHandler(this.butCertificatePassword_Click);
			// 
			// chkDisplayDisconnectProgress
			// 
			this.chkDisplayDisconnectProgress.AutoSize = true;
			this.chkDisplayDisconnectProgress.Location = new System.Drawing.Point(169, 152);
			this.chkDisplayDisconnectProgress.Name = "chkDisplayDisconnectProgress";
			this.chkDisplayDisconnectProgress.Size = new System.Drawing.Size(158, 17);
			this.chkDisplayDisconnectProgress.TabIndex = 102;
			this.chkDisplayDisconnectProgress.Tag = ".";
			this.chkDisplayDisconnectProgress.Text = "Display disconnect progress";
			this.chkDisplayDisconnectProgress.UseVisualStyleBackColor = true;
			// 
			// txtCertificatePath
			// 
			this.txtCertificatePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtCertificatePath.Location = new System.Drawing.Point(169, 91);
			this.txtCertificatePath.Name = "txtCertificatePath";
			this.txtCertificatePath.Size = new System.Drawing.Size(252, 20);
			this.txtCertificatePath.TabIndex = 105;
			// 
			// butCertificatePath
			// 
			this.butCertificatePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.butCertificatePath.Location = new System.Drawing.Point(424, 89);
			this.butCertificatePath.Name = "butCertificatePath";
			this.butCertificatePath.Size = new System.Drawing.Size(33, 23);
			this.butCertificatePath.TabIndex = 106;
			this.butCertificatePath.Text = "...";
			this.butCertificatePath.UseVisualStyleBackColor = true;
			this.butCertificatePath.Click += new System.EventHandler(this.butCertificatePath_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "*.*";
			this.openFileDialog.Filter = "Any file|*.*";
			// 
			// lblWaitDelay
			// 
			this.lblWaitDelay.AutoSize = true;
			this.lblWaitDelay.Location = new System.Drawing.Point(64, 187);
			this.lblWaitDelay.Name = "lblWaitDelay";
			this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
			this.lblWaitDelay.TabIndex = 108;
			this.lblWaitDelay.Text = "Wait delay";
			this.lblWaitDelay.Visible = false;
			// 
			// numWaitDelay
			// 
			this.numWaitDelay.Location = new System.Drawing.Point(169, 185);
			this.numWaitDelay.Name = "numWaitDelay";
			this.numWaitDelay.Size = new System.Drawing.Size(63, 20);
			this.numWaitDelay.TabIndex = 107;
			this.numWaitDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numWaitDelay.Visible = false;
			// 
			// txtCertificatePassword
			// 
			this.txtCertificatePassword.Location = new System.Drawing.Point(169, 116);
			this.txtCertificatePassword.Name = "txtCertificatePassword";
			this.txtCertificatePassword.Size = new System.Drawing.Size(169, 20);
			this.txtCertificatePassword.TabIndex = 18;
			this.txtCertificatePassword.UseSystemPasswordChar = true;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(169, 64);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(169, 20);
			this.txtPassword.TabIndex = 5;
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// CheckPointVPN1SecureClientEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblWaitDelay);
			this.Controls.Add(this.numWaitDelay);
			this.Controls.Add(this.txtCertificatePath);
			this.Controls.Add(this.butCertificatePath);
			this.Controls.Add(this.chkDisplayDisconnectProgress);
			this.Controls.Add(this.butCertificatePassword);
			this.Controls.Add(this.butPassword);
			this.Controls.Add(this.lblCertificatePassword);
			this.Controls.Add(this.txtCertificatePassword);
			this.Controls.Add(this.lblCertificatePath);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtProfileName);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.imLogo);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.lblProfileName);
			this.Name = "CheckPointVPN1SecureClientEditor";
			this.Size = new System.Drawing.Size(475, 311);
			((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox imLogo;
		private System.Windows.Forms.Label lblPassword;
		private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblProfileName;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.Label lblCertificatePath;
		private System.Windows.Forms.Label lblCertificatePassword;
		private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtCertificatePassword;
		private System.Windows.Forms.Button butPassword;
		private System.Windows.Forms.Button butCertificatePassword;
		private System.Windows.Forms.CheckBox chkDisplayDisconnectProgress;
		private System.Windows.Forms.TextBox txtCertificatePath;
		private System.Windows.Forms.Button butCertificatePath;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Label lblWaitDelay;
		private System.Windows.Forms.NumericUpDown numWaitDelay;
	}
}
