/*
 * Checks how Localization reads a semicolon-separated description file. It covers language names,
 * application texts looked up by id, and parameter descriptions matched by parameter, subindex and
 * bit. Each test sets Settings.Default.lang, loads either a small file of its own through
 * LoadOwnFile or the shipped file, and asserts the texts Localization returns. The loaded texts
 * and the language setting are shared by the whole process. For that reason every class that
 * depends on them joins the "Localization" collection, and the tests set the language back to
 * English when they finish.
 */
using System.IO;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.Properties;
using Xunit;

namespace ServiceTool.Tests
{
    /// <summary>Tests that load a description file of their own and put the shipped one back.</summary>
    [CollectionDefinition("Localization", DisableParallelization = true)]
    public class LocalizationCollection { }

    [Collection("Localization")]
    public class LocalizationTests
    {
        /// <summary>
        /// Writes the text over the shipped Program.Description.csv and loads it. Afterwards it
        /// always restores the file as it was, or deletes it if there was none. The parsed texts
        /// stay in memory, so the caller's assertions still see the test's own file after this
        /// returns.
        /// </summary>
        private static void LoadOwnFile(string text)
        {
            string file = HelperMethods.GetLocalizationDirectory() + "Program.Description.csv";
            string shipped = File.Exists(file) ? File.ReadAllText(file) : null;
            // The localization folder may not exist on a clean machine, and WriteAllText throws
            // without it.
            Directory.CreateDirectory(HelperMethods.GetLocalizationDirectory());
            File.WriteAllText(file, text);
            try
            {
                Assert.True(Localization.LoadDescriptionFile());
            }
            finally
            {
                if (shipped != null) File.WriteAllText(file, shipped); else File.Delete(file);
            }
        }

        [Fact]
        public void IdsGoByRowPositionAndAnEmptyColumnFallsBackToTheFirstLanguage()
        {
            Settings.Default.lang = 1;
            // Traced: the row "0" is id 0. The row with an empty first column and the [remark] row
            // are skipped. "7;Pump;" becomes id 1 and "9;Yes;Ja" becomes id 2, whatever numbers
            // they carry.
            LoadOwnFile("[languance];\nnames;English;Deutsch;\niso639-1;en;de\n[application];\n" +
                        "0;Service tool;Servicewerkzeug\n;skipped;skipped\n[remark];a comment\n7;Pump;\n9;Yes;Ja\n");

            Assert.Equal(2, Localization.NumberOfLanguance);
            Assert.Equal("Servicewerkzeug", Localization.GetAppLocalString("0"));
            // The German column of this row is empty, so the English text is returned.
            Assert.Equal("Pump", Localization.GetAppLocalString("1"));
            Assert.Equal("Ja", Localization.GetAppLocalString((uint)2));
            // An id past the last row gives an empty string, not an exception.
            Assert.Equal("", Localization.GetAppLocalString("3"));
            Settings.Default.lang = 0;
        }

        [Fact]
        public void ALanguageBeyondTheFileFallsBackToTheFirst()
        {
            Settings.Default.lang = 5;
            LoadOwnFile("[languance];\nnames;English;Deutsch;\niso639-1;en;de\n[application];\n0;Service tool;Servicewerkzeug\n");

            // Loading resets a language index beyond the file's two text columns to 0.
            Assert.Equal(0, Settings.Default.lang);
            Assert.Equal("Service tool", Localization.GetAppLocalString("0"));
        }

        [Fact]
        public void DescriptionsAreFoundByParameterSubindexAndBit()
        {
            Settings.Default.lang = 0;
            LoadOwnFile("[languance];\nnames;English;Deutsch;\niso639-1;en;de\n[application];\n0;Service tool;\n" +
                        "[ir455];\n0x2041:0;Control mode;Regelart\n0x2052:1:1;Pump running;Pumpe ein\n");
            // A BitsetValue of -1 marks a whole parameter and matches the "0x2041:0" key. A bit
            // number matches a third key part, so bit 2 with no "0x2052:1:2" row gets an empty
            // description.
            var whole = new Parameter { CanParameter = 0x2041, Subindexnumber = 0, BitsetValue = -1 };
            var bit = new Parameter { CanParameter = 0x2052, Subindexnumber = 1, BitsetValue = 1 };
            var none = new Parameter { CanParameter = 0x2052, Subindexnumber = 1, BitsetValue = 2 };
            Parameter[] rows = { whole, bit, none };

            Localization.SetDescription(ref rows, ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast);

            Assert.Equal("Control mode", whole.Discription);
            Assert.Equal("Pump running", bit.Discription);
            Assert.Equal("", none.Discription);
        }

        [Fact]
        public void TheShippedTextsCoverEveryIdAndGermanFallsBackToEnglish()
        {
            Settings.Default.lang = 1;
            Assert.True(Localization.LoadDescriptionFile());

            Assert.Equal(new[] { "English", "Deutsch" }, Localization.Language.ToArray());
            Assert.Equal(555u, Localization.NumberOfApplication);
            Assert.Equal("Pumpen-Service-Tool", Localization.GetAppLocalString("0"));
            Assert.Equal("Pumpen-Service-Tool im Internet", Localization.GetAppLocalString("554"));
            Assert.Equal("-", Localization.GetAppLocalString("212"));
            // Sets the language back to English and reloads the shipped texts, so later tests in
            // the collection see them.
            Settings.Default.lang = 0;
            Localization.LoadDescriptionFile();
        }
    }
}
