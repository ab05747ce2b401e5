/*
 * A form that edits a VPN connection's settings and converts them to and from XML. LoadInControls
 * parses the XML into text boxes, a check box and a numeric field, and SaveFromControls builds a
 * new configuration from those same fields and serializes it. CanSaveFromControls blocks saving
 * until a host is entered. SetControlStates reads UseCredentialRepository and the reveal setting,
 * so the host application should set that flag before calling it. Four reveal buttons share one
 * helper that toggles a masked box and swaps the button icon to match.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    /// <summary>
    /// Summary description for JuniperNetworkConnectEditor.
    /// </summary>
    [ToolboxItem(false)]
    public partial class JuniperNetworkConnectEditor : UserControl, IVPNEditorUserControl3
    {
        /// <summary>
        /// The mode is set by LoadInControls.
        /// </summary>
        private SessionAddOnEditMode mode;

        /// <summary>
        /// Default constructor
        /// </summary>
        public JuniperNetworkConnectEditor()
        {
            InitializeComponent();

            // Every reveal button starts with the "ViewSmall" icon, which is the icon RevealClick
            // sets for the masked state, so the icon and the box agree before the first click.
            imLogo.Image = Resources.JuniperNetworkConnectLarge;

            butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
            butRealm.Image = AddOnServices.GetResourceImage("ViewSmall");
            butCertificate.Image = AddOnServices.GetResourceImage("ViewSmall");
            butDSID.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        /// <summary>
        /// Default name
        /// </summary>
        public string DefaultName
        {
            // An empty string is returned until a host is typed, because the value is read live
            // from the box.
            get { return txtHost.Text; }
        }

        /// <summary>
        /// Given value if the VPN is obtained from the credential repository.
        /// </summary>
        public bool UseCredentialRepository
        {
            // Auto-property, false until the host application sets it; its only reader is
            // SetControlStates, so a change shows only after SetControlStates runs again.
            get;
            set;
        }

        /// <summary>
        /// Verify if we can save from the controls.
        /// </summary>
        public bool CanSaveFromControls()
        {
            // The host is required in every mode, and no other field is validated.
            if (string.IsNullOrEmpty(txtHost.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgHostIsRequired);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load the controls values from the given XML parameters.
        /// </summary>
        /// <param name="xml">XML</param>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            mode = sessionMode;

            JuniperNetworkConnectConfiguration configuration = JuniperNetworkConnectConfiguration.FromXml(xml);

            txtHost.Text = configuration.Host;
            txtUserName.Text = configuration.UserName;
            // Realm, DSID and Certificate are loaded through the Password property of masked
            // boxes, so they are hidden like the password until revealed.
            txtPassword.Password = configuration.Password;
            txtRealm.Password = configuration.Realm;
            txtDSID.Password = configuration.DSID;
            txtCertificate.Password = configuration.Certificate;
            chkShowCommandLine.Checked = configuration.ShowCommandLine;
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored delay falls
            // outside the control's Minimum and Maximum.
            numWaitDelay.Value = configuration.WaitDelay;
        }

        /// <summary>
        /// Kept empty because this editor holds no list of VPNs to reload.
        /// </summary>
        public void RefreshVPNList()
        {
        }

        /// <summary>
        /// Return the XML parameters from the controls.
        /// </summary>
        public string SaveFromControls()
        {
            // Mirrors LoadInControls field for field; a field added to one method but not the
            // other is dropped when the XML is saved again.
            JuniperNetworkConnectConfiguration configuration = new JuniperNetworkConnectConfiguration();

            configuration.Host = txtHost.Text;
            configuration.UserName = txtUserName.Text;
            configuration.Password = txtPassword.Password;
            configuration.Realm = txtRealm.Password;
            configuration.DSID = txtDSID.Password;
            configuration.Certificate = txtCertificate.Password;
            configuration.ShowCommandLine = chkShowCommandLine.Checked;
            // The cast drops any fractional part, for example 2.7 becomes 2.
            configuration.WaitDelay = (int)numWaitDelay.Value;

            return configuration.ToXml();
        }

        /// <summary>
        /// Set the control states from the activated features.
        /// </summary>
        public void SetControlStates()
        {
            // When credentials come from the repository, the user name and password boxes are only
            // disabled; their text is still written out by SaveFromControls.
            txtUserName.Enabled = !UseCredentialRepository;
            txtPassword.Enabled = !UseCredentialRepository;

            // With revealing not allowed, the buttons are hidden and the four masked fields cannot
            // be unmasked from this form.
            butPassword.Visible = PasswordTextBox.AllowRevealPassword;
            butRealm.Visible = PasswordTextBox.AllowRevealPassword;
            butCertificate.Visible = PasswordTextBox.AllowRevealPassword;
            butDSID.Visible = PasswordTextBox.AllowRevealPassword;
        }

        /// <summary>
        /// IsRevealed is read after Toggle, so the icon shows the new state: a revealed box gets
        /// "LockSmall" and a masked box gets "ViewSmall".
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

        /// <summary>
        /// Each handler pairs one masked box with its own button, so only that button's icon
        /// changes.
        /// </summary>
        private void butRealm_Click(object sender, System.EventArgs e)
        {
            RevealClick(txtRealm, butRealm);
        }

        private void butDSID_Click(object sender, System.EventArgs e)
        {
            RevealClick(txtDSID, butDSID);
        }

        private void butCertificate_Click(object sender, System.EventArgs e)
        {
            RevealClick(txtCertificate, butCertificate);
        }

        private void butPassword_Click(object sender, System.EventArgs e)
        {
            RevealClick(txtPassword, butPassword);
        }
    }
}
