/*
 * Backs the FortiClient VPN add-on's settings editor, which has two modes picked by radio button:
 * a FortiClient tunnel chosen from cbTunnel, or a FortiSSL connection given either as a named
 * session or, when the session-setting entry is selected, as a host and port. RefreshVPNList fills
 * both combo boxes with registry subkey names through GetKeyNames. LoadInControls copies an XML
 * configuration into the controls, and SetControlStates enables or disables controls to match the
 * mode. It runs from the radio buttons, the session combo and the taskkill checkbox.
 * CanSaveFromControls validates the input and SaveFromControls writes it back to XML. Both read
 * txtHost.Enabled, which only SetControlStates assigns, to decide between host and session name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel;
using Microsoft.Win32;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace RemoteDesktopManager.AddOn.VPNAddOn

{
    /// <summary>
    /// Add-on editor class for the FortiClient VPN.
    /// </summary>
    [ToolboxItem(false)]
    public partial class FortiClientEditor : UserControl, IVPNEditorUserControl3
    {
        public FortiClientEditor()
        {
            // The designer controls must exist before their images are assigned below.
            InitializeComponent();

            this.imLogo.Image = Resources.FortiClientLarge;
            this.butPassword.Image = AddOnServices.GetResourceImage("ViewSmall");
        }

        /// <summary>
        /// For FortiSSL this returns the session combo text, which is the session-setting entry's
        /// own text when a host is used instead of a named session.
        /// </summary>
        public string DefaultName
        {
            get
            {
                if (this.rbFortiClient.Checked)
                {
                    return this.cbTunnel.Text;
                }
                else
                {
                    return this.cbSessionName.Text;
                }
            }
        }

        public bool UseCredentialRepository { get; set; }

        /// <summary>
        /// Returns the subkey names of subKey, or null when registryKey is null, the subkey is
        /// missing or any registry call throws. A key that exists with no subkeys gives an empty
        /// array. The opened subkey is closed in the finally block on every path.
        /// </summary>
        public static string[] GetKeyNames(RegistryKey registryKey, string subKey)
        {
            if (registryKey == null)
            {
                return null;
            }

            RegistryKey rk = null;

            try
            {
                rk = registryKey.OpenSubKey(subKey);

                if (rk == null)
                {
                    return null;
                }

                return rk.GetSubKeyNames();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// Checks run in order, and only the first failure shows its message. The host is required
        /// only when txtHost is enabled, which means the session-setting entry is selected.
        /// </summary>
        public bool CanSaveFromControls()
        {
            // These checks run in every edit mode.
            if (this.rbFortiClient.Checked && string.IsNullOrEmpty(this.cbTunnel.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.TunnelRequired);
                return false;
            }
            else if (this.rbFortiSSL.Checked && string.IsNullOrEmpty(this.cbSessionName.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgSessionNameRequired);
                return false;
            }
            else if (this.rbFortiSSL.Checked && this.txtHost.Enabled && string.IsNullOrEmpty(this.txtHost.Text))
            {
                AddOnServices.ShowValidationMessage(Resources.MsgTheHostIsRequired);
                return false;
            }
            else
            {
                return true;
            }
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            // Stored for the editor's session edit mode.
            this.mode = sessionMode;
            FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(xml);

            this.cbTunnel.Text = configuration.Tunnel;

            // A stored session name wins. Without one, the combo shows the session-setting entry
            // and the host and port are loaded instead.
            if (!string.IsNullOrEmpty(configuration.SessionName))
            {
                this.cbSessionName.Text = configuration.SessionName;
            }
            else
            {
                this.cbSessionName.Text = Resources.Session_setting;
                this.txtHost.Text = configuration.Host;
                // HostPort must fall within numHostPort's range of 0 to 99999, or the
                // NumericUpDown assignment throws.
                this.numHostPort.Value = configuration.HostPort;
            }

            this.txtUserName.Text = configuration.UserName;
            this.txtPassword.Password = configuration.Password;
            this.rbFortiClient.Checked = !string.IsNullOrEmpty(configuration.Tunnel);
            // Both radio buttons sit in the same container and uncheck each other. When the
            // configuration has both a tunnel and a session or host, this later assignment wins
            // and FortiSSL ends up checked.
            this.rbFortiSSL.Checked = !string.IsNullOrEmpty(configuration.SessionName) || !string.IsNullOrEmpty(configuration.Host);
            this.cbTunnel.Enabled = this.rbFortiClient.Checked;
            this.cbSessionName.Enabled = this.rbFortiSSL.Checked;
            this.txtAdditionalParameter.Text = configuration.AdditionalParameter;
            this.chkShowCommand.Checked = configuration.ShowCommand;
            // WaitDelay must fit numWaitDelay's default range of 0 to 100.
            this.numWaitDelay.Value = configuration.WaitDelay;
            this.chkLegacyDisconnect.Checked = configuration.LegacyDisconnect;
            this.chkUseTaskKillToDisconnect.Checked = configuration.UseTaskKillToClose;
            this.chkOpenAsHidden.Checked = configuration.OpenAsHidden;
            this.chkIgnoreServerCertificateWarning.Checked = configuration.IgnoreCertificateWarning;
        }
        /// <summary>
        /// RefreshSessionNames reselects index 0, so any session choice made before this call is
        /// replaced by the session-setting entry.
        /// </summary>
        public void RefreshVPNList()
        {
            this.RefreshSessionNames();
            this.RefreshTunnels();

        }
        public string SaveFromControls()
        {
            var configuration = new FortiClientConfiguration();

            if (this.rbFortiClient.Checked)
            {
                configuration.Tunnel = this.cbTunnel.Text;
                // Clears the other mode's combo text as a side effect, so the on-screen state
                // matches what gets saved.
                this.cbSessionName.Text = string.Empty;
            }
            if (this.rbFortiSSL.Checked)
            {
                this.cbTunnel.Text = string.Empty;

                // txtHost is enabled only for the session-setting entry. In that case host and
                // port are saved and SessionName stays unset, and otherwise only the session name
                // is saved.
                if (this.txtHost.Enabled)
                {
                    configuration.Host = this.txtHost.Text;
                    configuration.HostPort = (int)this.numHostPort.Value;
                }
                else
                {
                    configuration.SessionName = this.cbSessionName.Text;
                }
            }

            // Disabled credential fields, when UseCredentialRepository is set, are saved as empty
            // strings.
            configuration.UserName = this.txtUserName.Enabled ? this.txtUserName.Text : string.Empty;
            configuration.Password = this.txtPassword.Enabled ? this.txtPassword.Password : string.Empty;
            configuration.AdditionalParameter = this.txtAdditionalParameter.Text;
            configuration.ShowCommand = this.chkShowCommand.Checked;
            configuration.WaitDelay = (int)this.numWaitDelay.Value;
            // Taskkill overrides legacy disconnect. For example, with both boxes checked,
            // LegacyDisconnect saves false and UseTaskKillToClose saves true.
            configuration.LegacyDisconnect = this.chkLegacyDisconnect.Checked && !this.chkUseTaskKillToDisconnect.Checked;
            configuration.UseTaskKillToClose = this.chkUseTaskKillToDisconnect.Checked;
            configuration.OpenAsHidden = this.chkOpenAsHidden.Checked;
            configuration.IgnoreCertificateWarning = this.chkIgnoreServerCertificateWarning.Checked;

            return configuration.ToXml();
        }

        public void SetControlStates()
        {
            cbTunnel.Enabled = rbFortiClient.Checked;
            cbSessionName.Enabled = rbFortiSSL.Checked;
            // Example: with FortiSSL checked and the session-setting entry selected, host and port
            // become editable. Picking any named session disables them.
            txtHost.Enabled = cbSessionName.Enabled && cbSessionName.Text == Resources.Session_setting;
            numHostPort.Enabled = txtHost.Enabled;
            txtUserName.Enabled = !UseCredentialRepository;
            txtPassword.Enabled = !UseCredentialRepository;
            butPassword.Enabled = txtPassword.Enabled;
            // Visibility follows the static PasswordTextBox.AllowRevealPassword, not this editor's
            // state.
            butPassword.Visible = PasswordTextBox.AllowRevealPassword;
            chkLegacyDisconnect.Enabled = !chkUseTaskKillToDisconnect.Checked;
        }

        private SessionAddOnEditMode mode;

        private void butPassword_Click(object sender, EventArgs e)
        {
            this.RevealClick(this.txtPassword, this.butPassword);
        }

        private void RefreshTunnels()
        {
            this.cbTunnel.Items.Clear();

            // IPSec tunnel names are preferred. The SSL VPN tunnel key is read only when the IPSec
            // list is null or empty.
            string[] names = FortiClientEditor.GetKeyNames(Registry.LocalMachine, @"SOFTWARE\Fortinet\FortiClient\IPSec\Tunnels");

            if (names == null || !names.Any())
            {
                names = FortiClientEditor.GetKeyNames(Registry.LocalMachine, @"SOFTWARE\Fortinet\FortiClient\Sslvpn\Tunnels");
            }

            if (names != null && names.Length > 0)
            {
                this.cbTunnel.Items.AddRange(names);
            }
        }

        private void RefreshSessionNames()
        {
            this.cbSessionName.Items.Clear();
            // The session-setting entry always sits at index 0, ahead of registry names.
            this.cbSessionName.Items.Add(Resources.Session_setting);

            // Current-user names are added before local-machine names, and a name present in both
            // hives appears twice.
            string[] names = FortiClientEditor.GetKeyNames(Registry.CurrentUser, @"SOFTWARE\Fortinet\SslvpnClient\Tunnels");

            if (names != null && names.Length > 0)
            {
                this.cbSessionName.Items.AddRange(names);
            }

            names = FortiClientEditor.GetKeyNames(Registry.LocalMachine, @"SOFTWARE\Fortinet\SslvpnClient\Tunnels");

            if (names != null && names.Length > 0)
            {
                this.cbSessionName.Items.AddRange(names);
            }

            // Setting the index raises SelectedIndexChanged, which reruns SetControlStates and
            // enables host and port when FortiSSL is checked.
            this.cbSessionName.SelectedIndex = 0;
        }

        private void RevealClick(PasswordTextBox textBox, Button button)
        {
            // The button shows the lock image while the password is revealed and the view image
            // while it is hidden.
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
        /// Event-handler adapter shared by the radio buttons, the session combo and the taskkill
        /// checkbox.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }
    }
}
