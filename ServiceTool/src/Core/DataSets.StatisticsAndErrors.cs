/*
 * Appends fixed rows to the anzeigen table in two blocks, pump statistics and error history, each
 * row built from a positional object array. Both methods take the index the first new row should
 * carry, write a running index into each row, and return the next unused index. A caller can
 * therefore chain them, passing one method's return value as the other's start. The field row is
 * reused for every row. CANPumptype, and for the error block InfraRedServiceRight, decide bus
 * addresses, identifier strings and how many rows are added. anzeigen must already have its
 * columns, since every row comes from anzeigen.NewRow().
 */
using System;
using ServiceTool.Util;

namespace ServiceTool.Core
{
    internal partial class DataSets:IDisposable
    {

        /// <summary>
        /// Hinzufügen der Statistiken in die Anzeigetabelle
        /// </summary>
        private int AddStatistik2Anzeigen(int RowIndex)
        {
            // rowindex is the running counter stored in the seventeenth slot of each row; it
            // starts at the caller's value and rises by one per added row, so the twelve rows
            // added here get consecutive values, e.g. RowIndex 10 gives 10 through 21 and a return
            // value of 22.
            int rowindex = RowIndex;
            int busaddr = 0;
            // timestampid starts empty, but each branch below assigns it before any row reads it,
            // so the empty value never reaches a row.
            string timestampid="";
         
            // Both branches set 17, so the first row's address does not depend on the pump type;
            // only the later branches produce different addresses.
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                busaddr = 17;
            }
            else
            {
                busaddr = 17;
            }

            // NewRow gives a detached row with the columns of anzeigen; it becomes part of the
            // table only on Rows.Add, and since the field row is overwritten for each new row,
            // after the method it refers to the last row added.
            row = anzeigen.NewRow();
            // Values are positional: each index maps to a column of anzeigen in order, so adding,
            // removing or swapping one item shifts every following value into the wrong column.
            // The ninth slot holds the double 0.01 here, where the later rows hold the int 1.
            row.ItemArray = new object[] { null, busaddr,
                                            1,
                                            8495,
                                            1,
                                            32767,
                                            0,
                                            0,
                                            0.01,
                                            3,
                                            3,
                                            3,
                                            "Histogramm",
                                            "177",
                                            3,
                                            0,
                                            rowindex,
                                            -1,
                                            0, 0,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            // Incrementing right after each Add keeps the stored index equal to RowIndex plus the
            // number of rows already added; dropping one increment would give two rows the same
            // index.
            rowindex++;

            // Any pump type other than Doublepump, including SinglePumpe, takes the else branch,
            // so the Master row's address and identifier switch together: 18 with "183" for
            // Doublepump, 17 with "314" otherwise.
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                timestampid="183";
                busaddr = 18;
            }
            else
            {
                timestampid = "314";
                busaddr = 17;
            }

            // Master half of a pair: it shares the fourth value 8464 with the Slave row below and
            // differs in the fifth value, 1 here against 2 there.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, busaddr,
                                            1,
                                            8464,
                                            1,
                                            65535,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Netzein (Master)",
                                            timestampid,
                                            3,
                                            0,
                                            rowindex,
                                            -1,
                                            0, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;
            // The Slave row always uses address 19 and identifier "184" and is added for every
            // pump type, not only for Doublepump.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 19,
                                            1,
                                            8464,
                                            2,
                                            65535,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Netzein (Slave)",
                                            "184",
                                            3,
                                            0,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            // Same switch as above: Doublepump gives address 18 with "185", every other type gives
            // 17 with "140".
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                timestampid = "185";
                busaddr = 18;
            }
            else
            {
                timestampid = "140";
                busaddr = 17;
            }

            // Master half of the 8465 pair, fifth value 1; its nineteenth value is 0, while the
            // Slave row below has 1.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, busaddr,
                                            1,
                                            8465,
                                            1,
                                            65535,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Pumpenkick (Master)",
                                            timestampid,
                                            3,
                                            0,
                                            rowindex,
                                            -1,
                                            0, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;
            // Slave half with fixed address 19 and identifier "186", added regardless of pump
            // type.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 19,
                                            1,
                                            8465,
                                            2,
                                            65535,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Pumpenkick (Slave)",
                                            "186",
                                            3,
                                            0,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;


            // Doublepump selects address 18 and "187"; every other type selects 17 and "73".
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                timestampid = "187";
                busaddr = 18;
            }
            else
            {
                timestampid = "73";
                busaddr = 17;
            }

            // Master half of the 8466 pair, fifth value 1, taking the address and identifier
            // chosen just above.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, busaddr,
                                            1,
                                            8466,
                                            1,
                                            65535,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Autonacht (Master)",
                                            timestampid,
                                            3,
                                            0,
                                            rowindex,
                                            -1,
                                            0, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;
            // Slave half with fixed address 19 and identifier "188", added for every pump type.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 19,
                                            1,
                                            8466,
                                            2,
                                            65535,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Autonacht (Slave)",
                                            "188",
                                            3,
                                            0,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;


            // Only timestampid changes here; busaddr keeps the value from the previous branch, but
            // the row below uses the literal address 17, so that leftover value is not read.
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                timestampid = "178";
            }
            else
            {
                timestampid = "315";
            }

            row = anzeigen.NewRow();
            // 0xFFFFFFFF is a uint literal, 4294967295, so from here on the sixth slot receives a
            // uint, while earlier rows pass the int values 32767 or 65535. The fifth value is 0
            // here, not 1 or 2 as in the Master and Slave rows.
            row.ItemArray = new object[] { null, 17,
                                            1,
                                            8449,
                                            0,
                                            0xFFFFFFFF,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Betriebsstunden (Gesamt)",
                                            timestampid,
                                            5,
                                            7,
                                            rowindex,
                                            -1,
                                            0, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            // Doublepump gives address 18 and "179"; every other type gives 17 and "315", the same
            // identifier as the total row above, so in that case both rows carry "315".
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                timestampid = "179";
                busaddr = 18;
            }
            else
            {
                timestampid = "315";
                busaddr = 17;
            }

            row = anzeigen.NewRow();
            // Master half of the 8451 pair; unlike the earlier Master rows, its nineteenth value
            // is 1.
            row.ItemArray = new object[] { null, busaddr,
                                            1,
                                            8451,
                                            1,
                                            0xFFFFFFFF,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Betriebsstunden (Master)",
                                            timestampid,
                                            5,
                                            7,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;
            row = anzeigen.NewRow();
            // Slave half with fixed address 19 and identifier "180"; the fifth value 2 separates
            // it from the Master row that shares 8451.
            row.ItemArray = new object[] { null, 19,
                                            1,
                                            8451,
                                            2,
                                            0xFFFFFFFF,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Betriebsstunden (Slave)",
                                            "180",
                                            5,
                                            7,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            row = anzeigen.NewRow();
            // This row and the next share address 17 and fourth value 8452 and differ in the fifth
            // value, 1 and 2, and the identifier, "181" and "182"; neither depends on the pump
            // type.
            row.ItemArray = new object[] { null, 17,
                                            1,
                                            8452,
                                            1,
                                            0xFFFFFFFF,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Additionsberieb 1 Pumpe",
                                            "181",
                                            5,
                                            7,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            row = anzeigen.NewRow();
            // Second row of the 8452 pair, fifth value 2 and identifier "182".
            row.ItemArray = new object[] { null, 17,
                                            1,
                                            8452,
                                            2,
                                            0xFFFFFFFF,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Additionsbetrieb 2 Pumpen",
                                            "182",
                                            5,
                                            7,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            // Returns the index after the last row, always RowIndex + 12, since all twelve rows
            // are added unconditionally and only their contents depend on the pump type.
            return rowindex;
        }


        /// <summary>
        /// Hinzufügen der Fehlerhistorie in die Anzeigetabelle
        /// </summary>
        private int AddFehler2Anzeigen(int RowIndex)
        {
            // Same running-index rule as in AddStatistik2Anzeigen, but the number of rows varies
            // here: 36 without InfraRedServiceRight and 68 with it (two loops of 16, each doubled,
            // plus four fixed rows). For example, RowIndex 22 returns 58 or 90.
            int rowindex = RowIndex;
            int busaddr = 0;
            // Address for the first error list: 15 for SinglePumpe and 16 for every other pump
            // type; the second list uses a fixed 14.
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                busaddr = 15;
            }
            else
            {
                busaddr = 16;
            }
            // Sixteen entries; the fifth value i + 1 runs from 1 to 16 and the label number
            // matches it, so i = 0 becomes "Fehler 1" with fifth value 1.
            for (int i = 0; i < 16; i++)
            {
                row = anzeigen.NewRow();
                // Each error row uses fourth value 8416, sixth value 255 and identifier "23"; its
                // tenth slot is 2, while the paired hours row below has 0 there.
                row.ItemArray = new object[] { null, busaddr,
                                            1,
                                            8416,
                                            i + 1,
                                            255,
                                            0,
                                            0,
                                            1,
                                            2,
                                            2,
                                            2,
                                            "Fehler "+(i+1).ToString(),
                                            "23",
                                            2,
                                            45,
                                            rowindex,
                                            -1,
                                            0, 0,0,0,0,"",0,0};
                anzeigen.Rows.Add(row);
                rowindex++;
                // With InfraRedServiceRight set, each error row is followed directly by its hours
                // row, so the table alternates "Fehler 1", "Betriebsstunden 1", "Fehler 2" and so
                // on; without it, only the 16 error rows appear and rowindex advances by 16
                // instead of 32.
                if (InfraRedServiceRight)
                {
                    row = anzeigen.NewRow();
                    // Uses the same fifth value i + 1 as the error row above so the two
                    // correspond; fourth value 8428, an empty identifier string, and a twentieth
                    // value of 1 where the error row has 0.
                    row.ItemArray = new object[] { null, busaddr,
                                            1,
                                            8428,
                                            i+1,
                                            255,
                                            0,
                                            0,
                                            1,
                                            0,
                                            2,
                                            2,
                                            "Betriebsstunden "+(i+1).ToString(),
                                            "",
                                            3,
                                            52,
                                            rowindex,
                                            -1,
                                            0, 1,0,0,0,"",0,0};
                    anzeigen.Rows.Add(row);
                    rowindex++;
                }
            }





            // Second list of sixteen at fixed address 14 with fourth value 8417; it repeats the
            // labels "Fehler 1" to "Fehler 16" of the first list, so the two lists differ by
            // address and fourth value, not by label, and here the nineteenth value is 1 where the
            // first list has 0.
            for (int i = 0; i < 16; i++)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 14,
                                            1,
                                            8417,
                                            i+1,
                                            255,
                                            0,
                                            0,
                                            1,
                                            2,
                                            2,
                                            2,
                                            "Fehler "+(i+1).ToString(),
                                            "23",
                                            2,
                                            45,
                                            rowindex,
                                            -1,
                                            1, 0,0,0,0,"",0,0};
                anzeigen.Rows.Add(row);
                rowindex++;
                // Same InfraRedServiceRight rule as in the first loop, pairing each entry with an
                // hours row directly after it.
                if (InfraRedServiceRight)
                {
                    row = anzeigen.NewRow();
                    // Fourth value 8429 instead of 8428, and the label "Fehler Betriebsstunden"
                    // instead of "Betriebsstunden", keep these hours rows distinct from those of
                    // the first list.
                    row.ItemArray = new object[] { null, 14,
                                            1,
                                            8429,
                                            i+1,
                                            255,
                                            0,
                                            0,
                                            1,
                                            0,
                                            2,
                                            2,
                                            "Fehler Betriebsstunden "+(i+1).ToString(),
                                            "",
                                            3,
                                            52,
                                            rowindex,
                                            -1,
                                            1, 1,0,0,0,"",0,0};
                    anzeigen.Rows.Add(row);
                    rowindex++;
                }
            }


            // Master
            string id = "";
            // The four rows below all use address 13, and only the Master rows' identifiers depend
            // on the pump type: SinglePumpe gives "23", the same identifier as the list rows
            // above, and every other type gives "112".
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                id = "23";
            }
            else
            {
                id = "112";
            }

            // Master error row: fourth value 8386 with fifth value 1, sharing the 8386 value with
            // the Slave error row further down.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 13,
                                            1,
                                            8386,
                                            1,
                                            255,
                                            0,
                                            0,
                                            1,
                                            2,
                                            2,
                                            2,
                                            "Fehler Master",
                                            id,
                                            2,
                                            45,
                                            rowindex,
                                            -1,
                                            0, 0,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            // id is reassigned only after the row above has been built from its earlier value, so
            // reusing the variable does not change that row: SinglePumpe gives "189", every other
            // type "190".
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                id = "189";
            }
            else
            {
                id = "190";
            }

            row = anzeigen.NewRow();
            // The status rows use separate fourth values, 12288 here and 12289 for the Slave,
            // instead of one shared value with differing fifth values; the tenth through twelfth
            // slots are 3 and the sixteenth is 49.
            row.ItemArray = new object[] { null, 13,
                                            1,
                                            12288,
                                            1,
                                            255,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Fehlerstatus",
                                            id,
                                            2,
                                            49,
                                            rowindex,
                                            -1,
                                            0, 0,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;
            row = anzeigen.NewRow();
            // Slave error row: same fourth value 8386 as the Master row but fifth value 2, fixed
            // identifier "113", and added for every pump type, including SinglePumpe.
            row.ItemArray = new object[] { null, 13,
                                            1,
                                            8386,
                                            2,
                                            255,
                                            0,
                                            0,
                                            1,
                                            2,
                                            2,
                                            2,
                                            "Fehler Slave",
                                            "113",
                                            2,
                                            45,
                                            rowindex,
                                            -1,
                                            1, 0,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            row = anzeigen.NewRow();
            // Slave status row: fourth value 12289, fifth value 2, fixed identifier "191", and a
            // sixteenth value of 20 rather than the 49 of the Master status row.
            row.ItemArray = new object[] { null, 13,
                                            1,
                                            12289,
                                            2,
                                            255,
                                            0,
                                            0,
                                            1,
                                            3,
                                            3,
                                            3,
                                            "Fehlerstatus Slave",
                                            "191",
                                            2,
                                            20,
                                            rowindex,
                                            -1,
                                            1, 0,0,0,0,"",0,0};
            anzeigen.Rows.Add(row);
            rowindex++;

            // Returns the next free index, RowIndex plus 36 or plus 68 depending on
            // InfraRedServiceRight, for a following block to continue numbering from.
            return rowindex;

        }
    }
}
