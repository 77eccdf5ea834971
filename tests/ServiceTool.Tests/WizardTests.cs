/*
 * Tests WizardHelper's write frames and control-mode mappings, then runs a Wizard form through a
 * full round trip. One form saves a setup to a .wsf file, and a second form loads the parsed file.
 * The test then compares their private controls, which it reaches by reflection.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Properties;
using ServiceTool.Util;
using Xunit;

namespace ServiceTool.Tests
{
    /// <summary>
    /// Being in the Localization collection stops xUnit from running this class in parallel with
    /// others in that collection, because the test loads shared descriptions and changes
    /// Settings.Default.
    /// </summary>
    [Collection("Localization")]
    public class WizardTests
    {
        [Fact]
        public void ParametersBecomeWriteFramesOfTheirWidth()
        {
            var setpoint = new Parameter();
            WizardHelper.AddData2Parameter(setpoint, 0x2000, 3, -1, 0, -3000, 4);
            var canAddress = new Parameter();
            WizardHelper.AddData2Parameter(canAddress, 0x2400, 3, -1, 0, 5, 1);

            // The address follows 0xE0 0x02 0x03, high byte first (0x2000 gives 0x20 0x00), then
            // comes 0x00. Here -3000 fills two bytes as its 16-bit two's complement 0xF4 0x48. In
            // the frame below, 5 takes one byte, and both frames close with 0xEF.
            Assert.Equal(new byte[] { 0xE0, 0x02, 0x03, 0x20, 0x00, 0x00, 0xF4, 0x48, 0xEF }, WizardHelper.GetControlParameterData(setpoint, 2));
            Assert.Equal(new byte[] { 0xE0, 0x02, 0x03, 0x24, 0x00, 0x00, 0x05, 0xEF }, WizardHelper.GetControlParameterData(canAddress, 2));
            Assert.Equal(new byte[] { 0xE0, 0x02, 0x03, 0x23, 0x23, 0x00, 0x02, 0xEF }, WizardHelper.GetControlParameterData(false, true, 2));
        }

        [Fact]
        public void ControlModesMapBetweenListPositionsPumpCodesAndFileCodes()
        {
            foreach (var family in new[] { PumpEnums.PumpenFamilie.Stratos, PumpEnums.PumpenFamilie.ILE, PumpEnums.PumpenFamilie.MVIE })
            {
                // Each list position 0 to 2 goes to a pump code, then to a file code, and must
                // come back to the same position.
                for (int index = 0; index < 3; index++)
                {
                    var mode = (PumpEnums.CANRegelarten)WizardHelper.DecodeControlMode(index, family);
                    byte fileCode = WizardHelper.ConvertControlMode(mode, family);
                    Assert.Equal(index, WizardHelper.ConvertControlMode2(fileCode));
                }
            }
            // Position 3 is checked only for ILE.
            Assert.Equal(0x0C, WizardHelper.DecodeControlMode(3, PumpEnums.PumpenFamilie.ILE));
            // DpKonstant set values are scaled by ten (4.5 gives 45), while Steller values pass
            // through unchanged.
            Assert.Equal(45, WizardHelper.ConvertSetValue(PumpEnums.CANRegelarten.DpKonstant, 4.5f));
            Assert.Equal(2500, WizardHelper.ConvertSetValue(PumpEnums.CANRegelarten.Steller, 2500f));
        }

        /// <summary>
        /// Reads a private instance field by name. A misspelt name makes GetField return null, so
        /// GetValue throws NullReferenceException.
        /// </summary>
        private static T Field<T>(Wizard wizard, string name)
        {
            return (T)typeof(Wizard).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
        }

        [Fact]
        public void ASetupSavedFromThePumpOpensAgainWithTheSameValues()
        {
            Localization.LoadDescriptionFile();
            // A fresh random directory ensures that the single .wsf file found below can only come
            // from this save.
            string dir = Path.Combine(Path.GetTempPath(), "st-wsf-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Settings.Default.SaveFilePath = dir;
            using (var line = new PumpLine().Open())
            {
                line.Pump.PumpenFamilie = PumpEnums.PumpenFamilie.Stratos;
                line.Pump.CANPumptype = PumpEnums.CANPumptype.SinglePumpe;
                line.Pump.PumpName = "Stratos";
                using (var saved = new Wizard(line.Pump, line.Data))
                using (var opened = new Wizard(line.Pump, line.Data))
                {
                    // Showing the form and pumping messages lets it finish loading before its
                    // controls are changed.
                    saved.Show();
                    Application.DoEvents();
                    // Twelve differs from the default, so it shows whether the value survives the
                    // save.
                    Field<NumericUpDown>(saved, "nupPumpkickhours").Value = 12;
                    Field<ToolStripButton>(saved, "btnSave").PerformClick();

                    // Single throws if the save wrote no file or more than one.
                    string file = Directory.GetFiles(dir, "*.wsf").Single();
                    WSF setup = ReadServiceFile.ReadFile(file, "");
                    Assert.Equal((byte)PumpEnums.PumpenFamilie.Stratos, setup.PumpFamily);

                    opened.Show();
                    Application.DoEvents();
                    // Setting a different value first means equality below can only come from the
                    // loaded file.
                    Field<NumericUpDown>(opened, "nupPumpkickhours").Value = 1;
                    // Calls the form's private loader with the parsed setup, as opening a file
                    // would.
                    typeof(Wizard).GetMethod("AddReadedData2GUI", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(opened, new object[] { setup });

                    foreach (string name in new[] { "cbControlMode", "cbSBM", "cbSSM" })
                        Assert.Equal(Field<ComboBox>(saved, name).SelectedIndex, Field<ComboBox>(opened, name).SelectedIndex);
                    foreach (string name in new[] { "nupSetpoint", "nupPumpkickhours" })
                        Assert.Equal(Field<NumericUpDown>(saved, name).Value, Field<NumericUpDown>(opened, name).Value);
                    foreach (string name in new[] { "rbOn", "rbAutoNightfree", "rbKeyaktiv", "rbDisplayHorizontal" })
                        Assert.Equal(Field<RadioButton>(saved, name).Checked, Field<RadioButton>(opened, name).Checked);
                }
            }
            // Restores the shared save path and removes the directory with its file.
            Settings.Default.SaveFilePath = "";
            Directory.Delete(dir, true);
        }
    }
}
