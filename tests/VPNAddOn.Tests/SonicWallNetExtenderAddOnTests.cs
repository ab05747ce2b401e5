/*
 * Tests the SonicWall NetExtender add-on, which connects with necli.exe using server, user name,
 * password and domain. It can also try to accept the server certificate. The editor must disable
 * all three credential boxes and refuse saving without a server. Each credential value, including
 * the domain, has its own setter.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class SonicWallNetExtenderAddOnTests
    {
        private static SonicWallNetExtenderConfiguration Settings()
        {
            // AutomaticallyAcceptCertificate is on, and the Open test expects a "[silent error]"
            // message alongside a successful result.
            return new SonicWallNetExtenderConfiguration { Server = "vpn.example.com", UserName = "bob", Password = "secret", Domain = "CORP", AutomaticallyAcceptCertificate = true, WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheServerOnNew()
        {
            using (Host host = new Host())
            {
                SonicWallNetExtenderConfiguration expected = Settings();
                expected.WaitDelay = 9;
                IVPNEditorUserControl editor = Host.Editor(new SonicWallNetExtenderAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, SonicWallNetExtenderConfiguration.FromXml(editor.SaveFromControls()));
                Host.AssertReveals(editor, "butPassword", "txtPassword");

                editor = Host.Editor(new SonicWallNetExtenderAddOn(), string.Empty, SessionAddOnEditMode.New, true);
                // New mode with empty XML must also disable the domain box, in addition to user
                // name and password.
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled || Host.Find<TextBox>(editor, "txtDomain").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunNecliAndTryToAcceptTheCertificate()
        {
            // Host gets seconds: 3 here, the only test in these files that sets it.
            using (Host host = new Host(seconds: 3))
            {
                SonicWallNetExtenderAddOn addOn = new SonicWallNetExtenderAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("vpn.example.com", result.Name);
                // Open must still succeed while "[silent error]" is in host.Messages, so that
                // message alone does not make the result fail.
                Assert.Contains("[silent error]", host.Messages);
                // The arguments come in the order server (-s), user (-u), password (-p) and domain
                // (-d).
                Assert.Equal("necli.exe [connect] [-s] [vpn.example.com] [-u] [bob] [-p] [secret] [-d] [CORP]", host.Lines(1)[0]);

                Assert.True(addOn.Close("vpn.example.com", Settings().ToXml()));
                // Disconnect carries no server.
                Assert.Equal("necli.exe [disconnect]", host.Lines(2)[1]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesEachValueAndKeepsTheRest()
        {
            using (new Host())
            {
                SonicWallNetExtenderAddOn addOn = new SonicWallNetExtenderAddOn();
                string xml = new SonicWallNetExtenderConfiguration { Server = "vpn.example.com", AutomaticallyAcceptCertificate = true, WaitDelay = 0 }.ToXml();

                // Each setter takes the previous call's XML in the order user name, password,
                // domain. The server and certificate flag set at the start must survive all three.
                xml = addOn.SetDomain(addOn.SetPassword(addOn.SetUserName(xml, "bob"), "secret"), "CORP");

                Host.AssertSameSettings(Settings(), SonicWallNetExtenderConfiguration.FromXml(xml));
            }
        }
    }
}
