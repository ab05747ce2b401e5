/*
 * A VPN add-on that connects and disconnects a named group and connection by launching an external
 * command-line client. The constructor registers the client's installation path. Open and Close
 * each confirm that path is configured, parse the saved XML and build dash-prefixed switches. They
 * then resolve the executable and stop with a warning if the file is missing. The two build the
 * same arguments except for connect versus disconnect. Open also pumps pending UI messages and can
 * show a wait for the configured delay before it reports success. CreateEditor supplies the form
 * that produces the XML these methods read.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    /// <summary>
    /// Summary description for JuniperVPNAddOn.
    /// </summary>
    public class JuniperVPNAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// AddOnID parses this string into a Guid on every read, so it must stay a valid GUID
        /// string or that getter throws FormatException.
        /// </summary>
        public const string ADDON_ID = "{9C0A3346-B926-4023-B9ED-2CF1BB21FBC6}";

        private const string APPLICATION_EXECUTABLE = "VPN.exe";
        private const string APPLICATION_NAME = "Juniper-Netscreen";
        /// <summary>
        /// Because this is a rooted path, Path.Combine in the constructor discards the Program
        /// Files folder and the default location resolves to the drive root itself.
        /// </summary>
        private const string DEFAULT_PATH = @"C:\";

        /// <summary>
        /// Add-On constructor
        /// </summary>
        public JuniperVPNAddOn()
            : base()
        {
            // Registers the name under which Open and Close later look up the configured folder,
            // along with the executable name checked in that folder and the images shown for it.
            AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH), new string[] { APPLICATION_EXECUTABLE }, "Juniper Netscreen (VPN.exe) Installation Path", "VPN", "http://www.juniper.net/us/en/products-services/", Resources.JuniperVPNSmall, Resources.JuniperVPNLarge);
        }

        /// <summary>
        /// Add-On's description
        /// </summary>
        public override string AddOnDescription
        {
            get { return "Juniper-Netscreen AddOn"; }
        }

        /// <summary>
        /// Add-On's unique ID
        /// </summary>
        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        /// <summary>
        /// Add-On's version
        /// </summary>
        public override string AddOnVersion
        {
            // Reports the version of the assembly that contains this add-on.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// Add-On large image (32 x 32 pixels)
        /// </summary>
        public override Image LargeImage
        {
            get { return Resources.JuniperVPNLarge; }
        }

        /// <summary>
        /// VPN name
        /// </summary>
        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        /// <summary>
        /// Add-On small image (16 x 16 pixels)
        /// </summary>
        public override Image SmallImage
        {
            get { return Resources.JuniperVPNSmall; }
        }

        /// <summary>
        /// Close the sepecified VPN
        /// </summary>
        /// <param name="vpnName">VPN's name</param>
        /// <param name="parameters">VPN's parameters</param>
        public override bool Close(string vpnName, string parameters)
        {
            // Returns false before parsing anything if the installation path has not been
            // configured.
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            JuniperVPNConfiguration configuration = JuniperVPNConfiguration.FromXml(parameters);

            // The "-" prefix turns each switch into a dash option, for example "-silent" or
            // "-gui".
            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder("-");
            if (configuration.IsSilent)
            {
                argumentBuilder.AddSwitch("silent");
            }
            else
            {
                argumentBuilder.AddSwitch("gui");
            }

            // Group and connection are joined with a backslash inside quotes, so group "Corp" and
            // connection "Main" give the value "Corp\Main" with its quotes.
            argumentBuilder.AddSwitchAndValue("disconnect", string.Format("\"{0}\\{1}\"", configuration.GroupName, configuration.ConnectionName));

            // The interval is added as a bare trailing value only when positive; the default of 0
            // leaves it out.
            if (configuration.WaitInterval > 0)
            {
                argumentBuilder.AddValue(configuration.WaitInterval.ToString());
            }

            string applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            applicationPath = Path.Combine(applicationPath, APPLICATION_EXECUTABLE);

            if (!File.Exists(applicationPath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperClient);
                return false;
            }

            // Process.Start can return null, which the null-conditional operator handles.
            // Disposing releases only the handle and does not wait for the client. A true result
            // therefore means only that the client was launched.
            Process.Start(applicationPath, argumentBuilder.ToString())?.Dispose();
            return true;
        }

        /// <summary>
        /// Create the associated editor
        /// </summary>
        public override IVPNEditorUserControl CreateEditor()
        {
            return new JuniperVPNEditor();
        }

        /// <summary>
        /// Open the specified VPN session
        /// </summary>
        /// <param name="parameters">VPN's parameters</param>
        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                // Unlike Close, Open reports failure with null instead of false.
                return null;
            }

            JuniperVPNConfiguration configuration = JuniperVPNConfiguration.FromXml(parameters);

            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder("-");
            if (configuration.IsSilent)
            {
                argumentBuilder.AddSwitch("silent");
            }
            else
            {
                argumentBuilder.AddSwitch("gui");
            }

            argumentBuilder.AddSwitchAndValue("connect", string.Format("\"{0}\\{1}\"", configuration.GroupName, configuration.ConnectionName));

            if (configuration.WaitInterval > 0)
            {
                argumentBuilder.AddValue(configuration.WaitInterval.ToString());
            }

            string applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            applicationPath = Path.Combine(applicationPath, APPLICATION_EXECUTABLE);

            if (!File.Exists(applicationPath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindJuniperClient);
                return null;
            }

            Process.Start(applicationPath, argumentBuilder.ToString())?.Dispose();
            // Processes pending window messages after launching and before the wait below, which
            // would otherwise hold the UI thread.
            Application.DoEvents();

            if (configuration.WaitDelay > 0)
            {
                // The delay is stored in seconds and passed in milliseconds, so the default of 15
                // becomes 15000.
                AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
            }

            // Success is reported as soon as the client is started, with the connection name as
            // the opened VPN's name.
            return new VPNOpenResult(true, configuration.ConnectionName);
        }
    }
}
