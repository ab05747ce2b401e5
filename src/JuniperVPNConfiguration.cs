/*
 * Holds one connection's group and connection names, silent flag, wait interval and wait delay,
 * and converts them to and from XML. It uses one XmlSerializer that is created on first use and
 * shared by all instances. FromXml returns an instance with default values for null or empty
 * input. The constructor sets the same values as the DefaultValue attributes, so the serializer
 * leaves out properties that are still at their defaults.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class JuniperVPNConfiguration
    {
        private static XmlSerializer serializer;

        /// <summary>
        /// Default constructor
        /// </summary>
        public JuniperVPNConfiguration()
        {
            // Empty strings rather than null match DefaultValue(""), so unset names are omitted
            // from the XML instead of written out.
            ConnectionName = string.Empty;
            GroupName = string.Empty;
            IsSilent = false;
            WaitInterval = 0;
            // Fifteen seconds matches DefaultValue(15); a change here must also change the
            // attribute, or the new default would be omitted from the XML and lost when read back.
            WaitDelay = 15;
        }

        /// <summary>
        /// Connection name
        /// </summary>
        [DefaultValue("")]
        public string ConnectionName
        {
            get;
            set;
        }

        /// <summary>
        /// Group name
        /// </summary>
        [DefaultValue("")]
        public string GroupName
        {
            get;
            set;
        }

        /// <summary>
        /// Silent mode
        /// </summary>
        [DefaultValue(false)]
        public bool IsSilent
        {
            get;
            set;
        }

        /// <summary>
        /// Delay in second to wait before starting the connection Session
        /// </summary>
        [DefaultValue(15)]
        public int WaitDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Interval in seconds to wait for a connection 
        /// </summary>
        [DefaultValue(0)]
        public int WaitInterval
        {
            get;
            set;
        }

        /// <summary>
        /// Built on first use because constructing an XmlSerializer is costly; later reads return
        /// the cached instance.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(JuniperVPNConfiguration));
                }

                return serializer;
            }
        }

        public static JuniperVPNConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters))
            {
                return new JuniperVPNConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                // XmlSerializer first calls the parameterless constructor, so any element missing
                // from the XML keeps its constructor default. Malformed XML makes Deserialize
                // throw InvalidOperationException.
                return (JuniperVPNConfiguration)Serializer.Deserialize(stream);
            }
        }

        public string ToXml()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                // The serialized bytes are decoded as UTF-8 into the string that FromXml reads
                // back.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
