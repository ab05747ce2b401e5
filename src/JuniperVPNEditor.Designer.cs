namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    partial class JuniperVPNEditor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox imLogo;
        private System.Windows.Forms.TextBox txtConnectionName;
        private System.Windows.Forms.Label lblConnectionName;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.CheckBox chkIsSilent;
        private System.Windows.Forms.NumericUpDown numWaitInterval;
        private System.Windows.Forms.Label lblWaitInterval;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.Label lblWaitDelay;
        private System.Windows.Forms.NumericUpDown numWaitDelay;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtConnectionName = new System.Windows.Forms.TextBox();
            this.lblConnectionName = new System.Windows.Forms.Label();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.imLogo = new System.Windows.Forms.PictureBox();
            this.chkIsSilent = new System.Windows.Forms.CheckBox();
            this.numWaitInterval = new System.Windows.Forms.NumericUpDown();
            this.lblWaitInterval = new System.Windows.Forms.Label();
            this.lblSec = new System.Windows.Forms.Label();
            this.lblWaitDelay = new System.Windows.Forms.Label();
            this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).BeginInit();
            this.SuspendLayout();
            this.txtConnectionName.Location = new System.Drawing.Point(161, 42);
            this.txtConnectionName.Name = "txtConnectionName";
            this.txtConnectionName.Size = new System.Drawing.Size(215, 20);
            this.txtConnectionName.TabIndex = 23;
            this.lblConnectionName.Location = new System.Drawing.Point(63, 39);
            this.lblConnectionName.Name = "lblConnectionName";
            this.lblConnectionName.Size = new System.Drawing.Size(90, 27);
            this.lblConnectionName.TabIndex = 22;
            this.lblConnectionName.Text = "Connection name";
            this.lblConnectionName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(64, 20);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(65, 13);
            this.lblGroupName.TabIndex = 20;
            this.lblGroupName.Text = "Group name";
            this.txtGroupName.Location = new System.Drawing.Point(161, 16);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(215, 20);
            this.txtGroupName.TabIndex = 21;
            this.imLogo.BackColor = System.Drawing.Color.Transparent;
            this.imLogo.Location = new System.Drawing.Point(16, 16);
            this.imLogo.Name = "imLogo";
            this.imLogo.Size = new System.Drawing.Size(32, 32);
            this.imLogo.TabIndex = 14;
            this.imLogo.TabStop = false;
            this.chkIsSilent.AutoSize = true;
            this.chkIsSilent.Checked = true;
            this.chkIsSilent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsSilent.Location = new System.Drawing.Point(161, 94);
            this.chkIsSilent.Name = "chkIsSilent";
            this.chkIsSilent.Size = new System.Drawing.Size(81, 17);
            this.chkIsSilent.TabIndex = 25;
            this.chkIsSilent.Text = "Silent mode";
            this.chkIsSilent.UseVisualStyleBackColor = true;
            this.numWaitInterval.Location = new System.Drawing.Point(161, 68);
            this.numWaitInterval.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numWaitInterval.Name = "numWaitInterval";
            this.numWaitInterval.Size = new System.Drawing.Size(100, 20);
            this.numWaitInterval.TabIndex = 24;
            this.lblWaitInterval.AutoSize = true;
            this.lblWaitInterval.Location = new System.Drawing.Point(63, 72);
            this.lblWaitInterval.Name = "lblWaitInterval";
            this.lblWaitInterval.Size = new System.Drawing.Size(66, 13);
            this.lblWaitInterval.TabIndex = 26;
            this.lblWaitInterval.Text = "Wait interval";
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(267, 72);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(24, 13);
            this.lblSec.TabIndex = 30;
            this.lblSec.Text = "sec";
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new System.Drawing.Point(64, 117);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
            this.lblWaitDelay.TabIndex = 105;
            this.lblWaitDelay.Text = "Wait delay";
            this.numWaitDelay.Location = new System.Drawing.Point(161, 115);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new System.Drawing.Size(63, 20);
            this.numWaitDelay.TabIndex = 104;
            this.numWaitDelay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.lblSec);
            this.Controls.Add(this.lblWaitInterval);
            this.Controls.Add(this.numWaitInterval);
            this.Controls.Add(this.chkIsSilent);
            this.Controls.Add(this.txtGroupName);
            this.Controls.Add(this.txtConnectionName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblConnectionName);
            this.Controls.Add(this.lblGroupName);
            this.Name = "JuniperVPNEditor";
            this.Size = new System.Drawing.Size(404, 160);
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
