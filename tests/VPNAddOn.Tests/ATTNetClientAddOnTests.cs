/*
 * Checks ATTNetClientAddOn end to end. Its editor must load and save every setting unchanged,
 * refuse a missing profile name when creating, and offer reveal buttons for both passwords, while
 * Open and Close must run netclient with the settings as arguments. Each test runs inside a Host
 * scope: its Messages collect what the add-on reports, and its Lines return the logged runs of the
 * client program, where each bracket holds one argument.
 */
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class ATTNetClientAddOnTests
    {
        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresTheProfileNameOnCreate()
        {
            using (Host host = new Host())
            {
                ATTNetClientConfiguration expected = new ATTNetClientConfiguration { ProfileName = "Office", Password = "secret", VPNPassword = "vpn secret", WaitDelay = 7, AdditionalParameter = "-silent" };
                IVPNEditorUserControl editor = Host.Editor(new ATTNetClientAddOn(), expected.ToXml());

                Host.AssertSameSettings(expected, ATTNetClientConfiguration.FromXml(editor.SaveFromControls()));
                Assert.Equal("Office", editor.DefaultName);
                Host.AssertReveals(editor, "butPassword", "txtPassword", "butVPNPassword", "txtVPNPassword");

                // Empty settings in Create mode have no profile name, so saving is refused with a
                // message.
                Assert.False(Host.Editor(new ATTNetClientAddOn(), string.Empty, SessionAddOnEditMode.Create).CanSaveFromControls());
                Assert.Contains("The profile name is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunNetclientWithTheSettings()
        {
            using (Host host = new Host())
            {
                ATTNetClientAddOn addOn = new ATTNetClientAddOn();
                string xml = new ATTNetClientConfiguration { ProfileName = "Office", Password = "secret", VPNPassword = "vpn secret", WaitDelay = 0, AdditionalParameter = "-silent" }.ToXml();

                VPNOpenResult result = addOn.Open(xml);
                Assert.True(result.Success);
                Assert.Equal("Office", result.Name);
                Assert.Contains("netclient.exe -connect -login=\"Office\"", host.Messages);
                // The command line reported in Messages hides both passwords, yet the logged run
                // below shows them reaching netclient. There, -vpnpassword=vpn secret arrives as
                // one argument despite its space.
                Assert.DoesNotContain("secret", host.Messages);
                Assert.Equal("netclient.exe [-connect] [-login=Office] [-vpnpassword=vpn secret] [-password=secret] [-silent]", host.Lines(1)[0]);

                Assert.True(addOn.Close("Office", xml));
                // Lines(2) holds the runs made by Open and Close, so index 1 is Close's exitnow
                // call.
                Assert.Equal("netclient.exe [exitnow]", host.Lines(2)[1]);
            }
        }
    }
}
