/*
 * Tests the Junos Pulse add-on through Host. Settings() builds a fully filled configuration that
 * is round-tripped through the editor, turned into pulselauncher.exe commands by Open and Close,
 * and rebuilt by the credential setters. Tests mutate the object they get, so each call to
 * Settings() returns a fresh copy for comparison. The tests read host.Lines(n) with n equal to the
 * number of commands run so far and index it by run order; each entry shows the program followed
 * by every argument in brackets.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class JuniperJunosPulseAddOnTests
    {
        private static JuniperJunosPulseConfiguration Settings()
        {
            // Timeout = 60 appears as the trailing -t 60 pair in the Open command line.
            return new JuniperJunosPulseConfiguration { Host = "vpn.example.com", UserName = "bob", Password = "secret", Realm = "Users", DSID = "abc", Certificate = "bob cert", Timeout = 60, ShowCommandLine = true, WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheHostOnCreation()
        {
            using (Host host = new Host())
            {
                JuniperJunosPulseConfiguration expected = Settings();
                // Changing WaitDelay to 9 makes the expected value differ from Settings(), so the
                // round trip proves the editor writes back the delay it read from the XML.
                expected.WaitDelay = 9;
                IVPNEditorUserControl editor = Host.Editor(new JuniperJunosPulseAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, JuniperJunosPulseConfiguration.FromXml(editor.SaveFromControls()));
                // Each button name is followed by the text box it pairs with: password, realm,
                // DSID and certificate.
                Host.AssertReveals(editor, "butPassword", "txtPassword", "butRealm", "txtRealm", "butDSID", "txtDSID", "butCertificate", "txtCertificate");

                // Creation mode with empty XML must leave the user name and password boxes
                // disabled. Saving must be refused with "Server is required", even though the
                // setting is named Host.
                editor = Host.Editor(new JuniperJunosPulseAddOn(), string.Empty, SessionAddOnEditMode.Creation, true);
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunPulselauncherWithTheSettings()
        {
            using (Host host = new Host())
            {
                JuniperJunosPulseAddOn addOn = new JuniperJunosPulseAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("vpn.example.com", result.Name);
                // The checked message text stops after the quoted url and user, so the password is
                // not part of what this assertion matches.
                Assert.Contains("pulselauncher.exe -url \"vpn.example.com\" -u \"bob\"", host.Messages);
                // The argument order is url, user, password, realm, DSID, certificate, then
                // timeout. "bob cert" stays one argument despite its space.
                Assert.Equal("pulselauncher.exe [-url] [vpn.example.com] [-u] [bob] [-p] [secret] [-r] [Users] [-d] [abc] [-cert] [bob cert] [-t] [60]", host.Lines(1)[0]);

                Assert.True(addOn.Close("vpn.example.com", Settings().ToXml()));
                // Close is the second command, so it is read at index 1. It signs out from the
                // same url.
                Assert.Equal("pulselauncher.exe [-signout] [-url] [vpn.example.com]", host.Lines(2)[1]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserNameAndPasswordAndKeepsTheRest()
        {
            using (new Host())
            {
                JuniperJunosPulseAddOn addOn = new JuniperJunosPulseAddOn();
                JuniperJunosPulseConfiguration settings = Settings();
                settings.UserName = string.Empty;
                settings.Password = string.Empty;

                // The XML returned by SetUserName feeds SetPassword. Matching a fresh Settings()
                // proves realm, DSID, certificate, timeout and the flags survive both rewrites.
                string xml = addOn.SetPassword(addOn.SetUserName(settings.ToXml(), "bob"), "secret");

                Host.AssertSameSettings(Settings(), JuniperJunosPulseConfiguration.FromXml(xml));
            }
        }
    }
}
