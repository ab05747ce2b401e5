/*
 * Starts and stops an IPSec VPN client through its command-line executable, as a VPN add-on. The
 * constructor registers the default install folder for that executable. Open and Close each check
 * for a configured path and confirm the executable exists before launching it with a built
 * argument string. Settings arrive as XML text: Open reads them through the configuration class,
 * and SetUserName and SetPassword decode them, change one value and encode them again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using System.Diagnostics;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class FECSecureIPSecAddOn : BaseVPNAddOn3
    {
        public override string AddOnDescription { get { return "FEC Secure IPSec Client Add-on"; } }
        /// <summary>
        /// A new Guid is parsed from the constant on every call; the configuration class also
        /// passes this same constant to Encrypt and Decrypt.
        /// </summary>
        public override Guid AddOnID { get { return new Guid(ADDON_ID); } }
        public override string AddOnVersion { get { return GetType().Assembly.GetName().Version.ToString(); } }
		public override Image LargeImage { get { return Resources.FECSecureIPSecLarge; } }
        public override string Name { get { return APPLICATION_NAME; } }
        public override Image SmallImage { get { return Resources.FECSecureIPSecSmall; } }
        public override bool SupportCredentials { get { return true; } }

        public const string ADDON_ID = "{43D07D2C-6697-4f19-A00C-DAA3ED60CB3C}";

		private const string APPLICATION_EXECUTABLE = "RWSCMD.exe";
		private const string APPLICATION_NAME = "FEC Secure IPSec Client";
		private const string DEFAULT_PATH = @"Funkwerk Secure IPSec Client";

        public FECSecureIPSecAddOn() : base()
		{
			string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH);
            AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, defaultPath, new[] { APPLICATION_EXECUTABLE }, APPLICATION_NAME + " (" + APPLICATION_EXECUTABLE + ") Installation Path", "VPN", "http://www.funkwerk-ec.com/dl_bintec_ipsec_client_en,,837.html", Resources.FECSecureIPSecSmall, Resources.FECSecureIPSecLarge);
		}

		public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

			ProcessArgumentBuilder pab = new ProcessArgumentBuilder("/");
			pab.AddSwitch("disconnect");

			string appPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
			appPath = Path.Combine(appPath, APPLICATION_EXECUTABLE);
			// The executable is looked up only in the configured folder; a missing file shows a
			// warning and returns false instead of reaching Process.Start.
			if (!File.Exists(appPath))
			{
				AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindFECSecureIPSecClient);
				return false;
			}

            // Process.Start can return null, hence the null-conditional; disposing the Process
            // object frees its handle without stopping the started client.
            Process.Start(appPath, pab.ToString())?.Dispose();
			return true;
		}

		public override IVPNEditorUserControl CreateEditor()
		{
			return new FECSecureIPSecEditor();
        }

		public override VPNOpenResult Open(string parameters)
		{
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                // Returning null, rather than a failed result, signals that nothing was started.
                return null;
            }

			FECSecureIPSecConfiguration config = FECSecureIPSecConfiguration.FromXml(parameters);

			ProcessArgumentBuilder pab = new ProcessArgumentBuilder("/");
			pab.AddSwitch("connect");
			pab.AddPathValue(config.ProfileName);

			// Credentials are added only when a user name is set, as four values in this order:
			// user, the name, pwd, then the decrypted password.
			if (!string.IsNullOrEmpty(config.UserName))
			{
				pab.AddValue("user");
				pab.AddValue(config.UserName);
				pab.AddValue("pwd");
				pab.AddValue(config.Password);
			}

			string appPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
			appPath = Path.Combine(appPath, APPLICATION_EXECUTABLE);
            if (!File.Exists(appPath))
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindFECSecureIPSecClient);
                return null;
            }

			Process.Start(appPath, pab.ToString())?.Dispose();
            Application.DoEvents();
			// WaitDelay is in seconds and is multiplied by 1000, so the default 15 becomes 15000;
			// zero or a negative value skips the wait.
			if (config.WaitDelay > 0)
			{
				AddOnServices.ShowWaitVPN(config.WaitDelay * 1000);
			}

            return new VPNOpenResult(true, config.ProfileName);
        }

        public override string SetPassword(string parameters, string password)
        {
            // Empty parameters give a default configuration; every other stored setting survives
            // the round trip, and the setter stores the password encrypted.
            FECSecureIPSecConfiguration config = FECSecureIPSecConfiguration.FromXml(parameters);
            config.Password = password;
            return config.ToXml();
        }

        public override string SetUserName(string parameters, string userName)
        {
            FECSecureIPSecConfiguration config = FECSecureIPSecConfiguration.FromXml(parameters);
            config.UserName = userName;
            return config.ToXml();
        }
    }
}
