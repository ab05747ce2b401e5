/*
 * Provides the settings editor for JuniperWSAMConfiguration. LoadInControls fills the controls
 * from an XML string, CanSaveFromControls checks that a host is present, and SaveFromControls
 * builds a new configuration from the controls and returns its XML. SetControlStates sets which
 * controls are enabled and visible from UseCredentialRepository, the PasswordTextBox reveal
 * setting and the Allow Variables checkbox, and it runs again whenever that checkbox changes. The
 * masked certificate box and the plain variables box share one position on the form, and only one
 * of them is visible at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    [ToolboxItem(false)]
    public class JuniperWSAMEditor : UserControl, IVPNEditorUserControl3
    {
        private SessionAddOnEditMode mode;
        #region Controls

        private System.Windows.Forms.PictureBox imLogo;
        private System.Windows.Forms.Label lblPassword;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.Label lblRealm;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtRealm;
        private Label lblCertificate;
        /// <summary>
        /// Sits at the same position as txtCertificateWithVariables; SetControlStates shows exactly
        /// one of the two.
        /// </summary>
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtCertificate;
        private Button butPassword;
        private Button butRealm;
        private Button butCertificate;
        private CheckBox chkShowCommandLine;
        private Label lblWaitDelay;
        private NumericUpDown numWaitDelay;
        private CheckBox chkAllowVariables;
        private TextBox txtCertificateWithVariables;
        private Label lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables;

        #endregion

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public JuniperWSAMEditor()
        {
            InitializeComponent();

            // Images are assigned after InitializeComponent because the controls exist only once
            // it has run; the reveal buttons start with the ViewSmall icon, which RevealClick also
            // uses for the hidden state.
            imLogo.Image = Resources.JuniperWSAMLarge;

            this.butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
            this.butRealm.Image = AddOnServices.GetResourceImage("ViewSmall");
            this.butCertificate.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        public string DefaultName
        {
            get { return this.txtHost.Text; }
        }

        /// <summary>
        /// Set by the hosting form and read only by SetControlStates, which disables the user name
        /// and password boxes when it is true.
        /// </summary>
        public bool UseCredentialRepository { get; set; }

        /// <summary>
        /// Only the host is validated; when it is empty, a message is shown and the save is
        /// refused.
        /// </summary>
        public bool CanSaveFromControls()
        {
            // Host is required when creating and when editing an existing entry.
            if (string.IsNullOrEmpty(this.txtHost.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The mode is kept.
        /// </summary>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            mode = sessionMode;
            var config = JuniperWSAMConfiguration.FromXml(xml);
            this.txtHost.Text = config.Host;
            this.txtUserName.Text = config.UserName;
            this.txtPassword.Password = config.Password;
            this.txtRealm.Password = config.Realm;

            // Setting Checked raises CheckedChanged when the value changes, which reruns
            // SetControlStates and switches the visible certificate box.
            this.chkAllowVariables.Checked = config.AllowVariablesCertificate;
            this.txtCertificate.Password = config.Certificate;
            this.txtCertificateWithVariables.Text = config.CertificateWithVariables;

            this.chkShowCommandLine.Checked = config.ShowCommandLine;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum, which the designer leaves at 0 and 100; a stored WaitDelay of 120, for
            // example, would throw here.
            this.numWaitDelay.Value = config.WaitDelay;
        }

        public void RefreshVPNList()
        {
        }

        public string SaveFromControls()
        {
            // Starts from a new instance, so any property not mapped to a control takes its
            // constructor default.
            JuniperWSAMConfiguration config = new JuniperWSAMConfiguration();
            config.Host = this.txtHost.Text;
            config.UserName = this.txtUserName.Text;
            config.Password = this.txtPassword.Password;
            config.Realm = this.txtRealm.Password;
            config.AllowVariablesCertificate = chkAllowVariables.Checked;
            // Only the certificate field for the chosen mode is kept and the other is cleared:
            // checked keeps the plain CertificateWithVariables text, and unchecked keeps the
            // encrypted Certificate.
            config.Certificate = !chkAllowVariables.Checked ? this.txtCertificate.Password : string.Empty;
            config.CertificateWithVariables = chkAllowVariables.Checked ? this.txtCertificateWithVariables.Text : string.Empty;

            config.ShowCommandLine = this.chkShowCommandLine.Checked;
            // The decimal value is cast to int; with the designer's default of zero decimal
            // places, it holds a whole number of seconds.
            config.WaitDelay = (int)this.numWaitDelay.Value;
            return config.ToXml();
        }

        public void SetControlStates()
        {
            this.txtUserName.Enabled = !UseCredentialRepository;
            this.txtPassword.Enabled = !UseCredentialRepository;

            this.butPassword.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword;
            this.butRealm.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword;

            this.txtCertificateWithVariables.Visible = this.chkAllowVariables.Checked;
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables.Visible = this.chkAllowVariables.Checked;

            this.txtCertificate.Visible = !this.chkAllowVariables.Checked;
            // The certificate reveal button appears only when revealing is allowed and the masked
            // certificate box is the one showing.
            this.butCertificate.Visible = Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox.AllowRevealPassword && !this.chkAllowVariables.Checked;
        }

        private void butCertificate_Click(object sender, EventArgs e)
        {
            this.RevealClick(this.txtCertificate, this.butCertificate);
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            this.RevealClick(this.txtPassword, this.butPassword);
        }

        private void butRealm_Click(object sender, EventArgs e)
        {
            this.RevealClick(this.txtRealm, this.butRealm);
        }

        private void chkAllowVariables_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// Toggles the box's masking, then sets the button icon to match: LockSmall while the text
        /// is revealed and ViewSmall while it is hidden.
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

        #region Component Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise,
        ///     false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when one exists, then lets the base
            // class dispose the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify the contents of this
        ///     method with the code editor.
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
            this.lblCertificate = new System.Windows.Forms.Label();
            this.txtCertificate = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtRealm = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.butPassword = new System.Windows.Forms.Button();
            this.butRealm = new System.Windows.Forms.Button();
            this.butCertificate = new System.Windows.Forms.Button();
            this.chkShowCommandLine = new System.Windows.Forms.CheckBox();
            this.lblWaitDelay = new System.Windows.Forms.Label();
            this.numWaitDelay = new System.Windows.Forms.NumericUpDown();
            this.chkAllowVariables = new System.Windows.Forms.CheckBox();
            this.txtCertificateWithVariables = new System.Windows.Forms.TextBox();
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables = new System.Windows.Forms.Label();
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
            // lblCertificate
            // 
            this.lblCertificate.AutoSize = true;
            this.lblCertificate.Location = new System.Drawing.Point(64, 124);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(54, 13);
            this.lblCertificate.TabIndex = 19;
            this.lblCertificate.Text = "Certificate";
            // 
            // txtCertificate
            // 
            this.txtCertificate.Location = new System.Drawing.Point(169, 120);
            this.txtCertificate.Name = "txtCertificate";
            this.txtCertificate.Size = new System.Drawing.Size(169, 20);
            this.txtCertificate.TabIndex = 20;
            this.txtCertificate.UseSystemPasswordChar = true;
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
            // butCertificate
            // 
            this.butCertificate.Location = new System.Drawing.Point(341, 118);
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
            this.chkShowCommandLine.Location = new System.Drawing.Point(169, 172);
            this.chkShowCommandLine.Name = "chkShowCommandLine";
            this.chkShowCommandLine.Size = new System.Drawing.Size(121, 17);
            this.chkShowCommandLine.TabIndex = 29;
            this.chkShowCommandLine.Text = "Show command line";
            this.chkShowCommandLine.UseVisualStyleBackColor = true;
            // 
            // lblWaitDelay
            // 
            this.lblWaitDelay.AutoSize = true;
            this.lblWaitDelay.Location = new System.Drawing.Point(64, 149);
            this.lblWaitDelay.Name = "lblWaitDelay";
            this.lblWaitDelay.Size = new System.Drawing.Size(57, 13);
            this.lblWaitDelay.TabIndex = 105;
            this.lblWaitDelay.Text = "Wait delay";
            // 
            // numWaitDelay
            // 
            this.numWaitDelay.Location = new System.Drawing.Point(169, 146);
            this.numWaitDelay.Name = "numWaitDelay";
            this.numWaitDelay.Size = new System.Drawing.Size(63, 20);
            this.numWaitDelay.TabIndex = 28;
            this.numWaitDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // chkAllowVariables
            // 
            this.chkAllowVariables.AutoSize = true;
            this.chkAllowVariables.Location = new System.Drawing.Point(386, 122);
            this.chkAllowVariables.Name = "chkAllowVariables";
            this.chkAllowVariables.Size = new System.Drawing.Size(97, 17);
            this.chkAllowVariables.TabIndex = 106;
            this.chkAllowVariables.Text = "Allow Variables";
            this.chkAllowVariables.UseVisualStyleBackColor = true;
            this.chkAllowVariables.CheckedChanged += new System.EventHandler(this.chkAllowVariables_CheckedChanged);
            // 
            // txtCertificateWithVariables
            // 
            this.txtCertificateWithVariables.Location = new System.Drawing.Point(169, 120);
            this.txtCertificateWithVariables.Name = "txtCertificateWithVariables";
            this.txtCertificateWithVariables.Size = new System.Drawing.Size(169, 20);
            this.txtCertificateWithVariables.TabIndex = 107;
            // 
            // lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables
            // 
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables.ForeColor = System.Drawing.Color.Navy;
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables.Location = new System.Drawing.Point(383, 142);
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables.Name = "lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables";
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables.Size = new System.Drawing.Size(148, 72);
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables.TabIndex = 108;
            this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables.Text = "* The certificate will be saved in clear text if you allow variables!";
            // 
            // JuniperWSAMEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblTheCertificateWillBeSavedInClearTextIfYouAllowVariables);
            this.Controls.Add(this.txtCertificateWithVariables);
            this.Controls.Add(this.chkAllowVariables);
            this.Controls.Add(this.lblWaitDelay);
            this.Controls.Add(this.numWaitDelay);
            this.Controls.Add(this.chkShowCommandLine);
            this.Controls.Add(this.butCertificate);
            this.Controls.Add(this.butRealm);
            this.Controls.Add(this.butPassword);
            this.Controls.Add(this.lblCertificate);
            this.Controls.Add(this.txtCertificate);
            this.Controls.Add(this.lblRealm);
            this.Controls.Add(this.txtRealm);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtHost);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.imLogo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblHost);
            this.Name = "JuniperWSAMEditor";
            this.Size = new System.Drawing.Size(534, 287);
            ((System.ComponentModel.ISupportInitialize)(this.imLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
