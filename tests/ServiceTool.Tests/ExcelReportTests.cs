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
using Xunit;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class ExcelReportTests
    {
        [Fact]
        public void TheHistogramsSaveButtonWritesTheReportWithTheChart()
        {
            string dir = Path.Combine(Path.GetTempPath(), "st-xls-" + Path.GetRandomFileName());
            Localization.LoadDescriptionFile();
            Settings.Default.SaveFilePath = dir;
            Globals.EquipmentNumber = "4711";
            using (var line = new PumpLine().Open())
            using (var histogram = new HistogramExplorer(line.Pump, line.Data))
            using (var confirm = new Timer { Interval = 100 })
            {
                line.Pump.PumpName = "Stratos";
                histogram.Show();
                Application.DoEvents();
                confirm.Tick += (s, e) => { foreach (SaveMask mask in Application.OpenForms.OfType<SaveMask>().ToList()) mask.DialogResult = DialogResult.OK; };
                confirm.Start();
                typeof(HistogramExplorer).GetMethod("ToolStripButton1Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(histogram, new object[] { null, EventArgs.Empty });
            }

            IWorkbook book;
            using (var fs = File.OpenRead(Directory.GetFiles(dir, "*.xls").Single())) book = new HSSFWorkbook(fs);
            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal(Localization.GetAppLocalString("65"), sheet.GetRow(6).GetCell(0).StringCellValue);
            Assert.Equal("4711", sheet.GetRow(6).GetCell(1).StringCellValue);
            Assert.Equal("Stratos", sheet.GetRow(13).GetCell(0).StringCellValue);
            Assert.Equal(Localization.GetAppLocalString("52"), sheet.GetRow(14).GetCell(0).StringCellValue);
            Assert.Equal(2, book.GetAllPictures().Count);
            Assert.Contains(((HSSFPatriarch)sheet.DrawingPatriarch).Children.OfType<HSSFPicture>(), p => ((HSSFClientAnchor)p.Anchor).Row1 == 18);
            Settings.Default.SaveFilePath = "";
            Directory.Delete(dir, true);
        }
    }
}
