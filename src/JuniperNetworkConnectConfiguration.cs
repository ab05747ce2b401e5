/*
 * Holds the settings of one Network Connect VPN entry and converts them to and from XML with
 * XmlSerializer. Password, realm, DSID and certificate are plain-text properties marked XmlIgnore
 * that encrypt on set and decrypt on get through AddOnServices, so only their Encrypted
 * counterparts are written to the XML. FromXml and ToXml share one cached serializer and both use
 * UTF-8.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class JuniperNetworkConnectConfiguration
    {
        private static XmlSerializer serializer;

        /// <summary>
        /// XmlSerializer runs this constructor before reading elements, so any element missing from
        /// the XML keeps these values, e.g. XML without WaitDelay yields 15.
        /// </summary>
        public JuniperNetworkConnectConfiguration()
        {
            Host = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            Realm = string.Empty;
            DSID = string.Empty;
            Certificate = string.Empty;
            ShowCommandLine = false;
            WaitDelay = 15;
        }

        /// <summary>
        /// Each secret property passes the same ADDON_ID to both Encrypt and Decrypt, and the
        /// getter decrypts on every read rather than caching the result.
        /// </summary>
        [XmlIgnore]
        public string Certificate
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedCertificate, JuniperNetworkConnectAddOn.ADDON_ID);
            }
            set
            {
                EncryptedCertificate = AddOnServices.Encrypt(value, JuniperNetworkConnectAddOn.ADDON_ID);
            }
        }

        [XmlIgnore]
        public string DSID
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedDSID, JuniperNetworkConnectAddOn.ADDON_ID);
            }
            set
            {
                EncryptedDSID = AddOnServices.Encrypt(value, JuniperNetworkConnectAddOn.ADDON_ID);
            }
        }

        /// <summary>
        /// DefaultValue makes XmlSerializer omit the element when the value equals the default, and
        /// on reading the constructor's values fill it back in.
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

        [XmlIgnore]
        public string Password
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedPassword, JuniperNetworkConnectAddOn.ADDON_ID);
            }
            set
            {
                EncryptedPassword = AddOnServices.Encrypt(value, JuniperNetworkConnectAddOn.ADDON_ID);
            }
        }

        [XmlIgnore]
        public string Realm
        {
            get
            {
                return AddOnServices.Decrypt(EncryptedRealm, JuniperNetworkConnectAddOn.ADDON_ID);
            }
            set
            {
                EncryptedRealm = AddOnServices.Encrypt(value, JuniperNetworkConnectAddOn.ADDON_ID);
            }
        }

        [DefaultValue("")]
        public string Host { get; set; }

        [DefaultValue(false)]
        public bool ShowCommandLine { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        /// <summary>
        /// Kept equal to the constructor's 15, because a value equal to this attribute is omitted
        /// on write and comes back as whatever the constructor sets.
        /// </summary>
        [DefaultValue(15)]
        public int WaitDelay { get; set; }

        /// <summary>
        /// Created on first use and reused afterwards, since building an XmlSerializer for a type
        /// is costly.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(JuniperNetworkConnectConfiguration));
                }

                return serializer;
            }
        }

        public static JuniperNetworkConnectConfiguration FromXml(string parameters)
        {
            // Null or empty input yields a default configuration instead of a parse attempt;
            // malformed XML makes Deserialize throw InvalidOperationException.
            if (string.IsNullOrEmpty(parameters))
            {
                return new JuniperNetworkConnectConfiguration();
            }

            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (JuniperNetworkConnectConfiguration)Serializer.Deserialize(ms);
            }
        }

        public string ToXml()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.Serialize(ms, this);
                // The stream bytes are decoded as UTF-8, the same encoding FromXml uses to turn
                // the string back into bytes.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
