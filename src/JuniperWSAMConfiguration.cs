/*
 * Holds the launcher settings in a form that XmlSerializer can write and read back. Password,
 * Realm and Certificate are [XmlIgnore] wrappers over the Encrypted* properties, so only the
 * encrypted strings reach the XML, and every get or set calls AddOnServices.Decrypt or Encrypt
 * keyed by JuniperWSAMAddOn.ADDON_ID. CertificateWithVariables, Host and UserName are stored as
 * they are. FromXml and ToXml convert between instances and UTF-8 XML using one shared serializer.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class JuniperWSAMConfiguration
    {
        /// <summary>
        /// Backing field for Serializer, created on first use and then shared by every call,
        /// because building an XmlSerializer for a type is costly.
        /// </summary>
        private static XmlSerializer serializer;

        /// <summary>
        /// These values must match the DefaultValue attributes. XmlSerializer leaves out properties
        /// that equal their default, and on reading, a missing element keeps the value set here;
        /// for example, a WaitDelay of 15 is not written and comes back as 15.
        /// </summary>
        public JuniperWSAMConfiguration()
        {
            Host = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            Realm = string.Empty;
            Certificate = string.Empty;
            ShowCommandLine = false;
            WaitDelay = 15;

            CertificateWithVariables = string.Empty;
        }

        [DefaultValue(false)]
        public bool AllowVariablesCertificate { get; set; }

        [XmlIgnore]
        public string Certificate
        {
            // The wrapped value exists only as EncryptedCertificate; setting an empty string still
            // stores whatever Encrypt returns for it.
            get { return AddOnServices.Decrypt(this.EncryptedCertificate, JuniperWSAMAddOn.ADDON_ID); }
            set { this.EncryptedCertificate = AddOnServices.Encrypt(value, JuniperWSAMAddOn.ADDON_ID); }
        }

        [DefaultValue("")]
        public string CertificateWithVariables { get; set; }

        [DefaultValue("")]
        public string EncryptedCertificate { get; set; }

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
            get { return AddOnServices.Decrypt(this.EncryptedPassword, JuniperWSAMAddOn.ADDON_ID); }
            set { this.EncryptedPassword = AddOnServices.Encrypt(value, JuniperWSAMAddOn.ADDON_ID); }
        }

        [XmlIgnore]
        public string Realm
        {
            get { return AddOnServices.Decrypt(this.EncryptedRealm, JuniperWSAMAddOn.ADDON_ID); }
            set { this.EncryptedRealm = AddOnServices.Encrypt(value, JuniperWSAMAddOn.ADDON_ID); }
        }

        [DefaultValue(false)]
        public bool ShowCommandLine { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue(15)]
        public int WaitDelay { get; set; }

        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(JuniperWSAMConfiguration));
                }
                return serializer;
            }
        }

        /// <summary>
        /// Null or empty input returns a fresh default instance instead of throwing; XML that is
        /// not valid makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static JuniperWSAMConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new JuniperWSAMConfiguration();
            }

            using (MemoryStream reader = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (JuniperWSAMConfiguration)Serializer.Deserialize(reader);
            }
        }

        public string ToXml()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serializer.Serialize(memoryStream, this);
                // Encodes the serialized stream bytes as UTF-8 so that FromXml, which encodes with
                // UTF-8, can read the result back.
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }
    }
}
