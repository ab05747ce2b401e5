/*
 * Drives an external VPN client by launching its command-line executable. The constructor
 * registers the expected install folder with the host. Open turns the stored XML configuration
 * into "connect" arguments, and Close runs the same executable with "disconnect". Both first
 * require the host to confirm an installation path, then check that the executable exists there.
 * CreateEditor supplies the matching editor, and SetUserName and SetPassword rewrite a single
 * field of the stored XML.
 */
using Daldevel.RemoteDesktopManager.AddOn;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	public class CheckPointEndpointSecurityAddOn : BaseVPNAddOn3
	{
		/// <summary>
		/// Public so the configuration class can pass the same string to AddOnServices.Encrypt and
		/// Decrypt; AddOnID parses it into a Guid on each read.
		/// </summary>
		public const string ADDON_ID = "{A05F55E5-523C-4EE6-AF7F-4433CEB391A0}";

		private const string APPLICATION_EXECUTABLE = "Trac.exe";

		private const string APPLICATION_NAME = "Check Point Endpoint Security VPN";

		private const string DEFAULT_PATH = "CheckPoint\\Endpoint Connect";

		public override string AddOnDescription
		{
			get
			{
				return "Check Point Endpoint Security VPN Add-on";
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
				// Reports the version of the assembly that contains the add-on, so it changes only
				// when the assembly does.
				return base.GetType().Assembly.GetName().Version.ToString();
			}
		}

		public override Image LargeImage
		{
			get
			{
				return Resources.CheckPointEndpointSecurityLarge;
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
				return Resources.CheckPointEndpointSecuritySmall;
			}
		}

		public override bool SupportCredentials
		{
			get
			{
				return true;
			}
		}

		public CheckPointEndpointSecurityAddOn()
		{
			// Registers a default of the x86 Program Files folder joined with DEFAULT_PATH, with
			// APPLICATION_EXECUTABLE as the file expected there; the host can change the path
			// later.
			AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), DEFAULT_PATH), new string[]
			{
				APPLICATION_EXECUTABLE
			}, "Check Point Endpoint Security VPN (Trac.exe) Installation Path", "VPN", "http://downloads.checkpoint.com/dc/login.htm", Resources.CheckPointEndpointSecuritySmall, Resources.CheckPointEndpointSecurityLarge);
		}

		/// <summary>
		/// Both arguments are ignored: the client disconnects without a profile name. A true result
		/// means only that the process was started, not that the disconnect worked.
		/// </summary>
		public override bool Close(string vpnName, string parameters)
		{
			if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
			{
				return false;
			}
			else
			{
				string applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
				applicationPath = Path.Combine(applicationPath, APPLICATION_EXECUTABLE);
				if (!File.Exists(applicationPath))
				{
					AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindCheckPointEndpointSecurityVPNExecutable);
					return false;
				}
				else
				{
					// Process.Start can return null; the null-conditional Dispose releases the
					// process handle without waiting for the process to exit.
					Process.Start(applicationPath, " disconnect")?.Dispose();
					return true;
				}
			}
		}

		public override IVPNEditorUserControl CreateEditor()
		{
			return new CheckPointEndpointSecurityEditor();
		}

		/// <summary>
		/// Returns null, and launches nothing, when the installation path is not confirmed or the
		/// executable is missing. The configuration is parsed before the executable is checked, so
		/// malformed XML fails first.
		/// </summary>
		public override VPNOpenResult Open(string parameters)
		{
			if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
			{
				return null;
			}
			else
			{
				CheckPointEndpointSecurityConfiguration checkPointEndpointSecurityConfiguration = CheckPointEndpointSecurityConfiguration.FromXml(parameters);
				ProcessArgumentBuilder processArgumentBuilder = new ProcessArgumentBuilder("-");
				processArgumentBuilder.AddValue("connect");
				// The site switch is always added, even when SiteName is empty; every other switch
				// is added only for a non-empty value.
				processArgumentBuilder.AddSwitchAndValue("s", checkPointEndpointSecurityConfiguration.SiteName);
				if (!string.IsNullOrEmpty(checkPointEndpointSecurityConfiguration.UserName))
				{
					processArgumentBuilder.AddSwitchAndValue("u", checkPointEndpointSecurityConfiguration.UserName);
				}
				if (!string.IsNullOrEmpty(checkPointEndpointSecurityConfiguration.Password))
				{
					processArgumentBuilder.AddSwitchAndValue("p", checkPointEndpointSecurityConfiguration.Password);
				}
				if (!string.IsNullOrEmpty(checkPointEndpointSecurityConfiguration.DistinguishedName))
				{
					// The distinguished name and the certificate path are quoted because they can
					// contain spaces.
					processArgumentBuilder.AddSwitchAndValue("d", ProcessArgumentBuilder.QuoteString(checkPointEndpointSecurityConfiguration.DistinguishedName));
				}
				if (!string.IsNullOrEmpty(checkPointEndpointSecurityConfiguration.P12CertificatePath))
				{
					processArgumentBuilder.AddSwitchAndValue("f", ProcessArgumentBuilder.QuoteString(checkPointEndpointSecurityConfiguration.P12CertificatePath));
				}
				if (!string.IsNullOrEmpty(checkPointEndpointSecurityConfiguration.P12Password))
				{
					processArgumentBuilder.AddSwitchAndValue("p", checkPointEndpointSecurityConfiguration.P12Password);
				}
				if (!string.IsNullOrEmpty(checkPointEndpointSecurityConfiguration.PINNumber))
				{
					processArgumentBuilder.AddSwitchAndValue("pin", checkPointEndpointSecurityConfiguration.PINNumber);
				}
				if (!string.IsNullOrEmpty(checkPointEndpointSecurityConfiguration.Serial))
				{
					processArgumentBuilder.AddSwitchAndValue("sn", checkPointEndpointSecurityConfiguration.Serial);
				}
				string applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
				applicationPath = Path.Combine(applicationPath, APPLICATION_EXECUTABLE);
				if (!File.Exists(applicationPath))
				{
					AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindCheckPointEndpointSecurityVPNExecutable);
					return null;
				}
				else
				{
					Process.Start(applicationPath, processArgumentBuilder.ToString())?.Dispose();
					// Lets the host process pending window messages right after the launch, before
					// the optional wait.
					Application.DoEvents();
					if (checkPointEndpointSecurityConfiguration.WaitDelay > 0)
					{
						// WaitDelay is in seconds, and the wait call takes milliseconds: the
						// default of 15 becomes 15000.
						AddOnServices.ShowWaitVPN(checkPointEndpointSecurityConfiguration.WaitDelay * 1000);
					}
					// Success is reported as soon as the process is started, with the site name as
					// the connection name.
					return new VPNOpenResult(true, checkPointEndpointSecurityConfiguration.SiteName);
				}
			}
		}

		/// <summary>
		/// Round-trips through the XML so every other setting is kept; the Password setter stores
		/// the value encrypted.
		/// </summary>
		public override string SetPassword(string parameters, string password)
		{
			CheckPointEndpointSecurityConfiguration checkPointEndpointSecurityConfiguration = CheckPointEndpointSecurityConfiguration.FromXml(parameters);
			checkPointEndpointSecurityConfiguration.Password = password;
			return checkPointEndpointSecurityConfiguration.ToXml();
		}

		public override string SetUserName(string parameters, string userName)
		{
			CheckPointEndpointSecurityConfiguration checkPointEndpointSecurityConfiguration = CheckPointEndpointSecurityConfiguration.FromXml(parameters);
			checkPointEndpointSecurityConfiguration.UserName = userName;
			return checkPointEndpointSecurityConfiguration.ToXml();
		}
	}
}
