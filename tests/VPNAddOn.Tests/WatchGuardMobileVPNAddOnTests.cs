/*
 * Tests the WatchGuard Mobile VPN add-on, which needs only a profile name. The editor must refuse
 * saving without it. Open runs two RWSCMD.exe commands, start and then connect, and Close sends
 * stop.
 */
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class WatchGuardMobileVPNAddOnTests
    {
        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheProfile()
        {
            using (Host host = new Host())
            {
                WatchGuardMobileVPNConfiguration expected = new WatchGuardMobileVPNConfiguration { ProfileName = "Office", WaitDelay = 9 };
                // Invalid mode is used for both editors, and a filled profile name is still enough
                // to save.
                IVPNEditorUserControl editor = Host.Editor(new WatchGuardMobileVPNAddOn(), expected.ToXml(), SessionAddOnEditMode.Invalid);

                Assert.True(editor.CanSaveFromControls());
                Host.AssertSameSettings(expected, WatchGuardMobileVPNConfiguration.FromXml(editor.SaveFromControls()));

                Assert.False(Host.Editor(new WatchGuardMobileVPNAddOn(), string.Empty, SessionAddOnEditMode.Invalid).CanSaveFromControls());
                // A missing profile is reported as "Server is required".
                Assert.Contains("Server is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_StartTheClientThenConnectTheProfileAndStop()
        {
            using (Host host = new Host())
            {
                WatchGuardMobileVPNAddOn addOn = new WatchGuardMobileVPNAddOn();
                string xml = new WatchGuardMobileVPNConfiguration { ProfileName = "Office VPN", WaitDelay = 0 }.ToXml();

                VPNOpenResult result = addOn.Open(xml);
                Assert.True(result.Success);
                Assert.Equal("Office VPN", result.Name);
                // Both Open commands must appear in this order. "Office VPN" stays one argument
                // despite its space.
                Assert.Equal(new[] { "RWSCMD.exe [/start]", "RWSCMD.exe [/connect] [Office VPN]" }, host.Lines(2));

                Assert.True(addOn.Close("Office VPN", xml));
                // Stop is the third command and names no profile.
                Assert.Equal("RWSCMD.exe [/stop]", host.Lines(3)[2]);
            }
        }
    }
}
