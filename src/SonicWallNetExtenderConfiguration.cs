/*
 * Holds one VPN entry's settings (server, user name, domain, encrypted password, wait delay and
 * whether to accept the certificate automatically) and turns them into XML and back with one
 * XmlSerializer that is built once and reused. FromXml returns constructor defaults for null or
 * empty input. Password is never serialized: it encrypts into EncryptedPassword on set and
 * decrypts on get, with SonicWallNetExtenderAddOn.ADDON_ID as the key.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.AddOn;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class SonicWallNetExtenderConfiguration
    {
        #region Static methods

        private static XmlSerializer serializer;
        /// <summary>
        /// Built on first access and then reused, because building an XmlSerializer for a type is
        /// costly.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(SonicWallNetExtenderConfiguration));
                }
                return SonicWallNetExtenderConfiguration.serializer;
            }
        }

        public static SonicWallNetExtenderConfiguration FromXml(String parameters)
        {
            // Null or empty input gives the constructor defaults instead of a deserialization
            // error.
            if (String.IsNullOrEmpty(parameters))
            {
                return new SonicWallNetExtenderConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(System.Text.UTF8Encoding.UTF8.GetBytes(parameters)))
            {
                return (SonicWallNetExtenderConfiguration)Serializer.Deserialize(stream);
            }
        }
        
        #endregion

        /// <summary>
        /// These values match the DefaultValue attributes, so unchanged fields are left out of the
        /// XML and come back from here when it is read.
        /// </summary>
        public SonicWallNetExtenderConfiguration()
        {
            this.Server = String.Empty;
            this.UserName = String.Empty;
            this.Domain = String.Empty;
            this.Password = String.Empty;
            this.WaitDelay = 15;
        }

        /// <summary>
        /// Stays false unless set, so it appears in the XML only when true. Open reads it to decide
        /// whether to type Y and Enter into the client.
        /// </summary>
        [DefaultValue(false)]
        public Boolean AutomaticallyAcceptCertificate { get; set; }

        [DefaultValue("")]
        public String Domain { get; set; }

        [DefaultValue("")]
        public String EncryptedPassword { get; set; }

        /// <summary>
        /// Excluded from serialization, so only EncryptedPassword is written.
        /// </summary>
        [XmlIgnore]
        public String Password
        {
            get { return AddOnServices.Decrypt(this.EncryptedPassword, SonicWallNetExtenderAddOn.ADDON_ID); }
            set { this.EncryptedPassword = AddOnServices.Encrypt(value, SonicWallNetExtenderAddOn.ADDON_ID); }
        }

        [DefaultValue("")]
        public String Server { get; set; }

        [DefaultValue("")]
        public String UserName { get; set; }

        [DefaultValue(15)]
        public Int32 WaitDelay { get; set; }

        public String ToXml()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                // Decodes with UTF-8 to match the encoding FromXml reads.
                return UTF8Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
