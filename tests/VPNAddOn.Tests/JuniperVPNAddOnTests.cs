/*
 * Tests the Juniper VPN add-on, whose settings name a group and a connection rather than a server
 * and credentials. The editor must refuse saving until both are set, and it takes its default name
 * from the group. Open and Close run VPN.exe with the two values joined as Group\Office.
 */
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class JuniperVPNAddOnTests
    {
        private static JuniperVPNConfiguration Settings()
        {
            return new JuniperVPNConfiguration { GroupName = "Group", ConnectionName = "Office", IsSilent = true, WaitInterval = 20, WaitDelay = 0 };
        }

        [Fact]
        public void Edit_ShowsAndSavesEverySettingAndRequiresGroupAndConnectionOnAdd()
        {
            using (Host host = new Host())
            {
                JuniperVPNConfiguration expected = Settings();
                expected.WaitDelay = 9;
                IVPNEditorUserControl editor = Host.Editor(new JuniperVPNAddOn(), expected.ToXml(), SessionAddOnEditMode.Add);

                // In Add mode, filled XML must make the editor ready to save before
                // SaveFromControls is called.
                Assert.True(editor.CanSaveFromControls());
                Host.AssertSameSettings(expected, JuniperVPNConfiguration.FromXml(editor.SaveFromControls()));
                // DefaultName comes from GroupName, not ConnectionName.
                Assert.Equal("Group", editor.DefaultName);

                // Empty XML fails first on the group name. The next editor has a group but no
                // connection, so it fails on the connection name.
                Assert.False(Host.Editor(new JuniperVPNAddOn(), string.Empty, SessionAddOnEditMode.Add).CanSaveFromControls());
                Assert.Contains("Group name is required", host.Messages);
                Assert.False(Host.Editor(new JuniperVPNAddOn(), new JuniperVPNConfiguration { GroupName = "Group" }.ToXml(), SessionAddOnEditMode.Add).CanSaveFromControls());
                Assert.Contains("Connection name is required", host.Messages);
            }
        }

        [Fact]
        public void OpenAndClose_RunVpnWithGroupAndConnection()
        {
            using (Host host = new Host())
            {
                JuniperVPNAddOn addOn = new JuniperVPNAddOn();
                // gui leaves IsSilent false. The Close command then carries -gui rather than
                // -silent, so Close follows the flag in the XML it is given.
                JuniperVPNConfiguration gui = new JuniperVPNConfiguration { GroupName = "Group", ConnectionName = "Office", WaitDelay = 0 };

                VPNOpenResult result = addOn.Open(Settings().ToXml());
                Assert.True(result.Success);
                // result.Name is the connection name, and the same value is later passed to Close.
                Assert.Equal("Office", result.Name);
                // IsSilent adds -silent, and group and connection join with a backslash into one
                // argument. WaitInterval 20 is the last argument.
                Assert.Equal(@"VPN.exe [-silent] [-connect] [Group\Office] [20]", host.Lines(1)[0]);

                Assert.True(addOn.Close("Office", gui.ToXml()));
                Assert.Equal(@"VPN.exe [-gui] [-disconnect] [Group\Office]", host.Lines(2)[1]);
            }
        }
    }
}
