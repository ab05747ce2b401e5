using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    partial class ATTNetClientEditor
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox imLogo;
        private System.Windows.Forms.Label lblProfilePassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private System.Windows.Forms.Label lblProfileName;
        private System.Windows.Forms.TextBox txtProfileName;
        private System.Windows.Forms.Label lblVPNPassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtVPNPassword; 
        private System.Windows.Forms.Button butPassword;
        private System.Windows.Forms.Button butVPNPassword;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblWaitDelay;
        private System.Windows.Forms.NumericUpDown numWaitDelay;
        private System.Windows.Forms.TextBox txtAdditionalParameter;
        private System.Windows.Forms.Label lblAdditionalParameter;
    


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
            this.lblProfilePassword = new System.Windows.Forms.Label();
            this.lblProfileName = new System.Windows.Forms.Label();
            this.txtProfileName = new System.Windows.Forms.TextBox();
            this.imLogo = new System.Windows.Forms.PictureBox();
            this.lblVPNPassword = new System.Windows.Forms.Label();
            this.butPassword = new System.Windows.Forms.Button();
            this.butVPNPassword = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblWaitDelay = new System.Windows.Forms.Label();
            this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
            this.txtVPNPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtAdditionalParameter = new System.Windows.Forms.TextBox();
            this.lblAdditionalParameter = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProfilePassword
            // 
            this.lblProfilePassword.AutoSize = true;
            this.lblProfilePassword.Location = new System.Drawing.Point(64, 38);
            this.lblProfilePassword.Name = "lblProfilePassword";
            this.lblProfilePassword.Size = new System.Drawing.Size(84, 13);
            this.lblProfilePassword.TabIndex = 4;
            this.lblProfilePassword.Text = "Profile password";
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
            // lblVPNPassword
            // 
            this.lblVPNPassword.AutoSize = true;
            this.lblVPNPassword.Location = new System.Drawing.Point(64, 64);
            this.lblVPNPassword.Name = "lblVPNPassword";
            this.lblVPNPassword.Size = new System.Drawing.Size(77, 13);
            this.lblVPNPassword.TabIndex = 17;
            this.lblVPNPassword.Text = "VPN password";
            // 
            // butPassword
            // 
            this.butPassword.Location = new System.Drawing.Point(341, 32);
            this.butPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new System.Drawing.Size(24, 24);
            this.butPassword.TabIndex = 24;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new System.EventHandler(this.butPassword_Click);
            // 
            // butVPNPassword
            // 
            this.butVPNPassword.Location = new System.Drawing.Point(341, 58);
            this.butVPNPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butVPNPassword.Name = "butVPNPassword";
            this.butVPNPassword.Size = new System.Drawing.Size(24, 24);
            this.butVPNPassword.TabIndex = 26;
            this.butVPNPassword.Tag = "[Value]";
            this.butVPNPassword.UseVisualStyleBackColor = true;
            this.butVPNPassword.Click += new System.EventHandler(this.butVPNPassword_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "*.*";
            this.openFileDialog.Filter = "Any file|*.*";
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new System.Drawing.Point(64, 88);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
            this.lblWaitDelay.TabIndex = 108;
            this.lblWaitDelay.Text = "Wait delay";
            this.lblWaitDelay.Visible = false;
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new System.Drawing.Point(169, 86);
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
            // txtVPNPassword
            // 
            this.txtVPNPassword.Location = new System.Drawing.Point(169, 60);
            this.txtVPNPassword.Name = "txtVPNPassword";
            this.txtVPNPassword.Size = new System.Drawing.Size(169, 20);
            this.txtVPNPassword.TabIndex = 18;
            this.txtVPNPassword.UseSystemPasswordChar = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(169, 34);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(169, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtAdditionalParameter
            // 
            this.txtAdditionalParameter.Location = new System.Drawing.Point(67, 150);
            this.txtAdditionalParameter.Name = "txtAdditionalParameter";
            this.txtAdditionalParameter.Size = new System.Drawing.Size(317, 20);
            this.txtAdditionalParameter.TabIndex = 110;
            // 
            // lblAdditionalParameter
            // 
            this.lblAdditionalParameter.AutoSize = true;
            this.lblAdditionalParameter.Location = new System.Drawing.Point(64, 134);
            this.lblAdditionalParameter.Name = "lblAdditionalParameter";
            this.lblAdditionalParameter.Size = new System.Drawing.Size(108, 13);
            this.lblAdditionalParameter.TabIndex = 109;
            this.lblAdditionalParameter.Text = "Additional parameters";
            // 
            // ATTNetClientEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtAdditionalParameter);
            this.Controls.Add(this.lblAdditionalParameter);
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.butVPNPassword);
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.lblVPNPassword);
            this.Controls.Add(this.txtVPNPassword);
            this.Controls.Add(this.lblProfilePassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblProfileName);
            this.Name = "ATTNetClientEditor";
            this.Size = new System.Drawing.Size(475, 311);
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
