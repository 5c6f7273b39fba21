using Brimeto.Ems.Cross.Attributes;
using Xunit;

namespace Brimeto.Ems.Tests
{
    public class CrossTests
    {
        [Fact]
        public void UrnPrefix_is_made_from_the_resource_type()
        {
            Assert.Equal("urn:brimeto:ems:site:", new ObjectPrefixNameAttribute("Site").UrnPrefix);
        }
    }
}
