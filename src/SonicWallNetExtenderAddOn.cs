/*
 * Connects the host to a command-line VPN client as an add-on. The constructor registers where the
 * client's executable is normally installed, and the host later looks it up by application name.
 * Open reads the entry's XML, adds server, user, password and domain switches only when they are
 * filled, and starts the executable with a connect command. It can then wait a delay scaled from
 * WaitDelay and type a certificate acceptance into the client's window. Close starts a separate
 * disconnect command and does not track the process Open started. SetDomain, SetPassword and
 * SetUserName each parse the XML, change one field and write the XML again.
 */
namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    using Daldevel.RemoteDesktopManager.AddOn;
    using Daldevel.Utils;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class SonicWallNetExtenderAddOn : BaseVPNAddOn3
    {
        /// <summary>
        /// Parsed by AddOnID and also passed as the key to Encrypt and Decrypt in the configuration
        /// class, so changing it changes the key used for passwords already saved.
        /// </summary>
        public const String ADDON_ID = "{1E32A0CE-D367-482a-9168-EA29767728B6}";
        private const String APPLICATION_EXECUTABLE = "necli.exe";
        private const String APPLICATION_NAME = "SonicWall NetExtender";
        private const String DEFAULT_PATH = @"SonicWALL\SSL-VPN\NetExtender";

        public SonicWallNetExtenderAddOn()
        {
            // Registers a default path under Program Files and the executable to look for.
            // EnsureConfiguredInstallationPath and GetInstallationPath later find this entry by
            // APPLICATION_NAME.
            AddOnServices.RegisterInstallationPath(
                String.Empty,
                APPLICATION_NAME, 
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH),
                new string[] { APPLICATION_EXECUTABLE },
                "SonicWall NetExtender (necli.exe) Installation Path",
                "VPN",
                "http://www.vandyke.com/download/index.html",
                Resources.SonicWallNetExtenderSmall,
                Resources.SonicWallNetExtenderLarge);
        }

        public override String AddOnDescription
        {
            get { return "SonicWall NetExtender AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override String AddOnVersion
        {
            get { return this.GetType().Assembly.GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return Resources.SonicWallNetExtenderLarge; }
        }

        public override String Name
        {
            get { return APPLICATION_NAME; }
        }

        public override Image SmallImage
        {
            get { return Resources.SonicWallNetExtenderSmall; }
        }

        public override Boolean SupportCredentials
        {
            get { return true; }
        }

        /// <summary>
		/// Set windows to foreground
		/// </summary>
		/// <returns>true if success</returns>
        [DllImport("user32.dll")]
        internal static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Treats a null process, or any error while refreshing or reading its state, as exited and
        /// logs the error silently, so callers stop instead of throwing. Refresh discards cached
        /// process information before HasExited is read.
        /// </summary>
        public static Boolean HasExited(Process process)
        {
            if (process == null) return true;
            try
            {
                process.Refresh();
                return process.HasExited;
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
                return true;
            }
        }

        /// <summary>
        /// vpnName and parameters are not read, because disconnecting uses a fixed disconnect
        /// command.
        /// </summary>
        public override Boolean Close(String vpnName, String parameters)
        {
            // Returns false before starting anything when no installation path is configured.
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME)) return false;

            ProcessArgumentBuilder builder = new ProcessArgumentBuilder("-");

            builder.AddValue("disconnect");

            String path = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            path = Path.Combine(path, APPLICATION_EXECUTABLE);

            // A missing executable gives a warning here, while Open shows an error for the same
            // case.
            if (!File.Exists(path))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindSonicWallNetExtender);
                return false;
            }

            // Process.Start may return null, which the ?. guards. Only the handle is released, and
            // the disconnect command is not waited for.
            Process.Start(path, builder.ToString())?.Dispose();

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new SonicWallNetExtenderEditor();
        }

        public override VPNOpenResult Open(String parameters)
        {
            // A null result, here and below, tells the host that nothing was opened.
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME)) return null;

            SonicWallNetExtenderConfiguration configuration = SonicWallNetExtenderConfiguration.FromXml(parameters);

            ProcessArgumentBuilder builder = new ProcessArgumentBuilder("-");

            builder.AddValue("connect");

            // Each switch is added only when its field is filled, so an empty password sends no
            // password switch. The password is decrypted here and passed as plain text on the
            // command line.
            if (!String.IsNullOrEmpty(configuration.Server)) builder.AddSwitchAndValue("s", configuration.Server);
            if (!String.IsNullOrEmpty(configuration.UserName)) builder.AddSwitchAndValue("u", configuration.UserName);
            if (!String.IsNullOrEmpty(configuration.Password)) builder.AddSwitchAndValue("p", configuration.Password);
            if (!String.IsNullOrEmpty(configuration.Domain)) builder.AddSwitchAndValue("d", configuration.Domain);

            String path = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            path = Path.Combine(path, APPLICATION_EXECUTABLE);

            if (!File.Exists(path))
            {
                AddOnServices.ShowErrorMessage(Resources.MsgUnableToFindSonicWallNetExtender);
                return null;
            }

            Process process = Process.Start(path, builder.ToString());
            // The process is not waited for, and DoEvents lets the UI handle pending messages
            // before the wait display.
            Application.DoEvents();

            // A WaitDelay of 15 passes 15000 to ShowWaitVPN, and zero or a negative value skips
            // the wait.
            if (configuration.WaitDelay > 0) AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);

            // Runs after the wait so the client has had time to show its prompt. The handle is
            // disposed either way.
            if (configuration.AutomaticallyAcceptCertificate) this.SendAcceptCertificate(process);
            process?.Dispose();

            // Success is reported once the process has started, whether or not the connection came
            // up.
            return new VPNOpenResult(true, configuration.Server);
        }

        public override String SetDomain(String parameters, String domain)
        {
            // Other fields and the stored encrypted password pass through unchanged, because only
            // one property is replaced before reserializing.
            SonicWallNetExtenderConfiguration configuration = SonicWallNetExtenderConfiguration.FromXml(parameters);
            configuration.Domain = domain;
            return configuration.ToXml();
        }

        public override String SetPassword(String parameters, String password)
        {
            SonicWallNetExtenderConfiguration configuration = SonicWallNetExtenderConfiguration.FromXml(parameters);
            configuration.Password = password;
            return configuration.ToXml();
        }

        public override String SetUserName(String parameters, String userName)
        {
            SonicWallNetExtenderConfiguration configuration = SonicWallNetExtenderConfiguration.FromXml(parameters);
            configuration.UserName = userName;
            return configuration.ToXml();
        }

        /// <summary>
        /// Sends Y and then Enter with half a second between them, and stops if the process has
        /// ended, so Enter is not sent after the client closes. Errors are only logged, so Open
        /// still reports success.
        /// </summary>
        private void SendAcceptCertificate(Process process)
        {
            try
            {
                if ((process == null) || HasExited(process)) return;
                SetForegroundWindow(process.MainWindowHandle);	// focus window to be sure that the keys go to the right place
                SendKeys.Send("Y");
                AddOnServices.Sleep(500);
                if (HasExited(process)) return;
                SetForegroundWindow(process.MainWindowHandle);	// focus window to be sure that the keys go to the right place
                SendKeys.Send("{ENTER}");
            }
            catch (Exception ex)
            {
                AddOnServices.LogSilentError(ex);
            }
        }
    }
}
