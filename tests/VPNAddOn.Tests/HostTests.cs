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
                var addOns = typeof(GenericVPNAddOn).Assembly.GetTypes()
                    .Where(t => typeof(BaseVPNAddOn3).IsAssignableFrom(t) && !t.IsAbstract)
                    .Select(t => (BaseVPNAddOn3)Activator.CreateInstance(t))
                    .ToList();

                Assert.Equal(16, addOns.Count);
                Assert.Equal(16, addOns.Select(a => a.AddOnID).Distinct().Count());
                foreach (BaseVPNAddOn3 addOn in addOns)
                {
                    Assert.False(string.IsNullOrEmpty(addOn.Name));
                    Assert.NotNull(addOn.SmallImage);
                    Assert.NotNull(addOn.LargeImage);
                    Assert.IsAssignableFrom<Control>(addOn.CreateEditor());
                }
            }
        }
    }
}
