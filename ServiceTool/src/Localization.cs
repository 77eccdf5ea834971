/*
 * Loads Program.Description.csv, a semicolon-separated file split into sections by header lines,
 * into static lists and tables. Headers switch a small state machine (igoto) so that each later
 * row goes to the processor for its section: language names and codes, application strings, and
 * two tables of data-point descriptions. Text rows pick the column for the language in
 * Settings.Default.lang and fall back to the first language when that cell is empty.
 * GetAppLocalString and SetDescription read these results, so LoadDescriptionFile must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.Properties;
using System.Text.RegularExpressions;
using System.Text;

namespace ServiceTool
{
    class Localization
    {
        public static List<string> Language = new List<string>();
        public static List<string> Iso6391 = new List<string>();
        public static List<string> Application = new List<string>();
        public static byte NumberOfLanguance;
        public static uint NumberOfApplication;
        public static DataTable DpIr455 = new DataTable();
        public static DataTable DpIr33 = new DataTable();
        /// <summary>
        /// Section the parser is currently in; ENone until the first header is read.
        /// </summary>
        private enum ArrayEnum : byte { ENone, ELanguance, EApplication, EIr455, EIr33 };

        /// <summary>
        /// Returns false only when the file does not exist; otherwise parses every line and returns
        /// true.
        /// </summary>
        public static bool LoadDescriptionFile()
        {
            Localization.Language.Clear();
            Localization.Iso6391.Clear();
            Localization.Application.Clear();

            string path = HelperMethods.GetLocalizationDirectory();
            string FileName = path + "Program.Description.csv";
            if (File.Exists(FileName))
            {
                var s = new StreamReader(FileName, Encoding.Default);
                string Line;
                ArrayEnum igoto = ArrayEnum.ENone;

                while ((Line = s.ReadLine()) != null)
                {
                    // The first cell is either a section header or the key of a data row.
                    string[] sArray = Regex.Split(Line, ";");
                    //SELECT
                    if (sArray[0] == "[languance]") 
                    {
                        Localization.NumberOfLanguance = 0;
                        igoto = ArrayEnum.ELanguance;
                    }
                    if (sArray[0] == "[application]") 
                    {
                        Localization.NumberOfApplication = 0;
                        igoto = ArrayEnum.EApplication;
                        // The language count is complete only if the [languance] section came
                        // before this header. A stored language index past the end is reset to 0
                        // and saved; for example, with 3 languages and lang 5 the setting becomes
                        // 0.
                        if(Settings.Default.lang >= Localization.NumberOfLanguance)
                        {
                            Settings.Default.lang = 0;
                            Settings.Default.Save();
                        }
                    }
                    if (sArray[0] == "[ir455]") 
                    {
                        igoto = ArrayEnum.EIr455;
                        // Reset clears rows and columns alike, so the three columns are added
                        // again each time a header is read.
                        Localization.DpIr455.Reset();
                        Localization.DpIr455.Columns.Add("canopen_number", typeof(uint));
                        Localization.DpIr455.Columns.Add("string_nr", typeof(string));
                        Localization.DpIr455.Columns.Add("description", typeof(string));
                    }
                    if (sArray[0] == "[ir33]") 
                    {
                        igoto = ArrayEnum.EIr33;
                        Localization.DpIr33.Reset();
                        Localization.DpIr33.Columns.Add("canopen_number", typeof(uint));
                        Localization.DpIr33.Columns.Add("string_nr", typeof(string));
                        Localization.DpIr33.Columns.Add("description", typeof(string));
                    }
                    // Rows with an empty key, remark rows, and rows whose first text column is
                    // empty are skipped.
                    if ((sArray[0].Length > 0) && (sArray[0] != "[remark]") && (sArray[1].Length > 0))
                    {
                        switch (igoto)
                        {
                            case Localization.ArrayEnum.ELanguance:
                                Localization.ProcessLanguance(sArray);
                            break;
                            case Localization.ArrayEnum.EApplication:
                                Localization.ProcessApplication(sArray);
                            break;
                            case Localization.ArrayEnum.EIr455:
                                Localization.ProcessIrDp(sArray, igoto);
                            break;
                            case Localization.ArrayEnum.EIr33:
                                Localization.ProcessIrDp(sArray, igoto);
                            break;
                        }
                    }
                }
                s.Close();
            }
            else { return false; }         
            return true;
        }

        /// <summary>
        /// A "names" row adds each non-empty cell between the key and the last cell, ignoring that
        /// last cell. For example, "names;Deutsch;English;" splits into 4 cells, so cells 1 and 2
        /// are added and the count becomes 2.
        /// </summary>
        private static void ProcessLanguance(string[] sarray)
        {
            if(sarray[0] == "names")
            {
                for (int i = 1; i < (sarray.GetLength(0) - 1); i++)
                {
                    if (sarray[i] != "")
                    {
                        Localization.Language.Add(sarray[i]);
                        Localization.NumberOfLanguance++;
                    }
                }
            }
            // Reads exactly as many codes as names were counted, so it must follow the names row;
            // an empty code becomes "en".
            if (sarray[0] == "iso639-1")
            {
                for (int i = 1; i < (Localization.NumberOfLanguance + 1); i++)
                {
                    if (sarray[i] != "")
                    {
                        Localization.Iso6391.Add(sarray[i]);
                    } 
                    else
                    {
                        Localization.Iso6391.Add("en");
                    }
                }
            }
        }

        /// <summary>
        /// Column 0 holds the key, so language n is column n+1. Position in Application is the line
        /// order within the section, which GetAppLocalString uses as the string's number.
        /// </summary>
        private static void ProcessApplication(string[] sarray)
        {
            if(sarray[Settings.Default.lang + 1].Length != 0)
            {
                Localization.Application.Add(sarray[Settings.Default.lang + 1]);
            }
            else
            {
                Localization.Application.Add(sarray[1]);
            }
            Localization.NumberOfApplication++;
        }

        /// <summary>
        /// Packs a key such as "0x2000:3" into one number: the first two characters are dropped,
        /// the rest is read as hex (at most four digits for UInt16) and shifted left 8 bits, and
        /// the decimal subindex is added. So "0x2000:3" gives 0x200003, and a third part, as in
        /// "0x2000:3:1", shifts again and adds, giving 0x20000301.
        /// </summary>
        private static void ProcessIrDp(string[] sarray, ArrayEnum irTyp)
        {
            DataRow row;
            if (irTyp == Localization.ArrayEnum.EIr455) { row = DpIr455.NewRow();} else { row = DpIr33.NewRow();}

            string[] idArray;
            idArray = Regex.Split(sarray[0], ":");
            idArray[0] = idArray[0].Substring(2);
            UInt32 us32 = Convert.ToUInt16(idArray[0], 16);
            us32 <<= 8;
            us32 += Convert.ToUInt32(idArray[1]);
            if (idArray.Length == 3)
            {
                us32 <<= 8;
                us32 += Convert.ToUInt32(idArray[2]);
            }
            row[0] = Convert.ToUInt32(us32);

            // Keeps the key text as written; the description uses the chosen language column with
            // a fallback to column 1.
            row[1] = sarray[0];
            if (sarray[Settings.Default.lang + 1].Length != 0)
            {
                row[2] = sarray[Settings.Default.lang + 1];
            }
            else
            {
                row[2] = sarray[1];
            }
            if (irTyp == Localization.ArrayEnum.EIr455) { DpIr455.Rows.Add(row); } else { DpIr33.Rows.Add(row); }
        }

        /// <summary>
        /// Accepts a string or a uint; a string that is not a number throws FormatException. Any
        /// other type becomes 999, which yields "" unless more than 999 strings are loaded. An
        /// index at or past the count returns "", and in debug mode the index is prefixed, for
        /// example "12 Pump".
        /// </summary>
        public static string GetAppLocalString(object oTemp)
        {
            string sTemp = "";
            UInt16 u16;

            if (oTemp is string)
            {
                u16 = Convert.ToUInt16(oTemp);
            }
            else if (oTemp is uint)
            {
                u16 = Convert.ToUInt16(oTemp);
            }
            else
            {
                u16 = 999;
            }

            if (u16 < Localization.NumberOfApplication)
            {
                sTemp = Localization.Application[u16];
                if(Globals.DebugUiMode)
                {
                   sTemp = Convert.ToString(u16) + " " + sTemp;
                }
            }
            return sTemp;
        }

        /// <summary>
        /// Builds each parameter's key the same way ProcessIrDp packs file keys, with a BitsetValue
        /// of -1 meaning the key has no bit part. Nothing is done when the first element is null,
        /// and true is returned in every case.
        /// </summary>
        public static bool SetDescription(ref Parameter[] array, Util.PumpEnums.CommunicationsInterfaces comInterface)
        {
            if (array[0] != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    uint us32 = (uint)(array[i].CanParameter << 8);
                    us32 += array[i].Subindexnumber;
                    if (array[i].BitsetValue != -1)
                    {
                        us32 <<= 8;
                        us32 += (uint)array[i].BitsetValue;
                    }
                    array[i].Discription = Localization.GetCanOpenDpString(us32, comInterface);
                }
            }
            return true;
        }

        /// <summary>
        /// Scans every row, so when several rows share a key the last one wins. With no match the
        /// result is "", or in debug mode the key in hex, for example "200003".
        /// </summary>
        private static string GetCanOpenDpString(uint dpNumber, Util.PumpEnums.CommunicationsInterfaces comInterface)
        {
            string sTemp = "";
            UInt32 u32;

            if (Globals.DebugUiMode)
            {
                sTemp = Convert.ToString((long)dpNumber, 16);
            }            

            // The connected pump's interface chooses: IRLow the ir33 descriptions, any other ir455.
            if (comInterface != Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                for (int i = 0; i < Localization.DpIr455.Rows.Count; i++)
                {
                    u32 = (uint)Localization.DpIr455.Rows[i]["canopen_number"];
                    if (u32 == dpNumber)
                    {
                        sTemp = (string)Localization.DpIr455.Rows[i][2];
                    }
                }

            }
            else
            {
                for (int i = 0; i < Localization.DpIr33.Rows.Count; i++)
                {
                    u32 = (uint)Localization.DpIr33.Rows[i]["canopen_number"];
                    if (u32 == dpNumber)
                    {
                        sTemp = (string)Localization.DpIr33.Rows[i][2];
                    }
                }
            }
            return sTemp;
        }
    }
}
