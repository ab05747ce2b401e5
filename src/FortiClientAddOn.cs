/*
 * Drives an external VPN client through its command-line executables, and the saved configuration
 * picks the mode: a non-empty Tunnel selects the tunnel executable, while an empty one selects the
 * SSL executable. Every public operation first deserializes the XML parameter string into a
 * FortiClientConfiguration, and the Set methods return it re-serialized with one field changed.
 * Open and Close confirm the host's installation path for the chosen mode, resolve the executable
 * path and build an argument string before starting the process. The executable path honours an
 * override when the host version allows it. Close can instead kill matching processes or use the
 * legacy switches.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;


namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	public class FortiClientAddOn : BaseVPNAddOn3
	{
		/// <summary>
		/// Identity reported through AddOnID, which parses this string into a new Guid on each
		/// access.
		/// </summary>
		public const string ADDON_ID = "{3EABCB63-DD92-4a79-9C69-575B4DE7EA5B}";

		private const string APPLICATION_NAME = "FortiClient";
		private const string APPLICATION_NAME_SSL = "FortiSSL";
		private const string DEFAULT_PATH = @"Fortinet\Forticlient";
		private const string DEFAULT_PATH_SSL = @"Fortinet\SslvpnClient";
		/// <summary>
		/// Both task fragments are matched as substrings of lower-cased process names in
		/// TaskKillDisconnect, not as whole names.
		/// </summary>
		private const string APPLICATION_TASK = "ipsec";                    // "ipsec.exe"
		private const string APPLICATION_TASK_SSLVPN = "fortisslvpnclient"; // "FortiSSLVPNclient.exe"
		private const string APPLICATION_EXECUTABLE = "ipsec.exe";
		private const string APPLICATION_EXECUTABLE_SSL = "FortiSSLVPNclient.exe";

		public FortiClientAddOn()
		#region FortiClientAddOn Constructor
		{
			bool supportOverride = new Version(AddOnServices.ApplicationVersion) >= new Version("12.0.14.0");
			// Registers one path per mode, so the host can check and configure each executable
			// separately. The default folder sits under Program Files.
			AddOnServices.RegisterInstallationPath(string.Empty,
												   APPLICATION_NAME, new string[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH) },
												   new string[] { APPLICATION_EXECUTABLE },
												   "FortiClient VPN (ipsec.exe) Installation Path", "VPN", "http://www.forticlient.com/", Resources.FortiClientSmall, Resources.FortiClientLarge, supportOverride, false, null);
			AddOnServices.RegisterInstallationPath(string.Empty,
												   APPLICATION_NAME_SSL, new string[] { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH_SSL) },
												   new string[] { APPLICATION_EXECUTABLE_SSL },
												   "FortiClient SSL VPN (FortiSSLVPNclient.exe) Installation Path", "VPN", "http://www.forticlient.com/", Resources.FortiClientSmall, Resources.FortiClientLarge, supportOverride, false, null);
		}
		#endregion

		public override string AddOnDescription { get { return "FortiClient VPN / SSL AddOn"; } }
		public override Guid AddOnID { get { return new Guid(ADDON_ID); } }
		/// <summary>
		/// Reports the version of the assembly that contains this add-on.
		/// </summary>
		public override string AddOnVersion { get { return GetType().Assembly.GetName().Version.ToString(); } }
		public override Image LargeImage { get { return Resources.FortiClientLarge; } }
		public override string Name { get { return "FortiClient VPN / SSL"; } }
		public override Image SmallImage { get { return Resources.FortiClientSmall; } }
		/// <summary>
		/// Chooses a disconnect strategy in priority order: killing processes, then the legacy
		/// switches, then a plain disconnect switch on the mode's executable. Returns false when
		/// the host's path check fails or the executable is missing; vpnName is not used.
		/// </summary>
		public override bool Close(string vpnName, string parameters)
		#region Declaration
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);

			// Stops before any strategy runs when the host's check of the installation path for
			// this mode fails, including the process-kill strategy.
			if (!AddOnServices.EnsureConfiguredInstallationPath(GetApplicationName(configuration.Tunnel)))
			{
				return false;
			}

			if (configuration.UseTaskKillToClose)
			{
				return TaskKillDisconnect();
			}

			if (configuration.LegacyDisconnect)
			{
				return LegacyDisconnect(configuration);
			}

			// An empty prefix means each switch is written as given; LegacyDisconnect builds with
			// a "-" prefix instead.
			ProcessArgumentBuilder arguments = new ProcessArgumentBuilder(string.Empty);

			// Disconnect arguments
			arguments.AddSwitch("disconnect");

			// Uses the same Tunnel test as GetApplicationName, so the file checked here belongs to
			// the mode whose installation was just confirmed.
			string path = !string.IsNullOrEmpty(configuration.Tunnel) ? GetInstallationPath() : GetSSLInstallationPath();

			if (!File.Exists(path))
			{
				AddOnServices.ShowWarningMessage(Resources.UnableToFindFortiClient);
				return false;
			}

			// Close does not wait on the client, so the handle is disposed at once. The
			// null-conditional covers Process.Start returning null when no new process is started.
			Process.Start(path, arguments.ToString())?.Dispose();
			return true;
		}
		#endregion

		public override IVPNEditorUserControl CreateEditor() { return new FortiClientEditor(); }
		/// <summary>
		/// FromXml turns null or empty parameters into a default configuration, so in that case
		/// this returns an empty string rather than null.
		/// </summary>
		public override string GetHost(string parameters)
		#region Declaration 
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);
			string host = null;

			if (configuration != null)
			{
				host = configuration.Host;
			}
			return host;
		}
		#endregion

		public override string GetPassword(string parameters)
		#region Declaration 
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);
			string password = null;

			if (configuration != null)
			{
				password = configuration.Password;
			}
			return password;
		}
		#endregion

		public override string GetUserName(string parameters)
		#region Declaration 
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);
			string userName = null;

			if (configuration != null)
			{
				userName = configuration.UserName;
			}
			return userName;
		}
		#endregion

		/// <summary>
		/// Returns null when the path check or the executable lookup fails. Otherwise it returns a
		/// success result that carries a name and, only for a visible tunnel launch, the started
		/// process.
		/// </summary>
		public override VPNOpenResult Open(string parameters)
		#region Declaration
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);

			if (!AddOnServices.EnsureConfiguredInstallationPath(GetApplicationName(configuration.Tunnel)))
			{
				return null;
			}

			// Built with an empty switch prefix, since each switch below carries its own dash, e.g.
			// "-k".
			ProcessArgumentBuilder arguments = new ProcessArgumentBuilder(string.Empty);
			string path;

			// Does it use the Fortinet VPN or the Fortinet SSLVPN?
			if (!string.IsNullOrEmpty(configuration.Tunnel))
			{
				// Fortinet VPN
				if (configuration.OpenAsHidden)
				{
					// Both switches are added only for hidden launches, before any credentials.
					arguments.AddSwitch("-k");
					arguments.AddSwitch("-b");
				}

				if (!string.IsNullOrEmpty(configuration.UserName))
				{
					// QuoteString wraps the value in double quotes, so a user name such as john
					// smith stays one argument.
					arguments.AddSwitchAndValue("-U", QuoteString(configuration.UserName));
				}

				if (!string.IsNullOrEmpty(configuration.Password))
				{
					arguments.AddSwitchAndValue("-P", QuoteString(configuration.Password));
				}

				// The tunnel name comes last, after every switch. For a hidden launch with user
				// bob and tunnel Office the order is -k, -b, -U "bob", then "Office".
				arguments.AddValue(QuoteString(configuration.Tunnel));

				path = GetInstallationPath();

				if (!File.Exists(path))
				{
					AddOnServices.ShowWarningMessage(Resources.UnableToFindFortiClient);
					return null;
				}

				if (configuration.ShowCommand)
				{
					AddOnServices.ShowMessage(path + " " + arguments);
				}

				// The process is kept rather than disposed, because a visible launch hands it back
				// in the result.
				Process process = Process.Start(path, arguments.ToString());

				// Lets pending UI messages be processed before the optional wait.
				Application.DoEvents();

				if (configuration.WaitDelay > 0)
				{
					// WaitDelay is in seconds and the host wait takes milliseconds, so the default
					// of 15 becomes 15000.
					AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
				}

				if (configuration.OpenAsHidden)
				{
					// If progam is hidden, we need to send the name of the tunnel in order to find the real process of forticlient
					return new VPNOpenResult(true, configuration.Tunnel);
				}

				// Visible launch: the started process is returned together with the tunnel name.
				return new VPNOpenResult(true, configuration.Tunnel, process);
			}

			// Fortinet SSLVPN
			arguments.AddValue("connect");

			// SSL mode always begins with the connect verb. A saved session name takes precedence,
			// and host and port are then ignored.
			if (!string.IsNullOrEmpty(configuration.SessionName))
			{
				arguments.AddSwitchAndPathValue("-s", configuration.SessionName);
			}
			else
			{
				string hostPort = configuration.Host;
				// Only a positive port is appended: host gw with port 443 gives gw:443, while a
				// port of 0 leaves just gw.
				if (configuration.HostPort > 0)
				{
					hostPort += ":" + configuration.HostPort;
				}

				arguments.AddSwitchAndPathValue("-h", hostPort);
			}

			if (!string.IsNullOrEmpty(configuration.UserName))
			{
				string userString = configuration.UserName;
				// User and password go in a single -u value as user:password. Without a user name,
				// the password is not sent at all.
				if (!string.IsNullOrEmpty(configuration.Password))
				{
					userString = userString + ":" + configuration.Password;
				}

				arguments.AddSwitchAndPathValue("-u", userString);
			}

			if (configuration.IgnoreCertificateWarning)
			{
				arguments.AddSwitch("-i");
			}

			path = GetSSLInstallationPath();

			if (!File.Exists(path))
			{
				AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindFortiSSLClient);
				return null;
			}

			if (configuration.ShowCommand)
			{
				// The shown text matches the launched command, including the raw
				// AdditionalParameter.
				AddOnServices.ShowMessage(path + " " + arguments + " " + configuration.AdditionalParameter);
			}

			// AdditionalParameter is appended unquoted after a space, following every built
			// argument.
			Process.Start(path, arguments + " " + configuration.AdditionalParameter)?.Dispose();

			Application.DoEvents();

			if (configuration.WaitDelay > 0)
			{
				AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
			}

			// The name is SessionName, which stays empty when the connection was made by host. No
			// process is returned in SSL mode.
			return new VPNOpenResult(true, configuration.SessionName);
		}
		#endregion

		public override string SetHost(string parameters, string host)
		#region Declaration 
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);

			configuration.Host = host;

			return configuration.ToXml();
		}
		#endregion

		public override string SetPassword(string parameters, string password)
		#region Declaration 
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);

			configuration.Password = password;

			return configuration.ToXml();
		}
		#endregion

		public override string SetUserName(string parameters, string userName)
		#region Declaration 
		{
			FortiClientConfiguration configuration = FortiClientConfiguration.FromXml(parameters);

			configuration.UserName = userName;

			return configuration.ToXml();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// A non-empty tunnel means the tunnel registration, and null or empty means the SSL one.
		/// Open, Close and LegacyDisconnect make the same test when they pick an executable.
		/// </summary>
		private static string GetApplicationName(string tunnel)
		{
			return !string.IsNullOrEmpty(tunnel) ? APPLICATION_NAME : APPLICATION_NAME_SSL;
		}

		/// <summary>
		/// Asks the host for the executable name to use; callers join the result to the
		/// installation folder.
		/// </summary>
		private string GetExecutableOverride(string applicationName, string applicationExecutable)
		{
			return AddOnServices.GetExecutableOverride(applicationName, applicationExecutable);
		}

		/// <summary>
		/// Joins the registered folder with either the host's override or the fixed executable
		/// name, using the same version check as the constructor.
		/// </summary>
		private string GetInstallationPath()
		{
			bool supportOverride = new Version(AddOnServices.ApplicationVersion) >= new Version("12.0.14.0");
			string path = AddOnServices.GetInstallationPath(APPLICATION_NAME);

			if (supportOverride)
			{
				path = Path.Combine(path, GetExecutableOverride(APPLICATION_NAME, APPLICATION_EXECUTABLE));
			}
			else
			{
				path = Path.Combine(path, APPLICATION_EXECUTABLE);
			}

			return path;
		}

		/// <summary>
		/// SSL counterpart of GetInstallationPath, built from the SSL registration and the SSL
		/// executable name.
		/// </summary>
		private string GetSSLInstallationPath()
		{
			bool supportOverride = new Version(AddOnServices.ApplicationVersion) >= new Version("12.0.14.0");
			string path = AddOnServices.GetInstallationPath(APPLICATION_NAME_SSL);

			if (supportOverride)
			{
				path = Path.Combine(path, GetExecutableOverride(APPLICATION_NAME_SSL, APPLICATION_EXECUTABLE_SSL));
			}
			else
			{
				path = Path.Combine(path, APPLICATION_EXECUTABLE_SSL);
			}

			return path;
		}
		/// <summary>
		/// The "-" prefix is put before each switch name below, so the tunnel executable gets a
		/// quit switch and the SSL executable a disconnect switch. Returns false only when the
		/// executable is missing.
		/// </summary>
		private bool LegacyDisconnect(FortiClientConfiguration configuration)
		#region Declaration
		{
			ProcessArgumentBuilder arguments = new ProcessArgumentBuilder("-");

			if (!string.IsNullOrEmpty(configuration.Tunnel))
			{
				// Fortinet VPN
				arguments.AddSwitch("quit");
				string path = GetInstallationPath();

				if (!File.Exists(path))
				{
					AddOnServices.ShowWarningMessage(Resources.UnableToFindFortiClient);
					return false;
				}

				Process.Start(path, arguments.ToString())?.Dispose();
				return true;
			}

			// Fortinet SSLVPN
			arguments.AddSwitch("disconnect");
			string sslPath = GetSSLInstallationPath();

			if (!File.Exists(sslPath))
			{
				AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindFortiSSLClient);
				return false;
			}

			Process.Start(sslPath, arguments.ToString())?.Dispose();

			return true;
		}
		#endregion

		/// <summary>
		/// Adds a double quote only at an end that lacks one. For example, My Tunnel becomes "My
		/// Tunnel", a value that is already quoted is unchanged, and "My Tunnel with only a leading
		/// quote gains just the closing quote.
		/// </summary>
		private string QuoteString(string original)
		#region Declaration 
		{
			if (!original.StartsWith("\""))
				original = "\"" + original;

			if (!original.EndsWith("\""))
				original = original + "\"";

			return original;
		}
		#endregion

		/// <summary>
		/// Walks every running process and kills each whose lower-cased name contains either task
		/// fragment, whatever the configured mode. A kill that throws is ignored and does not
		/// count. Returns true if at least one kill succeeded.
		/// </summary>
		private bool TaskKillDisconnect()
		#region Declaration 
		{
			bool closedProcess = false;

			foreach (Process proc in Process.GetProcesses())
			{
				if (proc.ProcessName.ToLowerInvariant().Contains(APPLICATION_TASK) || proc.ProcessName.ToLowerInvariant().Contains(APPLICATION_TASK_SSLVPN))
				{
					try
					{
						proc.Kill();
						closedProcess = true;
					}
					catch
					{
					}
				}
			}

			return closedProcess;
		}
		#endregion


		#endregion
	}
}
