/*
 * Holds the VPN connection settings and converts them to and from XML text, using one
 * XmlSerializer that is created on first use and then reused. The password is kept only in
 * encrypted form, so the XML carries EncryptedPassword and never the plain value.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class FECSecureIPSecConfiguration
    {
		private static XmlSerializer serializer;
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
					serializer = new XmlSerializer(typeof(FECSecureIPSecConfiguration));
                }

                return serializer;
            }
        }
        /// <summary>
        /// XmlSerializer leaves out any property equal to its DefaultValue, and missing elements
        /// keep the constructor's values on reading, so these defaults and the constructor must
        /// stay in step.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string EncryptedPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string ProfileName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string UserName { get; set; }

		[System.ComponentModel.DefaultValue(15)]
		public int WaitDelay { get; set; }

		[XmlIgnore]
		public string Password
        {
            get { return AddOnServices.Decrypt(EncryptedPassword, FECSecureIPSecAddOn.ADDON_ID); }
            set { EncryptedPassword = AddOnServices.Encrypt(value, FECSecureIPSecAddOn.ADDON_ID); }
        }

		public FECSecureIPSecConfiguration()
		{
			ProfileName = string.Empty;
			UserName = string.Empty;
			Password = string.Empty;
			WaitDelay = 15;
		}

		public static FECSecureIPSecConfiguration FromXml(string parameters)
        {
            // Null or empty input yields the defaults: empty strings and a 15-second wait.
            if (string.IsNullOrEmpty(parameters))
            {
                return new FECSecureIPSecConfiguration();
            }

            using (MemoryStream textReader = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (FECSecureIPSecConfiguration)Serializer.Deserialize(textReader);
            }
        }

        public string ToXml()
        {
			using (MemoryStream textWriter = new MemoryStream())
			{
				Serializer.Serialize(textWriter, this);
				return Encoding.UTF8.GetString(textWriter.ToArray());
			}
		}
    }
}
