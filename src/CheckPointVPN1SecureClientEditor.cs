/*
 * Edits the settings of a Check Point VPN-1 SecureClient connection in a WinForms user control.
 * LoadInControls parses an XML configuration into the text boxes, check box and wait-delay field,
 * and SaveFromControls builds a new configuration from those same controls and returns it as XML.
 * CanSaveFromControls checks that a profile name is set before a save. SetControlStates applies
 * the credential-repository and reveal-password settings to the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;



namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	[ToolboxItem(false)]
	public partial class CheckPointVPN1SecureClientEditor : UserControl, IVPNEditorUserControl3
	{
		private SessionAddOnEditMode mode;

		public CheckPointVPN1SecureClientEditor()
		{
			InitializeComponent();
			// Both reveal buttons start with the "ViewSmall" image because both password boxes
			// start hidden; RevealClick keeps this pairing in step.
			imLogo.Image = Resources.CheckPointVPN1SecureClientLarge;
			butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
			butCertificatePassword.Image = AddOnServices.GetResourceImage("ViewSmall");
		}

		public string DefaultName
		{
			get { return txtProfileName.Text; }
		}

		public bool UseCredentialRepository { get; set; }

		public bool CanSaveFromControls()
		{
			// The profile name is required when creating and when editing.
			if (string.IsNullOrEmpty(txtProfileName.Text))
			{
				AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
				return false;
			}
			return true;
		}

		public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
		{
			// Store the mode before loading.
			mode = sessionMode;
			var configuration = CheckPointVPN1SecureClientConfiguration.FromXml(xml);

			txtProfileName.Text = configuration.ProfileName;
			txtUserName.Text = configuration.UserName;
			txtPassword.Password = configuration.Password;
			txtCertificatePath.Text = configuration.CertificatePath;
			txtCertificatePassword.Password = configuration.CertificatePassword;
			chkDisplayDisconnectProgress.Checked = configuration.DisplayDisconnectProgress;
			// The designer sets no Minimum or Maximum, so the NumericUpDown keeps its default
			// range of 0 to 100 and throws for a stored value outside it.
			numWaitDelay.Value = configuration.WaitDelay;
		}

        public void RefreshVPNList()
        {
        }

		public string SaveFromControls()
		{
			var configuration = new CheckPointVPN1SecureClientConfiguration
						{
				            ProfileName = txtProfileName.Text,
				            UserName = txtUserName.Text,
				            Password = txtPassword.Password,
				            CertificatePath = txtCertificatePath.Text,
				            CertificatePassword = txtCertificatePassword.Password,
				            DisplayDisconnectProgress = chkDisplayDisconnectProgress.Checked,
				            WaitDelay = (int)numWaitDelay.Value,
			            };

			return configuration.ToXml();
		}


		public void SetControlStates()
		{
			// When the credential repository supplies the login, only user name and password are
			// locked; the certificate fields stay editable.
			txtUserName.Enabled = !UseCredentialRepository;
			txtPassword.Enabled = !UseCredentialRepository;
			butPassword.Visible = PasswordTextBox.AllowRevealPassword;
			butCertificatePassword.Visible = PasswordTextBox.AllowRevealPassword;
		}

		private void RevealClick(PasswordTextBox textBox, Button button)
		{
			textBox.Toggle();

			// Toggle runs first, so this tests the new state: once revealed, the button shows
			// "LockSmall" to offer hiding again.
			if (textBox.IsRevealed)
			{
				button.Image = AddOnServices.GetResourceImage("LockSmall");
			}
			else
			{
				button.Image = AddOnServices.GetResourceImage("ViewSmall");
			}
		}

		private void butCertificatePassword_Click(object sender, EventArgs e)
		{
			RevealClick(txtCertificatePassword, butCertificatePassword);
		}

		private void butPassword_Click(object sender, EventArgs e)
		{
			RevealClick(txtPassword, butPassword);
		}

		private void butCertificatePath_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(txtCertificatePath.Text))
			{
				// For "C:\certs\a.pfx" the dialog opens in "C:\certs".
				openFileDialog.InitialDirectory = Path.GetDirectoryName(txtCertificatePath.Text);
			}
			else
			{
				openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}

			var res = openFileDialog.ShowDialog();

			// On Cancel the existing path stays unchanged.
			if (res == DialogResult.OK)
			{

				txtCertificatePath.Text = openFileDialog.FileName;
			}
		}
	}
}
