/*
 * Edits one VPN entry's settings in the user control returned by the add-on's CreateEditor.
 * LoadInControls turns stored XML into a configuration and copies its fields into the controls.
 * SaveFromControls does the reverse with a fresh configuration and returns its XML.
 * CanSaveFromControls checks for a profile name. Each password box has a button that toggles
 * between masked and revealed text and swaps its icon to match.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using System.IO;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    [ToolboxItem(false)]
    public partial class ATTNetClientEditor : UserControl, IVPNEditorUserControl2
    {
        #region Fields

        private SessionAddOnEditMode mode;

        #endregion

        #region Constructors

        public ATTNetClientEditor()
        {
            InitializeComponent();

            imLogo.Image = Resources.ATTNetClientLarge;
            butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
            // Both buttons start with the ViewSmall icon, which matches the masked state that
            // RevealClick toggles away from.
            butVPNPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        #endregion

        #region IVPNEditorUserControl Implementation

        public string DefaultName
        {
            get
            {
                // The name offered as the entry's default is the profile name as typed.
                return this.txtProfileName.Text;
            }
        }

        /// <summary>
        /// A profile name is demanded in every mode, so no entry is saved without one.
        /// </summary>
        public bool CanSaveFromControls()
        {
            if (string.IsNullOrEmpty(txtProfileName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.TheProfileNameIsRequired);
                return false;
            }

            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            mode = sessionMode;

            // Empty xml yields the default configuration, so a new entry shows empty fields and a
            // delay of 15.
            ATTNetClientConfiguration configuration = ATTNetClientConfiguration.FromXml(xml);
            this.txtProfileName.Text = configuration.ProfileName;
            this.txtPassword.Password = configuration.Password;
            this.txtVPNPassword.Password = configuration.VPNPassword;
            // The wait-delay box is hidden but still holds the value, so SaveFromControls writes
            // it back. The box keeps NumericUpDown's default range of 0 to 100, and assigning a
            // stored value outside that range throws.
            numWaitDelay.Value = configuration.WaitDelay;
            txtAdditionalParameter.Text = configuration.AdditionalParameter;
        }

        public void RefreshVPNList()
        {
        }

        public string SaveFromControls()
        {
            // Assigning Password and VPNPassword encrypts them at once through the configuration's
            // setters.
            ATTNetClientConfiguration configuration = new ATTNetClientConfiguration();
            configuration.ProfileName = txtProfileName.Text;
            configuration.Password = txtPassword.Password;
            configuration.VPNPassword = txtVPNPassword.Password;
            // DecimalPlaces is left at 0, so the cast to int drops no fraction.
            configuration.WaitDelay = (int)numWaitDelay.Value;
            configuration.AdditionalParameter = txtAdditionalParameter.Text;

            return configuration.ToXml();
        }

        public void SetControlStates()
        {
            // A single static flag decides whether both reveal buttons are shown.
            butPassword.Visible = PasswordTextBox.AllowRevealPassword;
            butVPNPassword.Visible = PasswordTextBox.AllowRevealPassword;
        }

        #endregion

        #region Event Handlers

        private void RevealClick(PasswordTextBox textBox, Button button)
        {
            // Toggle runs before IsRevealed is read, so the icon reflects the new state: LockSmall
            // while the text is shown, ViewSmall while it is masked.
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

        private void butVPNPassword_Click(object sender, EventArgs e)
        {
            RevealClick(this.txtVPNPassword, this.butVPNPassword);
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            RevealClick(this.txtPassword, this.butPassword);
        }

        #endregion
    }
}
