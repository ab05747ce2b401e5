/*
 * Connects an external client program to the host's VPN add-on framework. The constructor
 * registers the expected install folder and executable so the host can locate and configure them,
 * and the remaining properties give the add-on's identity and images. Settings arrive as an XML
 * string that every method parses through TunnelierVPNConfiguration. Open turns them into
 * dash-prefixed command-line switches and launches the executable without waiting. The credential
 * methods read or replace a single field and return fresh XML, and closing is left to the user.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class TunnelierVPNAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// Parsed into a Guid by AddOnID on every access; changing it changes the identity the host
        /// sees for this add-on.
        /// </summary>
        public const string ADDON_ID = "{248D553C-2737-4f5e-9C86-70FFB08B98C0}";

        private const string APPLICATION_EXECUTABLE = @"Tunnelier.exe";
        private const string APPLICATION_NAME = @"Bitvise Tunnelier 4.40 (remove only)";
        private const string DEFAULT_PATH = @"C:\Program Files (x86)\Bitvise Tunnelier";

        /// <summary>
        /// Because DEFAULT_PATH is absolute, Path.Combine returns it as is, so the registered
        /// default does not depend on the ProgramFiles folder.
        /// </summary>
        public TunnelierVPNAddOn()
        {
            // Installation Path
            AddOnServices.RegisterInstallationPath(String.Empty, APPLICATION_NAME, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH), new[] { APPLICATION_EXECUTABLE },
                "Bitvise Tunnelier VPN (Tunnelier.exe) Installation Path", "VPN", "http://www.bitvise.com/download-area", Resources.TunnelierVPNSmall, Resources.TunnelierVPNLarge);
        }

        public override string AddOnDescription
        {
            get { return "Bitvise Tunnelier AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // Reports the version of the assembly that contains this class.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return Resources.TunnelierVPNLarge; }
        }

        public override string Name
        {
            get { return "Bitvise Tunnelier"; }
        }

        public override Image SmallImage
        {
            get { return Resources.TunnelierVPNSmall; }
        }

        public override Boolean SupportCredentials
        {
            get { return true; }
        }

        /// <summary>
        /// Closing is not automated: the user is told to close the connection from the tray icon,
        /// and false reports that nothing was closed.
        /// </summary>
        public override Boolean Close(String vpnName, String parameters)
        {
            AddOnServices.ShowMessage(Resources.UseTrayiconToCloseThisVPN);

            return false;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new TunnelierVPNEditor();
        }

        public override VPNOpenResult Open(String parameters)
        {
            // Returns null, rather than a failed result, when the host cannot confirm an
            // installation path.
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return null;
            }

            TunnelierVPNConfiguration tunnelierVPNConfiguration = TunnelierVPNConfiguration.FromXml(parameters);

            // Every switch below gets the "-" prefix.
            var processArgumentBuilder = new ProcessArgumentBuilder("-");

            processArgumentBuilder.AddSwitchAndPathValue("profile=", tunnelierVPNConfiguration.Profile);

            if (!String.IsNullOrEmpty(tunnelierVPNConfiguration.Host))
            {
                processArgumentBuilder.AddSwitchAndValue("Host=", tunnelierVPNConfiguration.Host);
            }

            // Port 0 is the configuration default, so only a positive port is passed and otherwise
            // the client keeps its own.
            if (tunnelierVPNConfiguration.Port > 0)
            {
                processArgumentBuilder.AddSwitchAndValue("Port=", tunnelierVPNConfiguration.Port.ToString());
            }

            if (!String.IsNullOrEmpty(tunnelierVPNConfiguration.User))
            {
                processArgumentBuilder.AddSwitchAndValue("User=", tunnelierVPNConfiguration.User);
            }

            if (!String.IsNullOrEmpty(tunnelierVPNConfiguration.Password))
            {
                // The Password getter decrypts SafePassword, so the decrypted value is what gets
                // passed.
                processArgumentBuilder.AddSwitchAndValue("Password=", tunnelierVPNConfiguration.Password);
            }

            if (tunnelierVPNConfiguration.ExitOnLogout)
            {
                // These two are bare flags with no value.
                processArgumentBuilder.AddSwitch("ExitOnLogout");
            }

            if (tunnelierVPNConfiguration.LoginOnStartup)
            {
                processArgumentBuilder.AddSwitch("LoginOnStartup");
            }

            String installationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            // Appends the executable name, e.g. "D:\Tools" becomes "D:\Tools\Tunnelier.exe".
            installationPath = Path.Combine(installationPath, APPLICATION_EXECUTABLE);

            if (!File.Exists(installationPath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindTunnelierVPN);
                return null;
            }

            // The Replace collapses every "= " to "=", e.g. "-Port= 22" becomes "-Port=22". The
            // process is not awaited; ?.Dispose releases only this handle, leaves the program
            // running, and skips the call when Process.Start returns null.
            Process.Start(installationPath, processArgumentBuilder.ToString().Replace("= ", "="))?.Dispose();
            // Lets pending window messages run so the host UI repaints after the launch.
            Application.DoEvents();
            // Success is reported as soon as the launch call returns, without checking that a
            // connection came up.
            return new VPNOpenResult(true, tunnelierVPNConfiguration.Profile);
        }

        /// <summary>
        /// Parses the settings and returns one field; null or empty parameters yield the default
        /// empty string.
        /// </summary>
        public override String GetPassword(String parameters)
        {
            TunnelierVPNConfiguration tunnelierVPNConfiguration = TunnelierVPNConfiguration.FromXml(parameters);
            return tunnelierVPNConfiguration.Password;
        }

        public override String GetUserName(String parameters)
        {
            TunnelierVPNConfiguration tunnelierVPNConfiguration = TunnelierVPNConfiguration.FromXml(parameters);
            return tunnelierVPNConfiguration.User;
        }

        /// <summary>
        /// The parameters string is not modified; the caller must keep the returned XML, in which
        /// the new password is stored encrypted.
        /// </summary>
        public override String SetPassword(String parameters, String password)
        {
            TunnelierVPNConfiguration tunnelierVPNConfiguration = TunnelierVPNConfiguration.FromXml(parameters);
            tunnelierVPNConfiguration.Password = password;
            return tunnelierVPNConfiguration.ToXml();
        }

        public override String SetUserName(String parameters, String userName)
        {
            TunnelierVPNConfiguration tunnelierVPNConfiguration = TunnelierVPNConfiguration.FromXml(parameters);
            tunnelierVPNConfiguration.User = userName;
            return tunnelierVPNConfiguration.ToXml();
        }
    }
}
