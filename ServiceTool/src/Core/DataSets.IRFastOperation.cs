/*
 * Appends the pump's operating-parameter rows to the shared anzeigen table and decides which
 * optional rows to include from the interface module and the revision number.
 * FillBedienenDataTableIRFast reuses the shared row field for every entry: it fills a 26-value
 * ItemArray and adds the row to the table before building the next one. The conditional blocks
 * read both the class-level InterfaceModule and corePump's InterfaceModule, PumpRevisionNumber and
 * PumpActivateIfModuleAddress, so those values must describe the current pump before the call. The
 * caller passes the first free grid index and gets back the next free one, which lets later fills
 * of the same table continue the Gridindex sequence.
 */
using System;
using System.Windows.Forms;
using ServiceTool.Util;
using ServiceTool.Data;
using System.ComponentModel;
using System.Data.Sql;

#region ClassPump

namespace ServiceTool.Core
{
    partial class DataSets : IDisposable
    {
        /// <summary>
        /// Appends the operating-parameter rows to anzeigen and returns the next unused grid index.
        /// The rows are groups 10, 11 and 12, plus group 29 when a bus module is handled below.
        /// Each added row takes the current i as its Gridindex and then increments it. So indices
        /// run without gaps from RowIndex, in the order the rows are added, and a row skipped by a
        /// condition leaves no hole. The caller must pass the first free index and carry on from
        /// the returned value, or Gridindex values will collide with rows added elsewhere in
        /// anzeigen.
        /// </summary>
        private int FillBedienenDataTableIRFast(int RowIndex)
        {
            // Running Gridindex, advanced only by the i++ inside each row that is actually added.
            int i = RowIndex;

            // row is a shared field, and NewRow only creates a detached row with the table's
            // schema. Each row must be passed to Rows.Add before row is reassigned, because a row
            // never added does not appear in the table. Adding the same row instance twice throws.
            row = anzeigen.NewRow();
            // Every ItemArray holds 26 values, and each value's position decides its column, so
            // the order must match the column order of anzeigen. An inserted or dropped entry
            // shifts every later value into the wrong column. An array longer than the column
            // count, or a value the column type cannot store, makes the assignment throw.
            // DefaultValue here is Int16.MaxValue + 1 = 32768, computed as int so it does not
            // wrap, and it lies one above Maxvalue 32767. Scaled by Multiplier 0.01, Maxvalue
            // 32767 gives 327.67.
            row.ItemArray = new object[] { null,
                10,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info 
                (int)METERCODE.PumpSetPointTargetValue,//Metercode
                0.0,                                    //Minvalue
                Int16.MaxValue,                         //Maxvalue
                Int16.MaxValue+1,                       //DefaultValue
                0.0,                                    //Actual Value
                0.01,                                   //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Sollwert einstellen...",               //Bezeichnung
                "138",                                  //GridName
                4,                                      //Grid Has Combobox
                0,                                      //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels
                1,                                      //wert setzen
                3000,                                   //Datengridwidth
            0,
            0,
            "",
            0,
            0};

            // Rows.Add attaches the row together with the Gridindex that the post-increment
            // produced. Worked through: with RowIndex 5 the setpoint row takes Gridindex 5 and
            // leaves i at 6. This row and the next two are unconditional, so they always sit at
            // RowIndex, RowIndex + 1 and RowIndex + 2, whatever module or revision the pump
            // reports.
            anzeigen.Rows.Add(row);

            // Reassigning row only changes which object the field points to, so the setpoint row
            // already in anzeigen.Rows keeps its values. From here on Minvalue, Multiplier and
            // Actual Value are often int literals such as 0 and 1, where the setpoint row used the
            // doubles 0.0 and 0.01. Those columns must therefore accept both boxed ints and boxed
            // doubles for every assignment below to succeed.
            row = anzeigen.NewRow();
            // Control mode accepts the full byte range 0 to 255 with Multiplier 1, so raw and
            // shown values are equal.
            row.ItemArray = new object[] { null,
                10,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.PumpControlMode,         //Metercode
                0,                                      //Minvalue
                255,                                    //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Regelung",                             //Bezeichnung     
            "53",                                       //GridName
                2,                                      //Grid Hascombobox
                47,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                0,                                      //wert setzen
                6,                                      //Datengridwidth
            0,
            0,
            "",
            0,
            0};
            // Control mode is always the second row of this method and takes RowIndex + 1. Its
            // Datengridwidth of 6 and its MaxStringforTable of 47 appear in no other row below.
            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            // Operation mode is the only row in group 10 with Index 1. The setpoint and control
            // rows keep -1.
            row.ItemArray = new object[] {null,
              10,                                     //Gruppe Bedienen
              1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info    
              (int)METERCODE.PumpOperationMode,     //Metercode
              0,                                      //Minvalue
              255,                                    //Maxvalue
              0,                                      //DefaultValue
              0.0,                                    //Actual Value
              1,                                      //Multiplier
              3,                                      //NK
              3,                                      //NV
              3,                                      //Bytes
              "Pumpe",                                //Bezeichnung 
      "4",                                            //GridName
              2,                                      //Grid Hascombobox
              40,                    //MaxStringforTable Colwitdh: Name of Parameter multi with 6
              i++,                                      //Gridindex
              1,                                     //Index
              0,                                      //Channels or FDBus
              0,                                      //wert setzen
              1,                                      //Datengridwidth
              0,
              0,
              "",
              0,
              0 };

            // Operation mode is the last row with a fixed position, RowIndex + 2. After it, each
            // row's Gridindex depends on how many conditional rows came before it. Code that looks
            // up a row here must therefore not assume a constant offset from RowIndex.
            anzeigen.Rows.Add(row);

            // Added whenever corePump reports an interface module whose enum value is not zero.
            // Its Index is 4, where most rows carry -1.
            if ((int)corePump.InterfaceModule != 0)
            {
                // Like every conditional block in this method, this one advances i only through
                // the i++ inside its own ItemArray, so a failed test uses up no index. The test
                // compares the enum's underlying integer with 0. It is therefore decided by the
                // numeric value of corePump.InterfaceModule, not by which named member carries
                // that value.
                row = anzeigen.NewRow();
                // Lokalbetrieb is a 0-to-1 switch with default 0 and Multiplier 1, so the raw and
                // shown values are equal. Its Datengridwidth is 0, while the three unconditional
                // rows before it use 3000, 6 and 1.
                row.ItemArray = new object[] {null,
                10,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info     
                (int)METERCODE.PumpSeledted,          //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Lokalbetrieb",                         //Bezeichnung 
                "125",                                  //GridName
                2,                                      //Grid Hascombobox
                44,       //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                4,                                     //Index
                0,                                      //Channels or FDBus
                0,                                      //wert setzen
                0,                                      //Datengridwidth
                0,
                0,
                "",
                0,
                0};

                // Once this row is added, i is one higher than it would be without the interface
                // module, and every later Gridindex in the method moves up by one with it.
                anzeigen.Rows.Add(row);
            }
            // Auto Nacht uses Grid Hascombobox 2 and Datengridwidth 1, the same pair as the
            // operation mode row. Its MaxStringforTable of 48 matches the Master and Slave rows in
            // group 12.
            row = anzeigen.NewRow();
            // Auto night starts with Actual Value 1 while its DefaultValue is 0. Every other row
            // in groups 10 to 12 starts at 0.
            row.ItemArray = new object[] { null,
                10,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info     
                (int)METERCODE.OperationAutoModeNight,  //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue 
                1,                                      //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Auto Nacht",                           //Bezeichnung  
                "73",                                   //GridName
                2,                                      //Grid Hascombobox
                48,                    //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                0,        //wert setzen
                1,                                      //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Auto Nacht is the first row whose position depends on a condition. Without the
            // Lokalbetrieb row it takes RowIndex + 3, and with it RowIndex + 4. With RowIndex 5
            // that is 8 or 9.
            anzeigen.Rows.Add(row);

            // This test reads the class's own InterfaceModule, while the blocks at the
            // Lokalbetrieb row, the AIMode row and the Modbus/BACnet rows read
            // corePump.InterfaceModule. The two analog rows use raw metercodes 8757 (range 0 to 1)
            // and 8756 (range 0 to 2).
            if (InterfaceModule == ServiceTool.Util.PumpEnums.InterfaceModule.Analog)
            {
                // Both analog rows are in one block, so they are added together and advance i by
                // exactly 2. Their metercodes are integer literals rather than METERCODE members,
                // so searching the enum will not find these two rows.
                row = anzeigen.NewRow();
                // This row passes an empty string as GridName. Every other row in the method
                // passes a non-empty numeric string there, so code that reads GridName gets an
                // empty string only for this row.
                row.ItemArray = new object[] {null,
                  10,                                     //Gruppe Bedienen
                  1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info     
                  8757,                                   //Metercode
                  0,                                      //Minvalue
                  1,                                      //Maxvalue
                  0,                                      //DefaultValue
                  0.0,                                    //Actual Value
                  1,                                      //Multiplier
                  3,                                      //NK
                  3,                                      //NV
                  3,                                      //Bytes
                  "0-10V",                                //Bezeichnung   
                  "",                                     //GridName
                  2,                                      //Grid Hascombobox
                  44,                       //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                  i++,                                      //Gridindex
                  -1,                                     //Index
                  0,                                      //Channels or FDBus
                  0,        //wert setzen
                  0,                                      //Datengridwidth
                  0,
            0,
            "",
            0,
            0};

                // The 0-10V row uses Grid Hascombobox 2 and MaxStringforTable 44, the same pair as
                // the Lokalbetrieb and Schlüssel rows.
                anzeigen.Rows.Add(row);

                // Second analog row. Its range 0 to 2 is wider than the 0 to 1 of the row before
                // it.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    10,                                     //Gruppe Bedienen
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info     
                    8756,                                   //Metercode
                    0,                                      //Minvalue
                    2,                                      //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    3,                                      //NK
                    3,                                      //NV
                    3,                                      //Bytes
                    "0-10V Modus",                          //Bezeichnung  
                    "139",                                  //GridName
                    2,                                      //Grid Hascombobox
                  56,                               //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    0,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};

                // With the analog rows present, Schlüssel lands two places later. Worked through
                // with RowIndex 5 and no Lokalbetrieb row: Auto Nacht gets 8, 0-10V gets 9, 0-10V
                // Modus gets 10 and Schlüssel gets 11. Without the analog rows Schlüssel gets 9.
                anzeigen.Rows.Add(row);
            }

            row = anzeigen.NewRow();
            // Schlüssel is a plain 0-to-1 write switch: default 0, Actual Value 0.0, Multiplier 1,
            // wert setzen 0 and Datengridwidth 0. Its Grid Hascombobox is 2, like most of the
            // group 10 switches.
            row.ItemArray = new object[] { null,
                10,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info      
                (int)METERCODE.OperationControlLock,  //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Schlüssel",                            //Bezeichnung  
      "72",                                             //GridName
                2,                                      //Grid Hascombobox
                44,      //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                0,        //wert setzen
                0,                                      //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            // Pumpenkick passes 0 for Grid Hascombobox, and so do HV/AC Error Detection,
            // Displayorientierung, Displayeinheit and Werkseinstellungen. All five are 0-to-1
            // switches with default 0, so in this method that column value always comes with that
            // range.
            row.ItemArray = new object[] { null,
                10,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.PumpKick,              //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Pumpenkick",                           //Bezeichnung  
      "140",                                            //GridName
                0,                                      //Grid Hascombobox
                54,       //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                0,        //wert setzen
                0,                                      //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Pumpenkick is the last group 10 row. With no conditional rows taken it sits at
            // RowIndex + 5, and group 10 then holds six rows. The Lokalbetrieb row and the two
            // analog rows can raise that to nine.
            anzeigen.Rows.Add(row);
            row = anzeigen.NewRow();
            // The group value is 11 from this row on and 12 from the DP-Modus row on. The inline
            // label beside it stays "Gruppe Bedienen", so go by the number.
            row.ItemArray = new object[] {null,
              11,                          //Gruppe Bedienen
              1,                           //0-Read, 1-Write, 2-Calculate, 5-Info  
              (int)METERCODE.FaultResetEnable,      //Metercode
              0,                           //Minvalue
              1,                           //Maxvalue
              0,                           //DefaultValue
              0.0,                         //Actual Value
              1,                           //Multiplier
              3,                           //NK
              3,                           //NV
              3,                           //Bytes
              "HV/AC Error Detection",     //Bezeichnung  
      "75",                                //GridName
              0,                           //Grid Hascombobox
              57,                          //MaxStringforTable Colwitdh: Name of Parameter multi with 6
              i++,                         //Gridindex
              -1,                          //Index
              0,                           //Channels or FDBus
              0,                           //wert setzen
              0,                           //Datengridwidth
              0,
            0,
            "",
            0,
            0};

            // HV/AC Error Detection (FaultResetEnable) and Fehlerreset-Intervall (FaultResetDelay)
            // are both in group 11, but other group 11 rows sit between them. The order of the
            // adds, not the metercode, sets their grid positions. Without conditional rows these
            // are RowIndex + 6 and RowIndex + 9.
            anzeigen.Rows.Add(row);

            // This uses the same class-level InterfaceModule test as the two 0-10V rows. DPModeDI
            // accepts 0 to 4 and is shown with Grid Hascombobox 1.
            if (InterfaceModule == ServiceTool.Util.PumpEnums.InterfaceModule.Analog)
            {
                // Both analog tests read the class-level InterfaceModule. As long as that value
                // does not change during the call, the 0-10V pair and SBM Modus are added
                // together: three extra rows, two in group 10 and one in group 11.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] { null,
                    11,                                     //Gruppe Bedienen
                    1,                                       //0-Read, 1-Write, 2-Calculate, 5-Info  
                    (int)METERCODE.DPModeDI,                //Metercode
                    0,                                      //Minvalue
                    4,                                      //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    3,                                      //NK
                    3,                                      //NV
                    3,                                      //Bytes
                    "SBM Modus",                            //Bezeichnung  
        "142",                                              //GridName
                    1,                                      //Grid Hascombobox
                    63,                    //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    0,        //wert setzen
                    1,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};

                // When added, SBM Modus takes the index right after HV/AC Error Detection. It
                // pushes every later row up by one, including all group 12 and group 29 rows.
                anzeigen.Rows.Add(row);
            }

            // SSM Modus (DPModeSSM) is unconditional, unlike the SBM Modus row above. Its range of
            // 0 to 6 is the widest of the group 11 rows apart from the two interval rows, which
            // reach 127 and 300.
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null,
                11,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.DPModeSSM,             //Metercode
                0,                                      //Minvalue
                6,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "SSM Modus",                            //Bezeichnung  
      "143",                                            //GridName
                1,                                      //Grid Hascombobox
                58,           //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                0,        //wert setzen
                0,                                      //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // SSM Modus has Datengridwidth 0 and MaxStringforTable 58, while SBM Modus uses 1 and
            // 63. So the two rows are laid out differently even though both pass Grid Hascombobox
            // 1.
            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            // Pump kick interval is given as raw metercode 8785 with range 0 to 127 and default 1.
            // It sets wert setzen to 1 and Datengridwidth to 24, the same pair as the changeover
            // timer row.
            row.ItemArray = new object[] { null, 
                11,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                8785,                                   //Metercode
                0,                                      //Minvalue
                127,                                    //Maxvalue
                1,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Pumpenkickintervall",                  //Bezeichnung  
      "127",                                            //GridName
                1,                                      //Grid Hascombobox
                7,            //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                1,                                      //wert setzen
                24,                                     //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Pumpenkickintervall and Pumpentausch Zeit are the only rows in the method with
            // MaxStringforTable 7. They also share wert setzen 1 and Datengridwidth 24.
            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            // Fault reset interval accepts 0 to 300 with default 10. It is the only row here with
            // Grid Hascombobox 3, and it sets wert setzen to 1.
            row.ItemArray = new object[] { null,
                11,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int) METERCODE.FaultResetDelay,      //Metercode
                0,                                      //Minvalue
                300,                                    //Maxvalue
                10,                                     //DefaultValue
                0.0,                                    //Actual Value 
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Fehlerreset-Intervall",                //Bezeichnung  
      "77",                                             //GridName
              3,                                        //Grid Hascombobox
              8,                                        //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                1,                                      //wert setzen
                100,                                    //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Fehlerreset-Intervall uses Datengridwidth 100, a value no other row in this method
            // passes. Its DefaultValue of 10 lies inside its range of 0 to 300. It is one of the
            // few rows here whose default is not 0.
            anzeigen.Rows.Add(row);
            row = anzeigen.NewRow();
            // Displayorientierung, Displayeinheit and Werkseinstellungen are three switches with
            // the same layout: range 0 to 1, default 0, Grid Hascombobox 0, wert setzen 0 and
            // Datengridwidth 0. They differ only in metercode, label, GridName and
            // MaxStringforTable, which is 53, 59 and 54.
            row.ItemArray = new object[] {null,
              11,                                     //Gruppe Bedienen
              1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
              (int)METERCODE.DisplayOrientation,    //Metercode
              0,                                      //Minvalue
              1,                                      //Maxvalue
              0,                                      //DefaultValue
              0.0,                                    //Actual Value
              1,                                      //Multiplier
              3,                                      //NK
              3,                                      //NV
              3,                                      //Bytes
              "Displayorientierung",                  //Bezeichnung  
      "122",                                          //GridName
              0,                                      //Grid Hascombobox
              53,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
              i++,                                      //Gridindex
              -1,                                     //Index
              0,                                      //Channels or FDBus
              0,                                      //wert setzen
              0,                                      //Datengridwidth
              0,
            0,
            "",
            0,
            0};

            anzeigen.Rows.Add(row);
            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null,
                11,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.DisplayEinheit,        //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Displayeinheit",                       //Bezeichnung  
      "145",                                            //GridName
                0,                                      //Grid Hascombobox
                59,                    //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                0,        //wert setzen
                0,                                      //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Displayeinheit has the largest MaxStringforTable of the three rows with that layout.
            // All its other column values match Displayorientierung apart from metercode, label
            // and GridName.
            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            // Werkseinstellungen is entered the same way as the display switches, with range 0 to
            // 1 and wert setzen 0. Nothing in this method sets it apart from them.
            row.ItemArray = new object[] { null,
                11,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.ResetFactoryDefaults,  //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Werkseinstellungen",                   //Bezeichnung  
      "144",                                            //GridName
                0,                                      //Grid Hascombobox
                54,               //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                0,                                      //Channels or FDBus
                0,        //wert setzen
                0,                                      //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Werkseinstellungen ends group 11. Without conditional rows, group 11 spans RowIndex
            // + 6 to RowIndex + 12, which is seven rows. The SBM Modus row makes it eight and
            // shifts everything after it by one.
            anzeigen.Rows.Add(row);



            row = anzeigen.NewRow();
            // The dual-pump rows in group 12 set Channels or FDBus to 1. Every row in groups 10
            // and 11 sets it to 0.
            row.ItemArray = new object[] {null,
              12,                                     //Gruppe Bedienen
              1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
              (int)METERCODE.DpMode,                //Metercode
              0,                                      //Minvalue
              1,                                      //Maxvalue
              0,                                      //DefaultValue
              0.0,                                    //Actual Value
              1,                                      //Multiplier
              3,                                      //NK
              3,                                      //NV
              3,                                      //Bytes
              "DP-Modus",                             //Bezeichnung  
      "81",                                           //GridName
              2,                                      //Grid Hascombobox
              60,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
              i++,                                      //Gridindex
              -1,                                     //Index
              1,                                      //Channels or FDBus
              0,                                      //wert setzen
              0,                                      //Datengridwidth
              0,
            0,
            "",
            0,
            0};

            // DP-Modus is the first group 12 row and is unconditional. Group 12 therefore always
            // holds at least the five rows DP-Modus, Pumpentausch Zeit, Master, Slave and
            // Pumpentausch, and the two revision-dependent rows can raise that to seven.
            anzeigen.Rows.Add(row);

            // The revision must be strictly greater than 1.0, so revision 1.0 adds no row here.
            // Like the bus rows, this row uses 2 for NK, NV and Bytes, where most rows in groups
            // 10 to 12 use 3.
            if (corePump.PumpRevisionNumber > 1.0)
            {
                row = anzeigen.NewRow();
                // Its label is SSM, which is close to the SSM Modus label on the DPModeSSM row in
                // group 11. The two are different metercodes, each with range 0 to 6, so pick rows
                // by metercode rather than by label.
                row.ItemArray = new object[] { null,
                    12,                                     //Gruppe Bedienen
                    1,                                       //0-Read, 1-Write, 2-Calculate, 5-Info  
                    (int)METERCODE.SeasonShutDown,                //Metercode
                    0,                                      //Minvalue
                    6,                                      //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "SSM",                                  //Bezeichnung  
            "198",                                          //GridName
                    1,                                      //Grid Hascombobox
                    74,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    1,                                      //Channels or FDBus
                    0,                                      //wert setzen
                    0,                                       //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};

                // When the revision is above 1.0 this row follows DP-Modus directly. It takes the
                // index after DP-Modus and moves Pumpentausch Zeit, Master, Slave and Pumpentausch
                // up by one.
                anzeigen.Rows.Add(row);
            }

            // Both conditions must hold: corePump reports the analog module and its revision is at
            // least 1.01. A revision of 1.005 therefore gets the SeasonShutDown row above but not
            // this one, and revision 1.0 gets neither.
            if (corePump.InterfaceModule == ServiceTool.Util.PumpEnums.InterfaceModule.Analog && corePump.PumpRevisionNumber >= 1.01f)
            {
                // In the AIMode row the Grid Hascombobox and MaxStringforTable entries do not
                // carry the usual inline labels. By position they are 1 and 74, the same pair that
                // the SeasonShutDown row uses.
                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
              12,                                     //Gruppe Bedienen
              1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
              (int) METERCODE.AIMode,                 //Metercode
              0,                                      //Minvalue
              4,                                    //Maxvalue
              0,                                     //DefaultValue
              0.0,                                    //Actual Value 
              1, //Multiplier
              2,                                      //NK
              2,                                      //NV
              2,                                      //Bytes
              "SBM",                                  //Bezeichnung  
      "201",                                          //GridName
              1,
              74,//size of col
              i++,                                      //Gridindex
              -1,                                     //Index
              1,                                      //Channels or FDBus
              0,                                      //wert setzen
              1,                                      //Datengridwidth
            0,
            0,
            "",
            0,
            0};

                // Worked through with corePump reporting the analog module and revision 1.01: both
                // tests pass, SSM is added first and takes the index after DP-Modus, and SBM takes
                // the next one. Pumpentausch Zeit then follows two places later than it would with
                // neither row.
                anzeigen.Rows.Add(row);
            }

            // Pumpentausch Zeit is the first unconditional row after the revision-dependent rows,
            // so its Gridindex is DP-Modus's index plus one, two or three, depending on how many
            // of those rows were added.
            row = anzeigen.NewRow();
            // Changeover timer keeps range 0 to 1 but, like the kick interval row, sets wert
            // setzen 1 and Datengridwidth 24.
            row.ItemArray = new object[] { null,
                12,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.PumpChangeoverTimer,   //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Pumpentausch Zeit",                    //Bezeichnung  
      "126",                                            //GridName
                2,                                      //Grid Hascombobox
                7,                //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                1,                                      //Channels or FDBus
                1,                                      //wert setzen
                24,                                     //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Pumpentausch Zeit passes Grid Hascombobox 2, while Pumpenkickintervall passes 1. The
            // two rows differ there even though their wert setzen and Datengridwidth match.
            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            // Master and Slave both use METERCODE.PumpMaster. Only Index (0 here, 1 in the next
            // row), the label and GridName tell them apart, so a lookup by metercode alone matches
            // both rows. Both rows carry Datengridwidth 255.
            row.ItemArray = new object[] { null,
                12,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.PumpMaster,            //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Master",                               //Bezeichnung  
      "10",                                             //GridName
                2,                                      //Grid Hascombobox
                48,             //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                0,                                     //Index
                1,                                      //Channels or FDBus
                0,        //wert setzen
                255,                                    //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Master's Gridindex is always exactly one below Slave's, because the two adds are
            // consecutive and unconditional. Within one fill, the Gridindex therefore tells the
            // two PumpMaster rows apart as well as Index does.
            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            row.ItemArray = new object[] { null,
                12,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.PumpMaster,            //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Slave",                                //Bezeichnung  
      "11",                                             //GridName
                2,                                      //Grid Hascombobox
                48,            //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                1,                                     //Index
                1,                                      //Channels or FDBus
                0,        //wert setzen
                255,                                    //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Without conditional rows, Master and Slave take RowIndex + 15 and RowIndex + 16.
            // With RowIndex 5 that is 20 and 21.
            anzeigen.Rows.Add(row);

            row = anzeigen.NewRow();
            // Pumpentausch is the last unconditional row. Its Grid Hascombobox of 2 and
            // MaxStringforTable of 54 match several other switches, and it keeps Index -1, unlike
            // the Master and Slave rows just before it.
            row.ItemArray = new object[] { null,
                12,                                     //Gruppe Bedienen
                1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                (int)METERCODE.PumpChangeover,        //Metercode
                0,                                      //Minvalue
                1,                                      //Maxvalue
                0,                                      //DefaultValue
                0.0,                                    //Actual Value
                1,                                      //Multiplier
                3,                                      //NK
                3,                                      //NV
                3,                                      //Bytes
                "Pumpentausch",                         //Bezeichnung  
      "141",                                            //GridName
                2,                                      //Grid Hascombobox
                54,            //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                i++,                                      //Gridindex
                -1,                                     //Index
                1,                                      //Channels or FDBus
                0,        //wert setzen
                0,                                      //Datengridwidth
                0,
            0,
            "",
            0,
            0};

            // Pumpentausch closes group 12 and the unconditional part of the method. Every row
            // after it is in group 29 and is added only when a bus module is detected. Without
            // conditional rows, Pumpentausch takes RowIndex + 17.
            anzeigen.Rows.Add(row);

            #region if CAN
            // Three of the conditional blocks use the class-level InterfaceModule and the others
            // use corePump.InterfaceModule. This is one of the class-level ones. It adds group 29
            // rows after all group 12 rows, so their Gridindex values follow the last dual-pump
            // row.
            if (InterfaceModule == ServiceTool.Util.PumpEnums.InterfaceModule.CAN)
            {
                // The CAN block always adds exactly one address row. When
                // PumpActivateIfModuleAddress is positive it is IF_ModuleAddress with range 1 to
                // 64. Zero or a negative value selects raw metercode 9216 "CAN-Adresse" with range
                // 0 to 64.
                if (corePump.PumpActivateIfModuleAddress > 0)
                {
                    // This is an exact equality test, so only revision 1.0 itself gets Grid
                    // Hascombobox 1. Every other revision, including 1.01, takes the else branch
                    // with Grid Hascombobox 4. The two rows are otherwise identical.
                    if (corePump.PumpRevisionNumber == 1.0)
                    {
                        // Both IF_ModuleAddress branches start Actual Value at 1, the lowest value
                        // the range of 1 to 64 allows. Both also pass 1 for wert setzen and for
                        // Datengridwidth, like the other address rows in group 29.
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] {null,
                            29,                                     //Gruppe
                            1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info 
                            (int)METERCODE.IF_ModuleAddress,         //Metercode
                            1,                                      //Minvalue
                            64,                                     //Maxvalue
                            0,                                      //DefaultValue
                            1,                                      //Actual Value
                            1,                                      //Multiplier
                            2,                                      //NK
                            2,                                      //NV
                            2,                                      //Bytes
                            "IF-Modul Adresse",                     //Bezeichnung  
          "364",                                                    //GridName
                            1,                                      //Grid Hascombobox
                            70,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                            i++,                                      //Gridindex
                            -1,                                     //Index
                            0,                                      //Channels or FDBus
                            1,        //wert setzen
                            1,                                      //Datengridwidth
                            0,
                       0,
                       "",
                       0,
                       0};
                        // Only one of the two IF_ModuleAddress rows is built. Either branch
                        // advances i by one, and the address row always takes the first group 29
                        // index, right after Pumpentausch.
                        anzeigen.Rows.Add(row);
                    }
                    else
                    {
                        // This branch handles every revision except exactly 1.0 when the module
                        // address is positive. Revisions 1.01 and 0.9 both land here.
                        row = anzeigen.NewRow();
                        row.ItemArray = new object[] {null,
                            29,                                     //Gruppe
                            1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info 
                            (int)METERCODE.IF_ModuleAddress,         //Metercode
                            1,                                      //Minvalue
                            64,                                     //Maxvalue
                            0,                                      //DefaultValue
                            1,                                      //Actual Value
                            1,                                      //Multiplier
                            2,                                      //NK
                            2,                                      //NV
                            2,                                      //Bytes
                            "IF-Modul Adresse",                     //Bezeichnung           
          "364",                                                    //GridName
                            4,                                      //Grid Hascombobox
                            70,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                            i++,                                      //Gridindex
                            -1,                                     //Index
                            0,                                      //Channels or FDBus
                            1,        //wert setzen
                            1,                                      //Datengridwidth
                            0,
                       0,
                       "",
                       0,
                       0};
                        anzeigen.Rows.Add(row);
                    }
                }
                else
                {
                    row = anzeigen.NewRow();
                    // Minvalue is 0 here, while the IF_ModuleAddress rows start at 1. So the two
                    // address variants differ in range as well as metercode and GridName.
                    row.ItemArray = new object[] {null,
                        29,                                     //Gruppe
                        1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info 
                        9216,                                   //Metercode
                        0,                                      //Minvalue
                        64,                                     //Maxvalue
                        0,                                      //DefaultValue
                        1,                                      //Actual Value
                        1,                                      //Multiplier
                        2,                                      //NK
                        2,                                      //NV
                        2,                                      //Bytes
                        "CAN-Adresse",                          //Bezeichnung  
          "124",                                                //GridName
                        2,                                      //Grid Hascombobox
                        70,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                        i++,                                      //Gridindex
                        -1,                                     //Index
                        0,                                      //Channels or FDBus
                        1,        //wert setzen
                        1,                                      //Datengridwidth
                        0,
                   0,
                   "",
                   0,
                   0};
                    // When PumpActivateIfModuleAddress is 0 or below, this is the address row
                    // instead. Whichever of the three address rows is built, i has advanced by
                    // exactly one when Bus-Autobetrieb is reached.
                    anzeigen.Rows.Add(row);
                }
                row = anzeigen.NewRow();
                // Bus-Autobetrieb (9219) accepts 0 to 255 with 3 bytes. The four 9243 rows that
                // follow use 2.
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9219,                                   //Metercode
                    0,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    3,                                      //NK
                    3,                                      //NV
                    3,                                      //Bytes
                    "Bus-Autobetrieb",                      //Bezeichnung  
          "131",                                            //GridName
                    1,                                      //Grid Hascombobox
                    8,                                      //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    5,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                // Bus-Autobetrieb uses Datengridwidth 5 and MaxStringforTable 8, values that no
                // other group 29 row uses. It is also the only group 29 row with 3 for NK, NV and
                // Bytes.
                anzeigen.Rows.Add(row);
                row = anzeigen.NewRow();
                // The four rows Value A, C, E and F share metercode 9243 and differ in Minvalue (1
                // to 4), label and GridName (368 to 371). Index stays -1 in all of them, so these
                // three columns are what separate them. Keep the Minvalue sequence distinct when
                // adding or reordering rows.
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    1,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                   "Value A",       //Bezeichnung  
          "368",                                            //GridName
                    2,                                      //Grid Hascombobox
                    54,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                // The letters do not follow the Minvalue. Value A has 1, Value C has 2, Value E
                // has 3 and Value F has 4, so B and D are skipped in the labels but not in the
                // Minvalue sequence.
                anzeigen.Rows.Add(row);
                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    2,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Value C",        //Bezeichnung  
          "369",                                            //GridName
                    2,                                      //Grid Hascombobox
                    54,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                anzeigen.Rows.Add(row);
                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    3,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Value E",        //Bezeichnung  
          "370",                                            //GridName
                    2,                                      //Grid Hascombobox
                    54,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                anzeigen.Rows.Add(row);
                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    4,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Value F",       //Bezeichnung  
          "371",                                            //GridName
                    2,                                      //Grid Hascombobox
                    54,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                // After the four 9243 rows, i is six past the Pumpentausch index: the address row,
                // Bus-Autobetrieb, and Value A, C, E and F.
                anzeigen.Rows.Add(row);
                row = anzeigen.NewRow();
                // Pump function (8588) and pump location (8589) are the only rows in this method
                // with Grid Hascombobox 7. Here both have wert setzen 0 and MaxStringforTable 0.
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    8588,                                   //Metercode
                    0,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Pump function",       //Bezeichnung  
          "389",                                            //GridName
                    7,                                      //Grid Hascombobox
                    0,                                      //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    0,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                anzeigen.Rows.Add(row);
                row = anzeigen.NewRow();
                // Pump location differs from pump function only in metercode (8589 against 8588),
                // label and GridName (390 against 389). All its other values are the same.
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    8589,                                   //Metercode
                    0,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Pump location",       //Bezeichnung  
          "390",                                            //GridName
                    7,                                      //Grid Hascombobox
                    0,                                      //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    0,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                // The CAN block ends here after adding eight rows. Worked through with RowIndex 5
                // and no other conditional rows: the group 29 rows take 23 to 30, and the method
                // returns 31.
                anzeigen.Rows.Add(row);
            }
            #endregion
            #region if Modbus or BACnet
            // Modbus and BACnet share one set of rows and are not gated by revision or by
            // PumpActivateIfModuleAddress. The address row uses raw metercode 9240 with range 1 to
            // 64, but the same label and GridName 364 as the CAN address rows.
            if (corePump.InterfaceModule == ServiceTool.Util.PumpEnums.InterfaceModule.Modbus || corePump.InterfaceModule == ServiceTool.Util.PumpEnums.InterfaceModule.BACnet)
            {
                // This test reads corePump.InterfaceModule, while the CAN block tests the
                // class-level InterfaceModule. The two blocks are therefore not exclusive by
                // construction. When the class-level value is CAN and corePump reports Modbus or
                // BACnet, both run, and group 29 gets fifteen rows with one continuous run of
                // indices.
                row = anzeigen.NewRow();
                // The only Modbus/BACnet row with Grid Hascombobox 1. The value rows after it use
                // 2 and the pump function and location rows use 7.
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info 
                    9240,                                   //Metercode
                    1,                                      //Minvalue
                    64,                                     //Maxvalue
                    0,                                      //DefaultValue
                    1,                                      //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "IF-Modul Adresse",                     //Bezeichnung  
          "364",                                            //GridName
                   1,                                       //Grid Hascombobox
                    70,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    1,                                      //Datengridwidth
                    0,
                0,
                "",
                0,
                0};

                // Modbus and BACnet have no Bus-Autobetrieb row, so this block adds one row fewer
                // than the CAN block and Value A follows the address row directly.
                anzeigen.Rows.Add(row);
               row = anzeigen.NewRow();
                // These rows use the same metercode, Minvalue and GridName sequence as the CAN
                // copies, so the Minvalue 1 to 4 rule applies here too. They differ in
                // MaxStringforTable, which is 40 here and 54 in the CAN block.
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    1,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Value A",        //Bezeichnung  
          "368",                                            //GridName
                    2,                                      //Grid Hascombobox
                   40,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    0,
                    0,
                    0}; 
                anzeigen.Rows.Add(row);

                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    2,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Value C",        //Bezeichnung  
          "369",                                            //GridName
                    2,                                      //Grid Hascombobox
                    40,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    0,
                    0,
                    0};
                anzeigen.Rows.Add(row);

                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    3,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Value E",        //Bezeichnung  
          "370",                                            //GridName
                    2,                                      //Grid Hascombobox
                    40,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    0,
                    0,
                    0};
                anzeigen.Rows.Add(row);

                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    9243,                                   //Metercode
                    4,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Value F",        //Bezeichnung  
          "371",                                            //GridName
                    2,                                      //Grid Hascombobox
                    40,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    0,
                    0,
                    0};
                // Worked through with RowIndex 5 and no other conditional rows: this block's
                // address row takes 23, and Value A to Value F take 24 to 27.
                anzeigen.Rows.Add(row);

                row = anzeigen.NewRow();
                // Compared with the CAN copies of pump function (8588) and pump location (8589),
                // these rows set wert setzen to 1 and MaxStringforTable to 54. The CAN copies use
                // 0 for both.
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    8588,                                   //Metercode
                    0,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Pump function",       //Bezeichnung  
          "389",                                            //GridName
                    7,                                      //Grid Hascombobox
                    54,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                anzeigen.Rows.Add(row);

                row = anzeigen.NewRow();
                row.ItemArray = new object[] {null,
                    29,                                     //Gruppe
                    1,                                      //0-Read, 1-Write, 2-Calculate, 5-Info  
                    8589,                                   //Metercode
                    0,                                      //Minvalue
                    255,                                     //Maxvalue
                    0,                                      //DefaultValue
                    0.0,                                    //Actual Value
                    1,                                      //Multiplier
                    2,                                      //NK
                    2,                                      //NV
                    2,                                      //Bytes
                    "Pump location",       //Bezeichnung  
          "390",                                            //GridName
                    7,                                      //Grid Hascombobox
                    54,                                     //MaxStringforTable Colwitdh: Name of Parameter multi with 6
                    i++,                                      //Gridindex
                    -1,                                     //Index
                    0,                                      //Channels or FDBus
                    1,        //wert setzen
                    0,                                      //Datengridwidth
                    0,
                    0,
                    "",
                    0,
                    0};
                // After pump location, i is seven past the Pumpentausch index. With RowIndex 5 and
                // no other conditional rows, pump function gets 28, pump location 29, and the
                // method returns 30.
                anzeigen.Rows.Add(row);
            }
            #endregion
            // i now equals RowIndex plus the number of rows added. With none of the conditional
            // blocks taken, 18 rows are added, so RowIndex 5 returns 23. The CAN block adds 8 more
            // rows (one address row, Bus-Autobetrieb, four 9243 rows, pump function and pump
            // location) and the Modbus/BACnet block adds 7.
            return i;
        }
    }
}
#endregion
