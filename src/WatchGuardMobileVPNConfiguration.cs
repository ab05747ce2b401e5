/*
 * Holds the WatchGuard profile name and wait delay and converts them to and from XML through one
 * shared XmlSerializer. FromXml returns defaults (an empty profile and 15 seconds) for null or
 * empty input. Otherwise it deserializes the UTF-8 bytes of the text. ToXml serializes to a memory
 * stream and decodes it as UTF-8.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.VPNAddOn
{
    public class WatchGuardMobileVPNConfiguration
    {
        private static XmlSerializer serializer;

        public WatchGuardMobileVPNConfiguration()
        {
            ProfileName = string.Empty;
            // The 15-second default matches the DefaultValue attribute and the editor's initial
            // spinner value.
            WaitDelay = 15;
        }

        [DefaultValue("")]
        public string ProfileName
        {
            get;
            set;
        }

        [DefaultValue(15)]
        public int WaitDelay
        {
            get;
            set;
        }

        /// <summary>
        /// The serializer is created on first use and reused afterward.
        /// </summary>
        static XmlSerializer Serializer
        {
            get {
                if (serializer == null) {
                    serializer = new XmlSerializer(typeof(WatchGuardMobileVPNConfiguration));
                }
                return serializer;
            }
        }

        public static WatchGuardMobileVPNConfiguration FromXml(string parameters)
        {
            if (string.IsNullOrEmpty(parameters)) {
                return new WatchGuardMobileVPNConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters))) {
                // XmlSerializer throws InvalidOperationException when the text is not valid XML
                // for this type.
                return (WatchGuardMobileVPNConfiguration)Serializer.Deserialize(stream);
            }
        }

        public string ToXml()
        {
            using (MemoryStream stream = new MemoryStream()) {
                Serializer.Serialize(stream, this);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
