/*
 * Starts and signs out of a Juniper Junos Pulse VPN by running pulselauncher.exe with switches
 * built from a JuniperJunosPulseConfiguration. The constructor registers where the launcher is
 * expected. Open and Close each confirm that this path is configured, parse the XML parameters,
 * build the switches, and start the process only if the executable is found there. Open returns
 * null on failure and a result carrying the host on success; Close returns false or true.
 * SetPassword and SetUserName change one field by parsing and reserializing the XML.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Daldevel.RemoteDesktopManager.AddOn;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class JuniperJunosPulseAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// JuniperJunosPulseConfiguration also passes this value as the key argument to Encrypt and
        /// Decrypt for its secret fields, which ties stored settings to it.
        /// </summary>
        public const string ADDON_ID = "{7184B2EE-FD6F-436B-82B6-2438DD1DCDE0}";
        private const string APPLICATION_EXECUTABLE = "pulselauncher.exe";
        private const string APPLICATION_NAME = "Juniper Junos Pulse VPN";
        private const string DEFAULT_PATH = @"Juniper Networks\Integration";

        public JuniperJunosPulseAddOn()
        {
            // Registers the default folder under Common Program Files and the launcher name it
            // should contain, so the installation path lookups in Open and Close can resolve it.
            AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), DEFAULT_PATH), new[] { APPLICATION_EXECUTABLE }, "Juniper Junos Pulse VPN (pulselauncher.exe) Installation Path", "VPN", "http://www.juniper.net/support/products/pulse/3.0/#sw", Resources.JuniperJunosPulseSmall, Resources.JuniperJunosPulseLarge);
        }

        public override string AddOnDescription
        {
            get { return "Juniper Junos Pulse VPN Add-on"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // Reports the version of the assembly that holds this type.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return Resources.JuniperJunosPulseLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override Image SmallImage
        {
            get { return Resources.JuniperJunosPulseSmall; }
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }

        public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            var configuration = JuniperJunosPulseConfiguration.FromXml(parameters);

            // Signing out needs only the host, so no credentials are passed.
            var builder = new ProcessArgumentBuilder("-");
            builder.AddSwitch("signout");
            builder.AddSwitchAndValue("url", ProcessArgumentBuilder.QuoteString(configuration.Host));

            var path = AddOnServices.GetInstallationPath(APPLICATION_NAME);

            // The configured installation path is a folder, so the launcher name is appended to
            // it.
            path = Path.Combine(path, APPLICATION_EXECUTABLE);

            if (!File.Exists(path))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperJunosPulseVPNExecutable);
                return false;
            }

            // Process.Start can return null when no new process is started, hence the
            // null-conditional call; disposing releases the handle without waiting for the
            // launcher to exit.
            Process.Start(path, builder.ToString())?.Dispose();
            return true;            
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new JuniperJunosPulseEditor();
        }

        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return null;
            }

            var configuration = JuniperJunosPulseConfiguration.FromXml(parameters);

            var builder = new ProcessArgumentBuilder("-");
            // The host is always passed, and each optional switch below is added only when its
            // value is non-empty.
            builder.AddSwitchAndValue("url", ProcessArgumentBuilder.QuoteString(configuration.Host));

            if (!string.IsNullOrEmpty(configuration.UserName))
            {
                builder.AddSwitchAndValue("u", ProcessArgumentBuilder.QuoteString(configuration.UserName));
            }

            if (!string.IsNullOrEmpty(configuration.Password))
            {
                builder.AddSwitchAndValue("p", ProcessArgumentBuilder.QuoteString(configuration.Password));
            }

            if (!string.IsNullOrEmpty(configuration.Realm))
            {
                builder.AddSwitchAndValue("r", ProcessArgumentBuilder.QuoteString(configuration.Realm));
            }

            if (!string.IsNullOrEmpty(configuration.DSID))
            {
                // Realm, DSID and Certificate are read through decrypting properties, so each
                // access decrypts the stored value again.
                builder.AddSwitchAndValue("d", ProcessArgumentBuilder.QuoteString(configuration.DSID));
            }

            if (!string.IsNullOrEmpty(configuration.Certificate))
            {
                builder.AddSwitchAndValue("cert", ProcessArgumentBuilder.QuoteString(configuration.Certificate));
            }

            // The timeout is passed unquoted as a plain number, 45 by default.
            builder.AddSwitchAndValue("t", configuration.Timeout.ToString());

            var path = AddOnServices.GetInstallationPath(APPLICATION_NAME);

            path = Path.Combine(path, APPLICATION_EXECUTABLE);

            if (!File.Exists(path))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperJunosPulseVPNExecutable);
                return null;
            }

            if (configuration.ShowCommandLine)
            {
                // Shows the exact command line, launcher path followed by the switches, before it
                // runs.
                AddOnServices.ShowMessage(path + " " + builder);  
            }
            
            Process.Start(path, builder.ToString())?.Dispose();
            // Lets the UI process pending messages before the optional wait dialog.
            Application.DoEvents();
            
            if (configuration.WaitDelay > 0)
            {
                // WaitDelay is in seconds and is converted to milliseconds; for example, the
                // default 15 becomes 15000, and zero or a negative value skips the wait.
                AddOnServices.ShowWaitVPN(configuration.WaitDelay*1000);
            }

            // Success is reported once the launcher has been started; the outcome of the
            // connection itself is not checked here.
            return new VPNOpenResult(true, configuration.Host);
        }

        public override string SetPassword(string parameters, string password)
        {
            JuniperJunosPulseConfiguration configuration = JuniperJunosPulseConfiguration.FromXml(parameters);
            // The setter encrypts the new password into EncryptedPassword, which is what ToXml
            // writes.
            configuration.Password = password;
            return configuration.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            JuniperJunosPulseConfiguration configuration = JuniperJunosPulseConfiguration.FromXml(parameters);
            // The user name is stored as plain text, unlike the password.
            configuration.UserName = userName;
            return configuration.ToXml();
        }
    }
}
