/*
 * Edits Tunnelier VPN settings and converts between its controls and TunnelierVPNConfiguration
 * XML. LoadInControls records the edit mode and fills every control from the parsed configuration.
 * SaveFromControls builds a fresh configuration from the controls and returns its XML.
 * CanSaveFromControls rejects an empty profile path. SetControlStates disables user and password
 * entry when UseCredentialRepository is set, and shows the reveal button only if PasswordTextBox
 * allows revealing. The "..." button browses for a .tlp profile.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn.VPNAddOn.Forms;
using Daldevel.RemoteDesktopManager.AddOn;
using System.Drawing;
using System.IO;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    /// <summary>
    /// ToolboxItem(false) keeps this control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class TunnelierVPNEditor : UserControl, IVPNEditorUserControl3
    {
        /// <summary>
        /// Stays Invalid until LoadInControls sets it.
        /// </summary>
        private SessionAddOnEditMode mode = SessionAddOnEditMode.Invalid;
        private PictureBox imLogo;
        private TextBox txtProfile;
        private Label lblProfile;
        private Label lblHost;
        private TextBox txtHost;
        private CheckBox chkLoginOnStartup;
        private NumericUpDown numPort;
        private Label lblPort;
        private TextBox txtUser;
        private Label lblUser;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private Label lblPassword;
        private CheckBox chkExitOnLogout;
        private Button butOpen;
        private OpenFileDialog openFileDialog;
        private Label lblOptional;
        private Button butPassword;
        private IContainer components = null;

        public TunnelierVPNEditor()
        {
            this.InitializeComponent();
            this.imLogo.Image = Resources.TunnelierVPNLarge;
            this.butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        public string DefaultName
        {
            get {
                // The name is the profile file name without folder or extension, so
                // C:\Profiles\office.tlp gives "office". An empty profile gives an empty string.
                return Path.GetFileNameWithoutExtension(txtProfile.Text);
            }
        }

        public bool UseCredentialRepository { get; set; }

        public bool CanSaveFromControls()
        {
            // The profile path is required in every mode.
            if (string.IsNullOrEmpty(txtProfile.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.TunnelierProfileRequired);
                return false;
            }
            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            this.mode = sessionMode;
            TunnelierVPNConfiguration config = TunnelierVPNConfiguration.FromXml(xml);
            txtProfile.Text = config.Profile;
            txtHost.Text = config.Host;
            // NumericUpDown throws if the assigned value is outside its range, so a stored port
            // above 99999 or below 0 fails here.
            numPort.Value = config.Port;
            txtUser.Text = config.User;
            txtPassword.Password = config.Password;
            chkLoginOnStartup.Checked = config.LoginOnStartup;
            chkExitOnLogout.Checked = config.ExitOnLogout;
        }

        public void RefreshVPNList()
        {
        }

        public string SaveFromControls()
        {
            TunnelierVPNConfiguration config = new TunnelierVPNConfiguration();
            config.Profile = txtProfile.Text;
            config.Host = txtHost.Text;
            // The cast from decimal cannot overflow, because numPort is capped at 99999.
            config.Port = (int)numPort.Value;
            config.User = txtUser.Text;
            config.Password = txtPassword.Password;
            config.LoginOnStartup = chkLoginOnStartup.Checked;
            config.ExitOnLogout = chkExitOnLogout.Checked;

            return config.ToXml();
        }

        public void SetControlStates()
        {
            // The flag is read only when this method runs, so changing UseCredentialRepository has
            // no visible effect until SetControlStates is called again.
            this.txtUser.Enabled = !this.UseCredentialRepository;
            this.txtPassword.Enabled = !this.UseCredentialRepository;
            butPassword.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword;
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtProfile.Text)) {
                // The dialog opens in the current profile's folder. For a bare file name with no
                // folder, this directory is an empty string.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(txtProfile.Text);
            }
            else
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK) {
                // Cancelling the dialog leaves the existing profile path untouched.
                txtProfile.Text = openFileDialog.FileName;
            }

        }

        void RevealClick(Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox textBox, Button button)
        {
            // IsRevealed is read after Toggle. The lock icon shows while the password is visible,
            // and the view icon, as set in the constructor, shows while it is hidden.
            textBox.Toggle();
            if (textBox.IsRevealed) {
                button.Image = AddOnServices.GetResourceImage("LockSmall");
            } else {
                button.Image = AddOnServices.GetResourceImage("ViewSmall");
            }
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            RevealClick(txtPassword, butPassword);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. numPort allows 0 to 99999, and both check boxes start checked, but
        /// LoadInControls later overwrites these values.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtProfile = new TextBox();
            this.lblProfile = new Label();
            this.lblHost = new Label();
            this.txtHost = new TextBox();
            this.imLogo = new PictureBox();
            this.chkLoginOnStartup = new CheckBox();
            this.numPort = new NumericUpDown();
            this.lblPort = new Label();
            this.txtUser = new TextBox();
            this.lblUser = new Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblPassword = new Label();
            this.chkExitOnLogout = new CheckBox();
            this.butOpen = new Button();
            this.openFileDialog = new OpenFileDialog();
            this.lblOptional = new Label();
            this.butPassword = new Button();
            ((ISupportInitialize)(this.imLogo)).BeginInit();
            ((ISupportInitialize)(this.numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // txtProfile
            // 
            this.txtProfile.Location = new Point(164, 16);
            this.txtProfile.Name = "txtProfile";
            this.txtProfile.Size = new Size(247, 20);
            this.txtProfile.TabIndex = 1;
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Location = new Point(66, 19);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new Size(36, 13);
            this.lblProfile.TabIndex = 0;
            this.lblProfile.Text = "Profile";
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.Location = new Point(67, 46);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new Size(29, 13);
            this.lblHost.TabIndex = 20;
            this.lblHost.Text = "Host";
            // 
            // txtHost
            // 
            this.txtHost.Location = new Point(164, 43);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new Size(215, 20);
            this.txtHost.TabIndex = 3;
            // 
            // imLogo
            // 
            this.imLogo.BackColor = Color.Transparent;
            this.imLogo.Location = new Point(16, 16);
            this.imLogo.Name = "imLogo";
            this.imLogo.Size = new Size(32, 32);
            this.imLogo.TabIndex = 14;
            this.imLogo.TabStop = false;
            // 
            // chkLoginOnStartup
            // 
            this.chkLoginOnStartup.AutoSize = true;
            this.chkLoginOnStartup.Checked = true;
            this.chkLoginOnStartup.CheckState = CheckState.Checked;
            this.chkLoginOnStartup.Location = new Point(164, 124);
            this.chkLoginOnStartup.Name = "chkLoginOnStartup";
            this.chkLoginOnStartup.Size = new Size(102, 17);
            this.chkLoginOnStartup.TabIndex = 7;
            this.chkLoginOnStartup.Text = "Login on startup";
            this.chkLoginOnStartup.UseVisualStyleBackColor = true;
            // 
            // numPort
            // 
            this.numPort.Location = new Point(422, 43);
            this.numPort.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numPort.Name = "numPort";
            this.numPort.Size = new Size(70, 20);
            this.numPort.TabIndex = 4;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(385, 46);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(30, 13);
            this.lblPort.TabIndex = 26;
            this.lblPort.Text = "Port*";
            // 
            // txtUser
            // 
            this.txtUser.Location = new Point(164, 69);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(215, 20);
            this.txtUser.TabIndex = 5;
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new Point(67, 72);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(33, 13);
            this.lblUser.TabIndex = 27;
            this.lblUser.Text = "User*";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(164, 95);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Password = "";
            this.txtPassword.Size = new Size(215, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(67, 98);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(57, 13);
            this.lblPassword.TabIndex = 29;
            this.lblPassword.Text = "Password*";
            // 
            // chkExitOnLogout
            // 
            this.chkExitOnLogout.AutoSize = true;
            this.chkExitOnLogout.Checked = true;
            this.chkExitOnLogout.CheckState = CheckState.Checked;
            this.chkExitOnLogout.Location = new Point(164, 148);
            this.chkExitOnLogout.Name = "chkExitOnLogout";
            this.chkExitOnLogout.Size = new Size(157, 17);
            this.chkExitOnLogout.TabIndex = 8;
            this.chkExitOnLogout.Text = "Exit on logout (or if login fail)";
            this.chkExitOnLogout.UseVisualStyleBackColor = true;
            // 
            // butOpen
            // 
            this.butOpen.Location = new Point(422, 13);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new Size(33, 23);
            this.butOpen.TabIndex = 2;
            this.butOpen.Text = "...";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new EventHandler(this.butOpen_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "tlp";
            this.openFileDialog.Filter = "Tunnelier Profile File|*.tlp";
            // 
            // lblOptional
            // 
            this.lblOptional.AutoSize = true;
            this.lblOptional.Location = new Point(67, 179);
            this.lblOptional.Name = "lblOptional";
            this.lblOptional.Size = new Size(136, 13);
            this.lblOptional.TabIndex = 31;
            this.lblOptional.Text = "* Optional, overrides profile.";
            // 
            // butPassword
            // 
            this.butPassword.Location = new Point(382, 92);
            this.butPassword.Margin = new Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new Size(24, 24);
            this.butPassword.TabIndex = 32;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new EventHandler(this.butPassword_Click);
            // 
            // TunnelierVPNEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.lblOptional);
            this.Controls.Add(this.butOpen);
            this.Controls.Add(this.chkExitOnLogout);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.chkLoginOnStartup);
            this.Controls.Add(this.txtHost);
            this.Controls.Add(this.txtProfile);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblProfile);
            this.Controls.Add(this.lblHost);
            this.Name = "TunnelierVPNEditor";
            this.Size = new Size(548, 207);
            ((ISupportInitialize)(this.imLogo)).EndInit();
            ((ISupportInitialize)(this.numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
