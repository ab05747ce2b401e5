/*
 * Holds one VPN profile's settings and converts them to and from XML with a cached XmlSerializer.
 * Secret values appear in two forms. The public plain properties are marked XmlIgnore and encrypt
 * or decrypt on each access, while their Encrypted* counterparts are the ones serialized. FromXml
 * returns defaults for empty input, and ToXml writes the current state as a UTF-8 string.
 */
using Daldevel.RemoteDesktopManager.AddOn;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	public class CheckPointEndpointSecurityConfiguration
	{
		private static XmlSerializer serializer;

		/// <summary>
		/// The serializer is built on first use and reused afterwards, because creating an
		/// XmlSerializer for a type is costly; the check is not locked.
		/// </summary>
		private static XmlSerializer Serializer
		{
			get
			{
				if (CheckPointEndpointSecurityConfiguration.serializer == null)
				{
					CheckPointEndpointSecurityConfiguration.serializer = new XmlSerializer(typeof(CheckPointEndpointSecurityConfiguration));
				}
				return CheckPointEndpointSecurityConfiguration.serializer;
			}
		}

		/// <summary>
		/// Every get decrypts EncryptedDistinguishedName again and every set replaces it. The same
		/// pattern holds for P12Password, Password, PINNumber and Serial.
		/// </summary>
		[XmlIgnore]
		public string DistinguishedName
		{
			get
			{
				return AddOnServices.Decrypt(this.EncryptedDistinguishedName, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
			set
			{
				this.EncryptedDistinguishedName = AddOnServices.Encrypt(value, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
		}

		/// <summary>
		/// With DefaultValue(""), the XmlSerializer omits the element when the value equals an
		/// empty string.
		/// </summary>
		[DefaultValue("")]
		public string EncryptedDistinguishedName
		{
			get;
			set;
		}

		[DefaultValue("")]
		public string EncryptedP12Password
		{
			get;
			set;
		}

		[DefaultValue("")]
		public string EncryptedPassword
		{
			get;
			set;
		}

		[DefaultValue("")]
		public string EncryptedPINNumber
		{
			get;
			set;
		}

		[DefaultValue("")]
		public string EncryptedSerial
		{
			get;
			set;
		}

		[DefaultValue("")]
		public string P12CertificatePath
		{
			get;
			set;
		}

		[XmlIgnore]
		public string P12Password
		{
			get
			{
				return AddOnServices.Decrypt(this.EncryptedP12Password, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
			set
			{
				this.EncryptedP12Password = AddOnServices.Encrypt(value, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
		}

		[XmlIgnore]
		public string Password
		{
			get
			{
				return AddOnServices.Decrypt(this.EncryptedPassword, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
			set
			{
				this.EncryptedPassword = AddOnServices.Encrypt(value, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
		}

		[XmlIgnore]
		public string PINNumber
		{
			get
			{
				return AddOnServices.Decrypt(this.EncryptedPINNumber, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
			set
			{
				this.EncryptedPINNumber = AddOnServices.Encrypt(value, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
		}

		[XmlIgnore]
		public string Serial
		{
			get
			{
				return AddOnServices.Decrypt(this.EncryptedSerial, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
			set
			{
				this.EncryptedSerial = AddOnServices.Encrypt(value, CheckPointEndpointSecurityAddOn.ADDON_ID);
			}
		}

		[DefaultValue("")]
		public string SiteName
		{
			get;
			set;
		}

		[DefaultValue("")]
		public string UserName
		{
			get;
			set;
		}

		/// <summary>
		/// A value of 15 is omitted from the XML. On load, the constructor's 15 remains, because
		/// the serializer runs the parameterless constructor before filling in the elements it
		/// finds.
		/// </summary>
		[DefaultValue(15)]
		public int WaitDelay
		{
			get;
			set;
		}

		public CheckPointEndpointSecurityConfiguration()
		{
			this.SiteName = string.Empty;
			this.UserName = string.Empty;
			this.Password = string.Empty;
			this.DistinguishedName = string.Empty;
			this.P12Password = string.Empty;
			this.P12CertificatePath = string.Empty;
			this.PINNumber = string.Empty;
			this.Serial = string.Empty;
			this.WaitDelay = 15;
		}

		public static CheckPointEndpointSecurityConfiguration FromXml(string parameters)
		{
			// Both null and "" return a fresh default instance instead of throwing; malformed XML
			// makes Deserialize throw InvalidOperationException.
			if (string.IsNullOrEmpty(parameters))
			{
				return new CheckPointEndpointSecurityConfiguration();
			}
			else
			{
				using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
				{
					return (CheckPointEndpointSecurityConfiguration)CheckPointEndpointSecurityConfiguration.Serializer.Deserialize(memoryStream);
				}
			}
		}

		public string ToXml()
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				CheckPointEndpointSecurityConfiguration.Serializer.Serialize(memoryStream, this);
				// The whole stream buffer is decoded as UTF-8, which matches the bytes FromXml
				// builds when the string is read back.
				return Encoding.UTF8.GetString(memoryStream.ToArray());
			}
		}
	}
}
