using ServiceTool.Util;
using Xunit;

namespace ServiceTool.Tests
{
    public class UnitConversionTests
    {
        [Fact]
        public void PressureConversionsRoundToOneDecimalAndClampNegatives()
        {
            Assert.Equal(1234.6f, UnitConversion.Pascal2Bar(123456f));
            Assert.Equal(123400f, UnitConversion.Bar2Pascal(1234f));
            Assert.Equal(0f, UnitConversion.Pascal2Bar(-5f));
            Assert.Equal(0f, UnitConversion.Meter2Pascal(-1f));
        }
    }
}
