/*
 * Holds one VPN entry's settings and converts them to and from XML with a single cached
 * XmlSerializer. FromXml returns a default-constructed object for empty input, so the constructor
 * values and the matching DefaultValue attributes decide what an unset field means. Password and
 * Pin are never serialized themselves: their setters encrypt into SafePassword and SafePin, which
 * are the stored forms, and their getters decrypt using the same Key.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class CiscoAnyConnectVPNConfiguration
    {
        #region CiscoAnyConnectCertificateSecondPromptMode Enum

        /// <summary>
        /// Chooses whether a second certificate refusal is sent in SendCredentials
        /// (BeforeCredentials), in SendAfterCredentials (AfterCredentials), or not at all.
        /// </summary>
        public enum CiscoAnyConnectCertificateSecondPromptMode
        {
            DoNothing,
            BeforeCredentials,
            AfterCredentials
        }

        #endregion CiscoAnyConnectCertificateSecondPromptMode Enum

        #region CiscoAnyConnectConnectAnywayAuthenticationMode Enum

        /// <summary>
        /// Serves two properties. ConnectAnywayAuthenticationMode decides when the confirmation is
        /// active, and ConnectAnywayAuthenticationWindow decides whether SendTab or a typed "y"
        /// answers it.
        /// </summary>
        public enum CiscoAnyConnectConnectAnywayAuthenticationMode
        {
            BeforeAuthentication,
            AfterAuthentication,
            Both,
            None
        }

        #endregion CiscoAnyConnectConnectAnywayAuthenticationMode Enum

        #region CiscoAnyConnectSecondPasswordMode Enum

        /// <summary>
        /// Sms sends Open down the passcode-dialog path. Push and Phone type a command, Custom only
        /// waits, and None skips the step.
        /// </summary>
        public enum CiscoAnyConnectSecondPasswordMode
        {
            None,
            Push,
            Sms,
            Phone,
            Custom
        }

        #endregion CiscoAnyConnectSecondPasswordMode Enum

        #region Members

        /// <summary>
        /// Filled on first use of Serializer and reused for every later conversion.
        /// </summary>
        private static XmlSerializer serializer;

        #endregion Members

        #region Constructors

        /// <summary>
        /// These values match the DefaultValue attributes, so an element that XmlSerializer leaves
        /// out for being at its default reads back as the same value.
        /// </summary>
        public CiscoAnyConnectVPNConfiguration()
        {
            Host = string.Empty;
            Password = string.Empty;
            UserName = string.Empty;
            Domain = string.Empty;
            // Both waits are in seconds and multiplied by 1000 by the add-on, so 15 passes 15000
            // to ShowWaitVPN.
            WaitDelay = 15;
            WaitPriorCredential = 2;
            ConnectAnywayBeforeAuthentication = true;

            Group = string.Empty;
            GroupNumber = 0;
            CertificateSecondPromptMode = CiscoAnyConnectCertificateSecondPromptMode.BeforeCredentials;
            ConnectionTimeout = 5;

            ConnectAnywayAuthenticationMode = CiscoAnyConnectConnectAnywayAuthenticationMode.BeforeAuthentication;

            ConnectAnywayAuthenticationWindow = CiscoAnyConnectConnectAnywayAuthenticationMode.None;

            AfterPinWaitTime = 0;
            AfterSecondPasswordWaitTime = 15;
            SecondPasswordDeviceNumber = 0;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Seconds to pause after typing the PIN; 0 means no pause.
        /// </summary>
        [DefaultValue(0)]
        public int AfterPinWaitTime { get; set; }

        /// <summary>
        /// Seconds SendSecondPassword waits, in 100 ms steps, after its command.
        /// </summary>
        [DefaultValue(15)]
        public int AfterSecondPasswordWaitTime { get; set; }

        [DefaultValue(CiscoAnyConnectCertificateSecondPromptMode.BeforeCredentials)]
        public CiscoAnyConnectCertificateSecondPromptMode CertificateSecondPromptMode { get; set; }

        [DefaultValue(CiscoAnyConnectConnectAnywayAuthenticationMode.BeforeAuthentication)]
        public CiscoAnyConnectConnectAnywayAuthenticationMode ConnectAnywayAuthenticationMode { get; set; }

        [DefaultValue(CiscoAnyConnectConnectAnywayAuthenticationMode.None)]
        public CiscoAnyConnectConnectAnywayAuthenticationMode ConnectAnywayAuthenticationWindow { get; set; }

        [DefaultValue(true)]
        public bool ConnectAnywayBeforeAuthentication { get; set; }

        [DefaultValue(false)]
        public bool ConnectAnywayConfirmation { get; set; }

        /// <summary>
        /// Number of seconds kept with the entry.
        /// </summary>
        [DefaultValue(5)]
        public int ConnectionTimeout { get; set; }

        [DefaultValue(false)]
        public bool DigitalCertificateAnswer { get; set; }

        [DefaultValue(false)]
        public bool DigitalCertificateAnswerYes { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue("")]
        public string Group { get; set; }

        [DefaultValue(0)]
        public int GroupNumber { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        [DefaultValue(false)]
        public bool KillVpnCliProcess { get; set; }

        [DefaultValue(false)]
        public bool KillVpnUiProcess { get; set; }

        /// <summary>
        /// Switches both kill steps from a module scan of the first matching process to taskkill,
        /// which ends every instance by image name.
        /// </summary>
        [DefaultValue(false)]
        public bool LegacyKillMethod { get; set; }

        /// <summary>
        /// Not written to XML. Each get decrypts SafePassword and each set re-encrypts it, so
        /// reading gives the plain text and storing keeps only the encrypted form.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get => AddOnServices.Decrypt(SafePassword, Key());
            set => SafePassword = AddOnServices.Encrypt(value, Key());
        }

        [XmlIgnore]
        public string Pin
        {
            get => AddOnServices.Decrypt(SafePin, Key());
            set => SafePin = AddOnServices.Encrypt(value, Key());
        }

        /// <summary>
        /// The encrypted form that is actually persisted in the XML for Password.
        /// </summary>
        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string SafePin { get; set; }

        /// <summary>
        /// Appended to push, phone or sms commands only when greater than 0.
        /// </summary>
        [DefaultValue(0)]
        public int SecondPasswordDeviceNumber { get; set; }

        [DefaultValue(CiscoAnyConnectSecondPasswordMode.None)]
        public CiscoAnyConnectSecondPasswordMode SecondPasswordMode { get; set; }

        [DefaultValue(false)]
        public bool SendPin { get; set; }

        [DefaultValue(false)]
        public bool SpecifyGroupNumber { get; set; }

        /// <summary>
        /// Has no DefaultValue attribute, so XmlSerializer writes it out even when false.
        /// </summary>
        public bool UseOldCommandLineLayout { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue(15)]
        public int WaitDelay { get; set; }

        [DefaultValue(2)]
        public int WaitPriorCredential { get; set; }

        /// <summary>
        /// Building an XmlSerializer for a type is costly, so one instance is created lazily and
        /// reused.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer != null)
                {
                    return serializer;
                }

                serializer = new XmlSerializer(typeof(CiscoAnyConnectVPNConfiguration));
                return serializer;
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Null or empty input returns a new object with constructor defaults. Otherwise the string
        /// is encoded as UTF-8 and deserialized, and malformed XML throws to the caller.
        /// </summary>
        public static CiscoAnyConnectVPNConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new CiscoAnyConnectVPNConfiguration();
            }

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (CiscoAnyConnectVPNConfiguration)Serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Serializes into memory and decodes the bytes as UTF-8, the same encoding FromXml reads.
        /// </summary>
        public string ToXml()
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Both Password and Pin use this key to encrypt and decrypt, so stored values can only be
        /// read back with the same key.
        /// </summary>
        private string Key()
        {
            return "{ENCRYPTION-KEY-PLACEHOLDER}";
        }

        #endregion Public methods
    }
}
