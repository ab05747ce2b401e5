/*
 * Provides the WinForms panel for editing one VPN entry. LoadInControls parses the entry's XML
 * into the fields, CanSaveFromControls requires a server, and SaveFromControls builds a new
 * configuration from the fields and returns its XML. SetControlStates disables domain, user name
 * and password while UseCredentialRepository is set. The reveal button switches the password
 * between masked and plain text.
 */
namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    using Daldevel.RemoteDesktopManager.AddOn;
    using Daldevel.RemoteDesktopManager.AddOn.Controls;
    using Daldevel.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class SonicWallNetExtenderEditor : UserControl, IVPNEditorUserControl3, IVPNEditorUserControl2, IVPNEditorUserControl
    {
        private IContainer components = null;
        private SessionAddOnEditMode mode;
        private PictureBox imLogo;
        private TextBox txtDomain;
        private Label lblDomain;
        private Label lblPassword;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;
        private Label lblUserName;
        private Label lblServer;
        private TextBox txtServer;
        private Button butPassword;
        private Label lblWaitDelay;
        private NumericUpDown numWaitDelay;
        private CheckBox chkAutomaticallyAcceptCertificate;

        public SonicWallNetExtenderEditor()
        {
            this.InitializeComponent();
            this.imLogo.Image = Resources.SonicWallNetExtenderLarge;
            this.butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        public String DefaultName
        {
            // Suggested entry name, taken from the server as typed.
            get { return this.txtServer.Text; }
        }

        /// <summary>
        /// Only SetControlStates reads this, so it takes effect when that method runs.
        /// </summary>
        public Boolean UseCredentialRepository { get; set; }

        /// <summary>
        /// A server is required for new and existing entries. Credentials are not checked here, and any can
        /// be left empty.
        /// </summary>
        public bool CanSaveFromControls()
        {
            if (String.IsNullOrEmpty(this.txtServer.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The mode is kept.
        /// </summary>
        public void LoadInControls(String xml, SessionAddOnEditMode sessionMode)
        {
            this.mode = sessionMode;

            // Empty or null xml gives the defaults: empty text fields, a delay of 15 and the
            // checkbox cleared.
            SonicWallNetExtenderConfiguration configuration = SonicWallNetExtenderConfiguration.FromXml(xml);

            this.txtServer.Text = configuration.Server;
            this.txtUserName.Text = configuration.UserName;
            this.txtPassword.Password = configuration.Password;
            this.txtDomain.Text = configuration.Domain;
            // NumericUpDown throws ArgumentOutOfRangeException outside Minimum to Maximum, and the
            // designer keeps the default range of 0 to 100.
            this.numWaitDelay.Value = configuration.WaitDelay;
            this.chkAutomaticallyAcceptCertificate.Checked = configuration.AutomaticallyAcceptCertificate;
        }

        public void RefreshVPNList()
        {
        }

        public String SaveFromControls()
        {
            // A new instance, so every saved field, including the certificate flag, comes from the
            // controls. The Password setter encrypts the text.
            SonicWallNetExtenderConfiguration configuration = new SonicWallNetExtenderConfiguration();
            configuration.Server = this.txtServer.Text;
            configuration.UserName = this.txtUserName.Text;
            configuration.Password = this.txtPassword.Password;
            configuration.Domain = this.txtDomain.Text;
            // The cast from decimal to Int32 drops any fraction.
            configuration.WaitDelay = (Int32)this.numWaitDelay.Value;
            configuration.AutomaticallyAcceptCertificate = this.chkAutomaticallyAcceptCertificate.Checked;

            return configuration.ToXml();
        }

        public void SetControlStates()
        {
            // Domain is disabled together with user name and password as part of the credentials.
            this.txtDomain.Enabled = !this.UseCredentialRepository;
            this.txtUserName.Enabled = !this.UseCredentialRepository;
            this.txtPassword.Enabled = !this.UseCredentialRepository;
            this.butPassword.Visible = PasswordTextBox.AllowRevealPassword;
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            this.RevealClick(this.txtPassword, this.butPassword);
        }

        private void RevealClick(PasswordTextBox textBox, Button button)
        {
            // Toggles first, then sets the icon from the new state: lock when revealed, view when
            // masked.
            textBox.Toggle();
            if (textBox.IsRevealed) button.Image = AddOnServices.GetResourceImage("LockSmall");
            else button.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: labels sit at x 64 and inputs at x 161. The tab order runs server, user
        /// name, password, domain, then the reveal button, the wait delay spinner (starting at 15)
        /// and the certificate checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.txtPassword = new PasswordTextBox();
            this.txtUserName = new TextBox();
            this.lblUserName = new Label();
            this.lblServer = new Label();
            this.txtServer = new TextBox();
            this.txtDomain = new TextBox();
            this.lblDomain = new Label();
            this.imLogo = new PictureBox();
            this.butPassword = new Button();
            this.lblWaitDelay = new Label();
            this.numWaitDelay = new NumericUpDown();
            this.chkAutomaticallyAcceptCertificate = new CheckBox();
            ((ISupportInitialize)(this.imLogo)).BeginInit();
            ((ISupportInitialize)(this.numWaitDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(64, 72);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(53, 13);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(161, 68);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(154, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(161, 38);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(154, 20);
            this.txtUserName.TabIndex = 3;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(64, 42);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(58, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "User name";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new Point(64, 12);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new Size(38, 13);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "Server";
            // 
            // txtServer
            // 
            this.txtServer.Location = new Point(161, 8);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(215, 20);
            this.txtServer.TabIndex = 1;
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new Point(161, 98);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new Size(154, 20);
            this.txtDomain.TabIndex = 7;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new Point(64, 102);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new Size(43, 13);
            this.lblDomain.TabIndex = 6;
            this.lblDomain.Text = "Domain";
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
            // butPassword
            // 
            this.butPassword.Location = new Point(318, 65);
            this.butPassword.Margin = new Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new Size(24, 24);
            this.butPassword.TabIndex = 26;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new EventHandler(this.butPassword_Click);
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new Point(64, 129);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new Size(57, 13);
            this.lblWaitDelay.TabIndex = 105;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new Point(161, 127);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new Size(63, 20);
            this.numWaitDelay.TabIndex = 104;
            this.numWaitDelay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // chkAutomaticallyAcceptCertificate
            // 
            this.chkAutomaticallyAcceptCertificate.AutoSize = true;
            this.chkAutomaticallyAcceptCertificate.Location = new Point(67, 160);
            this.chkAutomaticallyAcceptCertificate.Name = "chkAutomaticallyAcceptCertificate";
            this.chkAutomaticallyAcceptCertificate.Size = new Size(173, 17);
            this.chkAutomaticallyAcceptCertificate.TabIndex = 106;
            this.chkAutomaticallyAcceptCertificate.Text = "Automatically accept certificate";
            this.chkAutomaticallyAcceptCertificate.UseVisualStyleBackColor = true;
            // 
            // SonicWallNetExtenderEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.chkAutomaticallyAcceptCertificate);
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtDomain);
            this.Name = "SonicWallNetExtenderEditor";
            this.Size = new Size(404, 198);
            ((ISupportInitialize)(this.imLogo)).EndInit();
            ((ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
