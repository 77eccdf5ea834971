using System;
using ServiceTool.Util;
namespace ServiceTool.Core
{
	partial class DataSets : IDisposable
	{
		/// <summary>
		/// Appends the statistics rows to the anzeigen table, starting at RowIndex, and returns the
		/// index of the next free row. The caller must continue from the returned value, because
		/// the number of rows added depends on pump type, pump family, ready state and control
		/// mode.
		/// </summary>
		private int AddStatistik2Anzeigen_TL(int RowIndex)
		{
			// Startrow is written into column 16 (data_row) of each row and then incremented, so
			// the data_row values stay consecutive however many optional rows are skipped.
			int Startrow = RowIndex;
			// StatLen is used as the connectionID (column 1) of the master-side rows. A single
			// pump gets 17, the same id as the shared rows; a double pump gets 18, a third id next
			// to the slave rows' fixed 19.
			int StatLen = 0;
			string REG_AD = "";
			// Only SinglePumpe selects 17. Every other CANPumptype value, including Doublepump,
			// falls to the else branch and gets 18.
			if (CANPumptype == PumpEnums.CANPumptype.SinglePumpe)
			{
				StatLen = 17;
			}
			else
			{
				StatLen = 18;
			}
			// Statistik: Histogramm (0x212F) - Register-ID 8495 
			row = anzeigen.NewRow();
			// Column order follows the anzeigen schema listed in the trailing comments: 26 values,
			// indices 0 to 25. An array of a different length or in a different order will not fit
			// the row's columns.
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			17,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8495,//3	reg_adr  integer DEFAULT NULL,	
        			1,//4	reg_part  integer DEFAULT NULL,	
        			32767,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			0.01,//8	data_prescale  real DEFAULT NULL,	
        			3,//9	commPrio	integer,		
        			3,//10	callPrio  integer,	
        			3,//11	Flag  integer  		
        			"Histogramm", //12 descr_short  text DEFAULT NULL,	
        			"177",//13	descr_long  text DEFAULT NULL,	
        		    3,//14	data_unit  integer DEFAULT 2,	
        			0,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			0,//18 select
                    0, //19 drawGraph
                    0, //20 ind_drawPower	
                    0, //21 data_graphptr	
                    0, //22 error
                    "", //23: Fehlermeldung
                    0, //24 save2DB  not used yet
                  	0};//25 idx 
			// The row is added before Startrow advances, so this entry keeps the RowIndex value
			// passed in.
			anzeigen.Rows.Add(row);
			Startrow++;
			// Statistik: Betriebsstunden (Gesamt) - Register-ID 8449 
			row = anzeigen.NewRow();
			// reg_part 0 here, while the master and slave entries below share one register address
			// and use parts 1 and 2.
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			17,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8449,//3	reg_adr  integer DEFAULT NULL,	
        			0,//4	reg_part  integer DEFAULT NULL,	
        			UInt32.MaxValue,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1,//8	data_prescale  real DEFAULT NULL,	
        			3,//9	commPrio	integer,		
        			3,//10	callPrio  integer,	
        			3,//11	Flag  integer  		
        			"Betriebsstunden (Gesamt)",//12 descr_short  text DEFAULT NULL,	
        			"178",//13	descr_long  text DEFAULT NULL,	
        			5,//14	data_unit  integer DEFAULT 2,	
        			7,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			0,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                   	0};//25 idx 
			// With a prescale of 1 the raw register value is shown unscaled. The histogram above
			// uses 0.01, so a raw 12345 appears as 123.45.
			anzeigen.Rows.Add(row);
			Startrow++;
			// The long-text id depends on the pump type: "179" for Doublepump, "315" otherwise.
			// REG_AD is reassigned before each master row that uses it, so each master row carries
			// its own id and never an earlier one.
			if (CANPumptype == PumpEnums.CANPumptype.Doublepump) REG_AD = "179"; else REG_AD = "315";
			// Statistik: Betriebsstunden (Master) 
			row = anzeigen.NewRow();
			// The master and slave operating-hours rows share register 8451. Part 1 is the master
			// and part 2 is the slave; the slave row below uses the fixed connectionID 19.
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			StatLen,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8451,//3	reg_adr  integer DEFAULT NULL,	
        			1,//4	reg_part  integer DEFAULT NULL,	
        			UInt32.MaxValue,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1,//8	data_prescale  real DEFAULT NULL,	
        			3,//9	commPrio	integer,		
        			3,//10	callPrio  integer,	
        			3,//11	Flag  integer  		
        			"Betriebsstunden (Master)",//12 descr_short  text DEFAULT NULL,	
        			REG_AD,//13	descr_long  text DEFAULT NULL,	
        			5,//14	data_unit  integer DEFAULT 2,	
        			7,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			1,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			// The slave row is added for single pumps as well, so the row count and the returned
			// index do not depend on CANPumptype.
			anzeigen.Rows.Add(row);
			Startrow++;
			// Statistik: Betriebsstunden (Slave) 
			row = anzeigen.NewRow();
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			19,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8451,//3	reg_adr  integer DEFAULT NULL,	
        			2,//4	reg_part  integer DEFAULT NULL,	
        			UInt32.MaxValue,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1,//8	data_prescale  real DEFAULT NULL,	
        			3,//9	commPrio	integer,		
        			3,//10	callPrio  integer,	
        			3,//11	Flag  integer  		
        			"Betriebsstunden (Slave)",//12 descr_short  text DEFAULT NULL,	
        			"180",//13	descr_long  text DEFAULT NULL,	
        			5,//14	data_unit  integer DEFAULT 2,	
        			7,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			1,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			anzeigen.Rows.Add(row);
			Startrow++;
			// Long-text id for the pump-starts master row: "377" for Doublepump, "376" otherwise.
			if (CANPumptype == PumpEnums.CANPumptype.Doublepump) REG_AD = "377"; else REG_AD = "376";
			//Statistik : Pumpenstarts (Master)
			row = anzeigen.NewRow();
			// Pump starts are given priority 2 in columns 9 to 11, while the operating-hours rows
			// use 3.
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			StatLen,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8472,//3	reg_adr  integer DEFAULT NULL,	
        			1,//4	reg_part  integer DEFAULT NULL,	
        			UInt32.MaxValue,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1,//8	data_prescale  real DEFAULT NULL,	
        			2,//9	commPrio	integer,		
        			2,//10	callPrio  integer,	
        			2,//11	Flag  integer  		
        			"Pumpenstarts",//12 descr_short  text DEFAULT NULL,	
        			REG_AD,//13	descr_long  text DEFAULT NULL,	
        			5,//14	data_unit  integer DEFAULT 2,	
        			54,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			0,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			// The master and slave pump-start rows share register 8472 and differ only in reg_part
			// and connectionID.
			anzeigen.Rows.Add(row);
			Startrow++;
			//Statistik : Pumpenstarts (Slave)
			row = anzeigen.NewRow();
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			19,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8472,//3	reg_adr  integer DEFAULT NULL,	
        			2,//4	reg_part  integer DEFAULT NULL,	
        			UInt32.MaxValue,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1,//8	data_prescale  real DEFAULT NULL,	
        			2,//9	commPrio	integer,		
        			2,//10	callPrio  integer,	
        			2,//11	Flag  integer  		
        			"Pumpenstarts Slave",//12 descr_short  text DEFAULT NULL,	
        			"378",//13	descr_long  text DEFAULT NULL,	
        			5,//14	data_unit  integer DEFAULT 2,	
        			54,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			1,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			anzeigen.Rows.Add(row);
			Startrow++;
			//Statistik : Additionsbetrieb 1 Pumpe
			row = anzeigen.NewRow();
			// The two addition-mode rows share register 8452, parts 1 and 2. Both use connectionID
			// 17 for every pump type, unlike the master/slave pairs.
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			17,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8452,//3	reg_adr  integer DEFAULT NULL,	
        			1,//4	reg_part  integer DEFAULT NULL,	
        			UInt32.MaxValue,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1,//8	data_prescale  real DEFAULT NULL,	
        			2,//9	commPrio	integer,		
        			2,//10	callPrio  integer,	
        			2,//11	Flag  integer  		
        			"Additionsberieb 1 Pumpe",//12 descr_short  text DEFAULT NULL,	
        			"181",//13	descr_long  text DEFAULT NULL,	
        			5,//14	data_unit  integer DEFAULT 2,	
        			7,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			1,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			anzeigen.Rows.Add(row);
			Startrow++;
			//Statistik : Additionsbetrieb 2 Pumpen
			row = anzeigen.NewRow();
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			17,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8452,//3	reg_adr  integer DEFAULT NULL,	
        			2,//4	reg_part  integer DEFAULT NULL,	
        			UInt32.MaxValue,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1,//8	data_prescale  real DEFAULT NULL,	
        			2,//9	commPrio	integer,		
        			2,//10	callPrio  integer,	
        			2,//11	Flag  integer  		
        			"Additionsbetrieb 2 Pumpen",//12 descr_short  text DEFAULT NULL,	
        			"182",//13	descr_long  text DEFAULT NULL,	
        			5,//14	data_unit  integer DEFAULT 2,	
        			7,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			1,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			anzeigen.Rows.Add(row);
			Startrow++;
			// Long-text id for the mains-on master row: "183" for Doublepump, "314" otherwise.
			if (CANPumptype == PumpEnums.CANPumptype.Doublepump) REG_AD = "183"; else REG_AD = "314";
			// Statistik: Netzein (Master) 
			row = anzeigen.NewRow();
			// Mains-on counts are capped at 0xFFFF in data_valmax, where the hour and start
			// counters above use UInt32.MaxValue.
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			StatLen,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8464,//3	reg_adr  integer DEFAULT NULL,	
        			1,//4	reg_part  integer DEFAULT NULL,	
        			0xFFFF,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1 ,//8	data_prescale  real DEFAULT NULL,	
        			3,//9	commPrio	integer,		
        			3,//10	callPrio  integer,	
        			3,//11	Flag  integer  		
        			"Netzein (Master)",//12 descr_short  text DEFAULT NULL,	
        			REG_AD, //13 descr_long  text DEFAULT NULL,	
        			3,//14	data_unit  integer DEFAULT 2,	
        			0,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			0,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			// The mains-on pair shares register 8464, with parts 1 and 2.
			anzeigen.Rows.Add(row);
			Startrow++;
			// Statistik: Netzein (Slave) 
			row = anzeigen.NewRow();
			row.ItemArray = new object[]{
        			null,//0 ds_ID  integer, auto_increment,	
        			19,//1	connectionID  integer DEFAULT NULL,	
        			1,//2	dev_no  integer DEFAULT NULL,	
        			8464,//3	reg_adr  integer DEFAULT NULL,	
        			2,//4	reg_part  integer DEFAULT NULL,	
        			0xFFFF,//5	data_valmax  integer DEFAULT NULL,	
        			0x00,//6	data_valmin  integer DEFAULT NULL,	
        			0x00,//7	data_value  integer DEFAULT NULL,	
        			1 ,//8	data_prescale  real DEFAULT NULL,	
        			3,//9	commPrio	integer,		
        			3,//10	callPrio  integer,	
        			3,//11	Flag  integer  		
        			"Netzein (Slave)",//12 descr_short  text DEFAULT NULL,	
        			"184", //13 descr_long  text DEFAULT NULL,	
        			3,//14	data_unit  integer DEFAULT 2,	
        			0,//15	data_typ  integer DEFAULT 0,	
        			Startrow,//16 data_row integer,
        			-1,//17 data_col integer,
        			1,//18 select
        			1,//19 drawGraph
                    0,//20 ind_drawPower	
                    0,//21 data_graphptr	
                    0,//22 error
                    "",//23: Fehlermeldung
                    0,//24 save2DB  not used yet
                  	0};//25 idx 
			anzeigen.Rows.Add(row);
			Startrow++;
			// The pump-kick rows are added only outside the MVIE family. For MVIE these two rows
			// are missing, and every later data_row is two lower.
			if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
			{
				// REG_AD is reassigned inside this branch. When the branch is skipped, REG_AD
				// still holds the mains-on id, but no later row reads it.
				if (CANPumptype == PumpEnums.CANPumptype.Doublepump) REG_AD = "185"; else REG_AD = "140";
				// Statistik: Pumpenkick (Master) 
				row = anzeigen.NewRow();
				// The pump-kick pair shares register 8465, parts 1 and 2, and follows the same
				// connectionID pattern as the other master/slave pairs.
				row.ItemArray = new object[]{
							null,//0 ds_ID  integer, auto_increment,	
							StatLen,//1	connectionID  integer DEFAULT NULL,	
							1,//2	dev_no  integer DEFAULT NULL,	
							8465,//3	reg_adr  integer DEFAULT NULL,	
							1,//4	reg_part  integer DEFAULT NULL,	
							0xFFFF,//5	data_valmax  integer DEFAULT NULL,	
							0x00,//6	data_valmin  integer DEFAULT NULL,	
							0x00,//7	data_value  integer DEFAULT NULL,	
							1 ,//8	data_prescale  real DEFAULT NULL,	
							3,//9	commPrio	integer,		
							3,//10	callPrio  integer,	
							3,//11	Flag  integer  		
							"Pumpenkick (Master)",//12 descr_short  text DEFAULT NULL,	
							REG_AD,//13	descr_long  text DEFAULT NULL,	
							3,//14	data_unit  integer DEFAULT 2,	
							0,//15	data_typ  integer DEFAULT 0,	
							Startrow,//16 data_row integer,
							-1,//17 data_col integer,
							0,//18 select
							1,//19 drawGraph
							0,//20 ind_drawPower	
							0,//21 data_graphptr	
							0,//22 error
							"",//23: Fehlermeldung
							0,//24 save2DB  not used yet
							0};//25 idx 
				anzeigen.Rows.Add(row);
				Startrow++;
				// Statistik: Pumpenkick (Slave) 
				row = anzeigen.NewRow();
				row.ItemArray = new object[]{
							null,//0 ds_ID  integer, auto_increment,	
							19,//1	connectionID  integer DEFAULT NULL,	
							1,//2	dev_no  integer DEFAULT NULL,	
							8465,//3	reg_adr  integer DEFAULT NULL,	
							2,//4	reg_part  integer DEFAULT NULL,	
							0xFFFF,//5	data_valmax  integer DEFAULT NULL,	
							0x00,//6	data_valmin  integer DEFAULT NULL,	
							0x00,//7	data_value  integer DEFAULT NULL,	
							1 ,//8	data_prescale  real DEFAULT NULL,	
							3,//9	commPrio	integer,		
							3,//10	callPrio  integer,	
							3,//11	Flag  integer  		
							"Pumpenkick (Slave)",//12 descr_short  text DEFAULT NULL,	
							"186",//13	descr_long  text DEFAULT NULL,	
							3,//14	data_unit  integer DEFAULT 2,	
							0,//15	data_typ  integer DEFAULT 0,	
							Startrow,//16 data_row integer,
							-1,//17 data_col integer,
							1,//18 select
							1,//19 drawGraph
							0,//20 ind_drawPower	
							0,//21 data_graphptr	
							0,//22 error
							"",//23: Fehlermeldung
							0,//24 save2DB  not used yet
							0};//25 idx 
				anzeigen.Rows.Add(row);
				Startrow++;
			}
			// The next-pump-kick row is added only when PumpReadyForOperation is exactly 0 and the
			// family is not MVIE. Any other ready value skips it, and no data_row is used.
			if (corePump.PumpReadyForOperation == 0 && corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
			{
				row = anzeigen.NewRow();
				// Register 8786 uses reg_part 0, so it is read as a single value rather than split
				// into master and slave parts.
				row.ItemArray = new object[]{
        					null,//0 ds_ID  integer, auto_increment,	
        					17,//1	connectionID  integer DEFAULT NULL,	
        					1,//2	dev_no  integer DEFAULT NULL,	
        					8786,//3	reg_adr  integer DEFAULT NULL,	
        					0,//4	reg_part  integer DEFAULT NULL,	
        					0xFFFF,//5	data_valmax  integer DEFAULT NULL,	
        					0x00,//6	data_valmin  integer DEFAULT NULL,	
        					0x00,//7	data_value  integer DEFAULT NULL,	
        					1 ,//8	data_prescale  real DEFAULT NULL,	
        					2,//9	commPrio	integer,		
        					2,//10	callPrio  integer,	
        					2,//11	Flag  integer  		
        					"Nächster Pumpenkick",//12 descr_short  text DEFAULT NULL,	
        					"379",//13	descr_long  text DEFAULT NULL,	
        					3,//14	data_unit  integer DEFAULT 2,	
        					19,//15	data_typ  integer DEFAULT 0,	
        					Startrow,//16 data_row integer,
        					-1,//17 data_col integer,
        					0,//18 select
        					1,//19 drawGraph
                            0,//20 ind_drawPower	
                            0,//21 data_graphptr	
                            0,//22 error
                            "",//23: Fehlermeldung
                            0,//24 save2DB  not used yet
                           	0};//25 idx 
				anzeigen.Rows.Add(row);
				Startrow++;
			}
			// Zero-flow detection is added only outside MVIE and only when the control mode is
			// DruckKonstant. For any other CANRegelart value the row is left out.
			if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE && corePump.CANRegelart == PumpEnums.CANRegelarten.DruckKonstant)
			{
				// Statistik: Zero flow detection
				row = anzeigen.NewRow();
				// The register is written in hex here, 0x2115, which is 8469 decimal; the other
				// entries give their register addresses in decimal.
				row.ItemArray = new object[]{
        					null,//0 ds_ID  integer, auto_increment,	
        					17,//1	connectionID  integer DEFAULT NULL,	
        					1,//2	dev_no  integer DEFAULT NULL,	
        					0x2115,//3	reg_adr  integer DEFAULT NULL,	
        					0,//4	reg_part  integer DEFAULT NULL,	
        					0xFFFF,//5	data_valmax  integer DEFAULT NULL,	
        					0x00,//6	data_valmin  integer DEFAULT NULL,	
        					0x00,//7	data_value  integer DEFAULT NULL,	
        					1 ,//8	data_prescale  real DEFAULT NULL,	
        					2,//9	commPrio	integer,		
        					2,//10	callPrio  integer,	
        					2,//11	Flag  integer  		
        					"Zero flow detection",//12 descr_short  text DEFAULT NULL,	
        					"383",//13	descr_long  text DEFAULT NULL,	
        					3,//14	data_unit  Einheitenadaption  integer DEFAULT 2,	
        					54,//15	data_typ  integer DEFAULT 0,	
        					Startrow,//16 data_row integer,
        					-1,//17 data_col integer,
        					0,//18 select
        					1,//19 drawGraph
                            0,//20 ind_drawPower	
                            0,//21 data_graphptr	
                            0,//22 error
                            "",//23: Fehlermeldung
                            0,//24 save2DB  not used yet
                           	0};//25 idx 
				anzeigen.Rows.Add(row);
				Startrow++;
			}
			// The next-pump-change row depends only on the family. It is also added for single
			// pumps.
			if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
			{
				row = anzeigen.NewRow();
				row.ItemArray = new object[]{
        				null,//0 ds_ID  integer, auto_increment,	
        				17,//1	connectionID  integer DEFAULT NULL,	
        				1,//2	dev_no  integer DEFAULT NULL,	
        				8993,//3	reg_adr  integer DEFAULT NULL,	
        				0,//4	reg_part  integer DEFAULT NULL,	
        				0xFFFF,//5	data_valmax  integer DEFAULT NULL,	
        				0x00,//6	data_valmin  integer DEFAULT NULL,	
        				0x00,//7	data_value  integer DEFAULT NULL,	
        				1 ,//8	data_prescale  real DEFAULT NULL,	
        				2,//9	commPrio	integer,		
        				2,//10	callPrio  integer,	
        				2,//11	Flag  integer  		
        				"Nächster Pumpentausch",//12 descr_short  text DEFAULT NULL,	
        				"382",//13	descr_long  text DEFAULT NULL,	
        				3,//14	data_unit  integer DEFAULT 2,	
        				7,//15	data_typ  integer DEFAULT 0,	
        				Startrow,//16 data_row integer,
        				-1,//17 data_col integer,
        				1,//18 select
        				1,//19 drawGraph
                        0,//20 ind_drawPower	
                        0,//21 data_graphptr	
                        0,//22 error
                        "",//23: Fehlermeldung
                        0,//24 save2DB  not used yet
                        0};//25 idx 
				anzeigen.Rows.Add(row);
				Startrow++;
			}
			// Returns RowIndex plus the number of rows added. That is 8 plus 0 to 5 optional rows,
			// so the result lies between RowIndex + 8 and RowIndex + 13.
			return Startrow;
		}
	}
} 
