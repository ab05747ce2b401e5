/*
 * Holds the saved VPN settings and converts them to and from XML, using one lazily created
 * XmlSerializer shared by all instances. FromXml returns a default instance for null or empty
 * input and otherwise deserializes the UTF-8 bytes. ToXml writes the object back as a UTF-8
 * string. The password exists only in encrypted form: Password is left out of the XML, and it
 * reads and writes EncryptedPassword through the host's cipher with a fixed key.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;


namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	public class FortiClientConfiguration
	{
		/// <summary>
		/// These defaults match the DefaultValue attributes. XmlSerializer omits properties still
		/// at those values, and because the constructor runs before deserialization, missing
		/// elements keep these values on load.
		/// </summary>
		public FortiClientConfiguration()
		#region FortiClientConfiguration constructor
		{
			Tunnel = string.Empty;
			SessionName = string.Empty;
			AdditionalParameter = string.Empty;
			Host = string.Empty;
			HostPort = 0;
			UserName = string.Empty;
			Password = string.Empty;
			ShowCommand = false;
			// WaitDelay is in seconds; the add-on multiplies it by 1000 before waiting.
			WaitDelay = 15;
			OpenAsHidden = true;
		}
		#endregion

		[DefaultValue("")]
		public string AdditionalParameter { get; set; }

		[DefaultValue("")]
		public string EncryptedPassword { get; set; }

		[DefaultValue("")]
		public string Host { get; set; }

		[DefaultValue(0)]
		public int HostPort { get; set; }

		[DefaultValue(false)]
		public bool IgnoreCertificateWarning { get; set; }

		[DefaultValue(false)]
		public bool LegacyDisconnect { get; set; }

		[DefaultValue(true)]
		public bool OpenAsHidden { get; set; }

		/// <summary>
		/// Each get decrypts and each set re-encrypts, so only EncryptedPassword is ever written to
		/// the XML.
		/// </summary>
		[XmlIgnore]
		public string Password
		#region Declaration 
		{
			get
			{
				// Fortinet doesn't have any value to send
				// to key the encryption, better to put the
				// plugin name instead of nothing
				return AddOnServices.Decrypt(EncryptedPassword, "{5831260F-6ABF-4688-B0C5-FE3CDFCF68E0}");
			}
			set
			{
				EncryptedPassword = AddOnServices.Encrypt(value, "{5831260F-6ABF-4688-B0C5-FE3CDFCF68E0}");
			}
		}
		#endregion

		[DefaultValue("")]
		public string SessionName { get; set; }

		[DefaultValue(false)]
		public bool ShowCommand { get; set; }

		[DefaultValue("")]
		public string Tunnel { get; set; }

		[DefaultValue("")]
		public string UserName { get; set; }

		[DefaultValue(false)]
		public bool UseTaskKillToClose { get; set; }

		[DefaultValue(15)]
		public int WaitDelay { get; set; }

		/// <summary>
		/// Built on first use, then reused by every FromXml and ToXml call.
		/// </summary>
		private static XmlSerializer Serializer
		#region Declaration 
		{
			get
			{
				if (serializer == null)
				{
					serializer = new XmlSerializer(typeof(FortiClientConfiguration));
				}

				return serializer;
			}
		}
		#endregion

		/// <summary>
		/// A null or empty string gives a fresh default instance instead of a deserialization
		/// error.
		/// </summary>
		public static FortiClientConfiguration FromXml(string parameters)
		#region Declaration
		{
			if (string.IsNullOrEmpty(parameters))
			{
				return new FortiClientConfiguration();
			}

			using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
			{
				return (FortiClientConfiguration)Serializer.Deserialize(ms);
			}
		}
		#endregion

		public string ToXml()
		#region Declaration
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serializer.Serialize(ms, this);
				// ToArray returns only the bytes that were written, so the string carries no
				// unused buffer space.
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}
		#endregion

		#region Variables
		private static XmlSerializer serializer;
		#endregion
	}
}
