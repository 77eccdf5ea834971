/*
 * Checks the pressure conversions: kilopascal to bar divides by 100 and rounds to one decimal, bar
 * to kilopascal multiplies by 100, and negative inputs give zero.
 */
using ServiceTool.Util;
using Xunit;

namespace ServiceTool.Tests
{
    public class UnitConversionTests
    {
        [Fact]
        public void PressureConversionsRoundToOneDecimalAndClampNegatives()
        {
            Assert.Equal(1234.6f, UnitConversion.Kilopascal2Bar(123456f));
            Assert.Equal(123400f, UnitConversion.Bar2Kilopascal(1234f));
            Assert.Equal(0f, UnitConversion.Kilopascal2Bar(-5f));
            Assert.Equal(0f, UnitConversion.Meter2Kilopascal(-1f));
        }
    }
}
