/*
 * Tests the Juniper WSAM add-on, which lets the certificate path contain variables. With
 * chkAllowVariables checked, the editor saves CertificateWithVariables and an empty Certificate.
 * Open then passes that text to samlauncher.exe after -c in place of the plain certificate. The
 * credential test also covers SetHost with GetHost, and reads user name and password back through
 * the getters.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class JuniperWSAMAddOnTests
    {
        private static JuniperWSAMConfiguration Settings()
        {
            return new JuniperWSAMConfiguration { Host = "vpn.example.com", UserName = "bob", Password = "secret", Realm = "Users", Certificate = "bob cert", ShowCommandLine = true, WaitDelay = 0 };
        }

        [Fact]
        public void Edit_SavesTheCertificateThatAllowVariablesSelectsAndRequiresTheHostOnCreate()
        {
            using (Host host = new Host())
            {
                JuniperWSAMConfiguration expected = Settings();
                expected.WaitDelay = 9;
                IVPNEditorUserControl editor = Host.Editor(new JuniperWSAMAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, JuniperWSAMConfiguration.FromXml(editor.SaveFromControls()));
                // Unlike the Pulse and Network Connect editors, there is no DSID button or text
                // box here.
                Host.AssertReveals(editor, "butPassword", "txtPassword", "butRealm", "txtRealm", "butCertificate", "txtCertificate");

                // The variable path is typed before the box is checked. The saved XML must then
                // hold AllowVariablesCertificate true, the variable path, and an empty
                // Certificate, even though "bob cert" was loaded.
                Host.Find<TextBox>(editor, "txtCertificateWithVariables").Text = "%USERNAME%.cer";
                Host.Find<CheckBox>(editor, "chkAllowVariables").Checked = true;
                expected.AllowVariablesCertificate = true;
                expected.CertificateWithVariables = "%USERNAME%.cer";
                expected.Certificate = string.Empty;
                Host.AssertSameSettings(expected, JuniperWSAMConfiguration.FromXml(editor.SaveFromControls()));

                // Create mode with empty XML must disable the user name and password boxes and
                // refuse saving with "Server is required".
                editor = Host.Editor(new JuniperWSAMAddOn(), string.Empty, SessionAddOnEditMode.Create, true);
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunSamlauncherWithTheSelectedCertificate()
        {
            using (Host host = new Host())
            {
                JuniperWSAMAddOn addOn = new JuniperWSAMAddOn();
                // variables is a separate copy of Settings() with the variable certificate
                // switched on. It is used only for the second Open.
                JuniperWSAMConfiguration variables = Settings();
                variables.AllowVariablesCertificate = true;
                variables.CertificateWithVariables = "%USERNAME%.cer";

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("vpn.example.com", result.Name);
                Assert.Contains("samlauncher.exe -start -url \"vpn.example.com\"", host.Messages);
                // The certificate follows -c here, where the Pulse and Network Connect launchers
                // use -cert.
                Assert.Equal("samlauncher.exe [-start] [-url] [vpn.example.com] [-u] [bob] [-p] [secret] [-r] [Users] [-c] [bob cert]", host.Lines(1)[0]);
                Assert.NotNull(addOn.Open(variables.ToXml()));
                // The second launch, read at index 1, passes the CertificateWithVariables text in
                // place of "bob cert".
                Assert.Equal("samlauncher.exe [-start] [-url] [vpn.example.com] [-u] [bob] [-p] [secret] [-r] [Users] [-c] [%USERNAME%.cer]", host.Lines(2)[1]);

                Assert.True(addOn.Close("vpn.example.com", Settings().ToXml()));
                // Close is the third command and signs out without naming the url.
                Assert.Equal("samlauncher.exe [-signout]", host.Lines(3)[2]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesEachValueAndGetReadsItBack()
        {
            using (new Host())
            {
                JuniperWSAMAddOn addOn = new JuniperWSAMAddOn();
                JuniperWSAMConfiguration settings = new JuniperWSAMConfiguration { Realm = "Users", Certificate = "bob cert", ShowCommandLine = true, WaitDelay = 0 };

                // The starting settings have no host, user or password. SetHost, SetUserName and
                // SetPassword are chained, each taking the previous call's XML.
                string xml = addOn.SetPassword(addOn.SetUserName(addOn.SetHost(settings.ToXml(), "vpn.example.com"), "bob"), "secret");

                Assert.Equal(new[] { "vpn.example.com", "bob", "secret" }, new[] { addOn.GetHost(xml), addOn.GetUserName(xml), addOn.GetPassword(xml) });
                Host.AssertSameSettings(Settings(), JuniperWSAMConfiguration.FromXml(xml));
            }
        }
    }
}
