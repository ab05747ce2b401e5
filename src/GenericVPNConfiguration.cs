/*
 * Stores the generic VPN's executable, its open and close argument templates and its credentials,
 * and converts them to and from XML through a lazily created shared XmlSerializer. Null or empty
 * XML yields the constructor defaults. The password is held only as SafePassword: Password is left
 * out of the XML and encrypts or decrypts through the host with the key from Key().
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;


namespace RemoteDesktopManager.AddOn.VPNAddOn
{
	public class GenericVPNConfiguration
	{
		/// <summary>
		/// WaitInterval is in seconds and defaults to 10, matching its DefaultValue attribute so
		/// the default is omitted from the XML.
		/// </summary>
		public GenericVPNConfiguration()
		#region GenericVPNConfiguration constructor
		{
			ExecutableFileName = string.Empty;
			OpenArguments = string.Empty;
			CloseArguments = string.Empty;
			Name = string.Empty;
			WaitInterval = 10;
			Domain = string.Empty;
			UserName = string.Empty;
			Password = string.Empty;
		}
		#endregion

		[DefaultValue("")]
		public string CloseArguments { get; set; }

		[DefaultValue("")]
		public string Domain { get; set; }

		[DefaultValue("")]
		public string ExecutableFileName { get; set; }

		[DefaultValue("")]
		public string Name { get; set; }

		[DefaultValue("")]
		public string OpenArguments { get; set; }

		/// <summary>
		/// Each get decrypts SafePassword and each set re-encrypts it; only SafePassword is
		/// serialized.
		/// </summary>
		[XmlIgnore]
		public string Password
		#region Declaration 
		{
			get
			{
				return AddOnServices.Decrypt(SafePassword, Key());
			}
			set
			{
				SafePassword = AddOnServices.Encrypt(value, Key());
			}
		}
		#endregion

		[DefaultValue("")]
		public string SafePassword { get; set; }

		[DefaultValue("")]
		public string UserName { get; set; }

		[DefaultValue(10)]
		public int WaitInterval { get; set; }
		
		/// <summary>
		/// Every instance uses this same fixed key, so XML saved by one instance decrypts in any
		/// other.
		/// </summary>
		private string Key()
		#region Declaration 
		{
			return "{50A3E750-5B77-4542-BC42-72A7603C92EE}";
		}
		#endregion

		/// <summary>
		/// Built on first use, then shared by every FromXml and ToXml call.
		/// </summary>
		private static XmlSerializer Serializer
		#region Declaration 
		{
			get
			{
				if (serializer == null)
				{
					serializer = new XmlSerializer(typeof(GenericVPNConfiguration));
				}

				return serializer;
			}
		}
		#endregion

		/// <summary>
		/// A null or empty string gives a fresh default instance instead of a deserialization
		/// error.
		/// </summary>
		public static GenericVPNConfiguration FromXml(string parameters)
		#region Declaration 
		{
			if (string.IsNullOrEmpty(parameters))
			{
				return new GenericVPNConfiguration();
			}

			using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
			{
				return (GenericVPNConfiguration)Serializer.Deserialize(ms);
			}
		}
		#endregion

		public string ToXml()
		#region Declaration 
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serializer.Serialize(ms, this);
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}
		#endregion

		#region Variables
		private static XmlSerializer serializer;
		#endregion
	}
}
