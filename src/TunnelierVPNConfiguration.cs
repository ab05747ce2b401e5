/*
 * Holds the connection settings that the add-on stores as XML, keeping the password only in
 * encrypted form. FromXml and ToXml round-trip through one cached XmlSerializer. The plaintext
 * Password property encrypts into SafePassword and decrypts from it on each access, so only
 * SafePassword reaches the XML.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class TunnelierVPNConfiguration
    {
        private static XmlSerializer serializer;

        /// <summary>
        /// These values match the DefaultValue attributes: the serializer omits properties equal to
        /// their default, and a missing element keeps the constructor value when read, so defaults
        /// round-trip.
        /// </summary>
        public TunnelierVPNConfiguration()
        {
            Profile = String.Empty;
            Host = String.Empty;
            User = String.Empty;
            Password = String.Empty;
            LoginOnStartup = true;
            ExitOnLogout = true;
            Port = 0;
        }

        [DefaultValue(true)]
        public Boolean ExitOnLogout { get; set; }
        [DefaultValue("")]
        public String Host { get; set; }
        [DefaultValue(true)]
        public Boolean LoginOnStartup { get; set; }

        /// <summary>
        /// XmlIgnore keeps the plaintext out of the XML; an empty value skips Encrypt and Decrypt
        /// entirely, so empty stays empty both ways.
        /// </summary>
        [XmlIgnore]
        public String Password
        {
            get
            {
                if (String.IsNullOrEmpty(SafePassword))
                {
                    return String.Empty;
                }

                return AddOnServices.Decrypt(SafePassword, Key());
            }

            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    SafePassword = String.Empty;
                }
                else
                {
                    SafePassword = AddOnServices.Encrypt(value, Key());
                }
            }
        }

        [DefaultValue(0)]
        public Int32 Port { get; set; }
        [DefaultValue("")]
        public String Profile { get; set; }
        [DefaultValue("")]
        public String SafePassword { get; set; }
        [DefaultValue("")]
        public String User { get; set; }

        /// <summary>
        /// Built lazily once and reused, because constructing an XmlSerializer generates code for
        /// the type.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(TunnelierVPNConfiguration));
                }

                return serializer;
            }
        }

        public static TunnelierVPNConfiguration FromXml(String parameters)
        {
            // Null or empty input gives default settings; malformed XML makes Deserialize throw
            // InvalidOperationException.
            if (String.IsNullOrEmpty(parameters))
            {
                return new TunnelierVPNConfiguration();
            }

            using (var mstream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (TunnelierVPNConfiguration)Serializer.Deserialize(mstream);
            }
        }

        public String ToXml()
        {
            using (var mstream = new MemoryStream())
            {
                Serializer.Serialize(mstream, this);
                // Reads the bytes back as UTF-8, the same encoding FromXml uses when parsing.
                return Encoding.UTF8.GetString(mstream.ToArray());
            }
        }

        /// <summary>
        /// Both Password accessors pass this same value to Encrypt and Decrypt.
        /// </summary>
        private static string Key()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }
    }
}
