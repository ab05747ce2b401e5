/*
 * Connects a command-line VPN client to the add-on host. The constructor registers where
 * netclient.exe is expected. Open and Close start that executable with connect or exit arguments.
 * ATTNetClientConfiguration is the XML form of each entry's settings: the editor writes it with
 * ToXml and Open reads it back with FromXml, and its two passwords are stored only in encrypted
 * form with ADDON_ID as the key. Open and Close both start nothing, and report failure, when no
 * installation path is configured or the executable is missing from it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class ATTNetClientAddOn : BaseVPNAddOn3
    {
        #region Constants

        /// <summary>
        /// This value has two uses: AddOnID parses it as the add-on's Guid, and the configuration
        /// passes it as the key to Encrypt and Decrypt for both passwords. Changing it therefore
        /// affects both the identity and the password key.
        /// </summary>
        public const string ADDON_ID = "{145C0F7C-8A38-48FE-B5EE-B93E934A5FBB}";

        private const string APPLICATION_EXECUTABLE = "netclient.exe";
        private const string APPLICATION_NAME = "AT&T Global network client";
        private const string DEFAULT_PATH = "AT&T Global Network Client";

        #endregion

        #region Constructors

        public ATTNetClientAddOn()
        {
            // The default folder sits under the directory chosen by ProgramFilesx86.
            // APPLICATION_NAME is the lookup name that Open and Close later pass to
            // GetInstallationPath.
            AddOnServices.RegisterInstallationPath(string.Empty, APPLICATION_NAME, new[] { Path.Combine(ProgramFilesx86(), DEFAULT_PATH) }, new[] { APPLICATION_EXECUTABLE }, "AT&T Global network client (netclient.exe) Installation Path", "VPN", "http://www.corp.att.com/agnc/windows/", Resources.ATTNetClientSmall, Resources.ATTNetClientLarge);
        }

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "AT&T Global network client Add-on"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // Reports the version of the assembly that contains this class.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public override System.Drawing.Image LargeImage
        {
            get { return Resources.ATTNetClientLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override System.Drawing.Image SmallImage
        {
            get { return Resources.ATTNetClientSmall; }
        }

        public override bool SupportCredentials
        {
            // Reports that this add-on takes no credentials. Unlike the other add-on, it overrides
            // neither SetUserName nor SetPassword, and its passwords come only from the editor's
            // stored configuration.
            get { return false; }
        }

        #endregion

        #region Methods

        public override bool Close(string vpnName, string parameters)
        {
            // With no configured path there is nowhere to look for the executable, so Close
            // returns false.
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return false;
            }

            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder("-");
            // The exit request goes in through AddValue, whereas Open adds connect with AddSwitch.
            argumentBuilder.AddValue("exitnow");

            string applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            applicationPath = Path.Combine(applicationPath, APPLICATION_EXECUTABLE);
            // If the configured folder lacks netclient.exe, Close shows a warning and returns
            // false without starting a process.
            if (File.Exists(applicationPath) == false)
            {
                AddOnServices.ShowWarningMessage(Resources.MsgUnableToFindATTNetClientVPNExecutable);
                return false;
            }

            // Process.Start may return null. The returned handle is disposed at once, so Close
            // does not wait for the client to act on the exit request.
            Process.Start(applicationPath, argumentBuilder.ToString())?.Dispose();

            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new ATTNetClientEditor();
        }

        /// <summary>
        /// Returns null when no path is configured or the executable is missing. Otherwise it
        /// starts the client, waits WaitDelay seconds, and returns a success result named after the
        /// profile.
        /// </summary>
        public override VPNOpenResult Open(string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
            {
                return null;
            }

            // Null or empty parameters give the defaults: empty strings and a 15-second delay. In
            // that case the client starts with only the connect switch.
            ATTNetClientConfiguration configuration = ATTNetClientConfiguration.FromXml(parameters);
            ProcessArgumentBuilder argumentBuilder = new ProcessArgumentBuilder("-");
            argumentBuilder.AddSwitch("connect");

            // Each optional argument is added only when its value is non-empty, in the order
            // login, vpnpassword, password, then the additional text.
            if (string.IsNullOrEmpty(configuration.ProfileName) == false)
            {
                argumentBuilder.AddValue("-login=" + ProcessArgumentBuilder.QuoteString(configuration.ProfileName));
            }

            // Every read of VPNPassword or Password decrypts the stored value again.
            if (string.IsNullOrEmpty(configuration.VPNPassword) == false)
            {
                argumentBuilder.AddValue("-vpnpassword=" + ProcessArgumentBuilder.QuoteString(configuration.VPNPassword));
            }
            if (string.IsNullOrEmpty(configuration.Password) == false)
            {
                argumentBuilder.AddValue("-password=" + ProcessArgumentBuilder.QuoteString(configuration.Password));
            }
            if (string.IsNullOrEmpty(configuration.AdditionalParameter) == false)
            {
                // The additional text is added without QuoteString, unlike the profile name and
                // the passwords.
                argumentBuilder.AddValue(configuration.AdditionalParameter);
            }

            string applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);
            applicationPath = Path.Combine(applicationPath, APPLICATION_EXECUTABLE);
            if (File.Exists(applicationPath) == false)
            {
                // A missing executable shows an error here, whereas Close shows a warning for the
                // same case.
                AddOnServices.ShowErrorMessage(Resources.MsgUnableToFindATTNetClientVPNExecutable);
                return null;
            }

            // The message shows the passwords masked; the client still gets them.
            string shownArguments = argumentBuilder.ToString();
            // The "password=" prefix matches inside both "-vpnpassword=" and "-password=". Because
            // Replace replaces every occurrence, two equal passwords are both masked on the first
            // pass, and the second pass finds nothing left to replace.
            foreach (string password in new[] { configuration.VPNPassword, configuration.Password })
            {
                if (string.IsNullOrEmpty(password) == false)
                {
                    shownArguments = shownArguments.Replace("password=" + ProcessArgumentBuilder.QuoteString(password), "password=*****");
                }
            }

            // The message appears on every Open, before the client is started.
            AddOnServices.ShowMessage(applicationPath + " " + shownArguments);

            // A fresh ToString gives the unmasked arguments that the client actually receives.
            Process.Start(applicationPath, argumentBuilder.ToString())?.Dispose();
            // Processes pending window messages so the interface updates before the wait starts.
            Application.DoEvents();
            // WaitDelay is in seconds: the default 15 becomes 15000 milliseconds. Zero or a
            // negative value skips the wait.
            if (configuration.WaitDelay > 0)
            {
                AddOnServices.ShowWaitVPN(configuration.WaitDelay * 1000);
            }

            return new VPNOpenResult(true, configuration.ProfileName);
        }

        #endregion

        #region Private Methods

        private static string ProgramFilesx86()
        {
            // IntPtr.Size is 8 in a 64-bit process. PROCESSOR_ARCHITEW6432 is set for a 32-bit
            // process on 64-bit Windows. Either case means a 64-bit system, which has a separate
            // ProgramFiles(x86) folder.
            if (8 == IntPtr.Size
                || (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        #endregion
    }

    public class ATTNetClientConfiguration
    {
        #region Fields

        /// <summary>
        /// One instance shared by all configurations, built on first use by the Serializer
        /// property.
        /// </summary>
        static System.Xml.Serialization.XmlSerializer serializer;

        #endregion

        #region Constructors

        /// <summary>
        /// FromXml returns these values for empty input. XmlSerializer also creates the object
        /// through this constructor, so a document that omits an element keeps the value set here.
        /// </summary>
        public ATTNetClientConfiguration()
        {
            ProfileName = string.Empty;
            Password = string.Empty;
            VPNPassword = string.Empty;
            AdditionalParameter = string.Empty;
            WaitDelay = 15;
        }

        #endregion

        #region Properties

        /// <summary>
        /// XmlSerializer leaves out a member whose value equals its DefaultValue. An empty string
        /// is therefore not written, and on reading the constructor restores the same empty value.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string AdditionalParameter { get; set; }

        /// <summary>
        /// Only the encrypted forms are serialized. Password and VPNPassword are XmlIgnore views
        /// over them.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string EncryptedPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EncryptedVPNPassword { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Password
        {
            // The getter decrypts on every read and the setter encrypts on every write, so no
            // field keeps a plain-text copy.
            get { return AddOnServices.Decrypt(EncryptedPassword, ATTNetClientAddOn.ADDON_ID); }
            set
            {
                EncryptedPassword = AddOnServices.Encrypt(value, ATTNetClientAddOn.ADDON_ID);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ProfileName { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string VPNPassword
        {
            get { return AddOnServices.Decrypt(EncryptedVPNPassword, ATTNetClientAddOn.ADDON_ID); }
            set
            {
                EncryptedVPNPassword = AddOnServices.Encrypt(value, ATTNetClientAddOn.ADDON_ID);
            }
        }

        /// <summary>
        /// A delay of 15 matches the default, so it is omitted from the XML and comes back as 15
        /// through the constructor.
        /// </summary>
        [System.ComponentModel.DefaultValue(15)]
        public int WaitDelay{ get; set; }

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(ATTNetClientConfiguration));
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
        public static ATTNetClientConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new ATTNetClientConfiguration();
            }

            using (var memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(parameters)))
            {
                return (ATTNetClientConfiguration)Serializer.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// Serializes into memory and decodes the bytes as UTF-8. The editor returns this string,
        /// and Open later reads it with FromXml.
        /// </summary>
        public string ToXml()
        {
            using (var memoryStream = new MemoryStream())
            {
                Serializer.Serialize(memoryStream, this);
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        #endregion
    }
}
