/*
 * Builds display rows for a pump and appends them to the shared anzeigen table, in four groups:
 * statistics, errors, data before the error, and pump tests. Every method takes the index to start
 * from. It writes the current index into each new row's seventeenth item and increments it after
 * each Rows.Add. It then returns the next free index, so a caller can chain the methods by passing
 * one's result into the next. Which rows are added, and some rows' fourteenth-item strings, depend
 * on Pumpentyp and on corePump.PumpenFamilie, both read at call time.
 */
using System;
using ServiceTool.Util;
using System.IO.Ports;
using System.Windows.Forms;

using ZedGraph;
                
namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        /// <summary>
        /// Appends the statistics rows and returns RowIndex plus the number added: eight rows for
        /// the ILE family, ten for any other. Example: RowIndex 20 on a non-ILE pump fills indices
        /// 20 to 29 and returns 30.
        /// </summary>
        private int AddStatistik2AnzeigenIRLow(int RowIndex)
        {
            // index advances only after a row is added, so each row stores its own position and
            // the returned value points just past the last row.
            int index=RowIndex;
            string stringvalue = "";

            // row is a class field reused for every entry, so each NewRow result must be added
            // before the next NewRow overwrites it; a row that is never added stays out of the
            // table.
            row = anzeigen.NewRow();
            // Each ItemArray holds 26 items in one fixed order shared by every row in this file.
            // Only the seventeenth item (index) changes between calls; the rest are literals or a
            // string picked just before the row.
            row.ItemArray = new object[] { null, 17, 1, 150, 1, 32767, 0, 0, 0.01, 3,3, 3, "Histogramm", "50", 3, 0, index, -1, 0, 0, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            // Master rows take a string that depends on pump type, while the paired Slave rows
            // keep a fixed one. stringvalue is reassigned before each such Master row, so each
            // check must stay directly ahead of the row that reads it.
            if (this.Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                stringvalue = "183";
            }
            else
            {
                stringvalue = "314";
            }


            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 17, 1, 144, 1, 65535, 0, 0, 1,  3,3, 3, "Netzein (Master)", stringvalue, 3, 0, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            // The Master and Slave rows of each pair in this method differ in their fourth, fifth
            // and nineteenth items as well as in label and string. For example, Netzein uses 144,
            // 1 and 0 for Master and 145, 2 and 1 for Slave.
            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 17, 1, 145, 2, 65535, 0, 0, 1, 3,3, 3, "Netzein (Slave)", "184", 3, 0, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;



        if (this.Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                stringvalue =  "185";
            }
            else
            {
                stringvalue =  "140";
            }
            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 17, 1, 146, 1, 65535, 0, 0, 1, 3,3, 3, "Pumpenkick (Master)", stringvalue, 3, 0, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 17, 1, 147, 2, 65535, 0, 0, 1, 3,3, 3, "Pumpenkick (Slave)", "186", 3, 0, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            // Both Autonacht rows are skipped for the ILE family, so the index does not advance
            // for them and the Betriebsstunden rows that follow sit two positions lower.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                if (this.Pumpentyp == PumpEnums.Pumptype.Doublepump)
                {
                    stringvalue =  "187";
                }
                else
                {
                    stringvalue =  "73";
                }

                row = anzeigen.NewRow();
                //--------------------------------------------------------------
                row.ItemArray = new object[] { null, 17, 1, 148, 1, 65535, 0, 0,1, 3,3, 3, "Autonacht (Master)", stringvalue, 3, 0, index, -1, 0, 1, 0,0,0, "", 0 ,0};
                anzeigen.Rows.Add(row);
                index++;

                row = anzeigen.NewRow();
                //--------------------------------------------------------------
                row.ItemArray = new object[] { null, 17, 1, 149, 2, 65535, 0, 0, 1, 3,3, 3, "Autonacht (Slave)",  "188", 3, 0, index, -1, 1, 1, 0,0,0, "", 0 ,0};
                anzeigen.Rows.Add(row);
                index++;
            }



            //Betriebsstunden/////////////////////////////////////////////
            row = anzeigen.NewRow();
            //--------------------------------------------------------------
               row.ItemArray = new object[] { null, 17, 1, 52, 1, 65535, 0, 0, 1 , 3,3, 3, "Betriebsstunden (Gesamt)", "178", 7, 0, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            // The Gesamt row has no Slave counterpart and uses a fixed string whatever the pump
            // type, unlike the Master row after it.
            anzeigen.Rows.Add(row);
            index++;

            if (this.Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                stringvalue = "179";
            }
            else
            {
                stringvalue = "315";
            }



            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 17, 1, 50, 1, 65535, 0, 0, 1, 3,3, 3, "Betriebsstunden (Master)",  stringvalue, 7, 0, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 17, 1, 51, 2, 65535, 0, 0, 1, 3,3, 3, "Betriebsstunden (Slave)",  "180", 7, 0, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            return index;
        }


        /// <summary>
        /// Appends the error rows; exactly six rows are added on every path, so it returns RowIndex
        /// + 6. Pump type changes only the strings of the two Master rows and the second item of
        /// the fifth row.
        /// </summary>
        private int AddFehler2AnzeigenIRLow(int RowIndex)
        {
            int index=RowIndex;
            string stringvalue = "";

            // As in the statistics rows, stringvalue is picked fresh before each Master row that
            // needs it; the Slave rows use fixed strings.
            if (this.Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                stringvalue = "112";
            }
            else
            {
                stringvalue = "23";
            }

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 13, 1, 112, 1, 65535, 0, 0, 1, 2,2, 2, "Fehler (Master)", stringvalue, 3, 45, index, -1, 0, 0, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            if (this.Pumpentyp == PumpEnums.Pumptype.Doublepump)
            {
                stringvalue = "190";
            }
            else
            {
                stringvalue = "189";
            }

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 13, 1, 12288, 1, 255, 0, 0, 1, 3,3, 3, "Fehlerstatus (Master)", stringvalue, 2, 49, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 13, 1, 113, 2, 65535, 0, 0, 1,2,2, 2, "Fehler (Slave)", "113", 3, 45, index, -1, 1, 0, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 13, 1, 12289, 1, 255, 0, 0, 1, 3,3, 3, "Fehlerstatus (Slave)", "191", 2, 49, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            // This check tests Singlepump rather than Doublepump, so any other Pumptype value
            // takes the else path. The two branches add rows that differ only in their second
            // item, 15 versus 16.
            if (this.Pumpentyp == PumpEnums.Pumptype.Singlepump)
            {
                row = anzeigen.NewRow();
                //--------------------------------------------------------------
                row.ItemArray = new object[] { null, 15, 1, 118, 1, 65535, 0, 0, 1, 2,2, 2, "Fehler", "23", 3, 0, index, -1, 0, 0, 0,0,0, "", 0 ,0};
                anzeigen.Rows.Add(row);
                index++;
            }
            else
            {

                        row = anzeigen.NewRow();
                        //--------------------------------------------------------------
                        row.ItemArray = new object[] { null, 16, 1, 118, 1, 65535, 0, 0, 1, 2,2, 2, "Fehler", "23", 3, 0, index, -1, 0, 0, 0,0,0, "", 0 ,0};
                        anzeigen.Rows.Add(row);
                        index++;
            }
            // Added after the branch on every path, so this row always directly follows whichever
            // row was chosen above.
            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 14, 1, 119, 1, 65535, 0, 0, 1, 2,2, 2, "Fehler", "23", 3, 0, index, -1,  0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            return index;
        }


        /// <summary>
        /// Appends the Daten vor dem Fehler rows: ten for the ILE family, twelve otherwise.
        /// Example: RowIndex 5 on an ILE pump leaves out the two Mediumtemperatur rows, fills
        /// indices 5 to 14 and returns 15.
        /// </summary>
        private int AddDatenvordemFehler2AnzeigenIRLow(int RowIndex)
        {
            // No row in this method reads Pumptype; every string here is a literal, so only the
            // pump family changes the output.
            int index=RowIndex;
            //Daten vor dem Fehler////////////////////////////////////////////////////////////////
            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 128, 0, 65535, 0, 0, 10, 2,2, 2, "P1\t(Master)", "92", 2, 12, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 129, 0, 255, 0, 0, 10, 2,2, 2, "P1 (Slave)", "97", 2, 12, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 130, 0, 65535, 0, 0, 0.1, 2,2, 2, "H\tsoll", "85", 2, 1, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 132, 0, 65535, 0, 0, 1, 2,2, 2, "Q", "", 8, 10, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 140, 0, 65535, 0, 0, 1, 2,2, 2, "H ist", "87", 8, 1, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 133, 0, 65535, 0, 0, 1, 2,2, 2, "N ist (Master)", "316", 2, 5, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 134, 0, 65535, 0, 0, 1, 2,2, 2, "N ist (Slave)", "317", 2, 5, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            // Like the Autonacht pair in the statistics rows, this pair depends only on the pump
            // family. Dropping it moves the Netzspannung and Fehlerort rows two indices earlier.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE)
            {
                row = anzeigen.NewRow();
                //--------------------------------------------------------------
                row.ItemArray = new object[] { null, 20, 1, 135, 0, 65535, 0, 0, 1, 2,2, 2, "Mediumtemperatur (Master)", "96", 4, 16, index, -1, 0, 1, 0,0,0, "", 0 ,0};
                anzeigen.Rows.Add(row);
                index++;

                row = anzeigen.NewRow();
                //--------------------------------------------------------------
                row.ItemArray = new object[] { null, 20, 1, 136, 0, 65535, 0, 0, 1, 2,2, 2, "Mediumtemperatur (Slave)", "101", 4, 16, index, -1, 1, 1, 0,0,0, "", 0 ,0};
                anzeigen.Rows.Add(row);
                index++;
            }


            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 137, 0, 65535, 0, 0, 1, 2,2, 2, "Netzspannung (Master)", "94", 2, 14, index, -1, 0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 138, 0, 65535, 0, 0, 1, 2,2, 2, "Netzspannung (Slave)", "99", 2, 14, index, -1, 1, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;


            // The last row of the group has no Master/Slave pair and uses 255 as its sixth item
            // where most rows in this method use 65535.
            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 20, 1, 139, 0, 255, 0, 0, 1, 2,2, 2, "Fehlerort", "192", 1, 61, index, -1, 0, 0, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;



            return index;

        }


        /// <summary>
        /// Appends four pump-test rows whatever the pump type or family and returns RowIndex + 4.
        /// All four share 160 as their fourth item and differ in the fifth item (1, 2, 4, 5) as
        /// well as in label and string.
        /// </summary>
        private int AddTestPumpe2AnzeigenIRLow(int RowIndex)
        {
            // The index handling matches the other methods: each row gets the current index, which
            // is then incremented, so a start of 0 yields rows 0 to 3 and returns 4.
            int index=RowIndex;
            //Test Pumpe/////////////////////////////////////////////////////////////////////
            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 23, 1, 160, 1, 255, 0, 0, 1 , 3,3, 3, "Wicklungstest", "195", 2, 28, index, -1,     0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 23, 1, 160, 2, 65535, 0, 0, 1 , 3,3, 3, "Elektroniktest", "197", 2, 28, index, -1,    0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 23, 1, 160, 4, 65535, 0, 0, 1 , 3,3, 3, "GLT\tTest", "196", 2, 28, index, -1,     0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;

            row = anzeigen.NewRow();
            //--------------------------------------------------------------
            row.ItemArray = new object[] { null, 23, 1, 160, 5, 65535, 0, 0, 1 , 3,3, 3, "Test SSM", "198", 2, 28, index, -1,     0, 1, 0,0,0, "", 0 ,0};
            anzeigen.Rows.Add(row);
            index++;



            return index;

        }

    }
}
