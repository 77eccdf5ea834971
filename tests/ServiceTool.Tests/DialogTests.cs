/*
 * Drives two dialogs by setting their controls and clicking their buttons, then checks the global
 * state they write. The settings dialog stores language, units, save folder and firm data. The
 * save mask stores order data. Both tests change shared statics: Settings.Default, Globals and the
 * loaded description file. They sit in the "Localization" collection, so xUnit runs them one at a
 * time with the other tests that use it. The first test restores everything it changed at its end.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.GUI_Forms;
using ServiceTool.Properties;
using Xunit;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class DialogTests
    {
        /// <summary>
        /// Finds only the form's direct child controls of type T, in the order of the Controls
        /// collection. The tests pick fields by that index.
        /// </summary>
        private static T[] All<T>(Control form) where T : Control
        {
            return form.Controls.OfType<T>().ToArray();
        }

        [Fact]
        public void TheSettingsDialogSavesLanguageUnitsFolderAndFirmData()
        {
            Settings.Default.lang = 0;
            Localization.LoadDescriptionFile();
            string dir = Path.Combine(Path.GetTempPath(), "st-options");
            // Keeps the existing firm file's text, or null if there is none, so the test can
            // restore or delete it afterwards.
            string firmInfo = File.Exists(HelperMethods.GetFirmInfoPath()) ? File.ReadAllText(HelperMethods.GetFirmInfoPath()) : null;
            using (var dialog = new SaveOptionsExplorer(new CorePump()))
            {
                dialog.Show();
                ComboBox[] combos = All<ComboBox>(dialog);
                TextBox[] boxes = All<TextBox>(dialog);
                // The first combo is the language and the second the units. Index 1 selects
                // language 1 and American units, as the assertions below show.
                combos[0].SelectedIndex = 1;
                combos[1].SelectedIndex = 1;
                boxes[0].Text = dir;
                boxes[1].Text = "Pump Service Ltd";
                // Finds the save button by its localized caption, string "513" in the language
                // loaded above.
                All<Button>(dialog).First(b => b.Text == Localization.GetAppLocalString("513")).PerformClick();
            }

            Assert.Equal(1, Settings.Default.lang);
            Assert.Equal(Globals.ConversionUnits.American, Globals.ProgramUnits);
            Assert.Equal(dir, Settings.Default.SaveFilePath);
            Assert.Contains("Pump Service Ltd", File.ReadAllText(HelperMethods.GetFirmInfoPath()));
            // Title string "0" comes back in the new language, so saving also reloaded the
            // description file.
            Assert.Equal("Pumpen-Service-Tool", Localization.GetAppLocalString("0"));

            // Restores the defaults, the firm file and the description file, so later tests start
            // from language 0, Celsius and no save folder.
            Settings.Default.lang = 0;
            Settings.Default.Units = 0;
            Settings.Default.SaveFilePath = "";
            Settings.Default.Save();
            Globals.ProgramUnits = Globals.ConversionUnits.Celsius;
            if (firmInfo != null) File.WriteAllText(HelperMethods.GetFirmInfoPath(), firmInfo); else File.Delete(HelperMethods.GetFirmInfoPath());
            Localization.LoadDescriptionFile();
        }

        [Fact]
        public void TheSaveMaskStoresTheOrderDataOnlyOnOk()
        {
            Localization.LoadDescriptionFile();
            Globals.AuftragsNummer = "old";
            using (var mask = new SaveMask { PumpName = "Stratos" })
            {
                mask.Show();
                All<TextBox>(mask)[0].Text = "A-42";
                All<TextBox>(mask)[2].Text = "Boiler room";
                // Cancel must leave Globals.AuftragsNummer unchanged, even though the text boxes
                // were filled.
                mask.CancelButton.PerformClick();
            }
            Assert.Equal("old", Globals.AuftragsNummer);

            using (var mask = new SaveMask { PumpName = "Stratos" })
            {
                mask.Show();
                All<TextBox>(mask)[0].Text = "A-42";
                All<TextBox>(mask)[2].Text = "Boiler room";
                // Only OK copies text box 0 to AuftragsNummer and text box 2 to Einbaustelle.
                mask.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, mask.DialogResult);
            }
            Assert.Equal("A-42", Globals.AuftragsNummer);
            Assert.Equal("Boiler room", Globals.Einbaustelle);
        }
    }
}
