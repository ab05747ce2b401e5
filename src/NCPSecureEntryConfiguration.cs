/*
 * Holds the settings of one VPN entry and turns them into an XML string and back, using one
 * XmlSerializer that is built once and reused. FromXml returns constructor defaults for null or
 * empty input and otherwise deserializes the UTF-8 bytes of the string. ToXml writes the same form
 * back. The plain password is never serialized: setting Password stores an encrypted value in
 * EncryptedPassword, and reading Password decrypts it, with NCPSecureEntryAddOn.ADDON_ID as the
 * key.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.AddOn;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class NCPSecureEntryConfiguration
    {
        #region Static methods

        private static XmlSerializer serializer;
        /// <summary>
        /// Built on first access and then reused by FromXml and ToXml, because building an
        /// XmlSerializer for a type is costly.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(NCPSecureEntryConfiguration));
                }
                return NCPSecureEntryConfiguration.serializer;
            }
        }

        public static NCPSecureEntryConfiguration FromXml(String parameters)
        {
            // Null or empty input gives a fresh instance with constructor defaults instead of a
            // deserialization error.
            if (String.IsNullOrEmpty(parameters))
            {
                return new NCPSecureEntryConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(parameters)))
            {
                return (NCPSecureEntryConfiguration)Serializer.Deserialize(stream);
            }
        }
        
        #endregion

        /// <summary>
        /// These defaults match the DefaultValue attributes below, so XmlSerializer leaves out
        /// properties still at their defaults, and deserializing restores them from this
        /// constructor.
        /// </summary>
        public NCPSecureEntryConfiguration()
        {
            this.ProfileName = String.Empty;
            this.UserName = String.Empty;
            this.Password = String.Empty;
            this.WaitDelay = 15;
        }

        [DefaultValue("")]
        public String EncryptedPassword { get; set; }

        /// <summary>
        /// Excluded from serialization, so only the encrypted form reaches the XML.
        /// </summary>
        [XmlIgnore]
        public String Password
        {
            get { return AddOnServices.Decrypt(this.EncryptedPassword, NCPSecureEntryAddOn.ADDON_ID); }
            set { this.EncryptedPassword = AddOnServices.Encrypt(value, NCPSecureEntryAddOn.ADDON_ID); }
        }

        [DefaultValue("")]
        public String ProfileName { get; set; }

        [DefaultValue("")]
        public String UserName { get; set; }

        [DefaultValue(15)]
        public Int32 WaitDelay { get; set; }

        public String ToXml()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                // Decodes with UTF-8, the same encoding FromXml uses to read the text back.
                return System.Text.UTF8Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
