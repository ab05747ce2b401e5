/*
 * Implements a WinForms editor for Cisco AnyConnect VPN settings that round-trips a
 * CiscoAnyConnectVPNConfiguration through XML. LoadInControls parses the XML and fills the
 * controls. SaveFromControls builds a new configuration from the controls and serializes it. The
 * host calls CanSaveFromControls first, which checks only the host. SetControlStates enables or
 * shows dependent controls from the checkboxes, combo selections and UseCredentialRepository, and
 * the change handlers rerun it. The constructor fills the combo boxes, and the order of their
 * items is what the indices cast to and from the configuration's enums mean.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    [ToolboxItem(false)]
    public partial class CiscoAnyConnectVPNEditor : UserControl, IVPNEditorUserControl3
    {
        public CiscoAnyConnectVPNEditor()
        {
            InitializeComponent();

            // The password button starts with the "ViewSmall" image, which RevealClick restores
            // whenever the password is hidden again.
            imLogo.Image = Resources.CiscoAnyConnectVPNLarge;
            butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");

            // Replaces the designer's items with localized Yes/No. Index 0 means yes and index 1
            // means no, matching the mapping in LoadInControls and SaveFromControls, so the
            // default is "no".
            cbDigitalCertificateAnswer.Items.Clear();
            cbDigitalCertificateAnswer.Items.Add(AddOnServices.GetResourceString("butYes"));
            cbDigitalCertificateAnswer.Items.Add(AddOnServices.GetResourceString("butNo"));
            cbDigitalCertificateAnswer.SelectedIndex = 1;

            // SaveFromControls casts the selected index straight to the enum, so the order of
            // these Add calls sets the stored value: 0 do nothing, 1 before credentials, 2 after
            // credentials.
            cbSecondPrompt.Items.Add(Resources.CiscoAnyConnectVPNEditor_DoNothing);
            cbSecondPrompt.Items.Add(Resources.CiscoAnyConnectVPNEditor_BeforeCredentials);
            cbSecondPrompt.Items.Add(Resources.CiscoAnyConnectVPNEditor_AfterCredentials);
            cbSecondPrompt.SelectedIndex = 0;

            cbConnectAnywayMode.Items.Clear();
            cbConnectAnywayMode.Items.Add(Resources.CiscoAnyConnectVPNEditor_BeforeAuthentication);
            cbConnectAnywayMode.Items.Add(Resources.CiscoAnyConnectVPNEditor_AfterAuthentication);
            cbConnectAnywayMode.Items.Add(Resources.CiscoAnyConnectVPNEditor_Both);
            cbConnectAnywayMode.SelectedIndex = 0;

            // Has a fourth item, None, at index 3, which is saved through the same enum type as
            // cbConnectAnywayMode.
            cbWindowConfirmationConnectAnyway.Items.Clear();
            cbWindowConfirmationConnectAnyway.Items.Add(Resources.CiscoAnyConnectVPNEditor_BeforeAuthentication);
            cbWindowConfirmationConnectAnyway.Items.Add(Resources.CiscoAnyConnectVPNEditor_AfterAuthentication);
            cbWindowConfirmationConnectAnyway.Items.Add(Resources.CiscoAnyConnectVPNEditor_Both);
            cbWindowConfirmationConnectAnyway.Items.Add(Resources.CiscoAnyConnectVPNEditor_None);
            cbWindowConfirmationConnectAnyway.SelectedIndex = 0;

            // The indices here drive SetControlStates and SaveFromControls: 0 (None) and 4
            // (Custom) hide and discard the device number, while 1 to 3 keep it.
            cbSecondPassword.Items.Clear();
            cbSecondPassword.Items.Add(Resources.CiscoAnyConnectVPNEditor_None);
            cbSecondPassword.Items.Add(Resources.CiscoAnyConnectVPNEditor_Push);
            cbSecondPassword.Items.Add(Resources.CiscoAnyConnectVPNEditor_SMS);
            cbSecondPassword.Items.Add(Resources.CiscoAnyConnectVPNEditor_Phone);
            cbSecondPassword.Items.Add(Resources.CiscoAnyConnectVPNEditor_Custom);
            cbSecondPassword.SelectedIndex = 0;
        }

        /// <summary>
        /// Default name for the entry
        /// </summary>
        public string DefaultName
        {
            // Returns the host text, which may be empty until CanSaveFromControls has passed.
            get { return txtHost.Text; }
        }

        /// <summary>
        /// If true, the Credential Repository is used for the VPN authentication
        /// </summary>
        public bool UseCredentialRepository
        {
            // When true, SetControlStates disables the user name, password and domain controls,
            // and SaveFromControls stores them as empty strings. LoadInControls still fills them
            // from the XML.
            get;
            set;
        }

        /// <summary>
        /// Called when the user hits the "OK" button, and will determine if the data in input should be saved.
        /// A popup should be displayed to tell the user why the entry can't be saved
        /// </summary>
        public bool CanSaveFromControls()
        {
            // The host is the only required field. A host made only of spaces is not empty, so it
            // passes.
            if (string.IsNullOrEmpty(txtHost.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgHostIsRequired);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Initializes the controls with the connection reconnect
        /// </summary>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            // Each NumericUpDown.Value setter below throws ArgumentOutOfRangeException for a value
            // outside its Minimum and Maximum. For example, a stored WaitPriorCredential of 0
            // fails because that control's minimum is 1. SelectedIndex setters throw the same way
            // for an index past the item count.
            CiscoAnyConnectVPNConfiguration config = CiscoAnyConnectVPNConfiguration.FromXml(xml);

            txtHost.Text = config.Host;
            numWaitDelay.Value = config.WaitDelay;
            
            numWaitPriorCredential.Value = config.WaitPriorCredential;

            txtUserName.Text = config.UserName;
            txtPassword.Password = config.Password;

            
            txtDomain.Text = config.Domain;
            chkConnectAnywayConfirmation.Checked = config.ConnectAnywayConfirmation;

            // When ConnectAnywayBeforeAuthentication is false, the stored mode is ignored and
            // index 1 (after authentication) is selected. When it is true, the mode's numeric
            // value selects the item directly.
            cbConnectAnywayMode.SelectedIndex = config.ConnectAnywayBeforeAuthentication ? (int)config.ConnectAnywayAuthenticationMode : 1;
            cbWindowConfirmationConnectAnyway.SelectedIndex = (int)config.ConnectAnywayAuthenticationWindow;
            cbSecondPassword.SelectedIndex = (int)config.SecondPasswordMode;
            numSecondPasswordModeDeviceNumber.Value = config.SecondPasswordDeviceNumber;
            numAfterSecondPasswordWaitTime.Value = config.AfterSecondPasswordWaitTime;
            chkKillVpnCliExeBeforeOpen.Checked = config.KillVpnCliProcess;
            chkKillVpnUiExeBeforeOpen.Checked = config.KillVpnUiProcess;
            chkLegacyKillMethod.Checked = config.LegacyKillMethod;
            chkDigitalCertificateAnswer.Checked = config.DigitalCertificateAnswer;
            // Stored true selects index 0 (Yes); false selects index 1 (No).
            cbDigitalCertificateAnswer.SelectedIndex = config.DigitalCertificateAnswerYes ? 0 : 1;
            cbSecondPrompt.SelectedIndex = (int)config.CertificateSecondPromptMode;
            chkSpecifyGroupNumber.Checked = config.SpecifyGroupNumber;
            numGroupNumber.Value = config.GroupNumber;
            chkSendPin.Checked = config.SendPin;
            txtPin.Password = config.Pin;
            numAfterPinDelay.Value = config.AfterPinWaitTime;

            // Setting Checked or SelectedIndex above may already have fired the handlers, but this
            // final call also covers unchanged values and chkSendPin. That checkbox listens to
            // Click, which a programmatic Checked change does not raise.
            SetControlStates();
        }

        public void RefreshVPNList()
        {
            // do nothing
        }

        /// <summary>
        /// Called when the user hits the "OK" button, and will retrieved the user input from the controls
        /// </summary>
        public string SaveFromControls()
        {
            // Starts from a fresh configuration, so any setting without a control here keeps the
            // class's defaults.
            CiscoAnyConnectVPNConfiguration config = new CiscoAnyConnectVPNConfiguration();
            config.Host = txtHost.Text;
            // The decimal-to-int casts cannot overflow, because each control's Maximum is at most
            // 999999.
            config.WaitDelay = (int)numWaitDelay.Value;
            config.WaitPriorCredential = (int)numWaitPriorCredential.Value;
            config.ConnectAnywayConfirmation = chkConnectAnywayConfirmation.Checked;
            config.KillVpnCliProcess = chkKillVpnCliExeBeforeOpen.Checked;
            config.KillVpnUiProcess = chkKillVpnUiExeBeforeOpen.Checked;
            config.LegacyKillMethod = chkLegacyKillMethod.Checked;

            
            // With the credential repository in use, the typed credentials are discarded rather
            // than saved alongside the repository.
            if (!this.UseCredentialRepository)
            {
                config.UserName = txtUserName.Text;
                config.Password = txtPassword.Password;
                config.Domain = txtDomain.Text;
            }
            else
            {
                config.UserName = string.Empty;
                config.Password = string.Empty;
                config.Domain = string.Empty;
            }
            config.DigitalCertificateAnswer = chkDigitalCertificateAnswer.Checked;
            // Only index 0 counts as yes, so any other selection is saved as no.
            config.DigitalCertificateAnswerYes = cbDigitalCertificateAnswer.SelectedIndex == 0;
            config.CertificateSecondPromptMode = (CiscoAnyConnectVPNConfiguration.CiscoAnyConnectCertificateSecondPromptMode)cbSecondPrompt.SelectedIndex;
            config.ConnectAnywayAuthenticationMode = (CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode)cbConnectAnywayMode.SelectedIndex;
            config.ConnectAnywayAuthenticationWindow = (CiscoAnyConnectVPNConfiguration.CiscoAnyConnectConnectAnywayAuthenticationMode)cbWindowConfirmationConnectAnyway.SelectedIndex;
            config.SecondPasswordMode = (CiscoAnyConnectVPNConfiguration.CiscoAnyConnectSecondPasswordMode)cbSecondPassword.SelectedIndex;
            // The device number is kept only for the second password modes that SetControlStates
            // shows its box for; for index 0 or 4 it is saved as 0.
            config.SecondPasswordDeviceNumber = cbSecondPassword.SelectedIndex != 0 && cbSecondPassword.SelectedIndex != 4 ? (int)numSecondPasswordModeDeviceNumber.Value : 0;
            config.AfterSecondPasswordWaitTime = (int)numAfterSecondPasswordWaitTime.Value;
            config.SpecifyGroupNumber = chkSpecifyGroupNumber.Checked;
            // An unchecked group number is saved as 0, whatever the box still shows.
            config.GroupNumber = chkSpecifyGroupNumber.Checked ? (int)numGroupNumber.Value : 0;
            config.SendPin = chkSendPin.Checked;
            // The PIN is saved even when Send PIN is unchecked; only its controls are disabled.
            config.Pin = txtPin.Password;
            config.AfterPinWaitTime = (int)numAfterPinDelay.Value; 

            return config.ToXml();
        }

        public void SetControlStates()
        {
            // Leaves the controls filled but not editable while the credential repository is used.
            txtUserName.Enabled = !this.UseCredentialRepository;
            txtPassword.Enabled = !this.UseCredentialRepository;
            txtDomain.Enabled = !this.UseCredentialRepository;
            butPassword.Enabled = !this.UseCredentialRepository;
            // Visibility depends only on PasswordTextBox.AllowRevealPassword, while Enabled
            // depends only on UseCredentialRepository.
            butPassword.Visible = PasswordTextBox.AllowRevealPassword;


            bool connectAnywayActivated = chkConnectAnywayConfirmation.Checked;
            bool digitalCertificateActivated = chkDigitalCertificateAnswer.Checked;

            
            cbConnectAnywayMode.Enabled = connectAnywayActivated;
            // Both combo boxes follow the "Connect anyway" checkbox, because
            // cbConnectAnywayMode.Enabled was set from the same flag on the line above.
            cbWindowConfirmationConnectAnyway.Enabled = connectAnywayActivated && cbConnectAnywayMode.Enabled;

            cbDigitalCertificateAnswer.Enabled = digitalCertificateActivated;
            numGroupNumber.Enabled = chkSpecifyGroupNumber.Checked;
            // The second certificate prompt needs both a group number and a digital certificate
            // answer, as the note on the Advanced tab tells the user.
            cbSecondPrompt.Enabled = chkSpecifyGroupNumber.Checked && digitalCertificateActivated;
            numAfterPinDelay.Enabled = chkSendPin.Checked;
            txtPin.Enabled = chkSendPin.Checked;
            // Shown only for indices 1 to 3; SaveFromControls applies the same test when it stores
            // the number.
            numSecondPasswordModeDeviceNumber.Visible = cbSecondPassword.SelectedIndex != 0 && cbSecondPassword.SelectedIndex != 4;
            lblDeviceNumber.Visible = cbSecondPassword.SelectedIndex != 0 && cbSecondPassword.SelectedIndex != 4;
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            RevealClick(txtPassword, butPassword);
        }

        private void cbSecondPassword_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void chkConnectAnywayConfirmation_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void chkDigitalCertificateAnswer_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Click fires only on user interaction, so LoadInControls calls SetControlStates itself
        /// after setting chkSendPin.Checked.
        /// </summary>
        private void chkSendPin_Click(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void chkSpecifyGroupNumber_CheckedChanged(object sender, System.EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// After toggling, the image reflects the new state: a lock while the text is revealed, and
        /// the view icon while it is masked.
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
    }
}
