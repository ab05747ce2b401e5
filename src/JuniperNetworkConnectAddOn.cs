/*
 * Plugs Juniper Network Connect into the host as a VPN add-on that drives the external
 * nclauncher.exe program. The constructor registers where that executable is expected, by default
 * a folder under Program Files. Open and Close both need that path configured and the executable
 * present before they launch it. Open turns the XML parameters into a
 * JuniperNetworkConnectConfiguration and builds switches from its fields, while Close launches the
 * same program with a stop switch. SetUserName and SetPassword rewrite one field inside the stored
 * XML, and CreateEditor supplies the editing form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class JuniperNetworkConnectAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// Parsed into AddOnID and also passed as the key argument to the configuration's Encrypt
        /// and Decrypt calls, so both uses share this one value.
        /// </summary>
        public const string ADDON_ID = "{9C441D41-6ECC-427C-8EF2-1EF796158F4F}";

        private const string APPLICATION_EXECUTABLE = "nclauncher.exe";
        private const string APPLICATION_NAME = "Juniper Network Connect VPN";
        /// <summary>
        /// Combined with the Program Files folder to form the default install location given at
        /// registration.
        /// </summary>
        private const string DEFAULT_PATH = @"Juniper Networks\Network Connect 6.3.0";

        public JuniperNetworkConnectAddOn()
        {
            // Runs on every construction and registers the path under APPLICATION_NAME, the same
            // key Open and Close later pass to EnsureConfiguredInstallationPath and
            // GetInstallationPath.
            AddOnServices.RegisterInstallationPath(string.Empty,
                APPLICATION_NAME,
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH),
                new string[] { APPLICATION_EXECUTABLE },
                "Juniper Network Connect VPN (nclauncher.exe) Installation Path",
                "VPN",
                "http://www.juniper.net/support/products/",
                Resources.JuniperNetworkConnectSmall,
                Resources.JuniperNetworkConnectLarge);
        }

        public override string AddOnDescription
        {
            get
            {
                return "Juniper Network Connect VPN Add-on";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return new Guid(ADDON_ID);
            }
        }

        public override string AddOnVersion
        {
            get
            {
                // Reports the version of whichever assembly defines the runtime type.
                return GetType().Assembly.GetName().Version.ToString();
            }
        }

        public override Image LargeImage
        {
            get
            {
                return Resources.JuniperNetworkConnectLarge;
            }
        }

        public override string Name
        {
            get
            {
                return APPLICATION_NAME;
            }
        }

        public override Image SmallImage
        {
            get
            {
                return Resources.JuniperNetworkConnectSmall;
            }
        }

        public override bool SupportCredentials
        {
            get
            {
                // Returning true pairs with SetUserName and SetPassword below, which write
                // credentials into the parameters.
                return true;
            }
        }

        public override bool Close(string vpnName, string parameters)
        {
            // Returns false before anything is launched when no installation path is configured.
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            // Only the stop switch is added; no configuration values are sent to the launcher on
            // close.
            ProcessArgumentBuilder args = new ProcessArgumentBuilder("-");
            args.AddSwitch("stop");

            string path = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            path = Path.Combine(path, APPLICATION_EXECUTABLE);

            // If the configured folder lacks nclauncher.exe, a warning is shown and the method
            // returns false, the same check Open makes.
            if (!File.Exists(path))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperNetworkConnectVPNExecutable);
                return false;
            }

            // Process.Start can return null, hence the null-conditional; Dispose releases only the
            // Process handle and leaves the launched program running.
            Process.Start(path, args.ToString())?.Dispose();

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new JuniperNetworkConnectEditor();
        }

        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                // Open reports failure by returning null rather than a result holding false.
                return null;
            }

            JuniperNetworkConnectConfiguration configuration = JuniperNetworkConnectConfiguration.FromXml(parameters);

            ProcessArgumentBuilder args = new ProcessArgumentBuilder("-");
            // url is always added, even for an empty host, while each switch below is added only
            // when its value is non-empty, e.g. a blank realm sends no r switch.
            args.AddSwitchAndValue("url", ProcessArgumentBuilder.QuoteString(configuration.Host));

            if (!string.IsNullOrEmpty(configuration.UserName))
            {
                args.AddSwitchAndValue("u", ProcessArgumentBuilder.QuoteString(configuration.UserName));
            }

            if (!string.IsNullOrEmpty(configuration.Password))
            {
                args.AddSwitchAndValue("p", ProcessArgumentBuilder.QuoteString(configuration.Password));
            }

            if (!string.IsNullOrEmpty(configuration.Realm))
            {
                args.AddSwitchAndValue("r", ProcessArgumentBuilder.QuoteString(configuration.Realm));
            }

            if (!string.IsNullOrEmpty(configuration.DSID))
            {
                args.AddSwitchAndValue("d", ProcessArgumentBuilder.QuoteString(configuration.DSID));
            }

            if (!string.IsNullOrEmpty(configuration.Certificate))
            {
                args.AddSwitchAndValue("cert", ProcessArgumentBuilder.QuoteString(configuration.Certificate));
            }

            string path = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            path = Path.Combine(path, APPLICATION_EXECUTABLE);

            if (!File.Exists(path))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperNetworkConnectVPNExecutable);
                return null;
            }

            // When enabled, the full command line is shown before launch, including the decrypted
            // password if one is set.
            if (configuration.ShowCommandLine)
            {
                AddOnServices.ShowMessage(path + " " + args);
            }

            Process.Start(path, args.ToString())?.Dispose();

            // Pumps pending window messages so the UI updates before the optional wait.
            Application.DoEvents();

            // WaitDelay is in seconds and ShowWaitVPN receives milliseconds, e.g. the default 15
            // becomes 15000; zero or a negative value skips the wait.
            if (configuration.WaitDelay > 0)
            {
                AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
            }

            // Success is reported once the launcher is started and any wait has ended, together
            // with the configured host.
            return new VPNOpenResult(true, configuration.Host);
        }

        public override string SetPassword(string parameters, string password)
        {
            // Empty parameters give a default configuration, so the returned XML then holds the
            // defaults plus the new password, which the setter stores encrypted.
            JuniperNetworkConnectConfiguration configuration = JuniperNetworkConnectConfiguration.FromXml(parameters);
            configuration.Password = password;
            return configuration.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            // The user name is stored in plain form, unlike the password.
            JuniperNetworkConnectConfiguration configuration = JuniperNetworkConnectConfiguration.FromXml(parameters);
            configuration.UserName = userName;
            return configuration.ToXml();
        }
    }
}
