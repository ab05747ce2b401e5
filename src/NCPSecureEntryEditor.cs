/*
 * Provides the WinForms panel that edits one VPN entry. LoadInControls parses the entry's XML and
 * fills the fields, CanSaveFromControls validates them, and SaveFromControls builds a new
 * configuration from the fields and returns its XML. SetControlStates disables the credential
 * fields while UseCredentialRepository is set, and shows the reveal button only when
 * PasswordTextBox.AllowRevealPassword allows it. The reveal button switches the password between
 * masked and plain text and changes its icon to match.
 */
namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    using Daldevel.RemoteDesktopManager.AddOn;
    using Daldevel.RemoteDesktopManager.AddOn.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class NCPSecureEntryEditor : UserControl, IVPNEditorUserControl3, IVPNEditorUserControl2, IVPNEditorUserControl
    {
        private IContainer components = null;
        private SessionAddOnEditMode mode;
        private PictureBox imLogo;
        private Label lblPassword;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;
        private Label lblUserName;
        private Label lblProfileName;
        private TextBox txtProfileName;
        private Button butPassword;
        private Label lblWaitDelay;
        private NumericUpDown numWaitDelay;

        public NCPSecureEntryEditor()
        {
            this.InitializeComponent();
            this.imLogo.Image = Resources.NCPSecureEntryLarge;
            // Starts with the view icon because the password begins masked.
            this.butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        public String DefaultName
        {
            // Suggested name for the entry, taken from the profile name as typed.
            get { return this.txtProfileName.Text; }
        }

        /// <summary>
        /// Only SetControlStates reads this, so a change shows in the controls only after that
        /// method runs again.
        /// </summary>
        public Boolean UseCredentialRepository { get; set; }

        /// <summary>
        /// A profile name is required for new and existing entries alike.
        /// </summary>
        public bool CanSaveFromControls()
        {
            if (String.IsNullOrEmpty(this.txtProfileName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }
            // Fails when exactly one of user name and password is filled, and passes when both are
            // empty or both are filled. Example: user "a" with an empty password makes the first
            // group true (the password is empty) and the second true (the user is filled), so
            // validation fails.
            if ((String.IsNullOrEmpty(this.txtUserName.Text) || String.IsNullOrEmpty(this.txtPassword.Password)) && (!String.IsNullOrEmpty(this.txtUserName.Text) || !String.IsNullOrEmpty(this.txtPassword.Password)))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgUsernamePasswordMustBeFilled);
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

            // Empty or null xml gives the defaults: an empty profile and a wait delay of 15.
            NCPSecureEntryConfiguration configuration = NCPSecureEntryConfiguration.FromXml(xml);

            this.txtProfileName.Text = configuration.ProfileName;
            this.txtUserName.Text = configuration.UserName;
            this.txtPassword.Password = configuration.Password;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside Minimum to
            // Maximum, and the designer leaves these at the default range of 0 to 100.
            this.numWaitDelay.Value = configuration.WaitDelay;
        }

        /// <summary>
        /// Left empty because the editor holds no list to refresh.
        /// </summary>
        public void RefreshVPNList()
        {
        }

        public String SaveFromControls()
        {
            // A new instance rather than the loaded one, so every saved field comes from the
            // controls.
            NCPSecureEntryConfiguration configuration = new NCPSecureEntryConfiguration();
            configuration.ProfileName = this.txtProfileName.Text;
            configuration.UserName = this.txtUserName.Text;
            // The Password setter encrypts the text into EncryptedPassword before ToXml runs.
            configuration.Password = this.txtPassword.Password;
            // The cast from decimal to Int32 drops any fraction.
            configuration.WaitDelay = (Int32)this.numWaitDelay.Value;

            return configuration.ToXml();
        }

        public void SetControlStates()
        {
            this.txtUserName.Enabled = !this.UseCredentialRepository;
            this.txtPassword.Enabled = !this.UseCredentialRepository;
            this.butPassword.Visible = PasswordTextBox.AllowRevealPassword;
        }

        private void RevealClick(PasswordTextBox textBox, Button button)
        {
            // Toggles first, then picks the icon from the new state: lock when revealed, view when
            // masked.
            textBox.Toggle();
            if (textBox.IsRevealed) button.Image = AddOnServices.GetResourceImage("LockSmall");
            else button.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            this.RevealClick(this.txtPassword, this.butPassword);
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
        /// Designer layout: labels sit at x 64 and inputs at x 161. The tab order runs profile
        /// name, user name, password, and the wait delay spinner starts at 15, the same as the
        /// configuration default.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.txtPassword = new PasswordTextBox();
            this.txtUserName = new TextBox();
            this.lblUserName = new Label();
            this.lblProfileName = new Label();
            this.txtProfileName = new TextBox();
            this.imLogo = new PictureBox();
            this.butPassword = new Button();
            this.lblWaitDelay = new Label();
            this.numWaitDelay = new NumericUpDown();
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
            // lblProfileName
            // 
            this.lblProfileName.AutoSize = true;
            this.lblProfileName.Location = new Point(64, 12);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new Size(65, 13);
            this.lblProfileName.TabIndex = 0;
            this.lblProfileName.Text = "Profile name";
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new Point(161, 8);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new Size(215, 20);
            this.txtProfileName.TabIndex = 1;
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
            this.butPassword.Location = new Point(318, 66);
            this.butPassword.Margin = new Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new Size(24, 24);
            this.butPassword.TabIndex = 95;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new EventHandler(this.butPassword_Click);
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new Point(64, 100);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new Size(57, 13);
            this.lblWaitDelay.TabIndex = 105;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new Point(161, 98);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new Size(63, 20);
            this.numWaitDelay.TabIndex = 104;
            this.numWaitDelay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // NCPSecureEntryEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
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
            this.Name = "NCPSecureEntryEditor";
            this.Size = new Size(404, 134);
            ((ISupportInitialize)(this.imLogo)).EndInit();
            ((ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
