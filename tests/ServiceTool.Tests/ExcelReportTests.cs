using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ServiceTool.Core;
using ServiceTool.Properties;
using Xunit;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class ExcelReportTests
    {
        [Fact]
        public void TheReportHoldsTheOrderDataTheValueRowsAndBothPictures()
        {
            string dir = Path.Combine(Path.GetTempPath(), "st-xls-" + Path.GetRandomFileName());
            Localization.LoadDescriptionFile();
            Settings.Default.SaveFilePath = dir;
            Globals.EquipmentNumber = "4711";
            var chart = new MemoryStream();
            using (var bmp = new Bitmap(40, 30)) bmp.Save(chart, ImageFormat.Jpeg);

            Save2File.Write2ExelFile(new StringBuilder("Q,12.5\r\nH,3.4\r\n"), "report.xls", chart);

            IWorkbook book;
            using (var fs = File.OpenRead(Path.Combine(dir, "report.xls"))) book = new HSSFWorkbook(fs);
            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal(Localization.GetAppLocalString("65"), sheet.GetRow(6).GetCell(0).StringCellValue);
            Assert.Equal("4711", sheet.GetRow(6).GetCell(1).StringCellValue);
            Assert.Equal("Q", sheet.GetRow(13).GetCell(0).StringCellValue);
            Assert.Equal("12.5", sheet.GetRow(13).GetCell(1).StringCellValue);
            Assert.Equal("3.4", sheet.GetRow(14).GetCell(1).StringCellValue);
            Assert.Equal(2, book.GetAllPictures().Count);
            Settings.Default.SaveFilePath = "";
            Directory.Delete(dir, true);
        }
    }
}
