/*
 * Exercises the program's IR communication and its value editors directly on a PumpLine, without
 * the main window. Read sends a read frame for a parameter and subindex through
 * GetData.GetPumpValue. Writes go through SetPumpValue or through an editor dialog's OK button,
 * and the tests then read the pump back to see what arrived. Editors are shown and pumped with
 * DoEvents, so their load code reads the pump before a test touches their controls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.GUI_Forms;
using ServiceTool.Util;
using Xunit;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class PumpLineTests
    {
        private static double Read(PumpLine line, int id, int sub, int varType = 3)
        {
            string error = "";
            int code = 0;
            // The read frame is 0xE0, 0x00, 0x01, the id's high and low byte, the subindex and
            // 0xEF. For id 0x2048 sub 0 that gives E0 00 01 20 48 00 EF.
            byte[] frame = { 0xE0, 0x00, 0x01, (byte)(id >> 8), (byte)id, (byte)sub, 0xEF };
            // varType selects how the answer bytes become a number. Failures come back as -255, as
            // the tests below assert.
            return line.Data.GetPumpValue(frame, 1, "test", ref error, id, ref code, varType);
        }

        [Fact]
        public void TheScanFindsOnePumpOnEachLinkAndTheStickReportsItsVersion()
        {
            using (var line = new PumpLine().Open())
            {
                byte[] reply = new byte[36];
                int fastPumps = 0, slowPumps = 0;

                Assert.True(line.Port.IsOpen);
                // Each Connect returns a positive result and reports the number of pumps on its
                // link through the ref argument.
                Assert.True(line.Fast.Connect(ref reply, ref fastPumps) > 0);
                Assert.True(line.Slow.Connect(ref reply, ref slowPumps) > 0);
                Assert.Equal(1, fastPumps);
                Assert.Equal(1, slowPumps);
                Assert.Equal(0x0200, line.Data.GetStickSoftwareVersion());
            }
        }

        [Fact]
        public void ASetpointWrittenIsReadBackAndAnUnknownParameterFails()
        {
            using (var line = new PumpLine().Open())
            {
                // The last argument is the number of decimal places used for the double
                // comparison.
                Assert.Equal(5000, Read(line, 0x2048, 0, 4) * 1, 0);
                string error = "";
                // The value bytes 0x1D, 0x4C form 7500, which the next read returns.
                int written = line.Data.SetPumpValue(new byte[] { 0xE0, 0x00, 0x03, 0x20, 0x00, 0x00, 0x1D, 0x4C, 0xEF }, "Sollwert", ref error);

                Assert.True(written > 0);
                Assert.Equal(7500, Read(line, 0x2048, 0, 4), 0);
                Assert.Equal(-255, Read(line, 0x2FFF, 0));
            }
        }

        [Fact]
        public void AReadNobodyAnswersTimesOut()
        {
            using (var line = new PumpLine(withStandIn: false).Open())
            {
                var clock = Stopwatch.StartNew();

                Assert.Equal(-255, Read(line, 0x2041, 0));
                // With nothing answering, the failure comes only after a wait of at least 250 ms.
                Assert.True(clock.ElapsedMilliseconds >= 250);
            }
        }

        [Fact]
        public void TheSlowPumpNameAndValuesAreRead()
        {
            using (var line = new PumpLine().Open())
            {
                // Switches the pump to the slow link before the slow reads.
                line.Pump.CommunicationInterface = PumpEnums.CommunicationsInterfaces.IRLow;

                Assert.Equal("Stratos", line.Data.GetPumpName(0, false));
                Assert.True(line.Data.GetPumpBetriebValue(0));
                // Reading the operating values also sets the pump type on the CorePump.
                Assert.Equal(PumpEnums.Pumptype.Singlepump, line.Pump.Pumpentype);
            }
        }

        [Fact]
        public void TheEquipmentNumberEditorReadsAndWritesFourBytes()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine().Open())
            using (var editor = new SetEquipmentNUmber(line.Pump, line.Data) { CurrentParameter = 0x2602, CurrentParameterSubindex = 1 })
            {
                editor.Show();
                Application.DoEvents();
                // The editor holds one NumericUpDown inside one GroupBox; Single fails otherwise.
                var value = editor.Controls.OfType<GroupBox>().Single().Controls.OfType<NumericUpDown>().Single();
                Assert.Equal(12345678m, value.Value);

                // 3000000000 is larger than int.MaxValue (2147483647), so it survives only if all
                // four bytes are written as unsigned.
                value.Value = 3000000000m;
                // Text 39 is the OK button's caption.
                editor.Controls.OfType<Button>().First(b => b.Text == Localization.GetAppLocalString("39")).PerformClick();

                Assert.Equal(DialogResult.OK, editor.DialogResult);
                // varType 5 reads the four bytes back as 3000000000.
                Assert.Equal(3000000000d, Read(line, 0x2602, 1, 5));
            }
        }
    
        [Fact]
        public void TheEditorsWriteBackTheRawValueWhereTheListReadsIt()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine().Open())
            using (var list = new ListView())
            {
                var tables = new DataSets { CommInterface = PumpEnums.CommunicationsInterfaces.IRFast, corePump = line.Pump, Pumpentyp = PumpEnums.Pumptype.Singlepump, CANPumptype = PumpEnums.CANPumptype.SinglePumpe };
                // Loads the Stratos parameter tables so the function text parameter can be looked
                // up.
                tables.LoadDataTable((int)PumpEnums.PumpenFamilie.Stratos, false, 2, true);
                // Takes the first row for parameter 0x218C, which supplies the subindex the string
                // editor writes.
                Parameter function = tables.GetContextTableParameter(50, 0x218C, 0, -1)[0];
                var interrupted = new Parameter { CMD = 1, CanParameter = 0x220C, Resolution = 1, VarType = 2, BitsetValue = -1, Klartext = "", XName = "338", Discription = "" };
                // Fills the list with the value of 0x220C as the explorer would, before the editor
                // opens.
                line.Data.GetNodeData(new[] { interrupted }, list, null);

                using (var editor = new SetInterruptedOperation(line.Pump, line.Data) { CurrentParameter = 0x220C })
                {
                    editor.Show();
                    Application.DoEvents();
                    // Pressing OK without touching the value writes back what the editor read.
                    editor.Controls.OfType<Button>().First(b => b.Text == Localization.GetAppLocalString("39")).PerformClick();
                }
                using (var editor = new SetPumpString(line.Pump, line.Data) { CurrentParameter = 0x218C, CurrentParameterSubindex = function.Subindexnumber })
                {
                    editor.Show();
                    Application.DoEvents();
                    editor.Controls.OfType<GroupBox>().Single().Controls.OfType<TextBox>().Single().Text = "Cooling loop 2";
                    editor.Controls.OfType<Button>().First(b => b.Text == Localization.GetAppLocalString("39")).PerformClick();
                }

                string error = "";
                int code = 0;
                // Reads with command byte 0x01 and varType 2. The untouched editor left the raw
                // value 50.
                Assert.Equal(50, line.Data.GetPumpValue(new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x0C, 0x00, 0xEF }, 1, "raw", ref error, 0, ref code, 2));
                // Command byte 0x02 reads the parameter back as a string.
                Assert.Equal("Cooling loop 2", line.Data.GetPumpString(new byte[] { 0xE0, 0x00, 0x02, 0x21, 0x8C, 0x00, 0xEF }, false));
            }
        }

        [Fact]
        public void AnEditorKeepsAPumpValueOutsideItsLimitsAtTheLimit()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine().Open())
            {
                string error = "";
                // Writes 200 (0xC8) straight to 0x220C, which is above the editor's range.
                Assert.True(line.Data.SetPumpValue(new byte[] { 0xE0, 0x00, 0x03, 0x22, 0x0C, 0x00, 0xC8, 0xEF }, "test", ref error) > 0);
                using (var editor = new SetInterruptedOperation(line.Pump, line.Data) { CurrentParameter = 0x220C })
                {
                    editor.Show();
                    Application.DoEvents();

                    // The editor shows 100, its upper limit, instead of the pump's 200.
                    Assert.Equal(100m, editor.Controls.OfType<GroupBox>().Single().Controls.OfType<NumericUpDown>().Single().Value);
                }
            }
        }

        private static Button Ok(Form dialog)
        {
            return dialog.Controls.OfType<Button>().First(b => b.Text == Localization.GetAppLocalString("39"));
        }

        [Fact]
        public void TheCanDialogWritesTheAddressAndHoldsTheModuleAddressAtThePumpsLimit()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine().Open())
            {
                // 9216 is 0x2400, the parameter read back below.
                using (var dialog = new SetCANAddress(line.Pump, line.Data) { CurrentParameter = 9216 })
                {
                    dialog.Show();
                    Application.DoEvents();
                    dialog.Controls.OfType<GroupBox>().Single().Controls.OfType<NumericUpDown>().Single().Value = 42;
                    Ok(dialog).PerformClick();
                }
                Assert.Equal(42, Read(line, 0x2400, 0, 1));

                line.StandIn.Answer(new byte[] { 0xE0, 0x00, 0x03, 0x24, 0x18, 0x01, 0xC8, 0xEF });
                // 9240 is 0x2418. The dialog holds the 200 it reads at 126.
                using (var dialog = new SetCANAddress(line.Pump, line.Data) { CurrentParameter = 9240 })
                {
                    dialog.Show();
                    Application.DoEvents();

                    Assert.Equal(126m, dialog.Controls.OfType<GroupBox>().Single().Controls.OfType<NumericUpDown>().Single().Value);
                }
            }
        }

        [Fact]
        public void ThePidDialogNamesItsParameterAndWritesTheValueRead()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine().Open())
            using (var dialog = new SetPIDParameters(line.Pump, line.Data) { CurrentParameter = 0x2212 })
            {
                dialog.Show();
                Application.DoEvents();
                Control[] box = dialog.Controls.OfType<GroupBox>().Single().Controls.Cast<Control>().ToArray();
                // The group box labels its value with text 387 followed by a colon.
                Assert.Contains(box, c => c.Text == Localization.GetAppLocalString("387") + ":");

                box.OfType<NumericUpDown>().Single().Value = 1500;
                Ok(dialog).PerformClick();

                Assert.Equal(1500, Read(line, 0x2212, 0));
            }

            // A compensation of 0 is already the box's value, and its label still shows it.
            using (var line = new PumpLine().Open())
            using (var dialog = new SetPIDParameters(line.Pump, line.Data) { CurrentParameter = 0x2211 })
            {
                dialog.Show();
                Application.DoEvents();
                // Find with true also searches nested child controls.
                Assert.NotEqual("", dialog.Controls.Find("lblValue", true).Single().Text);
            }
        }

        [Fact]
        public void ACommandFromAnImportedListIsSentAndThePumpsAnswerShown()
        {
            Localization.LoadDescriptionFile();
            string list = Path.GetTempFileName();
            // Each line holds a name, a "#", then the command bytes. The temporary file is removed
            // after the dialogs are disposed.
            File.WriteAllText(list, "T medium#E1 40 3E 00 EF\r\n");
            using (var line = new PumpLine().Open())
            using (var dialog = new TL_SpecialCommands { corePump = line.Pump, irSlow = line.Slow })
            using (var pick = new Timer { Interval = 200 })
            {
                dialog.Show();
                pick.Tick += (s, e) =>
                {
                    // Polls until the file dialog is open, then stops the timer so the handler
                    // acts only once.
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (open == null) return;
                    pick.Stop();
                    Control[] parts = open.Controls.Cast<Control>().ToArray();
                    // The editable combo box is the file name field; the path typed there is
                    // opened with the Open button.
                    parts.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = list;
                    parts.OfType<Button>().First(b => b.DialogResult == DialogResult.None && b.Text == "Open").PerformClick();
                };
                pick.Start();
                // The click stays inside the modal file dialog until the Tick handler has picked
                // the file.
                dialog.Controls.OfType<Button>().First(b => b.Text == Localization.GetAppLocalString("71")).PerformClick();

                // Text 105 sends the imported command through the slow link given as irSlow.
                dialog.Controls.OfType<Button>().First(b => b.Text == Localization.GetAppLocalString("105")).PerformClick();

                // The pump's answer is appended to the text box as a line starting with "< ".
                Assert.EndsWith("< 60\r\n", dialog.Controls.OfType<TextBox>().Single().Text);
            }
            File.Delete(list);
        }
    }
}
