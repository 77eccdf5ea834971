/*
 * Appends one long run of parameter rows to the anzeigen table and returns the next free running
 * index. FillSaveData2Anzeigen builds each row as a value array with the running counter j at
 * index 16, adding a row and raising j in lockstep, so the table gains rows in exactly the order
 * the code lists them. Which rows appear, and which numbers go into index 13, depends on several
 * inputs: the pump type, control mode and interface module held by this class; the revision
 * number, error control mode and pump family read from corePump; and InfraRedServiceRight. The
 * class field row is reused as scratch for every new row, so after the call it still refers to the
 * last row added.
 */
using System;
using ServiceTool.Util;

namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        /// <summary>
        /// Returns RowIndex plus the number of rows added, so a caller can pass the result straight
        /// on as the next starting index and keep the numbering unbroken. corePump is dereferenced
        /// without a check near the top, so it must be set before the call. Nothing is removed from
        /// anzeigen first, so calling twice appends the whole listing twice with a second run of
        /// indexes.
        /// </summary>
        private int FillSaveData2Anzeigen(int RowIndex)
        {
            // j is written into index 16 of every row and raised by one after each Rows.Add. Keep
            // that pairing for any new row, or the numbering gets gaps or duplicates. Example:
            // with RowIndex 40 and a single pump outside Steller, the two equipment rows get 40
            // and 41 and the operating-values title gets 42.
            int j = RowIndex;

            // Chooses the index 13 number of the first equipment row. It reads the type from
            // corePump.CANPumptype, whereas every later type test in this method reads the class's
            // own CANPumptype.
            string DoppelpumpenNummer = "";
            if (corePump.CANPumptype == PumpEnums.CANPumptype.Doublepump)
                DoppelpumpenNummer = "445";
            else
                DoppelpumpenNummer = "67";

            row = anzeigen.NewRow();
            row.ItemArray = new object[] {null, 25, 1, 9730, 1, 1, 0, 0, 1, 3, 3, 3, "Equipment-Nummer", DoppelpumpenNummer, 1, 54, j, -1, 0, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            // The second equipment row always gets "446" at index 13. It has 2 at index 4 against
            // 1 on the first row, and 1 at index 18 against 0. It is added for single pumps as
            // well.
            row.ItemArray = new object[] { null, 25, 1, 9730, 2, 1, 0, 0, 1, 3, 3, 3, "Equipment-Nummer", "446", 1, 54, j, -1, 1, 1, 0, 0, 0, "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            //**********************************************************
            //Nur bei EP Pumpen
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                // Section headings such as this one put 65535 at indexes 3 and 5 and 2 and 4 at
                // indexes 14 and 15. Status, Modus, Statistik, both error histories, Daten vor dem
                // Fehler and Fehlerzähler further down follow the same pattern, so a new heading
                // can copy it.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter", "204" , 2, 4, j, -1, 0, 1,
            5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // Indexes 12 and 13 both take this number. "86" replaces "85" under Steller, the
                // same control mode that swaps H ist for N ist below.
                DoppelpumpenNummer = "85";
                int DoppelpumpenNachkomma = 4;
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    DoppelpumpenNummer = "86";
                    DoppelpumpenNachkomma = 4;
                }

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, DoppelpumpenNummer, DoppelpumpenNummer, 4, DoppelpumpenNachkomma, j, -1, 0, 1,
            5000, 0, 0, 0, 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // Exactly one of the two branches below runs, so the single-pump block is 9 rows
                // in either control mode: title, set value, H ist or N ist, Q, P1, I Phase, U
                // Phase, W and T Medium. With RowIndex 40 that block spans 42 to 50, and the
                // Status heading lands on 51.
                if (CANRegelart != PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] {null, 25, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, j, -1, 0, 1, 5000,
                0, 0, "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }
                else
                {
                    // Apart from index 3, the N ist row differs from the H ist row at four
                    // positions. Index 4 is 1 instead of 0, index 8 is 1 instead of 0.1, index 15
                    // is 5 instead of 1, and index 20 is 3000 instead of 5000.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, j, -1, 0, 1, 3000, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }

                // Q appears only in the single-pump block and in the double pump's total section;
                // the master and slave sections have no Q row.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, j, -1, 0, 1, 10, 0, 0,
            "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                // Single pumps and the double pump's total use 8336, 8337 and 8467 at index 3 for
                // P1, I Phase and W, with 0 at index 4. The master and slave sections use 8339,
                // 8340 and 8468, with 1 or 2 at index 4.
                row.ItemArray = new object[] { null, 25, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, j, -1, 0, 1, 100000,
                0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null, 25, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, j, -1, 0, 1,
            2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                // U Phase keeps 8338 and 1 at indexes 3 and 4 here, in the master section and in
                // the total; only the slave row changes index 4 to 2.
                row.ItemArray = new object[] { null, 25, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, j, -1, 0, 1, 230,
            0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, j, -1, 0, 1, 20, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // T Medium is added only here and at the end of the double pump's total section;
                // neither the master nor the slave section has one.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8352, 0, 65535, 0, 273, 0.1, 2, 2, 2, "T Medium", "91", 3, 16, j, -1, 0, 1, 2900, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }
            else if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                //************************ Masterpumpe ******************
                row = anzeigen.NewRow();
                // Master, slave and total each get their own title row. The master and the slave
                // add 7 rows each. The total adds 7, plus H soll and H ist outside Steller. The
                // block therefore adds 21 rows under Steller and 23 otherwise.
                row.ItemArray = new object[] {null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter Master", "205" , 2, 4, j, -1, 0, 1,
            5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                DoppelpumpenNummer = "85";
                int DoppelpumpenNachkomma = 4;
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    DoppelpumpenNachkomma = 4;
                    DoppelpumpenNummer = "86";
                }

                row = anzeigen.NewRow();
                // Here DoppelpumpenNachkomma goes to index 14 and index 15 is 0. The single-pump
                // row instead puts 4 at index 14 and the variable at index 15. This master row
                // also sets index 18 to 1.
                row.ItemArray = new object[] { null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, DoppelpumpenNummer, DoppelpumpenNummer, DoppelpumpenNachkomma, 0, j, -1, 1, 1,
            5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // The two ifs below test opposite conditions on the same CANRegelart, so exactly
                // one of H ist or N ist is added for the master.
                if (CANRegelart != PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    // The master N ist row keeps 1 at index 4 like the single-pump one, but sets
                    // index 18 to 1. The slave version further down switches index 4 to 2 and its
                    // label to N ist (Slave).
                    row.ItemArray = new object[] { null, 25, 1, 8323, 1, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, j, -1, 1, 1, 3000, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }

                // The master's last four rows are P1, I Phase, U Phase and W, each tagged (Master)
                // in its label. The slave section repeats them tagged (Slave).
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8339, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Master)", "92", 5, 12, j, -1, 1, 1, 100000,
                0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8340, 1, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Master)", "93", 5, 13, j, -1, 1, 1,
            2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Master)", "94", 3, 14, j, -1, 0, 1, 230,
            0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8468, 1, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Master)", "95", 5, 15, j, -1, 1, 1, 20, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
                //**************************Slavepumpe ******************************
                row = anzeigen.NewRow();
                // Slave rows carry 2 at index 4 where the master rows carry 1, with the same index
                // 3 numbers. The exceptions are the set value and H ist rows, which keep 0 in both
                // sections.
                row.ItemArray = new object[] {null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter Slave", "206" , 2, 4, j, -1, 0, 1,
            5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // Both variables are set again to the same values the master section chose, so the
                // slave set-value row gets "85" or "86" by the same rule.
                DoppelpumpenNummer = "85";
                DoppelpumpenNachkomma = 4;
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    DoppelpumpenNachkomma = 4;
                    DoppelpumpenNummer = "86";
                }

                row = anzeigen.NewRow();
                // Unlike the master set-value row above, this one leaves index 18 at 0.
                row.ItemArray = new object[] { null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, DoppelpumpenNummer, DoppelpumpenNummer, DoppelpumpenNachkomma, 0, j, -1, 0, 1,
            5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                if (CANRegelart != PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }
                if (CANRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 8323, 2, 65535, 0, 0, 1, 2, 2, 2, "N ist (Slave)", "88", 3, 5, j, -1, 1, 1, 3000, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8339, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1 (Slave)", "97", 5, 12, j, -1, 1, 1, 100000,
                0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8340, 2, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase (Slave)", "98", 5, 13, j, -1, 1, 1,
            2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8338, 2, 65535, 0, 0, 1, 2, 2, 2, "U Phase (Slave)", "99", 3, 14, j, -1, 1, 1, 230,
            0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8468, 2, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W (Slave)", "100", 5, 15, j, -1, 1, 1, 20, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                //***************** P/Q-Daten *********
                row = anzeigen.NewRow();
                // The total section repeats the single-pump rows, except that H soll and H ist are
                // only added outside Steller and N ist is never added.
                row.ItemArray = new object[] {null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Betriebsparameter Gesamt", "207" , 2, 4, j, -1, 0, 1,
            5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // H soll here uses the fixed number "85" rather than the DoppelpumpenNummer choice
                // of the master and slave set-value rows. That choice would give "86" only under
                // Steller, and this row is not added then.
                if (CANRegelart != PumpEnums.CANRegelarten.Steller)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H soll", "85", 4, 4, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;

                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 8331, 0, 65535, 0, 0, 0.1, 2, 2, 2, "H ist", "87", 3, 1, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }

                // From Q to T Medium, the total's rows repeat the single-pump rows value for
                // value, index 3 and 4 included.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8328, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "516", 3, 10, j, -1, 0, 1, 10, 0, 0,
            "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8336, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, j, -1, 0, 1, 100000,
                0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null, 25, 1, 8337, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "I Phase", "89", 5, 13, j, -1, 0, 1,
            2000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8338, 1, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, j, -1, 0, 1, 230,
            0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8467, 0, uint.MaxValue, 0, 0, 0.1, 2, 2, 2, "W", "", 5, 15, j, -1, 0, 1, 20, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8352, 0, 65535, 0, 273, 0.1, 2, 2, 2, "T Medium", "91", 3, 16, j, -1, 0, 1, 2900, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }


            //**********************************************************
            //Alle Daten
            row = anzeigen.NewRow();
            // From the Status heading on, rows are added for every pump type. This includes a type
            // that is neither SinglePumpe nor Doublepump, which gets no operating-value rows above
            // at all.
            row.ItemArray = new object[] {null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Status", "16" , 2, 4, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            // Pumpe takes 1 at index 17 on 8274. The Fehlertyp row for revisions below 1.010
            // reuses 8274 with -1.
            row.ItemArray = new object[] { null, 25, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe", "4", 2, 40, j, 1, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            // Betriebsart is the first row with 8272 at index 3. Within one call, every such row
            // gets a different index 17, from 0 to 6. This holds because the three module branches
            // that add the 2 and 3 rows test different InterfaceModule values.
            row.ItemArray = new object[] { null, 25, 1, 8272, 0, 1, 0, 1, 1, 2, 2, 2, "Betriebsart", "103", 2, 42, j, 6, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8795, 0, 1, 0, 0, 1, 2, 2, 2, "Schlüssel", "72", 2, 44, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            //*********************************************************
            string DoppelpumpenNummer2 = "";
            // This test is on SinglePumpe, while the later choices for Betriebsstunden and the
            // statistics rows test Doublepump. So a type that is neither gets "105" here but "315"
            // further down.
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                DoppelpumpenNummer2 = "104";
            }
            else
            {
                DoppelpumpenNummer2 = "105";
            }

            row = anzeigen.NewRow();
            // Betriebsbereit and Betriebsbereit (Slave), then Master and Slave, are added for
            // every pump type. Each pair shares index 3 and is split by index 17, with 0 and 1.
            row.ItemArray = new object[] { null, 25, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit", DoppelpumpenNummer2, 2, 43, j, 0, 0, 0, 3, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            // The slave row sets index 18 to 1, while the plain Betriebsbereit row above leaves it
            // at 0.
            row.ItemArray = new object[] { null, 25, 1, 8280, 0, 255, 0, 0, 1, 2, 2, 2, "Betriebsbereit (Slave)", "106", 2, 43, j, 1, 1, 0, 3, 0, 0,
                    "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Master", "110", 2, 48, j, 0, 1, 0, 255, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8995, 0, 1, 0, 0, 1, 2, 2, 2, "Slave", "111", 2, 48, j, 1, 1, 0, 255, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8310, 0, 6, 0, 0, 1, 2, 2, 2, "IF-Modul", "102", 2, 49, j, -1, 0, 0, 2, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // An analog interface module adds two rows on 8266, split by index 17 values 1 and 3;
            // other module types add neither.
            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8266, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Aus", "108", 2, 44, j, 1, 0, 0, 1, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8266, 0, 255, 0, 0, 1, 2, 2, 2, "Extern Min", "109", 2, 44, j, 3, 0, 0, 1, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // The variable is reused for the error row: "23" for a single pump and "112" for any
            // other type. "23" is also the number each error-history row below carries.
            DoppelpumpenNummer2 = "";
            if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                DoppelpumpenNummer2 = "23";
            }
            else
            {
                DoppelpumpenNummer2 = "112";
            }
            row = anzeigen.NewRow();
            // Index 4 is 1 here and 2 on the slave error row that follows; both use 8386.
            row.ItemArray = new object[] { null, 25, 1, 8386, 1, 255, 0, 0, 1, 2, 2, 2, "Fehler (EP/Master)", DoppelpumpenNummer2, 2, 45, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // Any type other than SinglePumpe gets the slave error row, so this test splits the
            // types the same way as the number choice above.
            if (CANPumptype != PumpEnums.CANPumptype.SinglePumpe)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8386, 2, 255, 0, 0, 1, 2, 2, 2, "Fehler Slave", "113", 2, 45, j, -1, 1, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }
            // Revisions below 1.010 get one Fehlertyp row on 8274 with 51 at index 15. Revisions
            // of 1.010 and above get two rows on 8388 with 65 at index 15: a master row with 1 at
            // index 4 and a slave row with 2. For example, revision 1.0 adds one row and 1.02 adds
            // two, so every later index shifts by one between the two cases.
            if (corePump.PumpRevisionNumber < 1.010f)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8274, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", "114", 2, 51, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }
            else
            {
                // The newer error-type row takes "114" unless the type is Doublepump, in which
                // case it takes "340".
                string DoppelPumpenNummer114 = "114";
                if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
                {
                    DoppelPumpenNummer114 = "340";
                }

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8388, 1, 255, 0, 0, 1, 2, 2, 2, "Fehlertyp", DoppelPumpenNummer114, 2, 65, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // The slave error-type row is added for single pumps too whenever the revision is
                // 1.010 or higher, and it sets index 18 to 1.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8388, 2, 255, 0, 0, 1, 2, 2, 2, "Errortype Slave", "341", 2, 65, j, -1, 1, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Untere Regelgrenze", "115", 2, 43, j, 0, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Obere Regelgrenze", "116", 2, 43, j, 1, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // Analog adds the 2 and 3 rows of the 8272 set here. CAN and PLR add identical rows in
            // their own branches further down, so for those module types the rows sit later in the
            // table.
            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, j, 2, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, j, 3, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // Q ermittelbar and H ermittelbar share 55 at index 15 and take 4 and 5 at index 17,
            // closing the 8272 set.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Q ermittelbar", "119", 2, 55, j, 4, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "H ermittelbar", "120", 2, 55, j, 5, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8292, 0, 1, 0, 0, 1, 2, 2, 2, "Drehrichtung", "121", 2, 52, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8797, 0, 1, 0, 0, 1, 2, 2, 2, "Displayorientierung", "122", 2, 53, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // Analog-only rows are interleaved at fixed points in the mode section. With an analog
            // module, 0-10V, SBM, Pumpenklemmen and Externe Sollwertvorgabe add 4 rows, shifting
            // every later index by 4.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Modus", "18", 2, 4, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8302, 0, 6, 0, 1, 1, 2, 2, 2, "Pumpenart", "123", 2, 46, j, -1, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8257, 0, 255, 0, 0, 1, 2, 2, 2, "Regelung", "53", 2, 47, j, -1, 0, 0, 6, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8757, 0, 1, 0, 0, 1, 2, 2, 2, "0-10V", "", 2, 44, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8745, 0, 1, 0, 1, 1, 2, 2, 2, "Auto Nacht", "73", 2, 48, j, -1, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // Doppelpumpenbetrieb, like Pumpentauschintervall below, is added for every pump type,
            // and both set index 18 to 1.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8981, 0, 1, 0, 0, 1, 2, 2, 2, "Doppelpumpenbetrieb", "81", 2, 60, j, -1, 1, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // SSM and the analog-only SBM share 8304 and take 0 and 1 at index 17.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SSM", "", 2, 44, j, 0, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8304, 0, 255, 0, 0, 1, 2, 2, 2, "SBM", "", 2, 44, j, 1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // Lokalbetrieb is the first row on 8278. Across the analog, CAN and PLR branches and
            // Intern geregelt, these rows use index 17 values 0 to 7, each value once. Only the
            // rows for the current module type are added.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Lokalbetrieb", "125", 2, 44, j, 4, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8994, 0, 1, 0, 0, 1, 2, 2, 2, "Pumpentauschintervall", "126", 2, 7, j, -1, 1, 1, 24, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8785, 0, 127, 1, 0, 1, 2, 2, 2, "Pumpenkickintervall", "127", 1, 7, j, -1, 0, 1, 24, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpenklemmen", "130", 2, 44, j, 5, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Externe Sollwertvorgabe", "136", 2, 44, j, 6, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // Under a CAN module this block and the two after it add 15 rows: 9 here, 4 Value rows
            // and 2 pump rows.
            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                // A positive corePump.PumpActivateIfModuleAddress selects the IF-Modul Adresse row
                // on 9240. Zero or a negative value selects the CAN-Adresse row on 9216, so
                // exactly one address row is added.
                if (corePump.PumpActivateIfModuleAddress > 0)
                {
                    // The revision is compared for exact equality with 1.0f. Revision 1.0 gives 1
                    // at index 14, and any other revision, 1.01 for instance, gives 4; the two
                    // rows are otherwise the same.
                    if (corePump.PumpRevisionNumber == 1.0f)
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] { null, 25, 1, 9240, 1, 0x40, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 1, 70, j, -1, 0, 1, 1, 0, 0,
                        "", 0, 1 };
                        anzeigen.Rows.Add(row);
                        j++;
                    }
                    else
                    {
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] { null, 25, 1, 9240, 1, 0x40, 0, 1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 4, 70, j, -1, 0, 1, 1, 0, 0,
                        "", 0, 1 };
                        anzeigen.Rows.Add(row);
                        j++;
                    }
                }
                else
                {
                    // The CAN-Adresse row keeps 0 at index 4, where both IF-Modul Adresse rows
                    // have 1.
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 9216, 0, 0x40, 0, 1, 1, 2, 2, 2, "CAN-Adresse", "124", 2, 70, j, -1, 0, 1, 1, 0, 0,
                "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }

                // Busstatus and Module Auto Safety share 8276, with index 17 values 0 and 1. The
                // PLR branch adds Externes Sensor on 8276 with 3.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Busstatus", "107", 2, 44, j, 0, 0, 0, 1, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                // These two rows match the analog and PLR copies value for value. The branches
                // test different InterfaceModule values, so with an unchanged InterfaceModule one
                // call adds one copy at most.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, j, 2, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, j, 3, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Busklemmen", "133", 2, 44, j, 1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Sollwertvorgabe", "134", 2, 44, j, 2, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelungsartvorgabe", "135", 2, 44, j, 3, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 9219, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Autobetrieb", "131", 2, 8, j, -1, 0, 1, 5, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Module Auto Safety", "128", 2, 44, j, 1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                row = anzeigen.NewRow();
                // The four Value rows share 9243 at index 3. Index 4 runs from 1 to 4, and index
                // 13 runs from "368" to "371" in the same order.
                row.ItemArray = new object[] { null, 25, 1, 9243, 1, 255, 0, 0, 1, 2, 2, 2, "Value A", "368", 2, 54, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 9243, 2, 255, 0, 0, 1, 2, 2, 2, "Value C", "369", 2, 54, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 9243, 3, 255, 0, 0, 1, 2, 2, 2, "Value E", "370", 2, 54, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 9243, 4, 255, 0, 0, 1, 2, 2, 2, "Value F", "371", 2, 54, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

            }
            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                //*********************** Parameter fur CAN only ****************
                row = anzeigen.NewRow();
                // Pump function and Pump location put 7 at index 14 and 0 at index 15, a pair no
                // other row here uses.
                row.ItemArray = new object[] { null, 25, 1, 8588, 0, 255, 0, 0, 1, 2, 2, 2, "Pump function", "389", 7, 0, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8589, 0, 255, 0, 0, 1, 2, 2, 2, "Pump location", "390", 7, 0, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // A PLR module adds three kinds of rows: LON/PLR geregelt on 8278 with 0 at index 17,
            // Externes Sensor on 8276 with 3, and its own copies of the two 8272 rows.
            if (InterfaceModule == PumpEnums.InterfaceModule.PLR)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "LON/PLR geregelt", "132", 2, 44, j, 0, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8276, 0, 255, 0, 0, 1, 2, 2, 2, "Externes Sensor", "129", 2, 44, j, 3, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Sollwert außerhalb Grenzen", "117", 2, 43, j, 2, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8272, 0, 255, 0, 0, 1, 2, 2, 2, "Soll-Istabweichung", "118", 2, 43, j, 3, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // Intern geregelt closes the 8278 set with 7 at index 17 and is added for every
            // interface module, None included.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8278, 0, 255, 0, 0, 1, 2, 2, 2, "Intern geregelt", "137", 2, 44, j, 7, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // From here the statistics numbers are chosen by a Doublepump test: Doublepump picks
            // the first number and every other type the second. The same variable is reused for
            // each choice down to the error-history heading.
            string DoppelPumpenNummer4 = "";
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                DoppelPumpenNummer4 = "178";
            }
            else
            {
                DoppelPumpenNummer4 = "315";
            }

            // Betriebsstunden uses 0 at index 4. The master and slave operating-time rows on 8451
            // use 1 and 2 and set index 18 to 1. All three rows are added for every pump type.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8449, 0, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Betriebsstunden", DoppelPumpenNummer4, 5, 0, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8451, 1, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Betriebszeit Master", "179", 5, 0, j, -1, 1, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8451, 2, uint.MaxValue, 0, 0, 1, 2, 2, 2, "Betriebszeit Slave", "180", 5, 0, j, -1, 1, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Statistik", "21", 2, 4, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                DoppelPumpenNummer4 = "183";
            }
            else
            {
                DoppelPumpenNummer4 = "314";
            }

            // Statistics rows use 3 at indexes 9 to 11, like the equipment rows, where most other
            // rows use 2. Each master and slave pair shares index 3 and differs at index 4. Master
            // rows keep index 18 at 0, and slave rows set it to 1.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8464, 1, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Master)", DoppelPumpenNummer4, 3, 0, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8464, 2, 65535, 0, 0, 1, 3, 3, 3, "Netzein (Slave)", "184", 3, 0, j, -1, 1, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                DoppelPumpenNummer4 = "185";
            }
            else
            {
                DoppelPumpenNummer4 = "140";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8465, 1, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Master)", DoppelPumpenNummer4, 3, 0, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8465, 2, 65535, 0, 0, 1, 3, 3, 3, "Pumpenkick (Slave)", "186", 3, 0, j, -1, 1, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                DoppelPumpenNummer4 = "187";
            }
            else
            {
                DoppelPumpenNummer4 = "73";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8466, 1, 65535, 0, 0, 1, 3, 3, 3, "Autonacht (Master)", DoppelPumpenNummer4, 3, 0, j, -1, 0, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8466, 2, 65535, 0, 0, 1, 3, 3, 3, "Autonacht (Slave)", "188", 3, 0, j, -1, 1, 1, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                DoppelPumpenNummer4 = "439";
            }
            else
            {
                DoppelPumpenNummer4 = "24";
            }

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerhistorie", DoppelPumpenNummer4, 2, 4, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // Each pass adds one error row, Fehler 1 to Fehler 16, with index 4 set to i + 1. When
            // InfraRedServiceRight is set, it also adds an operating-hours row for the same entry.
            // Example: with the heading at 100, Fehler 1 is 101. With the right, its hours row is
            // 102, Fehler 2 is 103 and the last hours row is 132. Without it, Fehler 16 is 116.
            for (int i = 0; i < 16; i++)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8416, i + 1, 255, 0, 0, 1, 2, 2, 2, "Fehler " + (i + 1).ToString(), "23", 2, 45, j, -1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                if (InfraRedServiceRight)
                {
                    row = anzeigen.NewRow();
                    // The hours row differs from the error row in three places: index 3 is 8428
                    // against 8416, index 9 is 0 instead of 2, and index 13 is empty.
                    row.ItemArray = new object[] { null, 25, 1, 8428, i + 1, 255, 0, 0, 1, 0, 2, 2, "Betriebsstunden " + (i + 1).ToString(), "", 3, 52, j, -1, 0, 1, 0, 0, 0,
                    "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }
            }

            // The slave history is added for every pump type, not only Doublepump. Its heading,
            // its error rows and its hours rows all set index 18 to 1.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerhistorie Slave", "208", 2, 4, j, -1, 1, 1, 5000, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // Same layout as the master loop, on 8417 and 8429, so the slave section adds 17 rows
            // without InfraRedServiceRight and 33 with it.
            for (int i = 0; i < 16; i++)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8417, i + 1, 255, 0, 0, 1, 2, 2, 2, "Fehler " + (i + 1).ToString(), "23", 2, 45, j, -1, 1, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                if (InfraRedServiceRight)
                {
                    row = anzeigen.NewRow();
                    row.ItemArray = new object[] { null, 25, 1, 8429, i + 1, 255, 0, 0, 1, 0, 2, 2, "Fehler Betriebsstunden " + (i + 1).ToString(), "", 3, 52, j, -1, 1, 1, 0, 0, 0,
                    "", 0, 1 };
                    anzeigen.Rows.Add(row);
                    j++;
                }
            }

            // Most rows in this section carry a text at index 23, where the rows above leave that
            // position empty.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Daten vor dem Fehler", "25", 2, 4, j, -1, 0, 1, 5000, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // This test reads corePump.CANRegelart, not the class's own CANRegelart used in the
            // operating-value sections above.
            if (corePump.CANRegelart != PumpEnums.CANRegelarten.Steller)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8400, 0, 32767, 32768, 0, 0.01, 2, 2, 2, "H ist", "87", 4, 4, j, -1, 0, 1, 0, 0, 0,
                    "This Parameter contains the value of \"Hist - System Actual Capacity\" as it was when the Error occurred.", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            row = anzeigen.NewRow();
            // This Regelung row differs from the one in the mode section, which is on 8257. Here
            // index 3 is 8401, indexes 5 and 6 are 32767 and 32768, and index 15 is 75.
            row.ItemArray = new object[] { null, 25, 1, 8401, 0, 32767, 32768, 0, 1, 2, 2, 2, "Regelung", "53", 2, 75, j, -1, 0, 0, 0, 0, 0,
                "This Parameter contains the value of System Control Mode as it was when the Error occurred.", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8403, 0, 65535, 0, 0, 0.01, 2, 2, 2, "H min.", "", 3, 1, j, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of \"Estimated Pressure Range Min (System)\" as it was when the Error occurred.", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8404, 0, 65535, 0, 0, 0.01, 2, 2, 2, "H max.", "", 3, 1, j, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of \"Estimated Pressure Range Max (System)\" as it was when the Error occurred.", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8405, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Q", "", 3, 10, j, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of \"Estimated Flow Range (System)\" as it was when the Error occurred.", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            // N ist is added here whatever the control mode, unlike the operating-value sections,
            // where it appears only under Steller.
            row.ItemArray = new object[] { null, 25, 1, 8407, 0, 65535, 0, 0, 1, 2, 2, 2, "N ist", "88", 3, 5, j, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of one of the subindexes of Par 2083h - Speed (DP/MP) as it was when the Error occurred. The subindex is dependent on where the error occurred and can be found in Par 20DAh - Error Value Location.", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // wird auf der Geräteseite nicht ausgegeben
            if (corePump.PumpRevisionNumber != 1.0f)
            {
                // The number follows CANFehlerRegelart, not CANRegelart: "86" under Steller,
                // "85" otherwise.
                string ErrorParamnumber87or86 = "";
                if (corePump.CANFehlerRegelart == PumpEnums.CANRegelarten.Steller)
                {
                    ErrorParamnumber87or86 = "86";
                }
                else
                {
                    ErrorParamnumber87or86 = "85";
                }

                // With revision exactly 1.0, neither this H soll row nor the U Phase row below is
                // added. Any other revision, higher or lower, adds both.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8412, 0, 65535, 0, 0, 0.01, 2, 2, 2, "H soll", ErrorParamnumber87or86, 4, 4, j, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of one of the subindexes of Par 2083h - Speed (DP/MP) as it was when the Error occurred. The subindex is dependent on where the error occurred and can be found in Par 20DAh - Error Value Location.", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            row = anzeigen.NewRow();
            // P1 is added in every configuration, so it always follows N ist, or H soll when that
            // row is present.
            row.ItemArray = new object[] { null, 25, 1, 8408, 0, uint.MaxValue, 0, 0, 0.001, 2, 2, 2, "P1", "", 5, 12, j, -1, 0, 1, 0,
                0, 0, "This Parameter contains the value of one of the subindexes of Par 2093h - Power Rating (DP/MP) as it was when the Error occurred. The subindex is dependent on where the error occurred and can be found in Par 20DAh - Error Value Location.", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // wird auf der Geräteseite nicht ausgegeben
            if (corePump.PumpRevisionNumber != 1.0f)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null, 25, 1, 8413, 0, 65535, 0, 0, 1, 2, 2, 2, "U Phase", "90", 3, 14, j, -1, 0, 1, 230,
                    0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // Only the Stratos family gets the T med row, while every family except MVIE gets
            // Fehlerort. So a family that is neither gets Fehlerort alone.
            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8409, 0, 65535, 0, 0, 0.1, 2, 2, 2, "T med", "91", 3, 16, j, -1, 0, 1, 0, 0, 0,
                "This Parameter contains the value of Par 20A0h - Medium Temperature (System) as it was when the Error occurred.", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                row = anzeigen.NewRow();
                // Fehlerort is the one row in this section whose index 23 text is a short German
                // label rather than an English explanation.
                row.ItemArray = new object[] { null, 25, 1, 8410, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerort", "192", 2, 61, j, -1, 0, 0, 0, 0, 0, "Fehlerhafte Pumpe", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // Pumpe Ein/Aus through Extern On share 8258 and count index 17 from 0 to 4. They are
            // added in every configuration.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpe Ein/Aus", "4", 2, 40, j, 0, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern off", "108", 2, 40, j, 1, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern max.", "194", 2, 40, j, 2, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern min.", "109", 2, 40, j, 3, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8258, 0, 255, 0, 0, 1, 2, 2, 2, "Extern On", "193", 2, 40, j, 4, 0, 0, 1, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // The 8411 rows mirror the 8278 set above with their own index 17 values. Lokalbetrieb
            // is 4, Pumpenklemmen 5, the PLR row 0, the three bus rows 1 to 3, and Intern geregelt
            // 6 rather than 7.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Lokalbetrieb", "125", 2, 44, j, 4, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // Pumpenklemmen here is added for any module type except None, whereas its 8278
            // counterpart above is analog-only. CAN and PLR pumps therefore get it only in this
            // section.
            if (InterfaceModule != PumpEnums.InterfaceModule.None)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Pumpenklemmen", "130", 2, 44, j, 5, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            if (InterfaceModule == PumpEnums.InterfaceModule.PLR)
            {
                row = anzeigen.NewRow();
                // The PLR row here uses 43 at index 15, where its 8278 version uses 44.
                row.ItemArray = new object[] { null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "LON/PLR controlled", "132", 2, 43, j, 0, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            if (InterfaceModule == PumpEnums.InterfaceModule.CAN)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus clamps", "133", 2, 44, j, 1, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Sollwertvorgabe", "134", 2, 44, j, 2, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;

                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Bus-Regelungsartvorgabe", "135", 2, 44, j, 3, 0, 0, 0, 0, 0,
                "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            // Intern geregelt closes the 8411 set and, like its 8278 counterpart, is added for
            // every module type.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null, 25, 1, 8411, 0, 255, 0, 0, 1, 2, 2, 2, "Intern geregelt", "137", 2, 43, j, 6, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // A double pump gets heading "209", with its label split by tab characters into
            // Fehlerzähler, Master and Slave. Every other type gets a plain heading with "28".
            // Either way exactly one heading row is added.
            if (CANPumptype == PumpEnums.CANPumptype.Doublepump)
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerzähler\tMaster\tSlave", "209", 2, 4, j, -1, 0, 1,
                5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }
            else
            {
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null, 25, 1, 65535, 0, 65535, 0, 0, 0.1, 2, 2, 2, "Fehlerzähler", "28", 2, 4, j, -1, 0, 1,
                5000, 0, 0, "", 0, 1 };
                anzeigen.Rows.Add(row);
                j++;
            }

            row = anzeigen.NewRow();
            // Only one Fehlerzähler value row follows the heading, for every pump type; it is on
            // 8441 with 6 at index 17.
            row.ItemArray = new object[] { null, 25, 1, 8441, 0, 255, 0, 0, 1, 2, 2, 2, "Fehlerzähler", "28", 2, 54, j, 6, 0, 0, 0, 0, 0,
                "", 0, 1 };
            anzeigen.Rows.Add(row);
            j++;

            // j now equals RowIndex plus every row appended, and the caller continues from this
            // value. Example: a call started at 40 that added 150 rows returns 190.
            return j;
        }
    }
}
