/*
 * Runs a user-chosen executable as a VPN client, with separate open and close argument templates
 * taken from GenericVPNConfiguration. Each call deserializes the XML parameters first. Open and
 * Close expand host variables in the executable name, check that the file exists, fill credential
 * placeholders into the template and start the process. The host field maps onto the
 * configuration's Name, and the Set methods return the re-serialized XML with one field changed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;


namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	public class GenericVPNAddOn : BaseVPNAddOn3
	{
		public const string ADDON_ID = "{ECCBD9DB-8453-4d7d-86B3-6CEECA33517C}";

		public override string AddOnDescription { get { return "Generic VPN AddOn"; } }
		public override Guid AddOnID { get { return new Guid(ADDON_ID); } }
		public override string AddOnVersion { get { return GetType().Assembly.GetName().Version.ToString(); } }
		public override Image LargeImage { get { return Resources.GenericVPNLarge; } }
		public override string Name { get { return "Generic VPN"; } }
		public override Image SmallImage { get { return Resources.GenericVPNSmall; } }
		/// <summary>
		/// vpnName is not used; the close template alone decides what runs. Returns false only when
		/// the expanded executable does not exist.
		/// </summary>
		public override bool Close(string vpnName, string parameters)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			// The existence check and the launch below both use the name after variable expansion.
			if (!FileUtils.Exists(AddOnServices.ExpandVariables(configuration.ExecutableFileName)))
			{
				AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindGenericVPN);
				return false;
			}

			string path = AddOnServices.ExpandVariables(configuration.ExecutableFileName);

			// The handle is disposed at once because Close does not track the process; the
			// null-conditional covers Process.Start returning null.
			Process.Start(path, ReplaceVariables(configuration, configuration.CloseArguments))?.Dispose();
			return true;
		}
		#endregion

		public override IVPNEditorUserControl CreateEditor()
		#region Declaration 
		{
			return new GenericVPNEditor();
		}
		#endregion

		public override string GetDomain(string parameters)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			return configuration.Domain;
		}
		#endregion

		/// <summary>
		/// Together with SetHost, this makes Name act as the host value for this add-on.
		/// </summary>
		public override string GetHost(string parameters)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			// Generic VPN doesn't have hostname, so we return the name of the VPN
			return configuration.Name;
		}
		#endregion

		public override string GetPassword(string parameters)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			return configuration.Password;
		}
		#endregion

		public override string GetUserName(string parameters)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			return configuration.UserName;
		}
		#endregion

		/// <summary>
		/// Returns null when the expanded executable is missing; otherwise it returns success with
		/// the configuration Name and the started process.
		/// </summary>
		public override VPNOpenResult Open(string parameters)
		#region Declaration
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			if (!FileUtils.Exists(AddOnServices.ExpandVariables(configuration.ExecutableFileName)))
			{
				AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindGenericVPN);
				return null;
			}

			string path = AddOnServices.ExpandVariables(configuration.ExecutableFileName);
			// Placeholders in OpenArguments are filled before launch, and the process is kept so
			// it can be returned.
			Process process = Process.Start(path, ReplaceVariables(configuration, configuration.OpenArguments));

			if (configuration.WaitInterval > 0)
			{
				// WaitInterval is in seconds, so the default of 10 becomes a 10000 ms wait.
				AddOnServices.ShowWaitVPN(configuration.WaitInterval * 1000);
			}

			return new VPNOpenResult(true, configuration.Name, process);
		}
		#endregion

		/// <summary>
		/// Puts the saved credentials in place of the variables that the editor offers the user.
		/// </summary>
		private static string ReplaceVariables(GenericVPNConfiguration configuration, string arguments)
		#region Declaration
		{
			// Replacement is case-sensitive and runs in this order. For example, -u $USERNAME$ -d
			// $DOMAIN$ with user bob and domain corp becomes -u bob -d corp. $HOST$ takes the
			// configuration Name, and the password is decrypted through Password.
			return arguments.Replace("$USERNAME$", configuration.UserName).Replace("$DOMAIN$", configuration.Domain).Replace("$HOST$", configuration.Name).Replace("$PASSWORD$", configuration.Password);
		}
		#endregion

		public override string SetDomain(string parameters, string domain)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			configuration.Domain = domain;

			return configuration.ToXml();
		}
		#endregion

		/// <summary>
		/// Writes the host into Name, the same field GetHost reads back.
		/// </summary>
		public override string SetHost(string parameters, string host)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			// Generic VPN doesn't have hostname, so we set the name of the VPN
			configuration.Name = host;

			return configuration.ToXml();

		}
		#endregion

		public override string SetPassword(string parameters, string password)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			configuration.Password = password;

			return configuration.ToXml();
		}
		#endregion

		public override string SetUserName(string parameters, string userName)
		#region Declaration 
		{
			GenericVPNConfiguration configuration = GenericVPNConfiguration.FromXml(parameters);

			configuration.UserName = userName;

			return configuration.ToXml();
		}
		#endregion
	}
}
