/*
 * Holds the Junos Pulse connection settings and converts them to and from XML with XmlSerializer.
 * The password, realm, DSID and certificate are exposed as XmlIgnore properties that encrypt on
 * set and decrypt on get, so only their Encrypted backing strings are written. The constructor's
 * defaults match the DefaultValue attributes. Members left at those defaults are therefore omitted
 * from the XML and come back with the same values when it is read.
 */
namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    using System.ComponentModel;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.AddOn;

    public class JuniperJunosPulseConfiguration
    {
        private static XmlSerializer serializer;

        public JuniperJunosPulseConfiguration()
        {
            Host = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            // These assignments go through the encrypting setters, so the matching Encrypted
            // members are filled here rather than left null.
            Realm = string.Empty;
            DSID = string.Empty;
            Certificate = string.Empty;
            ShowCommandLine = false;
            // Timeout is handed to the launcher's t switch, and WaitDelay is the number of seconds
            // the wait dialog shows after launch.
            Timeout = 45;
            WaitDelay = 15;
        }

        /// <summary>
        /// XmlIgnore keeps the plain value out of the XML; a certificate set here is stored only as
        /// EncryptedCertificate, with the add-on ID as the key argument in both directions.
        /// </summary>
        [XmlIgnore]
        public string Certificate
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedCertificate, JuniperJunosPulseAddOn.ADDON_ID);
            }
            set
            {
                EncryptedCertificate = AddOnServices.Encrypt(value, JuniperJunosPulseAddOn.ADDON_ID);
            }
        }

        [XmlIgnore]
        public string DSID
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedDSID, JuniperJunosPulseAddOn.ADDON_ID);
            }
            set
            {
                EncryptedDSID = AddOnServices.Encrypt(value, JuniperJunosPulseAddOn.ADDON_ID);
            }
        }

        /// <summary>
        /// The persisted form of Certificate is public and settable because XmlSerializer writes
        /// only public read/write members.
        /// </summary>
        [DefaultValue("")]
        public string EncryptedCertificate { get; set; }

        [DefaultValue("")]
        public string EncryptedDSID { get; set; }

        [DefaultValue("")]
        public string EncryptedPassword { get; set; }

        [DefaultValue("")]
        public string EncryptedRealm { get; set; }

        [DefaultValue("")]
        public string EncryptedSerial { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedPassword, JuniperJunosPulseAddOn.ADDON_ID);
            }
            set
            {
                EncryptedPassword = AddOnServices.Encrypt(value, JuniperJunosPulseAddOn.ADDON_ID);
            }
        }

        [XmlIgnore]
        public string Realm
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedRealm, JuniperJunosPulseAddOn.ADDON_ID);
            }
            set
            {
                EncryptedRealm = AddOnServices.Encrypt(value, JuniperJunosPulseAddOn.ADDON_ID);
            }
        }

        [DefaultValue(false)]
        public bool ShowCommandLine { get; set; }

        [DefaultValue(45)]
        public int Timeout { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue(15)]
        public int WaitDelay { get; set; }

        private static XmlSerializer Serializer
        {
            get
            {
                // The serializer is created on first use and then reused, since building an
                // XmlSerializer for a type is costly.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(JuniperJunosPulseConfiguration));
                }
                return serializer;
            }
        }

        public static JuniperJunosPulseConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                // Null or empty parameters give a new object with the constructor defaults instead
                // of a parse error.
                return new JuniperJunosPulseConfiguration();
            }

            using (var reader = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                // Elements missing from the XML keep the values the constructor set.
                return (JuniperJunosPulseConfiguration)Serializer.Deserialize(reader);
            }
        }

        public string ToXml()
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                // The stream's bytes are decoded as UTF-8, the same encoding FromXml uses to read
                // them back.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
