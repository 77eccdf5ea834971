/*
 * Unit tests for small static helpers: bit setting, file name generation, the MD5 helper against
 * the rights key, and UTF-16 detection in byte samples.
 */
using System.Text;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using Xunit;

namespace ServiceTool.Tests
{
    public class GlobalsTests
    {
        [Fact]
        public void SetBitSetsAndClearsOneBit()
        {
            // 0x04 is 100 in binary. Setting bit 0 gives 101, which is 0x05. For 0x06, which is
            // 110, clearing bit 1 gives 100, which is 0x04.
            Assert.Equal(0x05, Globals.SetBit(0x04, 0, true));
            Assert.Equal(0x04, Globals.SetBit(0x06, 1, false));
        }

        [Fact]
        public void GeneratedFileNamesStartWithTheNameAndEndWithTheExtension()
        {
            // The middle part of the name is not checked, only the "4711_" prefix and the ".csv"
            // extension.
            string name = Globals.GenerateFilename("4711", ".csv");

            Assert.StartsWith("4711_", name);
            Assert.EndsWith(".csv", name);
        }

        [Fact]
        public void NoRightsKeyMatchesAnyOfTheRightsWords()
        {
            foreach (string word in new[] { "Service", "Factory", "Developer" })
            {
                // The key in HelperMethods.AddContext is compared with the MD5 hex string of each
                // word and must equal none of them.
                Assert.NotEqual(SaveOptionsExplorerHelper.GetMd5Hash(word), HelperMethods.AddContext);
            }
            Assert.Equal("0cbc6611f5540bd0809a388dc95a615b", SaveOptionsExplorerHelper.GetMd5Hash("Test"));
        }

        [Fact]
        public void PumpStringEncodingIsDetectedFromItsZeroBytes()
        {
            // In UTF-16 little-endian, ASCII letters are followed by a zero byte, and in
            // big-endian they are preceded by one. Plain ASCII has no zero bytes, so it gives
            // null.
            Assert.Equal(Encoding.Unicode, HelperMethods.DetectUnicodeInByteSample(Encoding.Unicode.GetBytes("Stratos")));
            Assert.Equal(Encoding.BigEndianUnicode, HelperMethods.DetectUnicodeInByteSample(Encoding.BigEndianUnicode.GetBytes("Stratos")));
            Assert.Null(HelperMethods.DetectUnicodeInByteSample(Encoding.ASCII.GetBytes("Stratos")));
        }
    }
}
