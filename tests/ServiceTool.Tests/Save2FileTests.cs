/*
 * Writes one block with a header, appends a second block, then checks the CSV that Save2File
 * produced under a temporary SaveFilePath. Save2File takes the company, equipment number and order
 * number from the static state set here. The test clears that state and deletes the folder at the
 * end.
 */
using System.IO;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.Properties;
using Xunit;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class Save2FileTests
    {
        [Fact]
        public void ALogFileGetsTheOrderDataAHeaderRowAndDataRows()
        {
            string dir = Path.Combine(Path.GetTempPath(), "st-save-" + Path.GetRandomFileName());
            Settings.Default.SaveFilePath = dir;
            Globals.LogStarted = true;
            Globals.EquipmentNumber = "4711";
            Globals.AuftragsNummer = "A-1";
            HelperMethods.Firma = "Firm";

            // Passing true asks for the header. Each "name;value unit" line becomes a column, with
            // its unit moved into the header, as in "Druck [bar]".
            Save2File.Write2File("Druck;2.5 bar\r\nPumpe;Ein\r\n", "log.csv", "Stratos", true);
            Save2File.Append2File("Druck;2.7 bar\r\nPumpe;Aus\r\n", "log.csv", "Stratos");

            string[] lines = File.ReadAllLines(Path.Combine(dir, "log.csv"));
            Assert.Equal("Firm;", lines[0]);
            Assert.Contains(lines, l => l.EndsWith(";4711"));
            Assert.Contains(lines, l => l.EndsWith(";A-1"));
            Assert.Contains(lines, l => l.EndsWith("Druck [bar];Pumpe;"));
            Assert.Contains(lines, l => l.EndsWith(";2.5;Ein;"));
            // The appended block is the last row, holding values without units.
            Assert.EndsWith(";2.7;Aus;", lines[lines.Length - 1]);
            Globals.LogStarted = false;
            Settings.Default.SaveFilePath = "";
            Directory.Delete(dir, true);
        }
    }
}
