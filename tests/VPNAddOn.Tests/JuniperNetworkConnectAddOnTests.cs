/*
 * Tests the Network Connect add-on the same way as the Pulse add-on, but the commands run
 * nclauncher.exe. Settings() has no timeout, the editor is checked in Add mode, and the
 * missing-host message says "Host is required". Close stops the client without naming the server.
 * Host.Lines(n) is read with n equal to the commands run so far.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class JuniperNetworkConnectAddOnTests
    {
        private static JuniperNetworkConnectConfiguration Settings()
        {
            // Unlike the Pulse settings there is no Timeout here, so the Open command line ends at
            // the certificate.
            return new JuniperNetworkConnectConfiguration { Host = "vpn.example.com", UserName = "bob", Password = "secret", Realm = "Users", DSID = "abc", Certificate = "bob cert", ShowCommandLine = true, WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheHostOnAdd()
        {
            using (Host host = new Host())
            {
                JuniperNetworkConnectConfiguration expected = Settings();
                // A delay of 9 differs from Settings(), so the saved XML must carry the value the
                // editor loaded.
                expected.WaitDelay = 9;
                IVPNEditorUserControl editor = Host.Editor(new JuniperNetworkConnectAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, JuniperNetworkConnectConfiguration.FromXml(editor.SaveFromControls()));
                // The pairs cover password, realm, DSID and certificate, each button followed by
                // its text box.
                Host.AssertReveals(editor, "butPassword", "txtPassword", "butRealm", "txtRealm", "butDSID", "txtDSID", "butCertificate", "txtCertificate");

                // Add mode with empty XML must disable the user name and password boxes and refuse
                // saving with "Host is required".
                editor = Host.Editor(new JuniperNetworkConnectAddOn(), string.Empty, SessionAddOnEditMode.Add, true);
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Host is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunNclauncherWithTheSettings()
        {
            using (Host host = new Host())
            {
                JuniperNetworkConnectAddOn addOn = new JuniperNetworkConnectAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("vpn.example.com", result.Name);
                Assert.Contains("nclauncher.exe -url \"vpn.example.com\" -u \"bob\"", host.Messages);
                // The argument order is url, user, password, realm, DSID, certificate; "bob cert"
                // stays a single argument.
                Assert.Equal("nclauncher.exe [-url] [vpn.example.com] [-u] [bob] [-p] [secret] [-r] [Users] [-d] [abc] [-cert] [bob cert]", host.Lines(1)[0]);

                Assert.True(addOn.Close("vpn.example.com", Settings().ToXml()));
                // Close sends -stop alone. The host passed to Close does not appear in the
                // recorded command.
                Assert.Equal("nclauncher.exe [-stop]", host.Lines(2)[1]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserNameAndPasswordAndKeepsTheRest()
        {
            using (new Host())
            {
                JuniperNetworkConnectAddOn addOn = new JuniperNetworkConnectAddOn();
                JuniperNetworkConnectConfiguration settings = Settings();
                settings.UserName = string.Empty;
                settings.Password = string.Empty;

                // The setters are chained so that SetPassword receives SetUserName's output.
                // Comparing with Settings() shows realm, DSID and certificate are kept.
                string xml = addOn.SetPassword(addOn.SetUserName(settings.ToXml(), "bob"), "secret");

                Host.AssertSameSettings(Settings(), JuniperNetworkConnectConfiguration.FromXml(xml));
            }
        }
    }
}
