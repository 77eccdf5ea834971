/*
 * Tests that the histogram and setpoint views write an .xls report through their own save
 * handlers. Each test opens a PumpLine and shows the view. It then calls Save, which invokes the
 * view's private click handler by reflection and confirms the save mask with a timer. Save then
 * reads back the first sheet with NPOI. The tests share Settings, Globals and localization, so
 * they run in the "Localization" collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ServiceTool.Core;
using ServiceTool.GUI_Forms;
using ServiceTool.Properties;
using ServiceTool.Util;
using Xunit;
using ZedGraph;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class ExcelReportTests
    {
        /// <summary>Clicks the form's save button, confirms the save mask and returns the report written.</summary>
        private static ISheet Save(Form form, string handler)
        {
            // A random folder per call lets Single below find exactly the one report that this
            // save wrote.
            string dir = Path.Combine(Path.GetTempPath(), "st-xls-" + Path.GetRandomFileName());
            Settings.Default.SaveFilePath = dir;
            // Set here so the report's row 6 can be checked against "4711".
            Globals.EquipmentNumber = "4711";
            using (var confirm = new Timer { Interval = 100 })
            {
                // A Windows Forms timer ticks on the UI thread whenever a message loop runs,
                // including a dialog's loop. Setting DialogResult to OK closes any open SaveMask
                // shown as a dialog.
                confirm.Tick += (s, e) => { foreach (SaveMask mask in Application.OpenForms.OfType<SaveMask>().ToList()) mask.DialogResult = DialogResult.OK; };
                confirm.Start();
                // The handler is private, so it is called through reflection with a null sender
                // and empty event args, as a click would pass them.
                form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            IWorkbook book;
            // HSSFWorkbook reads the whole stream into memory. That lets the folder be deleted
            // before the sheet is returned.
            using (var fs = File.OpenRead(Directory.GetFiles(dir, "*.xls").Single())) book = new HSSFWorkbook(fs);
            Settings.Default.SaveFilePath = "";
            Directory.Delete(dir, true);
            return book.GetSheetAt(0);
        }

        [Fact]
        public void TheHistogramsSaveButtonWritesTheReportWithTheChart()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine().Open())
            using (var histogram = new HistogramExplorer(line.Pump, line.Data))
            {
                line.Pump.PumpName = "Stratos";
                histogram.Show();
                Application.DoEvents();
                ISheet sheet = Save(histogram, "ToolStripButton1Click");

                // NPOI row and cell indexes start at 0. Row 6 holds the localized label "65" and
                // then the equipment number.
                Assert.Equal(Localization.GetAppLocalString("65"), sheet.GetRow(6).GetCell(0).StringCellValue);
                Assert.Equal("4711", sheet.GetRow(6).GetCell(1).StringCellValue);
                Assert.Equal("Stratos", sheet.GetRow(13).GetCell(0).StringCellValue);
                Assert.Equal(Localization.GetAppLocalString("52"), sheet.GetRow(14).GetCell(0).StringCellValue);
                // The workbook must hold two pictures, and one of them has its top anchor on row
                // 18.
                Assert.Equal(2, sheet.Workbook.GetAllPictures().Count);
                Assert.Contains(((HSSFPatriarch)sheet.DrawingPatriarch).Children.OfType<HSSFPicture>(), p => ((HSSFClientAnchor)p.Anchor).Row1 == 18);
            }
        }

        [Fact]
        public void TheConstantSpeedPumpsSetpointChartDrawsItsCurveAndSavesTheSpeed()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine().Open())
            {
                line.Pump.PumpName = line.Data.GetPumpName(0, false);
                // These reads must come first: after them the pump reports the Steller control
                // mode, which the chart below depends on.
                line.Data.GetServiceToolMode();
                line.Data.GetPumpSollwertValue();
                Assert.Equal(PumpEnums.CANRegelarten.Steller, line.Pump.CANRegelart);
                using (var chart = new SetValueExplorer(line.Pump, line.Data))
                {
                    chart.Show();
                    Application.DoEvents();
                    // Finds the chart control by name anywhere in the form's control tree.
                    GraphPane pane = chart.Controls.Find("zgcSollwert", true).OfType<ZedGraphControl>().Single().GraphPane;
                    Assert.Contains(pane.CurveList, c => c.Points.Count > 1);

                    // In Steller mode the saved report shows the speed, "2000 RPM", in row 14,
                    // cell 1.
                    Assert.Equal("2000 RPM", Save(chart, "btnSaveData_Click").GetRow(14).GetCell(1).StringCellValue);
                }

                // In temperature control the operating point is the medium temperature, 290.0 K, in °C.
                line.Pump.CANRegelart = PumpEnums.CANRegelarten.DpTemperatur;
                using (var chart = new SetValueExplorer(line.Pump, line.Data))
                {
                    chart.Show();
                    Application.DoEvents();
                    GraphPane pane = chart.Controls.Find("zgcSollwert", true).OfType<ZedGraphControl>().Single().GraphPane;
                    // In temperature mode the operating point is a single-point curve at the
                    // converted temperature.
                    Assert.Contains(pane.CurveList, c => c.Points.Count == 1 && c.Points[0].X == UnitConversion.Kelvin2Celsius(290.0f));
                }
            }
        }
    }
}
