/*
 * Checks CheckPointEndpointSecurityAddOn. Its editor must round-trip every setting, give a reveal
 * button to five secret fields, disable the user name and password boxes when the credential
 * repository is used, and require a site. Open and Close must run Trac with every setting as an
 * argument, and the credential setters must replace only the user name and password.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class CheckPointEndpointSecurityAddOnTests
    {
        private static CheckPointEndpointSecurityConfiguration Settings()
        {
            // The certificate path contains a space, and it has to reach Trac as a single
            // argument.
            return new CheckPointEndpointSecurityConfiguration { SiteName = "Site", UserName = "bob", Password = "secret", DistinguishedName = "CN=Bob Smith", P12CertificatePath = "/certs/bob cert.p12", P12Password = "p12", PINNumber = "1234", Serial = "SN9", WaitDelay = 6 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheSiteName()
        {
            using (Host host = new Host())
            {
                CheckPointEndpointSecurityConfiguration expected = Settings();
                IVPNEditorUserControl editor = Host.Editor(new CheckPointEndpointSecurityAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, CheckPointEndpointSecurityConfiguration.FromXml(editor.SaveFromControls()));
                Host.AssertReveals(editor, "butPassword", "txtPassword", "butDistinguishedName", "txtDistinguishedName", "butP12Password", "txtP12Password", "butPINNumber", "txtPINNumber", "butSerial", "txtSerial");
                Assert.True(Host.Find<TextBox>(editor, "txtUserName").Enabled);

                // Empty settings in repository mode: both credential boxes are disabled, and with
                // no site, saving is refused with the Server is required message.
                editor = Host.Editor(new CheckPointEndpointSecurityAddOn(), string.Empty, useCredentialRepository: true);
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunTracWithTheSettings()
        {
            using (Host host = new Host())
            {
                CheckPointEndpointSecurityAddOn addOn = new CheckPointEndpointSecurityAddOn();
                CheckPointEndpointSecurityConfiguration settings = Settings();
                settings.WaitDelay = 0;

                VPNOpenResult result = addOn.Open(settings.ToXml());
                Assert.True(result.Success);
                Assert.Equal("Site", result.Name);
                // -p appears twice, first with the account password and then with the P12
                // password. The certificate path with a space arrives as one argument.
                Assert.Equal("Trac.exe [connect] [-s] [Site] [-u] [bob] [-p] [secret] [-d] [CN=Bob Smith] [-f] [/certs/bob cert.p12] [-p] [p12] [-pin] [1234] [-sn] [SN9]", host.Lines(1)[0]);

                Assert.True(addOn.Close("Site", settings.ToXml()));
                Assert.Equal("Trac.exe [disconnect]", host.Lines(2)[1]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserNameAndPasswordAndKeepsTheRest()
        {
            using (new Host())
            {
                CheckPointEndpointSecurityAddOn addOn = new CheckPointEndpointSecurityAddOn();
                CheckPointEndpointSecurityConfiguration settings = Settings();
                CheckPointEndpointSecurityConfiguration expected = Settings();
                settings.UserName = "old";
                settings.Password = "old";

                // Both setters overwrite the old values, and the result must also equal Settings()
                // in every other field.
                string xml = addOn.SetPassword(addOn.SetUserName(settings.ToXml(), "bob"), "secret");

                Host.AssertSameSettings(expected, CheckPointEndpointSecurityConfiguration.FromXml(xml));
            }
        }
    }
}
