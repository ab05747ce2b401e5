/*
 * Edits one VPN entry's settings by moving values between a configuration object's XML and this
 * control's fields. LoadInControls parses the XML and overwrites every field. SaveFromControls
 * reads the fields into a new configuration and serializes it. CanSaveFromControls allows a save
 * only when the site name is non-empty. Secret fields are masked boxes, and each has a paired
 * button that toggles visibility through RevealClick. SetControlStates must run after
 * UseCredentialRepository is set, or the credential fields will not follow it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    /// <summary>
    /// Summary description for CheckPointEndpointSecurityEditor.
    /// </summary>
    [ToolboxItem(false)]
    public class CheckPointEndpointSecurityEditor : UserControl, IVPNEditorUserControl3
    {
        /// <summary>
        /// Set from the sessionMode argument each time LoadInControls runs.
        /// </summary>
        private SessionAddOnEditMode mode;
        private PictureBox imLogo;
        private Label lblPassword;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;
        private Label lblUserName;
        private Label lblSiteName;
        private TextBox txtSiteName;
        private Label lblDistinguishedName;
        private PasswordTextBox txtDistinguishedName;
        private Label lblP12Password;
        private PasswordTextBox txtP12Password;
        private Label lblPINNumber;
        private PasswordTextBox txtPINNumber;
        private Label lblSerial;
        private PasswordTextBox txtSerial;
        private Button butPassword;
        private Button butDistinguishedName;
        private Button butP12Password;
        private Button butPINNumber;
        private Button butSerial;
        private Label lblWaitDelay;
        private NumericUpDown numWaitDelay;
        private TextBox txtP12Path;
        private Label lblP12Path;
        private Button butBrowseP12Path;
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose finds it null unless something else
        /// sets it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Images are assigned after InitializeComponent because the controls exist only after it
        /// runs. Every reveal button starts with ViewSmall, which matches the masked state the
        /// designer gives each password box through UseSystemPasswordChar.
        /// </summary>
        public CheckPointEndpointSecurityEditor()
        {
            InitializeComponent();
            imLogo.Image = Resources.CheckPointEndpointSecurityLarge;
            butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
            butDistinguishedName.Image = AddOnServices.GetResourceImage("ViewSmall");
            butPINNumber.Image = AddOnServices.GetResourceImage("ViewSmall");
            butP12Password.Image = AddOnServices.GetResourceImage("ViewSmall");
            butSerial.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        /// <summary>
        /// The site name doubles as the default entry name.
        /// </summary>
        public string DefaultName
        {
            // Reads the live text box, so the value includes edits not yet saved.
            get { return txtSiteName.Text; }
        }

        /// <summary>
        /// Only SetControlStates reads this, so setting it changes no control until
        /// SetControlStates is called again.
        /// </summary>
        public bool UseCredentialRepository { get; set; }

        /// <summary>
        /// The site name is required in every edit mode.
        /// </summary>
        public bool CanSaveFromControls()
        {
            // IsNullOrEmpty lets a site name of only spaces through, so "  " passes this check.
            if (string.IsNullOrEmpty(txtSiteName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This stores the edit mode before filling the controls.
        /// </summary>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            this.mode = sessionMode;

            // Every control below is overwritten from cfg, so nothing from an earlier load
            // survives.
            CheckPointEndpointSecurityConfiguration cfg = CheckPointEndpointSecurityConfiguration.FromXml(xml);

            this.txtSiteName.Text = cfg.SiteName;
            this.txtUserName.Text = cfg.UserName;
            this.txtPassword.Password = cfg.Password;
            this.txtDistinguishedName.Password = cfg.DistinguishedName;
            this.txtP12Path.Text = cfg.P12CertificatePath;
            this.txtP12Password.Password = cfg.P12Password;
            this.txtPINNumber.Password = cfg.PINNumber;
            this.txtSerial.Password = cfg.Serial;
            // Setting NumericUpDown.Value outside Minimum..Maximum throws
            // ArgumentOutOfRangeException. The designer sets neither bound, so the control keeps
            // its default range of 0 to 100. A stored WaitDelay of 120 would therefore throw here.
            this.numWaitDelay.Value = cfg.WaitDelay;
        }

        /// <summary>
        /// Has no body: this editor shows no list of VPN entries to reload.
        /// </summary>
        public void RefreshVPNList()
        {
        }

        /// <summary>
        /// Builds a fresh configuration rather than reusing the loaded one, so the XML holds only
        /// what these controls contain plus that new object's own initial values.
        /// </summary>
        public string SaveFromControls()
        {
            CheckPointEndpointSecurityConfiguration cfg = new CheckPointEndpointSecurityConfiguration();

            cfg.SiteName = this.txtSiteName.Text;
            cfg.UserName = this.txtUserName.Text;
            cfg.Password = txtPassword.Password;
            cfg.DistinguishedName = this.txtDistinguishedName.Password;
            cfg.P12CertificatePath = this.txtP12Path.Text;
            cfg.P12Password = this.txtP12Password.Password;
            cfg.PINNumber = this.txtPINNumber.Password;
            cfg.Serial = txtSerial.Password;
            // The cast truncates the decimal, but with the control's default of zero decimal
            // places the value is already whole: 15 stays 15.
            cfg.WaitDelay = (int)this.numWaitDelay.Value;

            return cfg.ToXml();
        }

        public void SetControlStates()
        {
            // These boxes are disabled but keep their text, so SaveFromControls still writes
            // whatever they contain.
            this.txtUserName.Enabled = !this.UseCredentialRepository;
            this.txtPassword.Enabled = !this.UseCredentialRepository;

            // The static PasswordTextBox.AllowRevealPassword shows or hides all five reveal
            // buttons together.
            butPassword.Visible = PasswordTextBox.AllowRevealPassword;
            butDistinguishedName.Visible = PasswordTextBox.AllowRevealPassword;
            butPINNumber.Visible = PasswordTextBox.AllowRevealPassword;
            butP12Password.Visible = PasswordTextBox.AllowRevealPassword;
            butSerial.Visible = PasswordTextBox.AllowRevealPassword;
        }

        private void butBrowseP12Path_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the current path untouched.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.txtP12Path.Text = openFileDialog.FileName;
        }

        private void butDistinguishedName_Click(object sender, EventArgs e)
        {
            RevealClick(txtDistinguishedName, butDistinguishedName);
        }

        private void butP12Password_Click(object sender, EventArgs e)
        {
            RevealClick(txtP12Password, butP12Password);
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            RevealClick(txtPassword, butPassword);
        }

        private void butPINNumber_Click(object sender, EventArgs e)
        {
            RevealClick(txtPINNumber, butPINNumber);
        }

        private void butSerial_Click(object sender, EventArgs e)
        {
            RevealClick(txtSerial, butSerial);
        }

        /// <summary>
        /// Toggle flips the box between masked and plain, and the button image then follows the new
        /// state: LockSmall while revealed, ViewSmall while masked. Each of the five click handlers
        /// passes its own box and button pair.
        /// </summary>
        private void RevealClick(PasswordTextBox textBox, Button button)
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

        protected override void Dispose(bool disposing)
        {
            // The null check lets base disposal still run when no component container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and the BeginInit/EndInit pairs hold off layout and initialization until
        /// every property is set. This is also where each button's Click event is wired to its
        /// handler and numWaitDelay gets its starting value of 15.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.txtUserName = new TextBox();
            this.lblUserName = new Label();
            this.lblSiteName = new Label();
            this.txtSiteName = new TextBox();
            this.imLogo = new PictureBox();
            this.lblDistinguishedName = new Label();
            this.lblP12Password = new Label();
            this.lblPINNumber = new Label();
            this.lblSerial = new Label();
            this.txtSerial = new PasswordTextBox();
            this.txtPINNumber = new PasswordTextBox();
            this.txtP12Password = new PasswordTextBox();
            this.txtDistinguishedName = new PasswordTextBox();
            this.txtPassword = new PasswordTextBox();
            this.butPassword = new Button();
            this.butDistinguishedName = new Button();
            this.butP12Password = new Button();
            this.butPINNumber = new Button();
            this.butSerial = new Button();
            this.lblWaitDelay = new Label();
            this.numWaitDelay = new NumericUpDown();
            this.txtP12Path = new TextBox();
            this.lblP12Path = new Label();
            this.butBrowseP12Path = new Button();
            this.openFileDialog = new OpenFileDialog();
            ((ISupportInitialize)(this.imLogo)).BeginInit();
            ((ISupportInitialize)(this.numWaitDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(64, 68);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(53, 13);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(169, 38);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(169, 20);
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
            // lblSiteName
            // 
            this.lblSiteName.AutoSize = true;
            this.lblSiteName.Location = new Point(64, 12);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new Size(54, 13);
            this.lblSiteName.TabIndex = 0;
            this.lblSiteName.Text = "Site name";
            // 
            // txtSiteName
            // 
            this.txtSiteName.Location = new Point(169, 8);
            this.txtSiteName.Name = "txtSiteName";
            this.txtSiteName.Size = new Size(215, 20);
            this.txtSiteName.TabIndex = 1;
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
            // lblDistinguishedName
            // 
            this.lblDistinguishedName.AutoSize = true;
            this.lblDistinguishedName.Location = new Point(64, 146);
            this.lblDistinguishedName.Name = "lblDistinguishedName";
            this.lblDistinguishedName.Size = new Size(99, 13);
            this.lblDistinguishedName.TabIndex = 15;
            this.lblDistinguishedName.Text = "Distinguished name";
            // 
            // lblP12Password
            // 
            this.lblP12Password.AutoSize = true;
            this.lblP12Password.Location = new Point(64, 120);
            this.lblP12Password.Name = "lblP12Password";
            this.lblP12Password.Size = new Size(75, 13);
            this.lblP12Password.TabIndex = 17;
            this.lblP12Password.Text = "P12 Password";
            // 
            // lblPINNumber
            // 
            this.lblPINNumber.AutoSize = true;
            this.lblPINNumber.Location = new Point(64, 172);
            this.lblPINNumber.Name = "lblPINNumber";
            this.lblPINNumber.Size = new Size(63, 13);
            this.lblPINNumber.TabIndex = 19;
            this.lblPINNumber.Text = "PIN number";
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new Point(64, 198);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new Size(33, 13);
            this.lblSerial.TabIndex = 21;
            this.lblSerial.Text = "Serial";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new Point(169, 194);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new Size(169, 20);
            this.txtSerial.TabIndex = 22;
            this.txtSerial.UseSystemPasswordChar = true;
            // 
            // txtPINNumber
            // 
            this.txtPINNumber.Location = new Point(169, 168);
            this.txtPINNumber.Name = "txtPINNumber";
            this.txtPINNumber.Size = new Size(169, 20);
            this.txtPINNumber.TabIndex = 20;
            this.txtPINNumber.UseSystemPasswordChar = true;
            // 
            // txtP12Password
            // 
            this.txtP12Password.Location = new Point(169, 116);
            this.txtP12Password.Name = "txtP12Password";
            this.txtP12Password.Size = new Size(169, 20);
            this.txtP12Password.TabIndex = 18;
            this.txtP12Password.UseSystemPasswordChar = true;
            // 
            // txtDistinguishedName
            // 
            this.txtDistinguishedName.Location = new Point(169, 142);
            this.txtDistinguishedName.Name = "txtDistinguishedName";
            this.txtDistinguishedName.Size = new Size(169, 20);
            this.txtDistinguishedName.TabIndex = 16;
            this.txtDistinguishedName.UseSystemPasswordChar = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(169, 64);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(169, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // butPassword
            // 
            this.butPassword.Location = new Point(341, 62);
            this.butPassword.Margin = new Padding(0, 1, 0, 1);
            this.butPassword.Name = "butPassword";
            this.butPassword.Size = new Size(24, 24);
            this.butPassword.TabIndex = 24;
            this.butPassword.Tag = "[Value]";
            this.butPassword.UseVisualStyleBackColor = true;
            this.butPassword.Click += new EventHandler(this.butPassword_Click);
            // 
            // butDistinguishedName
            // 
            this.butDistinguishedName.Location = new Point(341, 140);
            this.butDistinguishedName.Margin = new Padding(0, 1, 0, 1);
            this.butDistinguishedName.Name = "butDistinguishedName";
            this.butDistinguishedName.Size = new Size(24, 24);
            this.butDistinguishedName.TabIndex = 25;
            this.butDistinguishedName.Tag = "[Value]";
            this.butDistinguishedName.UseVisualStyleBackColor = true;
            this.butDistinguishedName.Click += new EventHandler(this.butDistinguishedName_Click);
            // 
            // butP12Password
            // 
            this.butP12Password.Location = new Point(341, 114);
            this.butP12Password.Margin = new Padding(0, 1, 0, 1);
            this.butP12Password.Name = "butP12Password";
            this.butP12Password.Size = new Size(24, 24);
            this.butP12Password.TabIndex = 26;
            this.butP12Password.Tag = "[Value]";
            this.butP12Password.UseVisualStyleBackColor = true;
            this.butP12Password.Click += new EventHandler(this.butP12Password_Click);
            // 
            // butPINNumber
            // 
            this.butPINNumber.Location = new Point(341, 166);
            this.butPINNumber.Margin = new Padding(0, 1, 0, 1);
            this.butPINNumber.Name = "butPINNumber";
            this.butPINNumber.Size = new Size(24, 24);
            this.butPINNumber.TabIndex = 27;
            this.butPINNumber.Tag = "[Value]";
            this.butPINNumber.UseVisualStyleBackColor = true;
            this.butPINNumber.Click += new EventHandler(this.butPINNumber_Click);
            // 
            // butSerial
            // 
            this.butSerial.Location = new Point(341, 192);
            this.butSerial.Margin = new Padding(0, 1, 0, 1);
            this.butSerial.Name = "butSerial";
            this.butSerial.Size = new Size(24, 24);
            this.butSerial.TabIndex = 28;
            this.butSerial.Tag = "[Value]";
            this.butSerial.UseVisualStyleBackColor = true;
            this.butSerial.Click += new EventHandler(this.butSerial_Click);
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new Point(64, 222);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new Size(57, 13);
            this.lblWaitDelay.TabIndex = 101;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new Point(169, 220);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new Size(63, 20);
            this.numWaitDelay.TabIndex = 100;
            this.numWaitDelay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // txtP12Path
            // 
            this.txtP12Path.Location = new Point(169, 90);
            this.txtP12Path.Name = "txtP12Path";
            this.txtP12Path.Size = new Size(169, 20);
            this.txtP12Path.TabIndex = 103;
            // 
            // lblP12Path
            // 
            this.lblP12Path.AutoSize = true;
            this.lblP12Path.Location = new Point(64, 94);
            this.lblP12Path.Name = "lblP12Path";
            this.lblP12Path.Size = new Size(50, 13);
            this.lblP12Path.TabIndex = 102;
            this.lblP12Path.Text = "P12 path";
            // 
            // butBrowseP12Path
            // 
            this.butBrowseP12Path.Location = new Point(341, 88);
            this.butBrowseP12Path.Margin = new Padding(0, 1, 0, 1);
            this.butBrowseP12Path.Name = "butBrowseP12Path";
            this.butBrowseP12Path.Size = new Size(24, 24);
            this.butBrowseP12Path.TabIndex = 104;
            this.butBrowseP12Path.Tag = "[Value]";
            this.butBrowseP12Path.Text = "...";
            this.butBrowseP12Path.UseVisualStyleBackColor = true;
            this.butBrowseP12Path.Click += new EventHandler(this.butBrowseP12Path_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Certificate files|*.*|All files|*.*";
            // 
            // CheckPointEndpointSecurityEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.butBrowseP12Path);
            this.Controls.Add(this.txtP12Path);
            this.Controls.Add(this.lblP12Path);
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.butSerial);
            this.Controls.Add(this.butPINNumber);
            this.Controls.Add(this.butP12Password);
            this.Controls.Add(this.butDistinguishedName);
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.lblPINNumber);
            this.Controls.Add(this.txtPINNumber);
            this.Controls.Add(this.lblP12Password);
            this.Controls.Add(this.txtP12Password);
            this.Controls.Add(this.lblDistinguishedName);
            this.Controls.Add(this.txtDistinguishedName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtSiteName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblSiteName);
            this.Name = "CheckPointEndpointSecurityEditor";
            this.Size = new Size(495, 296);
            ((ISupportInitialize)(this.imLogo)).EndInit();
            ((ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
