/*
 * Tests the FEC SecureIPSec add-on: editor round trip and validation, the RWSCMD.exe command lines
 * that Open and Close run, and the user name and password setters. Each test runs inside a Host,
 * whose log holds the command lines and whose Messages holds the validation errors.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class FECSecureIPSecAddOnTests
    {
        private static FECSecureIPSecConfiguration Settings()
        {
            return new FECSecureIPSecConfiguration { ProfileName = "Office", UserName = "bob", Password = "secret", WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndChecksProfileAndCredentials()
        {
            using (Host host = new Host())
            {
                FECSecureIPSecConfiguration expected = Settings();
                // A WaitDelay of 8 differs from Settings, so the round trip proves the delay
                // control is saved.
                expected.WaitDelay = 8;
                IVPNEditorUserControl editor = Host.Editor(new FECSecureIPSecAddOn(), expected.ToXml());

                Assert.True(editor.CanSaveFromControls());
                Host.AssertSameSettings(expected, FECSecureIPSecConfiguration.FromXml(editor.SaveFromControls()));
                Host.AssertReveals(editor, "butPassword", "txtPassword");

                // A new session using the credential repository disables both credential boxes,
                // and empty XML has no profile, so saving is refused with a server message.
                editor = Host.Editor(new FECSecureIPSecAddOn(), string.Empty, SessionAddOnEditMode.SessionNew, true);
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);

                // A profile and a user name without a password still fail, with the credentials
                // message.
                Assert.False(Host.Editor(new FECSecureIPSecAddOn(), new FECSecureIPSecConfiguration { ProfileName = "Office", UserName = "bob" }.ToXml()).CanSaveFromControls());
                Assert.Contains("You need to fill username and password", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunRwscmdWithTheProfileAndCredentials()
        {
            using (Host host = new Host())
            {
                FECSecureIPSecAddOn addOn = new FECSecureIPSecAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("Office", result.Name);
                // The profile name and each credential go in as separate arguments after /connect.
                Assert.Equal("RWSCMD.exe [/connect] [Office] [user] [bob] [pwd] [secret]", host.Lines(1)[0]);

                Assert.True(addOn.Close("Office", Settings().ToXml()));
                // The disconnect is the second log line, after the connect from Open.
                Assert.Equal("RWSCMD.exe [/disconnect]", host.Lines(2)[1]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserNameAndPasswordAndKeepsTheRest()
        {
            using (new Host())
            {
                FECSecureIPSecAddOn addOn = new FECSecureIPSecAddOn();

                // Starting from a profile-only configuration, the two setters must produce exactly
                // Settings(), password and user name included.
                string xml = addOn.SetPassword(addOn.SetUserName(new FECSecureIPSecConfiguration { ProfileName = "Office", WaitDelay = 0 }.ToXml(), "bob"), "secret");

                Host.AssertSameSettings(Settings(), FECSecureIPSecConfiguration.FromXml(xml));
            }
        }
    }
}
