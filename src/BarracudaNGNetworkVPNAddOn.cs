/*
 * Drives the command-line VPN client rvpn.exe for the add-on host. Open builds connect arguments
 * from an entry's settings, and Close starts the client with a single switch. SetUserName and
 * SetPassword each rewrite one credential in an entry's XML. BarracudaNGNetworkVPNConfiguration is
 * that XML form, and it keeps the local and server passwords only in encrypted form, both under
 * the key from Key. Open and Close find the executable through GetInstallationPath, and neither
 * starts anything if the path is unconfigured or the file is missing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class BarracudaNGNetworkVPNAddOn : BaseVPNAddOn3
    {
        #region Constants

        /// <summary>
        /// Here the ID only becomes the add-on's Guid. Unlike the other add-on, the password
        /// encryption uses Key instead.
        /// </summary>
        public const string ADDON_ID = "{76B8B391-0F95-401F-B327-251B6EBE994F}";

        private const string APPLICATION_EXECUTABLE = "rvpn.exe";
        private const string APPLICATION_NAME = "Barracuda NG Network VPN";
        private const string DEFAULT_PATH = "BarracudaNG\\utilities";

        #endregion

        #region Constructors

        public BarracudaNGNetworkVPNAddOn()
        {
            // SpecialFolder.ProgramFiles resolves to the 32-bit Program Files folder when the
            // process is 32-bit on 64-bit Windows. The default location is the utilities subfolder
            // under it.
            AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH), new[] { APPLICATION_EXECUTABLE }, "Barracuda NG Network VPN (rvpn.exe) Installation Path", "VPN", "https://www.barracudanetworks.com", Resources.BarracudaNGNetworkVPNSmall, Resources.BarracudaNGNetworkVPNLarge);
        }

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "Barracuda NG Network VPN AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public override System.Drawing.Image LargeImage
        {
            get { return Resources.BarracudaNGNetworkVPNLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override System.Drawing.Image SmallImage
        {
            get { return Resources.BarracudaNGNetworkVPNSmall; }
        }

        public override bool SupportCredentials
        {
            // Reports that this add-on takes credentials. It overrides SetUserName and SetPassword
            // to store them.
            get { return true; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// As in Open, a missing executable is reported and nothing is started.
        /// </summary>
        public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder("-");
            // Close reads no configuration. Its only argument is the d switch.
            argumentBuilder.AddSwitch("d");

            string applicationPath = GetInstallationPath();
            if (File.Exists(applicationPath) == false)
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindBarracuda);
                return false;
            }

            Process.Start(applicationPath, argumentBuilder.ToString())?.Dispose();

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new BarracudaNGNetworkVPNEditor();
        }

        /// <summary>
        /// Returns null when no path is configured or the executable is missing. Otherwise it
        /// starts the client, waits, and returns a success result named after the profile.
        /// </summary>
        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return null;
            }

            // Empty parameters give the defaults: every flag false, empty strings and a 15-second
            // delay.
            BarracudaNGNetworkVPNConfiguration configuration = BarracudaNGNetworkVPNConfiguration.FromXml(parameters);
            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder("-");
            argumentBuilder.AddSwitch("c");
            // The n switch is always added, even for an empty profile name, whereas the switches
            // that follow depend on their values.
            argumentBuilder.AddSwitchAndPathValue("n", ProcessArgumentBuilder.QuoteString(configuration.ProfileName));

            // Arguments follow a fixed order: c, n, u, a, aa, p, pp, h. Each one after n is added
            // only when its string is non-empty or its flag is set.
            if (string.IsNullOrEmpty(configuration.UserName) == false)
            {
                argumentBuilder.AddSwitchAndValue("u", ProcessArgumentBuilder.QuoteString(configuration.UserName));
            }
            if (string.IsNullOrEmpty(configuration.LocalPassword) == false)
            {
                argumentBuilder.AddSwitchAndValue("a", ProcessArgumentBuilder.QuoteString(configuration.LocalPassword));
            }
            // The aa value is independent of the a switch, so a stored local password and the
            // always-ask flag can both appear.
            if (configuration.AlwaysAskForLocalPassword)
            {
                argumentBuilder.AddValue("-aa");
            }

            if (string.IsNullOrEmpty(configuration.ServerPassword) == false)
            {
                argumentBuilder.AddSwitchAndValue("p", ProcessArgumentBuilder.QuoteString(configuration.ServerPassword));
            }
            if (configuration.AlwaysAskForServerPassword)
            {
                argumentBuilder.AddValue("-pp");
            }
            if (configuration.HideVPN)
            {
                argumentBuilder.AddSwitch("h");
            }

            // The path is resolved after the arguments are built. A missing file shows a warning
            // and returns null.
            string applicationPath = GetInstallationPath();
            if (File.Exists(applicationPath) == false)
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindBarracuda);
                return null;
            }

            // The message appears only when ShowCommand is set. It shows the same text that is
            // passed to Process.Start, including the additional parameter.
            if (configuration.ShowCommand)
            {
                AddOnServices.ShowMessage(applicationPath + " " + argumentBuilder + " " + configuration.AdditionalParameter);
            }

            // The additional text is joined after one space, outside the builder, so it follows
            // every switch. An empty value leaves a trailing space.
            Process.Start(applicationPath, argumentBuilder + " " + configuration.AdditionalParameter)?.Dispose();
            Application.DoEvents();
            // Seconds become milliseconds: the default 15 is passed as 15000. Zero or less skips
            // the wait.
            if (configuration.WaitDelay > 0)
            {
                AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
            }

            return new VPNOpenResult(true, configuration.ProfileName);
        }

		/// <summary>
		/// Writes the server password, not the local one. All other fields keep the values parsed
		/// from parameters, or the defaults when parameters is empty.
		/// </summary>
		public override string SetPassword(string parameters, string password)
		{
            BarracudaNGNetworkVPNConfiguration configuration = BarracudaNGNetworkVPNConfiguration.FromXml(parameters);
			configuration.ServerPassword = password;
			return configuration.ToXml();
		}

		/// <summary>
		/// Follows the same pattern as SetPassword: parse, change UserName only, then serialize
		/// again.
		/// </summary>
		public override string SetUserName(string parameters, string userName)
		{
            BarracudaNGNetworkVPNConfiguration configuration = BarracudaNGNetworkVPNConfiguration.FromXml(parameters);
			configuration.UserName = userName;
			return configuration.ToXml();
		}

        /// <summary>
        /// Combines the configured folder with rvpn.exe. Open and Close both use it.
        /// </summary>
        private string GetInstallationPath()
        {
            string applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            applicationPath = Path.Combine(applicationPath, APPLICATION_EXECUTABLE);
            return applicationPath;
        }

        #endregion
    }

    public class BarracudaNGNetworkVPNConfiguration
    {
        #region Fields

        /// <summary>
        /// One serializer shared by all instances, built on first use by the Serializer property.
        /// </summary>
        static System.Xml.Serialization.XmlSerializer serializer;

        #endregion

        #region Constructors

        /// <summary>
        /// FromXml returns these values for empty input, and they stay in place for any element the
        /// XML omits.
        /// </summary>
        public BarracudaNGNetworkVPNConfiguration()
        {
            AdditionalParameter = string.Empty;
            AlwaysAskForLocalPassword = false;
            AlwaysAskForServerPassword = false;
            ProfileName = string.Empty;
            UserName = string.Empty;
            LocalPassword = string.Empty;
            ServerPassword = string.Empty;

            ShowCommand = false;
            HideVPN = false;
            WaitDelay = 15;
        }

        #endregion

        #region Properties

        /// <summary>
        /// XmlSerializer leaves out members equal to their DefaultValue, so false flags, empty
        /// strings and a delay of 15 are not written.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string AdditionalParameter { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool AlwaysAskForLocalPassword { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool AlwaysAskForServerPassword { get; set; }

        /// <summary>
        /// Only these encrypted forms are serialized. LocalPassword and ServerPassword are
        /// XmlIgnore views over them.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string EncryptedLocalPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EncryptedServerPassword { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool HideVPN { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string LocalPassword
        {
            // The getter decrypts with Key on every read, and the setter encrypts with Key on
            // every write.
            get { return AddOnServices.Decrypt(EncryptedLocalPassword, Key()); }
            set
            {
                EncryptedLocalPassword = AddOnServices.Encrypt(value, Key());
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string ServerPassword
        {
            get { return AddOnServices.Decrypt(EncryptedServerPassword, Key()); }
            set
            {
                EncryptedServerPassword = AddOnServices.Encrypt(value, Key());
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ProfileName { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowCommand { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string UserName { get; set; }

        [System.ComponentModel.DefaultValue(15)]
        public int WaitDelay { get; set; }

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(BarracudaNGNetworkVPNConfiguration));
                }

                return serializer;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The string is encoded as UTF-8 and deserialized from memory. Malformed XML makes
        /// XmlSerializer throw InvalidOperationException.
        /// </summary>
        public static BarracudaNGNetworkVPNConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new BarracudaNGNetworkVPNConfiguration();
            }

            using (var memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(parameters)))
            {
                return (BarracudaNGNetworkVPNConfiguration)Serializer.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// Serializes into memory and decodes the bytes as UTF-8, producing the XML that
        /// SetPassword, SetUserName and the editor return.
        /// </summary>
        public string ToXml()
        {
            using (var memoryStream = new MemoryStream())
            {
                Serializer.Serialize(memoryStream, this);
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Both password properties call this, so each getter decrypts with the same key its setter
        /// used.
        /// </summary>
        private string Key()
        {
            return "{ENCRYPTION-KEY-PLACEHOLDER}";
        }

        #endregion
    }
}
