/*
 * Tests the Tunnelier add-on, which is configured by a profile path plus optional host, port and
 * credentials. The editor takes its default name from the profile file and refuses saving without
 * a profile. Open passes each setting as a name=value switch. Close never stops the tunnel: it
 * returns false and points to the tray icon. A separate test covers the missing-client case that
 * the shared theory in HostTests leaves out.
 */
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class TunnelierVPNAddOnTests
    {
        private static TunnelierVPNConfiguration Settings()
        {
            // No WaitDelay is set, and Profile is a path whose file name without folder or .tlp
            // becomes the editor's DefaultName.
            return new TunnelierVPNConfiguration { Profile = "/profiles/office.tlp", Host = "ssh.example.com", Port = 2222, User = "bob", Password = "secret", ExitOnLogout = true, LoginOnStartup = true };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheProfile()
        {
            using (Host host = new Host())
            {
                TunnelierVPNConfiguration expected = Settings();
                IVPNEditorUserControl editor = Host.Editor(new TunnelierVPNAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, TunnelierVPNConfiguration.FromXml(editor.SaveFromControls()));
                Assert.Equal("office", editor.DefaultName);
                Host.AssertReveals(editor, "butPassword", "txtPassword");

                // Invalid mode with empty XML disables txtUser, named differently from the
                // txtUserName box in the other editors. It must also disable txtPassword and
                // refuse saving.
                editor = Host.Editor(new TunnelierVPNAddOn(), string.Empty, SessionAddOnEditMode.Invalid, true);
                Assert.False(Host.Find<TextBox>(editor, "txtUser").Enabled || Host.Find<TextBox>(editor, "txtPassword").Enabled);
                Assert.False(editor.CanSaveFromControls());
                Assert.Contains("Tunnelier profile required", host.Messages);
            }
        }

        [Fact]
        public void OpenRunsTunnelierWithTheProfileAndCloseLeavesItToTheTrayIcon()
        {
            using (Host host = new Host())
            {
                TunnelierVPNAddOn addOn = new TunnelierVPNAddOn();

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                Assert.Equal("/profiles/office.tlp", result.Name);
                // Each setting is a single name=value token such as -Port=2222. The two true flags
                // become bare switches at the end.
                Assert.Equal("Tunnelier.exe [-profile=/profiles/office.tlp] [-Host=ssh.example.com] [-Port=2222] [-User=bob] [-Password=secret] [-ExitOnLogout] [-LoginOnStartup]", host.Lines(1)[0]);

                // Close returns false and asks the user to use the tray icon instead.
                Assert.False(addOn.Close("/profiles/office.tlp", Settings().ToXml()));
                Assert.Contains("Use trayicon to close this VPN", host.Messages);
                // Asking Lines for two entries still yields one, so Close launched no command.
                Assert.Single(host.Lines(2));
            }
        }

        [Fact]
        public void Open_WithoutTheClient_WarnsAndFails()
        {
            using (Host host = new Host(clients: false))
            {
                // Open returns null rather than a failed result when the Tunnelier client cannot
                // be found.
                Assert.Null(new TunnelierVPNAddOn().Open(Settings().ToXml()));
                Assert.Contains("Unable to find Tunnelier VPN", host.Messages);
            }
        }

        [Fact]
        public void Credentials_SetRewritesTheUserAndPasswordAndGetReadsThemBack()
        {
            using (new Host())
            {
                TunnelierVPNAddOn addOn = new TunnelierVPNAddOn();
                TunnelierVPNConfiguration settings = Settings();
                settings.User = string.Empty;
                settings.Password = string.Empty;

                // The getters must read back exactly what the chained setters wrote. The full
                // comparison shows profile, host, port and flags are kept.
                string xml = addOn.SetPassword(addOn.SetUserName(settings.ToXml(), "bob"), "secret");

                Assert.Equal(new[] { "bob", "secret" }, new[] { addOn.GetUserName(xml), addOn.GetPassword(xml) });
                Host.AssertSameSettings(Settings(), TunnelierVPNConfiguration.FromXml(xml));
            }
        }
    }
}
