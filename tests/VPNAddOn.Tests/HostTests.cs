/*
 * Checks behaviour shared by the VPN add-ons, always inside a disposable Host scope. Reflection
 * collects every non-abstract type in GenericVPNAddOn's assembly that can be assigned to
 * BaseVPNAddOn3. Each one is built with Activator.CreateInstance, so each needs a public
 * parameterless constructor. One test checks identity, images and editor creation. A theory runs
 * Open and Close with Host built with clients: false and looks for a warning in host.Messages.
 * Another theory asks an editor given empty XML whether it can save, in every SessionAddOnEditMode
 * value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RemoteDesktopManager.AddOn.VPNAddOn.Tests
{
    public class HostTests
    {
        [Fact]
        public void H1_EveryAddOnClassIsCreatedWithItsNameIdImagesAndEditor()
        {
            using (new Host())
            {
                // The IsAssignableFrom filter would also admit BaseVPNAddOn3 itself, but the
                // IsAbstract check drops any abstract type. A matching type without a usable
                // parameterless constructor makes CreateInstance throw and fails the test.
                var addOns = typeof(GenericVPNAddOn).Assembly.GetTypes()
                    .Where(t => typeof(BaseVPNAddOn3).IsAssignableFrom(t) && !t.IsAbstract)
                    .Select(t => (BaseVPNAddOn3)Activator.CreateInstance(t))
                    .ToList();

                // The total must be 16, so adding or removing an add-on class breaks this line.
                Assert.Equal(16, addOns.Count);
                // Distinct keeps one copy of each equal AddOnID, so two classes sharing an ID drop
                // this count below 16 even when the total is right.
                Assert.Equal(16, addOns.Select(a => a.AddOnID).Distinct().Count());
                foreach (BaseVPNAddOn3 addOn in addOns)
                {
                    Assert.False(string.IsNullOrEmpty(addOn.Name));
                    Assert.NotNull(addOn.SmallImage);
                    Assert.NotNull(addOn.LargeImage);
                    // The check passes for a Control or any subclass of it, such as a UserControl.
                    Assert.IsAssignableFrom<Control>(addOn.CreateEditor());
                }
            }
        }

        /// <summary>
        /// Each row pairs an add-on type with the warning text expected when its client program
        /// cannot be found.
        /// </summary>
        [Theory]
        [InlineData(typeof(ATTNetClientAddOn), "Unable to find AT&T Network Client VPN executable")]
        [InlineData(typeof(BarracudaNGNetworkVPNAddOn), "Unable to find Barracuda executable")]
        [InlineData(typeof(CheckPointEndpointSecurityAddOn), "Unable to find CheckPoint Endpoint Security VPN executable")]
        [InlineData(typeof(CheckPointVPN1SecureClientAddOn), "Unable to find CheckPoint VPN1 Secure Client VPN executable")]
        [InlineData(typeof(CiscoAnyConnectVPNAddOn), "Unable to find Cisco AnyConnect VPN")]
        [InlineData(typeof(FECSecureIPSecAddOn), "Unable to find FEC SecureIPSec client")]
        [InlineData(typeof(JuniperJunosPulseAddOn), "Unable to find Juniper Junos Pulse VPN executable")]
        [InlineData(typeof(JuniperNetworkConnectAddOn), "Unable to find Juniper Network Connect VPN executable")]
        [InlineData(typeof(JuniperVPNAddOn), "Unable to find Juniper executable")]
        [InlineData(typeof(JuniperWSAMAddOn), "Unable to find Juniper WSAM VPNc executable")]
        [InlineData(typeof(NCPSecureEntryAddOn), "Unable to find NCP Secure Entry executable")]
        [InlineData(typeof(SonicWallNetExtenderAddOn), "Unable to find SonicWall NetExtender executable")]
        [InlineData(typeof(WatchGuardMobileVPNAddOn), "Unable to find WatchGuard Mobile VPN executable")]
        public void OpenAndClose_WithoutTheClient_WarnAndFail(Type addOnType, string warning)
        {
            using (Host host = new Host(clients: false))
            {
                BaseVPNAddOn3 addOn = (BaseVPNAddOn3)Activator.CreateInstance(addOnType);

                // Open gets an empty settings string and must return null rather than a failed
                // result. Close must return false, and the warning must be in host.Messages after
                // both calls.
                Assert.Null(addOn.Open(string.Empty));
                Assert.False(addOn.Close(string.Empty, string.Empty));
                Assert.Contains(warning, host.Messages);
            }
        }

        /// <summary>
        /// CiscoAnyConnectVPNAddOn appears in the theory above but not here. TunnelierVPNAddOn
        /// appears here but not above; its missing-client case has its own test in
        /// TunnelierVPNAddOnTests.
        /// </summary>
        [Theory]
        [InlineData(typeof(ATTNetClientAddOn))]
        [InlineData(typeof(BarracudaNGNetworkVPNAddOn))]
        [InlineData(typeof(CheckPointEndpointSecurityAddOn))]
        [InlineData(typeof(CheckPointVPN1SecureClientAddOn))]
        [InlineData(typeof(FECSecureIPSecAddOn))]
        [InlineData(typeof(JuniperJunosPulseAddOn))]
        [InlineData(typeof(JuniperNetworkConnectAddOn))]
        [InlineData(typeof(JuniperVPNAddOn))]
        [InlineData(typeof(JuniperWSAMAddOn))]
        [InlineData(typeof(NCPSecureEntryAddOn))]
        [InlineData(typeof(SonicWallNetExtenderAddOn))]
        [InlineData(typeof(TunnelierVPNAddOn))]
        [InlineData(typeof(WatchGuardMobileVPNAddOn))]
        public void Edit_RefusesAnEntryWithoutItsRequiredFieldInEveryMode(Type addOnType)
        {
            using (new Host())
            {
                // Enum.GetValues visits every SessionAddOnEditMode value. The mode name is passed
                // as the assertion message, so a failure names the mode that allowed saving.
                foreach (SessionAddOnEditMode mode in Enum.GetValues(typeof(SessionAddOnEditMode)))
                {
                    Assert.False(Host.Editor((BaseVPNAddOn3)Activator.CreateInstance(addOnType), string.Empty, mode).CanSaveFromControls(), mode.ToString());
                }
            }
        }
    }
}
