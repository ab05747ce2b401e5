/*
 * Hosts the settings form for a Junos Pulse VPN entry. LoadInControls deserializes a
 * JuniperJunosPulseConfiguration from XML into the fields, and SaveFromControls builds a new
 * configuration from those same fields and returns its XML. CanSaveFromControls is the only
 * validation here, and it rejects an empty host. SetControlStates reads UseCredentialRepository
 * and the PasswordTextBox reveal policy, so it has to run after that property is set for the
 * change to show. Password, realm, DSID and certificate sit in masked PasswordTextBox fields, each
 * paired with a button that toggles masking through RevealClick.
 */
using System;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	/// <summary>
	/// Kept off the designer toolbox; the class implements the three editor interfaces listed,
	/// whose members follow.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class JuniperJunosPulseEditor : System.Windows.Forms.UserControl, IVPNEditorUserControl3, IVPNEditorUserControl2, IVPNEditorUserControl
	{
		private SessionAddOnEditMode mode;
		private System.Windows.Forms.PictureBox imLogo;
        private System.Windows.Forms.Label lblPassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblHost;
		private System.Windows.Forms.TextBox txtHost;
		private System.Windows.Forms.Label lblRealm;
		/// <summary>
		/// Realm, DSID and certificate use the same masked PasswordTextBox as the password, and are
		/// read and written through its Password property rather than Text.
		/// </summary>
		private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtRealm;
		private System.Windows.Forms.Label lblDSID;
		private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtDSID;
		private System.Windows.Forms.Label lblCertificate;
		private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtCertificate;
		private System.Windows.Forms.Button butPassword;
		private System.Windows.Forms.Button butRealm;
		private System.Windows.Forms.Button butDSID;
		private System.Windows.Forms.Button butCertificate;
		private System.Windows.Forms.CheckBox chkShowCommandLine;
		/// <summary>
		/// The designer gives this control a range of 45 to 600 seconds, starting at 45;
		/// numWaitDelay has no range set, so it keeps the NumericUpDown default of 0 to 100 and
		/// starts at 15.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numTimeout;
		private System.Windows.Forms.Label lblTimeoutSec;
		private System.Windows.Forms.Label lblWaitDelay;
		private System.Windows.Forms.NumericUpDown numWaitDelay;
		private System.ComponentModel.IContainer components = null;
		public JuniperJunosPulseEditor()
        {
            InitializeComponent();
            

            // Every reveal button starts with the ViewSmall icon, which matches the masked state
            // the designer gives each field; RevealClick swaps the icon afterwards.
            imLogo.Image = Resources.JuniperJunosPulseLarge;
            butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
            butRealm.Image = AddOnServices.GetResourceImage("ViewSmall");
            butCertificate.Image = AddOnServices.GetResourceImage("ViewSmall");
            butDSID.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        public string DefaultName
        {
            get
            {
                // The host text as typed serves as the suggested name, so it stays empty until a
                // host is entered.
                return txtHost.Text;
            }
        }

        /// <summary>
        /// Only SetControlStates reads this, so a change has no visible effect until that method
        /// runs again.
        /// </summary>
        public bool UseCredentialRepository { get; set; }

        public bool CanSaveFromControls()
        {
            // Only the host is required; IsNullOrEmpty lets a host made of spaces through, e.g. "
            // " passes.
            if (string.IsNullOrEmpty(txtHost.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }

            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            mode = sessionMode;

            JuniperJunosPulseConfiguration configuration = JuniperJunosPulseConfiguration.FromXml(xml);

            txtHost.Text = configuration.Host;
            txtUserName.Text = configuration.UserName;
            txtPassword.Password = configuration.Password;
            txtRealm.Password = configuration.Realm;
            txtDSID.Password = configuration.DSID;
            txtCertificate.Password = configuration.Certificate;

            chkShowCommandLine.Checked = configuration.ShowCommandLine;
            // Assigning Value outside a control's range throws ArgumentOutOfRangeException, e.g. a
            // stored Timeout of 30 is below the minimum of 45, and a WaitDelay above 100 exceeds
            // numWaitDelay's default maximum.
            numTimeout.Value = configuration.Timeout;
            numWaitDelay.Value = configuration.WaitDelay;
		}

        public void RefreshVPNList()
        {
        }

        public string SaveFromControls()
        {
            // A new object is filled rather than the loaded one, so only the fields listed here
            // reach the returned XML.
            JuniperJunosPulseConfiguration configuration = new JuniperJunosPulseConfiguration();

            configuration.Host = txtHost.Text;
            configuration.UserName = txtUserName.Text;
            configuration.Password = txtPassword.Password;
            configuration.Realm = txtRealm.Password;
            configuration.DSID = txtDSID.Password;
            configuration.Certificate = txtCertificate.Password;
            configuration.ShowCommandLine = chkShowCommandLine.Checked;
            // The decimal values are cast to int, which drops any fractional part.
            configuration.Timeout = (int)numTimeout.Value;
            configuration.WaitDelay = (int)numWaitDelay.Value;

            return configuration.ToXml();
        }

	    public void SetControlStates()
        {
            // When a credential repository is in use, the user name and password stay in the form
            // but cannot be edited.
            txtUserName.Enabled = !UseCredentialRepository;
            txtPassword.Enabled = !UseCredentialRepository;

            // A single static flag on PasswordTextBox decides whether each of the four reveal
            // buttons is shown.
            butPassword.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword;

            butRealm.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword;
            butCertificate.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword;
            butDSID.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword;
        }

        /// <summary>
        /// Toggle flips the field's masking, and IsRevealed is read afterwards so the icon follows
        /// the new state: LockSmall while the text is shown, ViewSmall while it is masked.
        /// </summary>
        private void RevealClick(Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox textBox, Button button)
        {
            textBox.Toggle();

            if (textBox.IsRevealed)
            {
                button.Image = AddOnServices.GetResourceImage("LockSmall");
            }
            else
            {
                button.Image = AddOnServices.GetResourceImage("ViewSmall");
            }
        }

        private void butRealm_Click(object sender, EventArgs e)
        {
            // Each click handler passes its own field and button pair to RevealClick.
            RevealClick(txtRealm, butRealm);
        }

        private void butDSID_Click(object sender, EventArgs e)
        {
            RevealClick(txtDSID, butDSID);
        }

        private void butCertificate_Click(object sender, EventArgs e)
        {
            RevealClick(txtCertificate, butCertificate);
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            RevealClick(txtPassword, butPassword);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here; the base UserControl
			// releases the child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            this.lblHost = new System.Windows.Forms.Label();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.imLogo = new System.Windows.Forms.PictureBox();
            this.lblRealm = new System.Windows.Forms.Label();
            this.lblDSID = new System.Windows.Forms.Label();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.txtCertificate = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtDSID = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtRealm = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.butPassword = new System.Windows.Forms.Button();
            this.butRealm = new System.Windows.Forms.Button();
            this.butDSID = new System.Windows.Forms.Button();
            this.butCertificate = new System.Windows.Forms.Button();
            this.chkShowCommandLine = new System.Windows.Forms.CheckBox();
            this.numTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblTimeoutSec = new System.Windows.Forms.Label();
            this.lblWaitDelay = new System.Windows.Forms.Label();
            this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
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
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(169, 42);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(169, 20);
            this.txtUserName.TabIndex = 3;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(64, 46);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "User name";
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new System.Drawing.Point(64, 12);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(29, 13);
            this.lblHost.TabIndex = 0;
            this.lblHost.Text = "Host";
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(169, 8);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(215, 20);
            this.txtHost.TabIndex = 1;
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
            // lblRealm
            // 
            this.lblRealm.AutoSize = true;
            this.lblRealm.Location = new System.Drawing.Point(64, 98);
            this.lblRealm.Name = "lblRealm";
            this.lblRealm.Size = new System.Drawing.Size(37, 13);
            this.lblRealm.TabIndex = 15;
            this.lblRealm.Text = "Realm";
            // 
            // lblDSID
            // 
            this.lblDSID.AutoSize = true;
            this.lblDSID.Location = new System.Drawing.Point(64, 124);
            this.lblDSID.Name = "lblDSID";
            this.lblDSID.Size = new System.Drawing.Size(33, 13);
            this.lblDSID.TabIndex = 17;
            this.lblDSID.Text = "DSID";
            // 
            // lblCertificate
            // 
            this.lblCertificate.AutoSize = true;
            this.lblCertificate.Location = new System.Drawing.Point(64, 150);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(54, 13);
            this.lblCertificate.TabIndex = 19;
            this.lblCertificate.Text = "Certificate";
            // 
            // txtCertificate
            // 
            this.txtCertificate.Location = new System.Drawing.Point(169, 146);
            this.txtCertificate.Name = "txtCertificate";
            this.txtCertificate.Size = new System.Drawing.Size(169, 20);
            this.txtCertificate.TabIndex = 20;
            this.txtCertificate.UseSystemPasswordChar = true;
            // 
            // txtDSID
            // 
            this.txtDSID.Location = new System.Drawing.Point(169, 120);
            this.txtDSID.Name = "txtDSID";
            this.txtDSID.Size = new System.Drawing.Size(169, 20);
            this.txtDSID.TabIndex = 18;
            this.txtDSID.UseSystemPasswordChar = true;
            // 
            // txtRealm
            // 
            this.txtRealm.Location = new System.Drawing.Point(169, 94);
            this.txtRealm.Name = "txtRealm";
            this.txtRealm.Size = new System.Drawing.Size(169, 20);
            this.txtRealm.TabIndex = 16;
            this.txtRealm.UseSystemPasswordChar = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(169, 68);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(169, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // butPassword
            // 
            this.butPassword.Location = new System.Drawing.Point(341, 66);
            this.butPassword.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new System.Drawing.Size(24, 24);
            this.butPassword.TabIndex = 24;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new System.EventHandler(this.butPassword_Click);
            // 
            // butRealm
            // 
            this.butRealm.Location = new System.Drawing.Point(341, 92);
            this.butRealm.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butRealm.Name = "butRealm";
            this.butRealm.Size = new System.Drawing.Size(24, 24);
            this.butRealm.TabIndex = 25;
            this.butRealm.Tag = "[Value]";
            this.butRealm.UseVisualStyleBackColor = true;
            this.butRealm.Click += new System.EventHandler(this.butRealm_Click);
            // 
            // butDSID
            // 
            this.butDSID.Location = new System.Drawing.Point(341, 118);
            this.butDSID.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butDSID.Name = "butDSID";
            this.butDSID.Size = new System.Drawing.Size(24, 24);
            this.butDSID.TabIndex = 26;
            this.butDSID.Tag = "[Value]";
            this.butDSID.UseVisualStyleBackColor = true;
            this.butDSID.Click += new System.EventHandler(this.butDSID_Click);
            // 
            // butCertificate
            // 
            this.butCertificate.Location = new System.Drawing.Point(341, 144);
            this.butCertificate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.butCertificate.Name = "butCertificate";
            this.butCertificate.Size = new System.Drawing.Size(24, 24);
            this.butCertificate.TabIndex = 27;
            this.butCertificate.Tag = "[Value]";
            this.butCertificate.UseVisualStyleBackColor = true;
            this.butCertificate.Click += new System.EventHandler(this.butCertificate_Click);
            // 
            // chkShowCommandLine
            // 
            this.chkShowCommandLine.AutoSize = true;
            this.chkShowCommandLine.Location = new System.Drawing.Point(263, 174);
            this.chkShowCommandLine.Name = "chkShowCommandLine";
            this.chkShowCommandLine.Size = new System.Drawing.Size(121, 17);
            this.chkShowCommandLine.TabIndex = 28;
            this.chkShowCommandLine.Text = "Show command line";
            this.chkShowCommandLine.UseVisualStyleBackColor = true;
            // 
            // numTimeout
            // 
            this.numTimeout.Location = new System.Drawing.Point(169, 172);
            this.numTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numTimeout.Minimum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numTimeout.Name = "numTimeout";
            this.numTimeout.Size = new System.Drawing.Size(50, 20);
            this.numTimeout.TabIndex = 32;
            this.numTimeout.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblTimeoutSec
            // 
            this.lblTimeoutSec.AutoSize = true;
            this.lblTimeoutSec.Location = new System.Drawing.Point(64, 176);
            this.lblTimeoutSec.Name = "lblTimeoutSec";
            this.lblTimeoutSec.Size = new System.Drawing.Size(74, 13);
            this.lblTimeoutSec.TabIndex = 31;
            this.lblTimeoutSec.Text = "Timeout (sec.)";
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new System.Drawing.Point(64, 200);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
            this.lblWaitDelay.TabIndex = 103;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new System.Drawing.Point(169, 198);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new System.Drawing.Size(50, 20);
            this.numWaitDelay.TabIndex = 102;
            this.numWaitDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // JuniperJunosPulseEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.numTimeout);
            this.Controls.Add(this.lblTimeoutSec);
            this.Controls.Add(this.chkShowCommandLine);
            this.Controls.Add(this.butCertificate);
            this.Controls.Add(this.butDSID);
            this.Controls.Add(this.butRealm);
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.lblCertificate);
            this.Controls.Add(this.txtCertificate);
            this.Controls.Add(this.lblDSID);
            this.Controls.Add(this.txtDSID);
            this.Controls.Add(this.lblRealm);
            this.Controls.Add(this.txtRealm);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtHost);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblHost);
            this.Name = "JuniperJunosPulseEditor";
            this.Size = new System.Drawing.Size(404, 245);
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
