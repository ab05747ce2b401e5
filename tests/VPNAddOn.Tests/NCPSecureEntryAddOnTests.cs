/*
 * Tests the NCP Secure Entry add-on, whose settings name a profile with a user name and password.
 * The editor must refuse saving without a profile, and also when only one of the two credentials
 * is filled. Open and Close run RWSCMD.exe, and only the connect command carries the profile and
 * credentials.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class NCPSecureEntryAddOnTests
    {
        private static NCPSecureEntryConfiguration Settings()
        {
            return new NCPSecureEntryConfiguration { ProfileName = "Office", UserName = "bob", Password = "secret", WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndChecksProfileAndCredentials()
        {
            using (Host host = new Host())
            {
                NCPSecureEntryConfiguration expected = Settings();
                // A delay of 8 differs from Settings(), so the round trip shows the editor saves
                // the delay from the XML.
                expected.WaitDelay = 8;
                IVPNEditorUserControl editor = Host.Editor(new NCPSecureEntryAddOn(), expected.ToXml());

                Assert.True(editor.CanSaveFromControls());
                Host.AssertSameSettings(expected, NCPSecureEntryConfiguration.FromXml(editor.SaveFromControls()));
                Host.AssertReveals(editor, "butPassword", "txtPassword");

                // New mode with empty XML reports "Server is required", even though the missing
                // setting is ProfileName.
                editor = Host.Editor(new NCPSecureEntryAddOn(), string.Empty, SessionAddOnEditMode.New, true);
                Assert.False(Host.Find<TextBox>(editor, "txtUserName").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Server is required", host.Messages);

                // A profile and user name without a password are refused, in Host.Editor's default
                // mode, with the username-and-password message.
                Assert.False(Host.Editor(new NCPSecureEntryAddOn(), new NCPSecureEntryConfiguration { ProfileName = "Office", UserName = "bob" }.ToXml()).CanSaveFromControls());
                Assert.Contains("You need to fill username and password", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunRwscmdWithTheProfileAndCredentials()
        {
            using (Host host = new Host())
            {
                NCPSecureEntryAddOn addOn = new NCPSecureEntryAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("Office", result.Name);
                // After /connect and the profile come the literal words user and pwd, each
                // followed by its value.
                Assert.Equal("RWSCMD.exe [/connect] [Office] [user] [bob] [pwd] [secret]", host.Lines(1)[0]);

                Assert.True(addOn.Close("Office", Settings().ToXml()));
                // The disconnect command takes no profile.
                Assert.Equal("RWSCMD.exe [/disconnect]", host.Lines(2)[1]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserNameAndPasswordAndKeepsTheRest()
        {
            using (new Host())
            {
                NCPSecureEntryAddOn addOn = new NCPSecureEntryAddOn();

                // The starting XML has only ProfileName and WaitDelay. Matching Settings()
                // afterwards shows each setter fills its own field and leaves the others
                // unchanged.
                string xml = addOn.SetPassword(addOn.SetUserName(new NCPSecureEntryConfiguration { ProfileName = "Office", WaitDelay = 0 }.ToXml(), "bob"), "secret");

                Host.AssertSameSettings(Settings(), NCPSecureEntryConfiguration.FromXml(xml));
            }
        }
    }
}
