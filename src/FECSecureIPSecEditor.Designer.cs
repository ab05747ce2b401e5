namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    partial class FECSecureIPSecEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblProfileName = new System.Windows.Forms.Label();
            this.txtProfileName = new System.Windows.Forms.TextBox();
            this.imLogo = new System.Windows.Forms.PictureBox();
            this.butPassword = new System.Windows.Forms.Button();
            this.lblWaitDelay = new System.Windows.Forms.Label();
            this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(64, 72);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(161, 68);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(154, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(161, 38);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(154, 20);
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
            this.txtProfileName.Location = new System.Drawing.Point(161, 8);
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
            // butPassword
            // 
            this.butPassword.Location = new System.Drawing.Point(318, 66);
            this.butPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new System.Drawing.Size(24, 24);
            this.butPassword.TabIndex = 25;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new System.EventHandler(this.butPassword_Click);
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new System.Drawing.Point(64, 101);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
            this.lblWaitDelay.TabIndex = 103;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new System.Drawing.Point(161, 99);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new System.Drawing.Size(63, 20);
            this.numWaitDelay.TabIndex = 102;
            this.numWaitDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // FECSecureIPSecEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblProfileName);
            this.Name = "FECSecureIPSecEditor";
            this.Size = new System.Drawing.Size(404, 144);
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox imLogo;
        private System.Windows.Forms.Label lblPassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblProfileName;
        private System.Windows.Forms.TextBox txtProfileName;
        private System.Windows.Forms.Button butPassword;
        private System.Windows.Forms.Label lblWaitDelay;
        private System.Windows.Forms.NumericUpDown numWaitDelay;
    }
}
