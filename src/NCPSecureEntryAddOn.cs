/*
 * Starts and ends a VPN connection through a command-line client, using ProcessArgumentBuilder
 * with "/" as the switch prefix. The constructor registers the client's default folder under the
 * program files directory. Open parses NCPSecureEntryConfiguration from the parameters, builds a
 * connect command naming the stored profile and, when a user name is set, adds credentials. It
 * then starts the client and optionally waits. Close runs a disconnect command without reading the
 * parameters. SetPassword and SetUserName return reserialized XML with one field replaced.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RemoteDesktopManager.AddOn;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class NCPSecureEntryAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// Kept as a string constant and parsed into a Guid by AddOnID each time it is read.
        /// </summary>
        public const string ADDON_ID = "{C95EA762-F927-42ef-ACA4-FF7FA0D78012}";
        private const string APPLICATION_EXECUTABLE = "RWSCMD.exe";
        private const string APPLICATION_NAME = "NCP Secure Entry Client";
        private const string DEFAULT_PATH = @"NCP\SecureClient";

        public NCPSecureEntryAddOn()
        {
            AddOnServices.RegisterInstallationPath(String.Empty, APPLICATION_NAME,
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH), new string[] { APPLICATION_EXECUTABLE },
                "NCP Secure Entry Client (RWSCMD.exe) Installation Path", "VPN", "http://www.ncp-e.com/en/downloads/software.html#c3201", Resources.NCPSecureEntrySmall, Resources.NCPSecureEntryLarge);
        }

        public override string AddOnDescription
        {
            get { return "NCP Secure Entry Client Add-on"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            get { return this.GetType().Assembly.GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return Resources.NCPSecureEntryLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override Image SmallImage
        {
            get { return Resources.NCPSecureEntrySmall; }
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }


        /// <summary>
        /// Ignores both arguments and sends a disconnect switch; it returns false when the path is
        /// unconfigured or the executable is missing, and true once the process has started.
        /// </summary>
        public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            ProcessArgumentBuilder builder = new ProcessArgumentBuilder("/");

            builder.AddSwitch("disconnect");

            string strExecutablePath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            strExecutablePath = Path.Combine(strExecutablePath, APPLICATION_EXECUTABLE);

            if (!File.Exists(strExecutablePath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindNCPSecureEntry);
                return false;
            }


            // Process.Start may return null, which the null-conditional handles; disposing
            // releases only the handle and does not stop the client.
            Process.Start(strExecutablePath, builder.ToString())?.Dispose();

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new NCPSecureEntryEditor();
        }

        /// <summary>
        /// Returns null on any failure before launch and a successful result after launch; the
        /// order of checks is the same as in Close.
        /// </summary>
        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return null;
            }

            NCPSecureEntryConfiguration config = NCPSecureEntryConfiguration.FromXml(parameters);


            ProcessArgumentBuilder builder = new ProcessArgumentBuilder("/");

            builder.AddSwitch("connect");
            // The profile name comes straight after the connect switch and is passed through
            // AddPathValue rather than being quoted by hand.
            builder.AddPathValue(config.ProfileName);

            // user and pwd are added as plain values rather than switches, and only when a user
            // name is present; in that case the password is added even when it is empty.
            if (!string.IsNullOrEmpty(config.UserName))
            {
                builder.AddValue("user");
                builder.AddValue(config.UserName);
                builder.AddValue("pwd");
                builder.AddValue(config.Password);
            }

            string strExecutablePath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            strExecutablePath = Path.Combine(strExecutablePath, APPLICATION_EXECUTABLE);

            if (!File.Exists(strExecutablePath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindNCPSecureEntry);
                return null;
            }

            Process.Start(strExecutablePath, builder.ToString())?.Dispose();

            // Lets pending window messages run after the launch and before any wait dialog opens.
            Application.DoEvents();

            // WaitDelay is in seconds and is converted to milliseconds: 10 becomes 10000, and zero
            // or less skips the wait.
            if (config.WaitDelay > 0)
            {
                AddOnServices.ShowWaitVPN(config.WaitDelay * 1000);
            }
            // The profile name, not a host, serves as the session's name in the result.
            return new VPNOpenResult(true, config.ProfileName);
        }

        /// <summary>
        /// Replaces only the password and reserializes, so all other stored settings pass through
        /// unchanged.
        /// </summary>
        public override string SetPassword(string parameters, string password)
        {
            NCPSecureEntryConfiguration config = NCPSecureEntryConfiguration.FromXml(parameters);
            config.Password = password;
            return config.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            NCPSecureEntryConfiguration config = NCPSecureEntryConfiguration.FromXml(parameters);
            config.UserName = userName;
            return config.ToXml();
        }
    }
}
