/*
 * Holds one VPN entry's settings and converts them to and from XML with a single XmlSerializer
 * that is built on first use. Secrets are serialized only through the encrypted properties. The
 * Password and CertificatePassword properties are XmlIgnore wrappers that encrypt on set and
 * decrypt on get, using the add-on's ID as the key.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class CheckPointVPN1SecureClientConfiguration
    {
        private static XmlSerializer serializer;

        /// <summary>
        /// These values equal the DefaultValue attributes, so XmlSerializer omits them when
        /// writing, and elements missing on load keep them; for example, WaitDelay stays 15 and
        /// DisplayDisconnectProgress stays true.
        /// </summary>
        public CheckPointVPN1SecureClientConfiguration()
        {
            ProfileName = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;

            CertificatePassword = string.Empty;
            CertificatePath = string.Empty;
            AdditionalParameter = string.Empty;

            DisplayDisconnectProgress = true;

            WaitDelay = 15;
        }

        [XmlIgnore]
        public string CertificatePassword
        {
            // Decrypts on every read, so no field stores the plain value.
            get { return AddOnServices.Decrypt(EncryptedCertificatePassword, CheckPointVPN1SecureClientAddOn.ADDON_ID); }
            set { EncryptedCertificatePassword = AddOnServices.Encrypt(value, CheckPointVPN1SecureClientAddOn.ADDON_ID); }
        }

        [DefaultValue("")]
        public string AdditionalParameter { get; set; }

        [DefaultValue("")]
        public string CertificatePath { get; set; }

        [DefaultValue("")]
        public string EncryptedCertificatePassword { get; set; }

        [DefaultValue("")]
        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string Password
        {
            get { return AddOnServices.Decrypt(EncryptedPassword, CheckPointVPN1SecureClientAddOn.ADDON_ID); }
            set { EncryptedPassword = AddOnServices.Encrypt(value, CheckPointVPN1SecureClientAddOn.ADDON_ID); }
        }

        [DefaultValue("")]
        public string ProfileName { get; set; }

        [DefaultValue(true)]
        public bool DisplayDisconnectProgress { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue(15)]
        public int WaitDelay { get; set; }

        private static XmlSerializer Serializer
        {
            get
            {
                // Built on first use and then reused by both FromXml and ToXml.
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(CheckPointVPN1SecureClientConfiguration));
                }

                return serializer;
            }
        }

        public static CheckPointVPN1SecureClientConfiguration FromXml(string parameters)
        {
            // Null or empty input yields a new object with the constructor defaults instead of a
            // deserialization error.
            if (string.IsNullOrEmpty(parameters))
            {
                return new CheckPointVPN1SecureClientConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                // The text is turned into UTF-8 bytes for the stream; malformed XML makes
                // Deserialize throw InvalidOperationException.
                return (CheckPointVPN1SecureClientConfiguration)Serializer.Deserialize(stream);
            }
        }

        public string ToXml()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                // The bytes the serializer wrote are decoded as UTF-8 back into a string.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
