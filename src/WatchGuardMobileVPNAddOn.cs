/*
 * Drives WatchGuard Mobile VPN by running RWSCMD.exe with switch arguments. The constructor
 * registers a default installation path under Program Files. Open runs "start", pauses 15 seconds,
 * then runs "connect" with the configured profile name. Close runs "stop". Both methods first
 * require a configured installation path and an existing executable, and return null or false
 * otherwise. Both finish with an optional wait of WaitDelay seconds read from the
 * WatchGuardMobileVPNConfiguration XML. WatchGuardMobileVPNEditor produces that XML.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Daldevel.RemoteDesktopManager.AddOn;
using RemoteDesktopManager.AddOn.VPNAddOn;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class WatchGuardMobileVPNAddOn : BaseVPNAddOn3
    {
        public const string ADDON_ID = "{646A6768-140B-46f6-A13C-18DFB096CEB7}";
        private const string APPLICATION_EXECUTABLE = "RWSCMD.exe";
        private const string APPLICATION_NAME = "WatchGuard Mobile VPN";
        private const string DEFAULT_PATH = @"WatchGuard\Mobile VPN";

        public WatchGuardMobileVPNAddOn()
        {
            AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH), new string[] { APPLICATION_EXECUTABLE }, "WatchGuard Mobile VPN (RWSCMD.exe) Installation Path", "VPN", "http://www.watchguard.com/", Resources.WatchGuardMobileVPNSmall, Resources.WatchGuardMobileVPNLarge);
        }

        public override string AddOnDescription
        {
            get { return "WatchGuard Mobile VPN Add-on"; }
        }

        public override Guid AddOnID
        {
            // The same constant is parsed on each call, so the ID is always identical.
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // The version comes from the add-on assembly's own version.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return Resources.WatchGuardMobileVPNLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override Image SmallImage
        {
            get { return Resources.WatchGuardMobileVPNSmall  ; }
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }

        /// <summary>
        /// vpnName is not used. The parameters are parsed only to read the wait delay after "stop"
        /// has been launched.
        /// </summary>
        public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME)) {
                return false;
            }

            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder(@"/");
            argumentBuilder.AddSwitch("stop");

            string fileName = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            fileName = Path.Combine(fileName, APPLICATION_EXECUTABLE);
            if (!File.Exists(fileName)) {
                AddOnServices.ShowWarningMessage(string.Format(Resources.MsgUnableToFindWatchGuardMobileVPN, APPLICATION_EXECUTABLE));
                return false;
            }

            // Process.Start can return null, which ?. tolerates. Dispose only releases the handle
            // and does not wait for the command to finish.
            Process.Start(fileName, argumentBuilder.ToString())?.Dispose();
            Application.DoEvents();

            WatchGuardMobileVPNConfiguration config = WatchGuardMobileVPNConfiguration.FromXml(parameters);
            // WaitDelay is in seconds, so the default of 15 shows a 15000 ms wait. Zero or a
            // negative value skips it.
            if (config.WaitDelay > 0) {
                AddOnServices.ShowWaitVPN(config.WaitDelay * 1000);
            }

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new WatchGuardMobileVPNEditor();
        }

        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME)) {
                // Open reports failure as null, not as a VPNOpenResult.
                return null;
            }

            WatchGuardMobileVPNConfiguration config = WatchGuardMobileVPNConfiguration.FromXml(parameters);

            string fileName = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            fileName = Path.Combine(fileName, APPLICATION_EXECUTABLE);
            if (!File.Exists(fileName)) {
                AddOnServices.ShowWarningMessage(string.Format(Resources.MsgUnableToFindWatchGuardMobileVPN, APPLICATION_EXECUTABLE));
                return null;
            }

            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder(@"/");
            argumentBuilder.AddSwitch("start");
            Process.Start(fileName, argumentBuilder.ToString())?.Dispose();
            Application.DoEvents();
            // This fixed 15000 ms pause between start and connect ignores WaitDelay, so Open takes
            // at least 15 seconds once the executable is found.
            AddOnServices.Sleep(15000);

            // Clearing the builder keeps the "start" switch out of the connect command line.
            argumentBuilder.Clear();
            argumentBuilder.AddSwitch("connect");
            argumentBuilder.AddPathValue(config.ProfileName);
            Process.Start(fileName, argumentBuilder.ToString())?.Dispose();
            Application.DoEvents();

            if (config.WaitDelay > 0) {
                AddOnServices.ShowWaitVPN(config.WaitDelay * 1000);
            }

            // The result reports success and carries the profile name used to connect.
            return new VPNOpenResult(true, config.ProfileName);
        }
    }
}
