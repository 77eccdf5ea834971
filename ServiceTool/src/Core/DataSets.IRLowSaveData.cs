/*
 * Appends a fixed sequence of display rows to the anzeigen table and returns the next free running
 * index, so further rows can follow without gaps. The method reads three members shared by the
 * DataSets partial class, Pumpentyp, Regelart and corePump.PumpenFamilie, and they decide which
 * rows are added and which numbers and strings go into them. A pump-type part comes first: one
 * block for a single pump, or master, slave and combined blocks for a double pump. A common part
 * follows and is added whatever the pump type, with some rows dropped for the ILE family. Every
 * row is built through the shared row member, which is overwritten at each step and holds only the
 * last added row when the method returns.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using ServiceTool.Util;
using ServiceTool.Core;

namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        /// <summary>
        /// The result is RowIndex plus the number of rows added, so a caller can chain several fill
        /// methods on one table. The count depends on type and family. A non-ILE single pump adds 9
        /// rows in its own block and 58 in the common part, so RowIndex 10 returns 77. An ILE
        /// single pump drops one and six of those rows, giving 10 + 8 + 52 = 70. A Pumpentyp that
        /// is neither Singlepump nor Doublepump gets only the common rows.
        /// </summary>
        private int FillSaveData2AnzeigenIRLow(int RowIndex)
        {
            // tempI is written into the 17th value of every row and raised by one after each
            // Rows.Add, so rows carry consecutive indices in the order they are added. Moving or
            // removing a block changes the index of every row after it.
            var tempI = RowIndex;
            // Tempx supplies the string in the 14th value, and for setpoint rows also the 13th. It
            // is assigned again before every use, so its empty start value never reaches a row.
            string Tempx = "";
            string Temps = "";
            int Tempx1;
            // nachkomma goes into the 9th value. Literal rows put 0.1, 1 or 10 in that slot, and
            // nachkomma lets the setpoint and actual rows change it with Regelart.
            float nachkomma;
            int anzeige_wert;

            //Standard-Familie

            if (Pumpentyp == PumpEnums.Pumptype.Singlepump)
            {
                //Betriebsdaten
                row = anzeigen.NewRow();
                // Section heading rows use 65535 in the 4th value, 0.1 in the 9th and 5000 in the
                // 21st, with a caption in the 13th value and a string in the 14th. Every heading
                // below follows the same layout.
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsdaten", "204", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
                // NewRow only creates a detached row with the table's columns. ItemArray fills all
                // of its values at once, in column order, so each array here must match the
                // table's column layout, and inserting one value shifts every later column. The
                // row joins the table only at Rows.Add.
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Soll-Werte
                Tempx = "85";
                // These four values are the defaults for a Regelart other than Steller. The branch
                // below replaces all four together. For example, under Steller the row takes 22,
                // "86", 1 and 5 instead of 16, "85", 0.1f and 1 in its 4th, 13th/14th, 9th and
                // 16th values.
                Tempx1 = 16;
                nachkomma = 0.1f;
                anzeige_wert = 1;
                if (Regelart == PumpEnums.Regelarten.Steller)
                {
                    Tempx = "86";
                    Tempx1 = 22;
                    nachkomma = 1;
                    anzeige_wert = 5;
                }
                row = anzeigen.NewRow();
                // The setpoint row puts Tempx into both the 13th and 14th values. Its 6th and 7th
                // values are 32767 and 32768, where most other rows use 65535 and 0.
                row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 32767, 32768, 0, nachkomma, 2, 2, 2, Tempx, Tempx, 4, anzeige_wert, tempI, -1, 0,1,5000,0,0,"",0,1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Ist-Werte
                Tempx = "87";
                // The actual-value row follows the same pattern as the setpoint: 32, "87", 1, 1 by
                // default and 34, "88", 1, 5 under Steller. Here only the 4th, 14th and 16th
                // values actually change, because nachkomma is 1 in both cases.
                Tempx1 = 32;
                nachkomma = 1;
                anzeige_wert = 1;
                if (Regelart == PumpEnums.Regelarten.Steller)
                {
                    Tempx = "88";
                    Tempx1 = 34;
                    nachkomma = 1;
                    anzeige_wert = 5;
                }
                row = anzeigen.NewRow();
                // In the single-pump block the caption in the 13th value stays fixed as "H ist",
                // and only the 14th value follows Tempx. The double-pump blocks use Tempx for
                // both.
                row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 65535, 0, 0, nachkomma, 2, 2, 2, "H ist", Tempx, 3, anzeige_wert, tempI, -1, 0, 1, 3000, 0, 0, "", 0, 1};
                anzeigen.Rows.Add(row);
                tempI += 1;

                //Spannungen und Ströme
                row = anzeigen.NewRow();
                // The electrical rows Q, P, I Phase, U Phase and W read 4th values 61, 55, 57, 59
                // and 48. P uses 10 in the 9th value and I Phase uses 0.1.
                row.ItemArray = new object[] { null, 25, 1, 61, 0, 65535, 0, 0, 1, 2, 2, 2, "Q", "", 3, 10, tempI, -1, 0, 1, 10, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 55, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "", 5, 12, tempI, -1, 0, 1, 10, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 57, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "89", 5, 13, tempI, -1, 0, 1, 2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 59, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, tempI, -1, 0, 1, 230, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);               
                tempI += 1;


                row = anzeigen.NewRow();
                // The W rows use 16777215 as their 6th value, where the other electrical rows use
                // 65535.
                row.ItemArray = new object[] { null, 25, 1, 48, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "", 5, 15, tempI, -1, 0, 1, 20, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                // Rows inside this family check are skipped for ILE pumps, which shortens the
                // single-pump block from 9 to 8 rows. The same check guards the other
                // medium-temperature, Betriebsart and night-mode rows further down.
                if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
                {
                    row = anzeigen.NewRow();
                    // The 8th value is 273 in the medium-temperature rows. These are the only rows
                    // in the pump-type blocks where that value is not 0.
                    row.ItemArray = new object[] { null, 25, 1, 62, 0, 65535, 0, 273, 1, 2, 2, 2, "T Medium", "91", 4, 16, tempI, -1, 0, 1, 2900, 0, 0, "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    tempI += 1;

                }
            }

            //Doppelpumpe

            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                //Betriebsdaten Master
                row = anzeigen.NewRow();
                // This master heading differs from the single-pump heading only in its caption and
                // in the string "205".
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsdaten Master", "205", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Soll-Werte
                Tempx = "85";
                Tempx1 = 16;
                nachkomma = 0.1f;
                anzeige_wert = 1;
                if (Regelart == PumpEnums.Regelarten.Steller)
                {
                    Tempx = "86";
                    Tempx1 = 22;
                    nachkomma = 1;
                    anzeige_wert = 5;
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 32767, 32768, 0, nachkomma, 2, 2, 2, Tempx, Tempx, 4, anzeige_wert, tempI, -1, 0,1,5000,0,0,"",0,1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Ist-Werte
                Tempx = "87";
                Tempx1 = 32;
                nachkomma = 1;
                anzeige_wert = 1;
                if (Regelart == PumpEnums.Regelarten.Steller)
                {
                    Tempx = "88";
                    Tempx1 = 34;
                    nachkomma = 1;
                    anzeige_wert = 5;
                }
                row = anzeigen.NewRow();
                // Unlike the single-pump row, the double-pump actual-value rows also use Tempx as
                // the caption. The 13th value is therefore "87" or "88" rather than "H ist".
                row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 65535, 0, 0, nachkomma, 2, 2, 2, Tempx, Tempx, 3, anzeige_wert, tempI, -1, 0, 1, 3000, 0, 0, "", 0, 1};
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Spannungen und Ströme
                row = anzeigen.NewRow();
                // The master electrical rows have no Q row, so the master block holds 8 rows for a
                // non-ILE pump and 7 for ILE. The 4th values 55, 57, 59 and 48 are the same as in
                // the single-pump block.
                row.ItemArray = new object[] { null, 25, 1, 55, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "", 5, 12, tempI, -1, 0, 1, 10, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 57, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "93", 5, 13, tempI, -1, 0, 1, 2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 59, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "94", 3, 14, tempI, -1, 0, 1, 230, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                row = anzeigen.NewRow();
                // Here the W row carries "95" in its 14th value, while the single-pump W row
                // leaves it empty.
                row.ItemArray = new object[] { null, 25, 1, 48, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "95", 5, 15, tempI, -1, 0, 1, 20, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 62, 0, 65535, 0, 273, 1, 2, 2, 2, "T Medium", "96", 4, 16, tempI, -1, 0, 1, 2900, 0, 0, "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    tempI += 1;
                }

                //Betriebsdaten Slave
                row = anzeigen.NewRow();
                // The slave block repeats the master layout: heading, setpoint, actual, four
                // electrical rows and the optional temperature row. Only its captions, 14th-value
                // strings and some 4th values differ.
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsdaten Slave", "206", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Soll-Werte
                Tempx = "85";
                Tempx1 = 16;
                nachkomma = 0.1f;
                anzeige_wert = 1;
                if (Regelart == PumpEnums.Regelarten.Steller)
                {
                    Tempx = "86";
                    // Under Steller the slave setpoint and actual rows read 4th values 23 and 35,
                    // one above the master's 22 and 34. Without Steller both pumps read 16 and 32.
                    Tempx1 = 23;
                    nachkomma = 1;
                    anzeige_wert = 5;
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 32767, 32768, 0, nachkomma, 2, 2, 2, Tempx, Tempx, 4, anzeige_wert, tempI, -1, 0,1,5000,0,0,"",0,1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Ist-Werte
                Tempx = "87";
                Tempx1 = 32;
                nachkomma = 1;
                anzeige_wert = 1;
                if (Regelart == PumpEnums.Regelarten.Steller)
                {
                    Tempx = "88";
                    Tempx1 = 35;
                    nachkomma = 1;
                    anzeige_wert = 5;
                }
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 65535, 0, 0, nachkomma, 2, 2, 2, Tempx, Tempx, 3, anzeige_wert, tempI, -1, 0, 1, 3000, 0, 0, "", 0, 1};
                anzeigen.Rows.Add(row);
                tempI += 1;


                //Spannungen und Ströme
                row = anzeigen.NewRow();
                // The slave electrical rows read 4th values 56, 58, 60, 49 and 63, each one above
                // the master's 55, 57, 59, 48 and 62. They also set the 19th value to 1, which the
                // master rows leave at 0. The slave setpoint and actual rows above keep 0 there.
                row.ItemArray = new object[] { null, 25, 1, 56, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "97", 5, 12, tempI, -1, 1, 1, 10, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 58, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "98", 5, 13, tempI, -1, 1, 1, 2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 60, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "99", 3, 14, tempI, -1, 1, 1, 230, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);               
                tempI += 1;


                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 49, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "100", 5, 15, tempI, -1, 1, 1, 20, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 63, 0, 65535, 0, 273, 1, 2, 2, 2, "T Medium", "101", 4, 16, tempI, -1, 1, 1, 2900, 0, 0, "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    tempI += 1;

                }



                //Gesamtdaten
                row = anzeigen.NewRow();
                // The combined block holds a heading, then setpoint and actual rows only when
                // Regelart is not Steller, then Q, P, I Phase and W. It has no U Phase row and no
                // temperature row.
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsdaten Gesamt", "207", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


                // With Steller the combined block adds 5 rows instead of 7. A non-ILE double pump
                // that is not Steller therefore adds 8 + 8 + 7 = 23 rows before the common part.
                if (Regelart != PumpEnums.Regelarten.Steller)
                {
                    //Soll-Werte
                    Tempx = "85";
                    Tempx1 = 16;
                    nachkomma = 0.1f;
                    anzeige_wert = 1;
                    if (Regelart == PumpEnums.Regelarten.Steller)
                    {
                        Tempx = "86";
                        Tempx1 = 22;
                        nachkomma = 1;
                        anzeige_wert = 5;
                    }
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 32767, 32768, 0, nachkomma, 2, 2, 2, Tempx, Tempx, 4, anzeige_wert, tempI, -1, 0,1,5000,0,0,"",0,1 };
                    anzeigen.Rows.Add(row);
                    tempI += 1;


                    //Ist-Werte
                    Tempx = "87";
                    Tempx1 = 32;
                    nachkomma = 1;
                    anzeige_wert = 1;
                    if (Regelart == PumpEnums.Regelarten.Steller)
                    {
                        Tempx = "88";
                        Tempx1 = 34;
                        nachkomma = 1;
                        anzeige_wert = 5;
                    }
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, Tempx1, 0, 65535, 0, 0, nachkomma, 2, 2, 2, Tempx, Tempx, 3, anzeige_wert, tempI, -1, 0, 1, 3000, 0, 0, "", 0, 1};
                    anzeigen.Rows.Add(row);
                    tempI += 1;                    
                }


                //Spannungen und Ströme
                row = anzeigen.NewRow();
                // The combined Q row reuses the single-pump values, including 4th value 61.
                row.ItemArray = new object[] { null, 25, 1, 61, 0, 65535, 0, 0, 1, 2, 2, 2, "Q", "", 3, 10, tempI, -1, 0, 1, 10, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                // The combined P, I Phase and W rows use 4th values 14591, 15103 and 12799 in
                // place of the per-pump 55, 57 and 48. Their other values match the per-pump rows.
                row.ItemArray = new object[] { null, 25, 1, 14591, 0, 65535, 0, 0, 10, 2, 2, 2, "P", "", 5, 12, tempI, -1, 0, 1, 10, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 15103, 0, 65535, 0, 0, 0.1, 2, 2, 2, "I Phase", "89", 5, 13, tempI, -1, 0, 1, 2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 12799, 0, 16777215, 0, 0, 1, 2, 2, 2, "W", "", 5, 15, tempI, -1, 0, 1, 20, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;


            }


            //Allgemeine Daten
            row = anzeigen.NewRow();
            // The common part starts here and is added for every pump type. Several rows below
            // share a 4th value and differ only in the 5th. Rows with 81 use 0, 1, 2, 8, 6, 10 and
            // 9, rows with 82 use 0, 2 and 3, and rows with 83 use 0 and 2. The pair of 4th and
            // 5th values is what tells these rows apart.
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Status", "16", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;
            
            
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 81, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe", "4", 2, 40, tempI, -1, 0, 0, 1, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;
                      
            row = anzeigen.NewRow();
            // The Master and Slave status rows are added even for a single pump. Both set the 19th
            // value to 1, while the Pumpe row before them keeps 0.
            row.ItemArray = new object[] { null, 25, 1, 81, 1, 255, 0, 0, 1, 2, 2, 2, "Master", "110", 2, 48, tempI, -1, 1, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 81, 2, 255, 0, 0, 1, 2, 2, 2, "Slave", "111", 2, 48, tempI, -1, 1, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            // The Modul row uses 6 as its 6th value where its neighbours use 255, and its 16th
            // value is 41.
            row.ItemArray = new object[] { null, 25, 1, 81, 8, 6, 0, 0, 1, 2, 2, 2, "Modul", "220", 2, 41, tempI, -1, 0, 0, 2, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 82, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsart", "103", 2, 42, tempI, -1, 0, 0, 3, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 81, 6, 255, 0, 0, 1, 2, 2, 2, "Schlüssel", "72", 2, 44, tempI, -1, 0, 0, 3, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 82, 2, 255, 0, 0, 1, 2, 2, 2, "Extern Aus", "108", 2, 44, tempI, -1, 0, 0, 1, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            // Extern Min uses 1 as its 6th value, unlike the 255 of the other 82 rows.
            row.ItemArray = new object[] { null, 25, 1, 82, 3, 1, 0, 0, 1, 2, 2, 2, "Extern Min", "109", 2, 44, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            // Some captions keep the same values for both pump types but take a different
            // 14th-value string. For the Fehler row it is "112" for a double pump and "23"
            // otherwise. The same if/else pattern recurs below with its own pair of strings each
            // time.
            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "112";
            }
            else
            {
                Tempx = "23";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 112, 0, 1, 0, 1, 1, 2, 2, 2, "Fehler", Tempx, 2, 45, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            // The slave error row always uses "113" and is added whatever the pump type, with its
            // 19th value set to 1.
            row.ItemArray = new object[] { null, 25, 1, 113, 0, 1, 0, 1, 1, 2, 2, 2, "Fehler (Slave)", "113", 2, 45, tempI, -1, 1, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Modus", "18", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            // Pumpenart, Regelung, Auto Nacht and 0-10V, like the Fehler rows, use 1 in both the
            // 6th and 8th values, and each has its own 16th value.
            row.ItemArray = new object[] { null, 25, 1, 96, 0, 1, 0, 1, 1, 2, 2, 2, "Pumpenart", "123", 2, 46, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            row = anzeigen.NewRow();
            // Betrieb and SSM share 4th value 83 and set the 19th value to 1. SSM leaves its 14th
            // value empty.
            row.ItemArray = new object[] { null, 25, 1, 83, 0, 255, 0, 0, 1, 2, 2, 2, "Betrieb", "14", 2, 60, tempI, -1, 1, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 83, 2, 255, 0, 0, 1, 2, 2, 2, "SSM", "", 2, 64, tempI, -1, 1, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 80, 0, 1, 0, 1, 1, 2, 2, 2, "Regelung", "53", 2, 47, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 81, 10, 1, 0, 1, 1, 2, 2, 2, "Auto Nacht", "73", 2, 48, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 81, 9, 1, 0, 1, 1, 2, 2, 2, "0-10V", "", 2, 44, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "183";
            }
            else
            {
                Tempx = "314";
            }

            row = anzeigen.NewRow();
            // The rows from here through Betriebsstunden (Slave) use 17 as the 2nd value, 3, 3, 3
            // in the 10th to 12th values and 0 as the last value. The Statistik group after them
            // repeats the same captions and 4th/5th values, but with 25 as the 2nd value and 1 as
            // the last. Each counter therefore appears twice in the table.
            row.ItemArray = new object[] { null, 17, 1, 144, 1, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Master)", Tempx, 3, 0, tempI, -1, 0,    1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            // The slave counter rows use the next 4th value after their master row (145, 147, 149)
            // and set the 19th value to 1. They keep the same 14th-value string for both pump
            // types.
            row.ItemArray = new object[] { null, 17, 1, 145, 2, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Slave)", "184", 3, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "185";
            }
            else
            {
                Tempx = "140";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 17, 1, 146, 1, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Master)", Tempx, 3, 0, tempI, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 17, 1, 147, 2, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Slave)", "186", 3, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            // Only this first night-mode pair is inside the family check. The matching pair in the
            // Statistik group is added for ILE pumps too, so the two groups differ by two rows for
            // ILE.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
                {
                    Tempx = "187";
                }
                else
                {
                    Tempx = "73";
                }

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 17, 1, 148, 1, 65535, 0, 0, 1, 3, 3, 3, "Autonacht (Master)", Tempx, 3, 0, tempI, -1, 0, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 17, 1, 149, 2, 65535, 0, 0, 1, 3, 3, 3, "Autonacht (Slave)", "188", 3, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 0 };
                anzeigen.Rows.Add(row);
                tempI += 1;
            }


            row = anzeigen.NewRow();
            // The operating-hour rows use 7 as the 15th value, where the start and kick counters
            // use 3. The Gesamt row sets the 19th value to 1 even though it is not a slave row.
            row.ItemArray = new object[] { null, 17, 1, 52, 1, 65535, 0, 0, 1, 3, 3, 3, "Betriebsstunden (Gesamt)", "178", 7, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "179";
            }
            else
            {
                Tempx = "315";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 17, 1, 50, 1, 65535, 0, 0, 1, 3, 3, 3, "Betriebsstunden (Master)", Tempx, 7, 0, tempI, -1, 0, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 17, 1, 51, 2, 65535, 0, 0, 1, 3, 3, 3, "Betriebsstunden (Slave)", "180", 7, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 0 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            row = anzeigen.NewRow();
            // The Statistik heading opens the repeated counter rows, which use 25 as the 2nd value
            // and 1 as the last value.
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Statistik", "21", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "183";
            }
            else
            {
                Tempx = "314";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 144, 1, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Master)", Tempx, 3, 0, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 145, 2, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Slave)", "184", 3, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "185";
            }
            else
            {
                Tempx = "140";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 146, 1, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Master)", Tempx, 3, 0, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 147, 2, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Slave)", "186", 3, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "187";
            }
            else
            {
                Tempx = "73";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 148, 1, 65535, 0, 0, 1, 3, 3, 3, "Autonacht (Master)", Tempx, 3, 0, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 149, 2, 65535, 0, 0, 1, 3, 3, 3, "Autonacht (Slave)", "188", 3, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;



            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 52, 1, 65535, 0, 0, 1, 3, 3, 3, "Betriebsstunden (Gesamt)", "178", 7, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "179";
            }
            else
            {
                Tempx = "315";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 50, 1, 65535, 0, 0, 1, 3, 3, 3, "Betriebsstunden (Master)", Tempx, 7, 0, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 51, 2, 65535, 0, 0, 1, 3, 3, 3, "Betriebsstunden (Slave)", "180", 7, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "210";
            }
            else
            {
                Tempx = "29";
            }

            row = anzeigen.NewRow();
            // The Gesamtstunden rows read 4th values 53 and 54, with 1 as the 6th value, 4 as the
            // 15th and 59 as the 16th. Unlike the counter rows above, they go back to 2, 2, 2 in
            // the 10th to 12th values.
            row.ItemArray = new object[] { null, 25, 1, 53, 1, 1, 0, 0, 1, 2, 2, 2, "Gesamtstunden (Master)", Tempx, 4, 59, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 54, 2, 1, 0, 0, 1, 2, 2, 2, "Gesamtstunden (Slave)", "211", 4, 59, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;



            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "439";
            }
            else
            {
                Tempx = "24";
            }

            row = anzeigen.NewRow();
            // The error-history heading takes "439" for a double pump and "24" otherwise. The
            // slave history heading and its row follow whatever the pump type.
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerhistorie", Tempx, 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            // The master error-history row reads 4th value 118 and the slave row reads 119. Both
            // use "23" as their 14th value, and only the slave row sets the 19th value to 1.
            row.ItemArray = new object[] { null, 25, 1, 118, 1, 65535, 0, 0, 1, 2, 2, 2, "Fehler", "23", 3, 0, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerhistorie Slave", "208", 2, 4, tempI, -1, 1, 1, 5000, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 119, 1, 65535, 0, 0, 1, 2, 2, 2, "Fehler", "23", 3, 0, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Daten vor dem Fehler", "25", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "92";
            }
            else
            {
                // For a single pump the 14th value here is "P1", a letter-and-digit string, where
                // the double-pump case uses "92".
                Tempx = "P1";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 128, 0, 65535, 0, 0, 10, 2, 2, 2, "P1 (Master)", Tempx, 2, 12, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            // The slave P1 row uses 255 as its 6th value, while the master row uses 65535.
            row.ItemArray = new object[] { null, 25, 1, 129, 0, 255, 0, 0, 10, 2, 2, 2, "P1 (Slave)", "97", 2, 12, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            // H soll, Q and H ist are added once, with no master/slave pair, and all three use 0.1
            // as the 9th value. Q and H ist use 8 as the 15th value, where H soll uses 2.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 130, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H soll", "85", 2, 1, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 132, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "", 8, 10, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 140, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 8, 1, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "316";
            }
            else
            {
                Tempx = "88";
            }

            row = anzeigen.NewRow();
            // The N ist pair reads 4th values 133 and 134. The master string is "316" for a double
            // pump and "88" otherwise, and the slave always uses "317".
            row.ItemArray = new object[] { null, 25, 1, 133, 0, 65535, 0, 0, 1, 2, 2, 2, "N ist (Master)", Tempx, 2, 5, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 134, 0, 65535, 0, 0, 1, 2, 2, 2, "N ist (Slave)", "317", 2, 5, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            // The medium-temperature pair is skipped for ILE pumps, which accounts for two of the
            // six rows the common part loses for that family.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
                {
                    Tempx = "96";
                }
                else
                {
                    Tempx = "91";
                }

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 135, 0, 65535, 0, 0, 1, 2, 2, 2, "Mediumtemperatur (Master)", Tempx, 4, 16, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 136, 0, 65535, 0, 0, 1, 2, 2, 2, "Mediumtemperatur (Slave)", "101", 4, 16, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;
            }



            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                Tempx = "94";
            }
            else
            {
                Tempx = "90";
            }

            row = anzeigen.NewRow();
            // The Netzspannung pair reads 4th values 137 and 138 and is added for every family.
            // The master string is "94" or "90" depending on pump type.
            row.ItemArray = new object[] { null, 25, 1, 137, 0, 65535, 0, 0, 1, 2, 2, 2, "Netzspannung (Master)", Tempx, 2, 14, tempI, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 138, 0, 65535, 0, 0, 1, 2, 2, 2, "Netzspannung (Slave)", "99", 2, 14, tempI, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            row = anzeigen.NewRow();
            // Fehlerort is the only row with 1 as its 15th value. Its 16th value is 61.
            row.ItemArray = new object[] { null, 25, 1, 139, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerort", "192", 1, 61, tempI, -1, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;


            // The double-pump heading caption holds three parts separated by tab characters, with
            // "209" as its 14th value. A single pump gets the plain caption and "28".
            if (Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerzähler\tMaster\tSlave", "209", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;
            }
            else
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerzähler", "28", 2, 4, tempI, -1, 0, 1, 5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                tempI += 1;
            }


            row = anzeigen.NewRow();
            // This last row is the only one whose 18th value is 6 instead of -1. tempI is still
            // raised after it, so the value returned is one past the last index written.
            row.ItemArray = new object[] { null, 25, 1, 114, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerzähler", "28", 2, 54, tempI, 6, 0, 0, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            tempI += 1;
            return tempI;
        }
    }
}
