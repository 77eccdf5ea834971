/*
 * Writes service reports into the folder from Settings.Default.SaveFilePath, either as
 * semicolon-separated text with an address and job header or as an .xls workbook built with NPOI.
 * For text, GetData turns "name;value unit" lines into a header line and a timestamped value line.
 * Write2File creates the file with the header and, in log mode, both lines; Append2File adds
 * further value lines; FileSizeExeed lets callers check the file against a 10240000-byte limit.
 * The Excel path works on one static workbook: Write2ExelFile first calls InitializeWorkbook,
 * because CreateStyle, CreateFont and WriteToFile all use that field. It then fills the sheet
 * through AddReport, places the logo and a chart image, saves the file and tries to open it.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using ServiceTool.Data.Helper;
using System.Drawing.Imaging;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using ServiceTool.Properties;


namespace ServiceTool.Core
{
    public class Save2File  
    {
        /// <summary>
        /// Resolved once, when the class is first used; the logo below is read from this folder at
        /// the same time and kept in memory for every Excel export.
        /// </summary>
        private static readonly string Path = HelperMethods.GetImageDirectory();
        private static Image logo_lorrobex = Image.FromFile(Path + @"Img.App.FrmDflt.LogoFile.jpg");

        #region Text
        /// <summary>
        /// Overwrites fileName in the save folder. With isLogFile true, value is parsed by GetData
        /// and the file gets a header line plus one timestamped data line; later lines can be added
        /// by Append2File. Otherwise value is written as given, followed by the text for key 312
        /// and the current time. Any exception is caught and the method just returns.
        /// </summary>
        public static void Write2File(string value, string fileName, string pumpenname,bool isLogFile)
        {
            try
            {
                // Globals.SaveFilePath is only updated when the folder has to be created here.
                if (!System.IO.Directory.Exists(Settings.Default.SaveFilePath))
                {
                   Globals.SaveFilePath = Settings.Default.SaveFilePath;
                   System.IO.Directory.CreateDirectory(Settings.Default.SaveFilePath);
                }

                StringBuilder inhalt = new StringBuilder();
                inhalt.Append(ServiceTool.Data.Helper.HelperMethods.Firma + ";\r\n");
                inhalt.Append(ServiceTool.Data.Helper.HelperMethods.Strasse + " " + ServiceTool.Data.Helper.HelperMethods.HausNummer + ";\r\n");
                inhalt.Append(ServiceTool.Data.Helper.HelperMethods.Plz + " " + ServiceTool.Data.Helper.HelperMethods.Ort + ";\r\n");
                inhalt.Append(ServiceTool.Data.Helper.HelperMethods.Web + ";\r\n");
                inhalt.Append("\r\n\r\n");
                inhalt.Append(Localization.GetAppLocalString("65") + ";" + Globals.EquipmentNumber + "\r\n");
                inhalt.Append(Localization.GetAppLocalString("447") + ";" + Globals.AuftragsNummer + "\r\n");
                inhalt.Append(Localization.GetAppLocalString("64") + ";" + Globals.Name + "\r\n");
                inhalt.Append(Localization.GetAppLocalString("66") + ";" + Globals.Einbaustelle + "\r\n");
                inhalt.Append(Localization.GetAppLocalString("12") + ";" + Globals.Beschreibung + "\r\n");
                inhalt.Append("\r\n\r\n");
                inhalt.Append(Localization.GetAppLocalString("4") + ";" + pumpenname + "\r\n\r\n");
                string dataValue;
                if (isLogFile)
                {
                    // gefilterteDaten becomes the column header line and dataValue the first data
                    // line; both come from the same parse, so their columns line up.
                    string gefilterteDaten = GetData(value, out dataValue);
                    inhalt.Append(gefilterteDaten + "\r\n");
                    inhalt.Append(dataValue);
                }
                else
                {
                    inhalt.Append(value + "\r\n");
                    inhalt.Append(Localization.GetAppLocalString("312") + ";" + DateTime.Now);
                }
                inhalt.Append("\r\n");

                // FileMode.Create truncates an existing file; the text is encoded with
                // Encoding.Default, the same encoding Append2File uses.
                System.IO.FileStream fs = new System.IO.FileStream(Settings.Default.SaveFilePath + "\\" + fileName, System.IO.FileMode.Create);
                fs.Write(System.Text.Encoding.Default.GetBytes(inhalt.ToString()), 0, System.Text.Encoding.Default.GetBytes(inhalt.ToString()).Length);
                fs.Close();

                // While a log is running the file is not opened in its associated application, so
                // repeated writes do not open it each time.
                if (!Globals.LogStarted)
                {
                    System.Diagnostics.Process.Start(Settings.Default.SaveFilePath + "\\" + fileName);
                }
            }
            catch
            {
                return;
            }
        }


        /// <summary>
        /// Turns lines of the form "name;value unit" into two semicolon-separated lines. The return
        /// value holds the names with the unit in brackets, and dataValue holds the bare values;
        /// each starts with a timestamp column. Example: "Druck;12 bar\r\nModus;Auto\r\n" returns
        /// the text for key 312 plus ";Druck [bar];Modus;", and dataValue is the current time plus
        /// ";12;Auto;".
        /// </summary>
        private static string GetData(string value,out string dataValue)
        {
            string erhaltenDaten = Localization.GetAppLocalString("312") + ";";
            dataValue = DateTime.Now + ";";

            // Line breaks become '$' so a split on one character yields one entry per line; the
            // empty entry after a trailing break is skipped below.
            value = value.Replace("\r\n", "$");

            string[] zeilen = value.Split('$');

            foreach (string zeile in zeilen)
            {
                if (!zeile.Equals(string.Empty))
                {
                    string wert = string.Empty;
                    string[] spalten = zeile.Split(';');

                    // The unit is everything after the first space of the value field, unless that
                    // field equals the text for key 263, which is kept whole.
                    if (spalten[1].Contains(" ") && !spalten[1].Equals(Localization.GetAppLocalString("263")))
                    {
                        wert = " [" + spalten[1].Substring(spalten[1].IndexOf(" ", StringComparison.Ordinal) + 1) + "]";
                    }
                    
                    erhaltenDaten = erhaltenDaten + zeile.Substring(0, zeile.IndexOf(";", StringComparison.Ordinal)) + wert + ";";
                    if (!wert.Equals(string.Empty))
                    {
                        // wert is the unit plus three characters (space and two brackets), while
                        // the field holds value, a space and the unit, so Length - wert.Length + 2
                        // leaves just the value: "12 bar" has length 6, and 6 - 6 + 2 = 2 gives
                        // "12".
                        dataValue = dataValue + spalten[1].Substring(0, spalten[1].Length - wert.Length + 2) + ";";
                    }
                    else
                    {
                        dataValue = dataValue + spalten[1] + ";";
                    }
                }
            }
            return erhaltenDaten;
        }

        /// <summary>
        /// Appends one data line built by GetData from value, dropping GetData's header line
        /// because Write2File already wrote it. Exceptions are not caught here and reach the
        /// caller.
        /// </summary>
        public static void Append2File(string value, string fileName, string pumpenname)
        {
            StringBuilder inhalt = new StringBuilder();
            string dataValue;
            GetData(value, out dataValue);
            inhalt.Append(dataValue);
            inhalt.Append("\r\n");

            if (!System.IO.File.Exists(Settings.Default.SaveFilePath + "\\" + fileName))
            {
                // File.Create returns an open stream, which is closed at once so the FileStream
                // below can open the file for appending.
                System.IO.File.Create(Settings.Default.SaveFilePath + "\\" + fileName).Close();
            }
            System.IO.FileStream fs = new System.IO.FileStream(Settings.Default.SaveFilePath + "\\" + fileName, System.IO.FileMode.Append);
                fs.Write(System.Text.Encoding.Default.GetBytes(inhalt.ToString()), 0, System.Text.Encoding.Default.GetBytes(inhalt.ToString()).Length);
               fs.Close();
        }

        /// <summary>
        /// Returns true only when the file exists and is larger than 10240000 bytes (10000 KiB); a
        /// missing file counts as not exceeded.
        /// </summary>
        public static bool FileSizeExeed(string fileName)
        {
            System.IO.FileInfo info = new System.IO.FileInfo(Settings.Default.SaveFilePath + "\\" + fileName);
            if (info.Exists)
            {
                if (info.Length > 10240000)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        #endregion

        #region Excel
        /// <summary>
        /// Holds the report currently being built; each InitializeWorkbook call replaces it with a
        /// new, empty workbook.
        /// </summary>
        static HSSFWorkbook _hssfworkbook;

        #region Basic command now
        /// <summary>
        /// Starts a new workbook. The company property comes from HelperMethods.Firma, and the
        /// subject is the text for key 22, which is also used as the sheet name.
        /// </summary>
        private static void InitializeWorkbook()
        {
            
            _hssfworkbook = new HSSFWorkbook();
            //create a entry of DocumentSummaryInformation
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = (HelperMethods.Firma);
            _hssfworkbook.DocumentSummaryInformation = dsi;
            
            //create a entry of SummaryInformation
           SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Subject = Localization.GetAppLocalString("22");
            _hssfworkbook.SummaryInformation = si;

        }

        #endregion
        
        #region Write to Excelfile
        /// <summary>
        /// Builds and saves a one-sheet workbook with the address and job data, the lines from
        /// value, the logo and the image from imageStream, then tries to open the file. value holds
        /// "\r\n"-separated lines of two comma-separated fields. The image bytes are added as JPEG,
        /// and an existing file of the same name is overwritten.
        /// </summary>
        public static void Write2ExelFile(StringBuilder value, string fileName, MemoryStream imageStream)
        {
            #region Check directory and file
            if (!System.IO.Directory.Exists(Settings.Default.SaveFilePath))
            {
                System.IO.Directory.CreateDirectory(Settings.Default.SaveFilePath);
            }
            #endregion
            InitializeWorkbook();
            //Create excel document title sheet
            HSSFSheet sheet1 = (HSSFSheet)_hssfworkbook.CreateSheet(Localization.GetAppLocalString("22"));

            //First set the columm width of sheet.
            sheet1.SetColumnWidth(0, 256 * 15);
            // Widths are in 1/256 of a character, so 256 * 15 makes columns 0 and 1 fifteen
            // characters wide.
            sheet1.SetColumnWidth(1, 256 * 15);
            AddReport(sheet1, value);
            
            HSSFPatriarch patriarch = (HSSFPatriarch)sheet1.CreateDrawingPatriarch();
            // The anchor runs from column 5, row 1 to column 7, row 3. MoveDontResize moves the picture
            // with the cells without resizing it.
            HSSFClientAnchor ainchorTimesNewRoman = new HSSFClientAnchor(0, 0,0, 255, 5,1, 7, 3);
            ainchorTimesNewRoman.AnchorType = NPOI.SS.UserModel.AnchorType.MoveDontResize;
            HSSFPicture pictureTimesNewRoman = (HSSFPicture)patriarch.CreatePicture(ainchorTimesNewRoman, LoadImageLogo(_hssfworkbook));
            pictureTimesNewRoman.LineStyle = NPOI.SS.UserModel.LineStyle.None;


            // The chart is anchored at column 0, row 18. Resize then sets its size from the
            // picture's own pixel size and resolution, which is why LoadImage corrects the
            // density.
            HSSFClientAnchor ainchorGraphic = new HSSFClientAnchor(0, 0, 0, 255, 0, 18, 6, 21);
            ainchorGraphic.AnchorType = NPOI.SS.UserModel.AnchorType.MoveDontResize;
            HSSFPicture pictureGraphic = (HSSFPicture)patriarch.CreatePicture(ainchorGraphic, LoadImage(_hssfworkbook, imageStream));
            pictureGraphic.LineStyle = NPOI.SS.UserModel.LineStyle.DashDotGel;
            pictureGraphic.Resize();
            #region Write to file
            string path = Settings.Default.SaveFilePath + "\\" + fileName;
            // The workbook is written first so the file exists when Process.Start tries to open
            // it.
            WriteToFile(path);
            TryToDisplayGeneratedFile(path);
            #endregion
        }

        /// <summary>
        /// Loads the image Save to file
        /// </summary>
        /// <param name="wb">HSSFWorkbook</param>
        /// <returns></returns>
        public static int LoadImageLogo(NPOI.HSSF.UserModel.HSSFWorkbook wb)
        {
            // Re-encodes the in-memory logo as JPEG for each workbook and returns the picture
            // index that CreatePicture needs.
            MemoryStream ms = new MemoryStream();
            logo_lorrobex.Save(ms, ImageFormat.Jpeg);
            byte[] bytes1 = new byte[ms.Length];
            bytes1 = ms.GetBuffer();
            ms.Close();
            ms.Dispose();
            return wb.AddPicture(bytes1, NPOI.SS.UserModel.PictureType.JPEG);
        }
        public static int LoadImage(NPOI.HSSF.UserModel.HSSFWorkbook wb, MemoryStream ms)
        {
            // Works on the stream's own buffer from GetBuffer, so the density patch below also
            // changes the bytes behind the caller's MemoryStream.
            byte[] bytes1 = new byte[ms.Length];
            bytes1 = ms.GetBuffer();
            // libgdiplus writes the JFIF density as a bare 1:1 aspect ratio, which Resize takes
            // for 1 dpi; 96 dpi, what GDI+ writes for the screen, keeps the chart its pixel size.
            if (bytes1.Length > 17 && bytes1[6] == 'J' && bytes1[13] == 0)
            {
                // In the JFIF header, byte 13 is the density unit (1 means dots per inch), and
                // bytes 15 and 17 are the low bytes of the horizontal and vertical density.
                bytes1[13] = 1;
                bytes1[15] = bytes1[17] = 96;
            }
            return wb.AddPicture(bytes1, NPOI.SS.UserModel.PictureType.JPEG);
        }


        /// <summary>
        /// Each call adds a new style to the workbook; the solid fill pattern is needed for
        /// FillForegroundColor to show as the cell background.
        /// </summary>
        private static HSSFCellStyle CreateStyle(short colorIndex, bool useBorder, HSSFFont font)
        {
            HSSFCellStyle style = (HSSFCellStyle)_hssfworkbook.CreateCellStyle();
            style.FillForegroundColor = colorIndex;
            style.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;

            if (useBorder)
            {
                style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                style.BottomBorderColor = HSSFColor.Black.Index;
                style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                style.LeftBorderColor = HSSFColor.Black.Index;
                style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                style.RightBorderColor = HSSFColor.Black.Index;
                style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                style.TopBorderColor = HSSFColor.Black.Index;
            }
            style.SetFont(font);

            return style;
        }

        /// <summary>
        /// underline is cast to FontUnderlineType and boldWeight carries a FontBoldWeight value as
        /// short, matching how AddReport calls it.
        /// </summary>
        private static HSSFFont CreateFont(short colorIndex, bool useItalic, byte underline, short fontHeigt, short boldWeight)
        {
            HSSFFont font = (HSSFFont)_hssfworkbook.CreateFont();
            font.Color = colorIndex;
            font.IsItalic = useItalic;
            font.Underline = (NPOI.SS.UserModel.FontUnderlineType)underline;
            font.FontHeightInPoints = fontHeigt;
            font.Boldweight = boldWeight;

            return font;
        }

        private static void CreateCell(int row, int cell, HSSFSheet sheet, HSSFCellStyle style,
                                string value)
        {
            // Reuses the row if it exists, so the two cells of one line can be written to the same
            // row one after the other.
            HSSFCell headerCell = (HSSFCell)(sheet.GetRow(row) ?? sheet.CreateRow(row)).CreateCell(cell);
            headerCell.CellStyle = style;
            headerCell.SetCellValue(value);
        }

        private static void WriteToFile(string path)
        {
            //Write the stream data of workbook to the root directory
            FileStream file = new FileStream(path, FileMode.Create);
            // The FileStream was opened with FileMode.Create, so an existing file of the same name
            // is truncated.
            _hssfworkbook.Write(file);
            file.Close();
        }

        /// <summary>
        /// Lays out the sheet: address in rows 1 to 4, label and value pairs in rows 6 to 10, a
        /// green header in row 12, data from row 13 and a date line below the data.
        /// </summary>
        private static void AddReport(HSSFSheet sheet1, StringBuilder data)
        {
            #region Local Address
            HSSFCell cell = (HSSFCell)sheet1.CreateRow(1).CreateCell(0);
            cell.SetCellValue(HelperMethods.Firma);
            
            cell = (HSSFCell)sheet1.CreateRow(2).CreateCell(0);
            cell.SetCellValue(HelperMethods.Strasse + " " + HelperMethods.HausNummer);
            
            cell = (HSSFCell)sheet1.CreateRow(3).CreateCell(0);
            cell.SetCellValue(HelperMethods.Land + " " + HelperMethods.Plz + " " + HelperMethods.Ort);
            
            cell =(HSSFCell) sheet1.CreateRow(4).CreateCell(0);
            cell.SetCellValue(HelperMethods.Web);

            cell =(HSSFCell) sheet1.CreateRow(6).CreateCell(0);
            cell.SetCellValue(Localization.GetAppLocalString("65"));
            // GetRow fetches the row just created, so the value lands in column 1 beside its
            // label.
            cell =(HSSFCell) sheet1.GetRow(6).CreateCell(1);
            cell.SetCellValue(Globals.EquipmentNumber);
            cell =(HSSFCell) sheet1.CreateRow(7).CreateCell(0);
            cell.SetCellValue(Localization.GetAppLocalString("447"));
            cell =(HSSFCell) sheet1.GetRow(7).CreateCell(1);
            cell.SetCellValue(Globals.AuftragsNummer);
            cell =(HSSFCell) sheet1.CreateRow(8).CreateCell(0);
            cell.SetCellValue(Localization.GetAppLocalString("64"));
            cell =(HSSFCell) sheet1.GetRow(8).CreateCell(1);
            cell.SetCellValue(Globals.Name);
            cell =(HSSFCell) sheet1.CreateRow(9).CreateCell(0);
            cell.SetCellValue(Localization.GetAppLocalString("66"));
            cell =(HSSFCell) sheet1.GetRow(9).CreateCell(1);
            cell.SetCellValue(Globals.Einbaustelle);
            cell =(HSSFCell) sheet1.CreateRow(10).CreateCell(0);
            cell.SetCellValue(Localization.GetAppLocalString("12"));
            cell =(HSSFCell) sheet1.GetRow(10).CreateCell(1);
            cell.SetCellValue(Globals.Beschreibung);
            #endregion

            // StringSplitOptions.None keeps empty entries. The loop skips the last entry, which
            // for text ending in "\r\n" is the empty piece after it.
            string[] gefilterteDatenAlle = data.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.None);
            CreateCell(12, 0, sheet1, CreateStyle(HSSFColor.Green.Index, true, CreateFont(HSSFColor.Black.Index, true, (byte)NPOI.SS.UserModel.FontUnderlineType.None, 10, (short)NPOI.SS.UserModel.FontBoldWeight.Bold)), Localization.GetAppLocalString("8"));
            CreateCell(12, 1, sheet1, CreateStyle(HSSFColor.Green.Index, true, CreateFont(HSSFColor.Black.Index, true, (byte)NPOI.SS.UserModel.FontUnderlineType.None, 10, (short)NPOI.SS.UserModel.FontBoldWeight.Bold)), Localization.GetAppLocalString("9"));

            int i;
            // Line i goes to sheet row i + 13, directly under the header in row 12.
            for (i = 0; i < gefilterteDatenAlle.Length - 1; i++)
            {
                string[] spalten = gefilterteDatenAlle[i].Split(',');
                // A line with an empty first field becomes only a bordered blank cell in column 1,
                // with the same stripe colour as other rows.
                if (!spalten[0].Equals(""))
                {
                    bool useItalic = false;
                    short boldwidth = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;

                    for (int j = 0; j < 2; j++)
                    {


                        short color = DoSetBackColor(i);
                        // DoCheckCellText sets useItalic and boldwidth for each cell from that
                        // cell's own text, so the values set before this loop are always
                        // overwritten.
                        string cellText = DoCheckCellText(spalten[j], ref useItalic, ref boldwidth);
                        CreateCell(i + 13, j, sheet1, CreateStyle(color, true, CreateFont(HSSFColor.Black.Index, useItalic, (byte)NPOI.SS.UserModel.FontUnderlineType.None, 10, boldwidth)), cellText);
                    }
                }
                else
                {
                    short color = DoSetBackColor(i);
                    CreateCell(i + 13, 1, sheet1, CreateStyle(color, true, CreateFont(HSSFColor.Black.Index, false, (byte)NPOI.SS.UserModel.FontUnderlineType.None, 10, (short)NPOI.SS.UserModel.FontBoldWeight.Normal)), "");
                }
            }
            // After the loop, i equals the number of entries minus one; with five data lines and a
            // trailing break there are six entries, so i is 5 and the date goes to row 44.
            cell =(HSSFCell) sheet1.CreateRow(i + 39).CreateCell(0);
            cell.SetCellValue(Localization.GetAppLocalString("312") + ": " + DateTime.Now.ToShortDateString());
        }

        /// <summary>
        /// Text containing "\i" or "\I" after its first character is shown italic and bold, and its
        /// last two characters are removed, so the marker is expected at the end: "Total\i" becomes
        /// "Total". Any other text is shown upright and at normal weight.
        /// </summary>
        private static string DoCheckCellText(string data, ref bool useitalic, ref short BoldWidth)
        {
            if (data.IndexOf("\\i", System.StringComparison.Ordinal) > 0 || data.IndexOf("\\I", System.StringComparison.Ordinal) > 0)
            {
                useitalic = true;
                BoldWidth = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
                data = data.Remove(data.Length - 2);
            }
            else
            {
                useitalic = false;
                BoldWidth = (short)NPOI.SS.UserModel.FontBoldWeight.Normal;
            }
            return data;
        }

        private static short DoSetBackColor(int row)
        {
            // Even line indexes get a 25 percent grey fill and odd ones white, which gives striped
            // rows.
            if (row % 2 == 0)
            {
                return HSSFColor.Grey25Percent.Index;
            }
            return HSSFColor.White.Index;
        }

        /// <summary>
        /// Opens the file with its associated application; if that throws, only a console message
        /// is written and the exception goes no further.
        /// </summary>
        private static void TryToDisplayGeneratedFile(string fileName)
        {
            try
            {
                Process.Start(fileName);
            }
            catch (Exception)
            {
                Console.WriteLine(fileName + " created in application folder.");
            }
        }

        #endregion
        #endregion
    }
}
