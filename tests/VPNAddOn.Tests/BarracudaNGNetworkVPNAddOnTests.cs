/*
 * Checks BarracudaNGNetworkVPNAddOn. Its editor must list profiles found in the registry, require
 * a profile name, round-trip every setting, and clear the credentials that the credential
 * repository or an always-ask box takes over. Open and Close must run rvpn with the expected
 * switches, and the credential setters must fill only the user name and server password. The
 * registry test writes a profile under the default user's hive and afterwards deletes the whole
 * Phion key, so no profile is left for later runs.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class BarracudaNGNetworkVPNAddOnTests
    {
        private const string PROFILES = @".DEFAULT\Software\Phion\phionvpn\Profile";

        /// <summary>
        /// Every field has a non-default value, so a setting that the editor or the XML drops shows
        /// up as a difference.
        /// </summary>
        private static BarracudaNGNetworkVPNConfiguration Settings()
        {
            return new BarracudaNGNetworkVPNConfiguration { ProfileName = "Office", UserName = "bob", LocalPassword = "local", ServerPassword = "server", AdditionalParameter = "-x", ShowCommand = true, HideVPN = true, WaitDelay = 9 };
        }

        [Fact]
        public void Edit_ListsTheProfilesAndSavesEverySetting()
        {
            using (Host host = new Host())
            {
                // This runs before the profile key exists: empty settings in Add mode have no
                // profile name, so saving is refused.
                Assert.False(Host.Editor(new BarracudaNGNetworkVPNAddOn(), string.Empty, SessionAddOnEditMode.Add).CanSaveFromControls());
                Assert.Contains("The profile name is required!", host.Messages);

                // The subkey is named Office1 but its Description is Office, and Office is what
                // the editor's list must show.
                using (RegistryKey profile = Registry.Users.CreateSubKey(PROFILES + @"\Office1"))
                {
                    profile.SetValue("Description", "Office");
                }

                try
                {
                    BarracudaNGNetworkVPNConfiguration expected = Settings();
                    IVPNEditorUserControl editor = Host.Editor(new BarracudaNGNetworkVPNAddOn(), expected.ToXml(), SessionAddOnEditMode.Add);

                    Assert.Equal(new object[] { "Office" }, Host.Find<ComboBox>(editor, "cbProfileName").Items.Cast<object>());
                    Assert.True(editor.CanSaveFromControls());
                    Host.AssertSameSettings(expected, BarracudaNGNetworkVPNConfiguration.FromXml(editor.SaveFromControls()));
                    Host.AssertReveals(editor, "butLocalPassword", "txtLocalPassword", "butServerPassword", "txtServerPassword");
                }
                finally
                {
                    // Deleting from Phion down removes the test profile even when an assertion has
                    // failed.
                    Registry.Users.DeleteSubKeyTree(@".DEFAULT\Software\Phion");
                }
            }
        }

        [Fact]
        public void Edit_ClearsTheCredentialsThatTheRepositoryOrAnAlwaysAskBoxTakesOver()
        {
            using (new Host())
            {
                BarracudaNGNetworkVPNConfiguration settings = Settings();
                // With the repository in use, the user name and server password are saved empty,
                // while the local password is kept.
                BarracudaNGNetworkVPNConfiguration saved = BarracudaNGNetworkVPNConfiguration.FromXml(Host.Editor(new BarracudaNGNetworkVPNAddOn(), settings.ToXml(), useCredentialRepository: true).SaveFromControls());
                Assert.Equal(string.Empty, saved.UserName);
                Assert.Equal(string.Empty, saved.ServerPassword);
                Assert.Equal("local", saved.LocalPassword);

                settings.AlwaysAskForLocalPassword = true;
                settings.AlwaysAskForServerPassword = true;
                // With both always-ask boxes ticked and no repository, both passwords are saved
                // empty, the user name is kept, and both flags survive.
                saved = BarracudaNGNetworkVPNConfiguration.FromXml(Host.Editor(new BarracudaNGNetworkVPNAddOn(), settings.ToXml()).SaveFromControls());
                Assert.Equal(settings.UserName, saved.UserName);
                Assert.Equal(string.Empty, saved.ServerPassword);
                Assert.Equal(string.Empty, saved.LocalPassword);
                Assert.True(saved.AlwaysAskForLocalPassword && saved.AlwaysAskForServerPassword);
            }
        }

        [Fact]
        public void OpenAndClose_RunRvpnWithTheSettings()
        {
            using (Host host = new Host())
            {
                BarracudaNGNetworkVPNAddOn addOn = new BarracudaNGNetworkVPNAddOn();
                BarracudaNGNetworkVPNConfiguration settings = Settings();
                settings.WaitDelay = 0;
                settings.AlwaysAskForLocalPassword = true;
                settings.AlwaysAskForServerPassword = true;
                string xml = settings.ToXml();

                VPNOpenResult result = addOn.Open(xml);
                Assert.True(result.Success);
                Assert.Equal("Office", result.Name);
                Assert.Contains("rvpn.exe -c -n \"Office\" -u", host.Messages);
                // Although both always-ask flags are on, the stored local and server passwords
                // still reach rvpn, each followed by a further switch (-aa, -pp). The command line
                // reported in Messages quotes the profile name, whereas the argument received is
                // Office alone.
                Assert.Equal("rvpn.exe [-c] [-n] [Office] [-u] [bob] [-a] [local] [-aa] [-p] [server] [-pp] [-h] [-x]", host.Lines(1)[0]);

                Assert.True(addOn.Close("Office", xml));
                // Close's run, the second of the last two, disconnects with -d.
                Assert.Equal("rvpn.exe [-d]", host.Lines(2)[1]);
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserNameAndServerPasswordAndKeepsTheRest()
        {
            using (new Host())
            {
                BarracudaNGNetworkVPNAddOn addOn = new BarracudaNGNetworkVPNAddOn();
                BarracudaNGNetworkVPNConfiguration expected = Settings();
                // The starting settings lack the user name and server password. Setting bob and
                // then server must yield exactly Settings(), which shows that SetPassword writes
                // the server password and leaves the local one alone.
                string xml = addOn.SetPassword(addOn.SetUserName(new BarracudaNGNetworkVPNConfiguration { ProfileName = "Office", LocalPassword = "local", AdditionalParameter = "-x", ShowCommand = true, HideVPN = true, WaitDelay = 9 }.ToXml(), "bob"), "server");

                Host.AssertSameSettings(expected, BarracudaNGNetworkVPNConfiguration.FromXml(xml));
            }
        }
    }
}
