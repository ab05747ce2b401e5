/*
 * Tests the generic add-on, which runs a program the user names, with open and close argument
 * templates whose $HOST$, $USERNAME$, $DOMAIN$ and $PASSWORD$ are replaced by the saved values.
 * The editor must find the program, with an environment variable in its path expanded first. Each
 * test runs inside a Host, whose log holds the command lines and whose Messages holds the
 * warnings.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class GenericVPNAddOnTests
    {
        private static GenericVPNConfiguration Settings()
        {
            // Name is the value that takes the place of $HOST$ in both templates, as the logged
            // lines show.
            return new GenericVPNConfiguration
            {
                Name = "myvpn", ExecutableFileName = Path.Combine(Host.Clients, "VPN.exe"), OpenArguments = "connect $HOST$ -u $USERNAME$ -d $DOMAIN$ -p $PASSWORD$",
                CloseArguments = "disconnect $HOST$", UserName = "bob", Domain = "CORP", Password = "secret", WaitInterval = 0
            };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresHostAndProgram()
        {
            using (Host host = new Host())
            {
                GenericVPNConfiguration expected = Settings();
                // A WaitInterval of 12 differs from Settings, so the round trip proves the
                // interval control is saved.
                expected.WaitInterval = 12;
                IVPNEditorUserControl editor = Host.Editor(new GenericVPNAddOn(), expected.ToXml());

                Assert.True(editor.CanSaveFromControls());
                Host.AssertSameSettings(expected, GenericVPNConfiguration.FromXml(editor.SaveFromControls()));
                Host.AssertReveals(editor, "butPassword", "txtPassword");
                // The credentials group is enabled normally and disabled when the credential
                // repository is used.
                Assert.True(Host.Find<GroupBox>(editor, "gbCredentials").Enabled);
                Assert.False(Host.Find<GroupBox>(Host.Editor(new GenericVPNAddOn(), expected.ToXml(), useCredentialRepository: true), "gbCredentials").Enabled);

                // %VPN_CLIENTS% expands to the folder Host set, so the program is found and saving
                // is allowed.
                expected.ExecutableFileName = Path.Combine("%VPN_CLIENTS%", "VPN.exe");
                Assert.True(Host.Editor(new GenericVPNAddOn(), expected.ToXml()).CanSaveFromControls());

                // The checks fail in turn: no name gives the server message, a name without a
                // program gives the file-name message, and a path that does not exist gives the
                // not-found message.
                Assert.False(Host.Editor(new GenericVPNAddOn(), string.Empty).CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);
                Assert.False(Host.Editor(new GenericVPNAddOn(), new GenericVPNConfiguration { Name = "myvpn" }.ToXml()).CanSaveFromControls());
                Assert.Contains("VPN program file name is required", host.Messages);
                Assert.False(Host.Editor(new GenericVPNAddOn(), new GenericVPNConfiguration { Name = "myvpn", ExecutableFileName = "/no/such/vpn" }.ToXml()).CanSaveFromControls());
                Assert.Contains("Unable to find Generic VPN executable", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunTheProgramWithTheSavedValuesInPlaceOfTheVariables()
        {
            using (Host host = new Host())
            {
                GenericVPNAddOn addOn = new GenericVPNAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("myvpn", result.Name);
                Assert.NotNull(result.Process);
                // Each variable is replaced inside the template, e.g. "connect $HOST$ -u
                // $USERNAME$" becomes connect myvpn -u bob.
                Assert.Equal("VPN.exe [connect] [myvpn] [-u] [bob] [-d] [CORP] [-p] [secret]", host.Lines(1)[0]);

                Assert.True(addOn.Close("myvpn", Settings().ToXml()));
                Assert.Equal("VPN.exe [disconnect] [myvpn]", host.Lines(2)[1]);

                // The variable path is expanded for Open and Close as well, not only for the
                // editor check.
                GenericVPNConfiguration variable = Settings();
                variable.ExecutableFileName = Path.Combine("%VPN_CLIENTS%", "VPN.exe");
                Assert.NotNull(addOn.Open(variable.ToXml()));
                Assert.True(addOn.Close("myvpn", variable.ToXml()));
            }
        }

        [Fact]
        public void OpenAndClose_WithoutTheProgram_WarnAndFail()
        {
            // Host.Clients now names the empty folder, so VPN.exe is missing: Open returns null
            // and Close returns false, each with a warning.
            using (Host host = new Host(clients: false))
            {
                GenericVPNAddOn addOn = new GenericVPNAddOn();
                GenericVPNConfiguration settings = Settings();
                settings.ExecutableFileName = Path.Combine(Host.Clients, "VPN.exe");

                Assert.Null(addOn.Open(settings.ToXml()));
                Assert.False(addOn.Close("myvpn", settings.ToXml()));
                Assert.Contains("Unable to find Generic VPN executable", host.Messages);
            }
        }

        [Fact]
        public void Credentials_SetRewritesEachValueAndGetReadsItBack()
        {
            using (new Host())
            {
                GenericVPNAddOn addOn = new GenericVPNAddOn();
                GenericVPNConfiguration settings = Settings();
                // The XML keeps the program and templates but has no name and no credentials.
                string xml = new GenericVPNConfiguration { ExecutableFileName = settings.ExecutableFileName, OpenArguments = settings.OpenArguments, CloseArguments = settings.CloseArguments, WaitInterval = 0 }.ToXml();

                // SetHost fills Name, so after the four setters the XML must equal Settings() in
                // every property.
                xml = addOn.SetDomain(addOn.SetPassword(addOn.SetUserName(addOn.SetHost(xml, "myvpn"), "bob"), "secret"), "CORP");

                Assert.Equal(new[] { "myvpn", "bob", "secret", "CORP" }, new[] { addOn.GetHost(xml), addOn.GetUserName(xml), addOn.GetPassword(xml), addOn.GetDomain(xml) });
                Host.AssertSameSettings(settings, GenericVPNConfiguration.FromXml(xml));
            }
        }
    }
}
