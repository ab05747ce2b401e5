/*
 * Edits the connection settings in a user control. LoadInControls fills the fields from XML,
 * CanSaveFromControls validates them, and SaveFromControls builds a fresh configuration and
 * returns its XML. SetControlStates disables the credential fields when the credential repository
 * is in use. It shows the reveal button only when revealing passwords is allowed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    [ToolboxItem(false)]
    public partial class FECSecureIPSecEditor : UserControl, IVPNEditorUserControl3
    {
        public FECSecureIPSecEditor() : base()
        {
            InitializeComponent();
            imLogo.Image = Resources.FECSecureIPSecLarge;
			butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        public string DefaultName { get { return txtProfileName.Text; } }

        public bool UseCredentialRepository { get; set; }

        private SessionAddOnEditMode mode;

        /// <summary>
        /// A profile name is required in every mode, and user name and password must be
        /// either both filled or both empty.
        /// </summary>
        public bool CanSaveFromControls()
        {
            if (string.IsNullOrEmpty(txtProfileName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }

            // The check fails when exactly one field is filled: user "a" with an empty password
            // makes both halves true and is rejected, while both empty or both filled pass.
            if ((string.IsNullOrEmpty(txtUserName.Text) || string.IsNullOrEmpty(txtPassword.Password)) && (!string.IsNullOrEmpty(txtUserName.Text) || !string.IsNullOrEmpty(txtPassword.Password)))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgUsernamePasswordMustBeFilled);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The edit mode is kept.
        /// </summary>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            mode = sessionMode;
			FECSecureIPSecConfiguration config = FECSecureIPSecConfiguration.FromXml(xml);
            txtProfileName.Text = config.ProfileName;
            txtUserName.Text = config.UserName;
            txtPassword.Password = config.Password;
			// The designer sets no Minimum or Maximum, so the NumericUpDown default range of 0 to
			// 100 applies, and a stored value outside it throws.
			numWaitDelay.Value = config.WaitDelay;
		}

		public void RefreshVPNList()
        {
        }

        public string SaveFromControls()
        {
            // A new configuration is filled instead of the loaded one, so only the values held by
            // the controls are saved.
            FECSecureIPSecConfiguration config = new FECSecureIPSecConfiguration();
            config.ProfileName = txtProfileName.Text;
            config.UserName = txtUserName.Text;
            config.Password = txtPassword.Password;
            config.WaitDelay = (int)numWaitDelay.Value;
            return config.ToXml();
        }

		public void SetControlStates()
		{
            txtUserName.Enabled = !UseCredentialRepository;
            txtPassword.Enabled = !UseCredentialRepository;
			butPassword.Visible = PasswordTextBox.AllowRevealPassword;
		}

		/// <summary>
		/// The button image follows the new state: LockSmall while the password is shown and
		/// ViewSmall while it is hidden, which matches the image set in the constructor.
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

		private void butPassword_Click(object sender, EventArgs e)
        {
			RevealClick(this.txtPassword, this.butPassword);
        }
    }
}
