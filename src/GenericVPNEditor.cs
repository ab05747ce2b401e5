/*
 * Windows Forms editor that moves a generic VPN configuration between its XML form and the
 * controls laid out in InitializeComponent. LoadInControls parses XML into the fields and
 * SaveFromControls rebuilds XML from them, while CanSaveFromControls checks the host and the
 * executable before a save. UseCredentialRepository is shared state read by SetControlStates,
 * which turns the credentials group off. The password button toggles whether the password is shown
 * and swaps its own icon to match.
 */
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    [ToolboxItem(false)]
    public partial class GenericVPNEditor : UserControl, IVPNEditorUserControl3
    {
        public GenericVPNEditor()
        {
            // The controls must exist before images are assigned to them, so this call comes
            // first.
            InitializeComponent();
            imVPNDetails.Image = AddOnServices.GetResourceImage("RibbonVPNLarge");
            imCredentials.Image = AddOnServices.GetResourceImage("RibbonCredentialsLarge");
            butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
        }


        public string DefaultName
        {
            // The entry's default name is whatever host is typed, and it stays empty until one is
            // entered.
            get { return txtHost.Text; }
        }

        public bool UseCredentialRepository { get; set; }

        public bool CanSaveFromControls()
        {
            // The checks run in order and stop at the first failure, so only one message shows;
            // for example, an empty host and an empty executable report only the missing host.
            if (string.IsNullOrEmpty(txtHost.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgServerIsRequired);
                return false;
            }
            else if (string.IsNullOrEmpty(txtExecutableFileName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgVPNProgramFileNameIsRequired);
                return false;
            }
            else if (!Daldevel.Utils.FileUtils.Exists(AddOnServices.ExpandVariables(txtExecutableFileName.Text)))
            {
                // The path is tested after variable expansion, so an entry holding a variable
                // passes if its expanded path exists; the raw text is still what gets saved.
                AddOnServices.ShowValidationMessage(Resources.MsgUnableToFindGenericVPN);
                return false;
            }
            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(xml);
            txtDomain.Text = configuration.Domain;
            txtUserName.Text = configuration.UserName;
            txtPassword.Password = configuration.Password;
            txtOpenArguments.Text = configuration.OpenArguments;
            txtCloseArguments.Text = configuration.CloseArguments;
            txtExecutableFileName.Text = configuration.ExecutableFileName;
            txtHost.Text = configuration.Name;
            // The control's range here is 0 to 1000, and setting Value outside that range throws,
            // so a stored interval above 1000 makes the load fail.
            numWaitInterval.Value = configuration.WaitInterval;
            // This runs last so the credentials group reflects UseCredentialRepository, which
            // therefore has to be set before loading.
            SetControlStates();
        }

        public void RefreshVPNList()
        {
        }

        public string SaveFromControls()
        {
            GenericVPNConfiguration configuration = new GenericVPNConfiguration();
            configuration.Domain = txtDomain.Text;
            configuration.UserName = txtUserName.Text;
            configuration.Password = txtPassword.Password;
            configuration.OpenArguments = txtOpenArguments.Text;
            configuration.CloseArguments = txtCloseArguments.Text;
            configuration.ExecutableFileName = txtExecutableFileName.Text;
            configuration.Name = txtHost.Text;
            // The decimal is cast to int for storage; the control shows no decimal places, so the
            // value is already whole.
            configuration.WaitInterval = (int)numWaitInterval.Value;
            return configuration.ToXml();
        }

        public void SetControlStates()
        {
            gbCredentials.Enabled = !UseCredentialRepository;
        }

        private void RevealClick(PasswordTextBox textBox, Button button)
        {
            // Toggle runs before the check so the icon matches the new state: the lock icon while
            // the password is visible, the view icon while it is hidden.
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

        private void butApplication_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtExecutableFileName.Text))
            {
                // The dialog opens in the folder of the current entry if there is one, otherwise
                // in the user's Personal folder.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(txtExecutableFileName.Text);
            }
            else
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            DialogResult dlgResult = openFileDialog.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                // Only an OK result overwrites the path; cancelling leaves the text as it was.
                txtExecutableFileName.Text = openFileDialog.FileName;
            }
        }

        private void butPassword_Click(object sender, EventArgs e)
        {
            RevealClick(txtPassword, butPassword);
        }
    }
}
