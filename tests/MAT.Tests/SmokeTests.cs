using Xunit;
namespace MAT.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void CompareVersion_OrdersLetters()
        {
            NORREVO.OPProperties.ConnectUnitProgVer = "H";
            Assert.True(NORREVO.OPProperties.CompareVersion("J") < 0);
        }
    }
}
