/*
 * Builds the TL operation entries of the anzeigen table, one 26-item row per entry, in the order
 * the entries are listed. Which rows are added depends on the pump's family, control type
 * (CANRegelart), interface module and revision number. The method reuses the shared row field and
 * the anzeigen table from the rest of the partial DataSets class. It numbers the rows it adds with
 * consecutive group indices, starting at the index the caller passes in, and returns the next
 * unused index so the caller can keep numbering.
 */
using System;
using ServiceTool.Util;
namespace ServiceTool.Core
{
	internal partial class DataSets: IDisposable
	{
		/// <summary>
		/// Appends the operation rows to anzeigen and returns RowIndex plus the number of rows
		/// added. For example, take an MVIE pump with no interface module and CANRegelart None,
		/// called with RowIndex 5. It gets nine rows (Sollwert, Regelung, Pumpe, External Setpoint,
		/// Schlüssel, Reduced Max Speed, SBM Modus, PWM-Frequenz, Werkseinstellungen), so the
		/// method returns 14.
		/// </summary>
		private int AddBedienen2Anzeigen_TL(int RowIndex)
		{
			// Each row stores this counter at position 16 of its item array, and the counter is
			// incremented right after every Rows.Add. The indices therefore have no gaps,
			// whichever branches run.
			int newGroupIndex = RowIndex; //Starting value for Groupindex

			//Sollwert einstellen...
			row = anzeigen.NewRow();
			// The row comes from anzeigen.NewRow so it has the table's schema. Assigning ItemArray
			// sets every column by position, so each array here must keep the 26-value layout.
			// Adding or dropping an element shifts every later value into the wrong column.
			row.ItemArray = new object[]{null, 10, 1, 8264,0,32767,32768,0,0.01,3,3,3,"Sollwert einstellen...","138",4,0,newGroupIndex,-1,0,1,3000,0,0,"",0,0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;

			row = anzeigen.NewRow();
			row.ItemArray = new object[]{null, 10, 1, 8257,0,255,0,0,1,3,3,3,"Regelung","53",2,47,newGroupIndex,-1,0,0,6,0,0,"",0,0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;

			row = anzeigen.NewRow();
			row.ItemArray = new object[]{null, 10, 1, 8274,0,255,0,0,1,3,3,3,"Pumpe","4",2,40,newGroupIndex,1,0,0,1,0,0,"",0,0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;
		
			// Lokalbetrieb is added for any interface module except None, so CAN, Modbus and
			// BACnet pumps all get it.
			if (corePump.InterfaceModule != PumpEnums.InterfaceModule.None)
			{
				row = anzeigen.NewRow();		//Lokalbetrieb
				row.ItemArray = new object[]{null, 10, 1, 8278,0,1,0,0,1,3,3,3,"Lokalbetrieb", "125", 2, 44, newGroupIndex, 4,0,0,0,0,0,"", 0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			// Both pressure-signal rows sit inside this check, so a pump whose CANRegelart is None
			// gets neither of them.
			if(corePump.CANRegelart != PumpEnums.CANRegelarten.None)
			{
				row = anzeigen.NewRow();		//External Pressure Signal Type
				row.ItemArray = new object[]{null, 10, 1, 8759,0,1,0,0,1,2,2,2,"External Pressure Signal Type","344",2,66,newGroupIndex,-1,0,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
	
				// The sensor maximum row needs three things: a control type other than None, the
				// MVIE family, and a control type other than PID.
				if(corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE && corePump.CANRegelart != PumpEnums.CANRegelarten.PID)
				{
					row = anzeigen.NewRow();		//Extern Pressure Sensor Max Value
					row.ItemArray = new object[]{null, 10, 1, 8760, 0, 1, 0, 0, 1, 2, 2, 2, "Extern Pressure Sensor Max Value", "346", 2, 2, newGroupIndex,-1,0,1,0,0,0,"", 0, 0};
					anzeigen.Rows.Add(row);
					newGroupIndex++;
				}

			}
		
			// External Setpoint Signal Type is added for every pump, unlike the pressure signal
			// row above.
			row = anzeigen.NewRow();		//External Setpoint Signal Type
			row.ItemArray = new object[]{null, 10, 1, 8757,0,1,0,0,1,2,2,2,"External Setpoint Signal Type","342",2,66,newGroupIndex,-1,0,0,0,0,0,"",0,0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;

			// Pressure Correction is added only for the DpKonstant control type.
			if(corePump.CANRegelart == PumpEnums.CANRegelarten.DpKonstant)
			{
				row = anzeigen.NewRow();		//Pressure Correction
				row.ItemArray = new object[]{null, 10, 1, 8739,0,1,0,0,1,2,2,2,"Pressure Correction","359",2,40,newGroupIndex,-1,0,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}
		
			row = anzeigen.NewRow();		//Schlüssel
			row.ItemArray = new object[]{null, 10, 1, 8795,0,1,0,0,1,3,3,3,"Schlüssel","72",2,44,newGroupIndex,-1,0,0,0,0,0,"",0,0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;

			// Non-MVIE pumps get Pumpenkick, Pumpentausch and HV/AC Error Detection here. MVIE
			// pumps get Reduced Max Speed instead in the next block.
			if(corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
			{
				row = anzeigen.NewRow();		//Pumpenkick
				row.ItemArray = new object[]{null, 10, 1, 8784,0,1,0,0,1,3,3,3,"Pumpenkick","140",0,54,newGroupIndex,-1,0,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//Pumpentausch
				row.ItemArray = new object[]{null, 10, 1, 8992,0,1,0,0,1,3,3,3,"Pumpentausch","141",2,54,newGroupIndex,-1,1,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//HV/AC Error Detection
				row.ItemArray = new object[]{null, 11, 1, 8711,0,1,0,0,1,3,3,3,"HV/AC Error Detection","75",0,57,newGroupIndex,-1,0,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			if(corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
			{
				row = anzeigen.NewRow();		//Reduced Max Speed
				row.ItemArray = new object[]{null, 11, 1, 8737,0,1,0,0,1,2,2,2,"Reduced Max Speed","358",2,40,newGroupIndex,-1,0,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			row = anzeigen.NewRow();		//SBM Modus
			row.ItemArray = new object[]{null, 11, 1, 8754,0,4,0,0,1,3,3,3,"SBM Modus","142",1,63,newGroupIndex,-1,0,0,1,0,0,"",0,0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;

			// This is another non-MVIE-only block. It sits after SBM Modus, so the family check is
			// repeated rather than merged with the one above, to keep the row order.
			if(corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
			{
				row = anzeigen.NewRow();		//Interrupted Operation
				row.ItemArray = new object[]{null, 11, 1, 8716,0,65535,0,0,0.01,2,2,2,"Interrupted Operation","338",2,73,newGroupIndex,-1,1,0,50,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//Fehlerreset-Intervall
				row.ItemArray = new object[]{null, 11, 1, 8712,0,300,10,0,1,3,3,3,"Fehlerreset-Intervall","77",3,8,newGroupIndex,-1,0,1,100,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			// Only the PID control type gets the three controller rows Kp, Ti and Td.
			if(corePump.CANRegelart == PumpEnums.CANRegelarten.PID)
			{
				row = anzeigen.NewRow();		//PID ControlKp
				row.ItemArray = new object[]{null, 11, 1, 8721, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Kp", "361", 4, 54, newGroupIndex, -1, 0, 1, 0, 0, 0,"", 0, 0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//PID Control Ti
				row.ItemArray = new object[]{null, 11, 1, 8722, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Ti", "362", 3, 8, newGroupIndex, -1, 0, 1, 0, 0, 0,"", 0, 0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//PID Control Td
				row.ItemArray = new object[]{null, 11, 1, 8723, 0, 65535, 0, 0, 0.01, 2, 2, 2, "PID Control Td", "363", 3, 8, newGroupIndex, -1, 0, 1, 0, 0, 0,"", 0, 0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			row = anzeigen.NewRow();		//PWM Frequenz
			row.ItemArray = new object[]{null, 11, 1, 8743, 0, 255, 0, 0, 1, 2, 2, 2, "PWM-Frequenz", "456", 2, 81, newGroupIndex, -1, 0, 0, 1, 0, 0,"", 0, 0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;

			if(corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE) 
			{
				row = anzeigen.NewRow();		//Displayorientierung
				row.ItemArray = new object[]{null, 11, 1, 8797,0,1,0,0,1,3,3,3,"Displayorientierung","122",0,53,newGroupIndex,-1,0,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//DP-Modus
				row.ItemArray = new object[]{null, 12, 1, 8981,0,1,0,0,1,3,3,3,"DP-Modus","81",2,60,newGroupIndex,-1,1,0,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				// SBM and SSM are added only when the revision is strictly greater than 1. They go
				// between DP-Modus and Pumpentauschintervall, so later non-MVIE rows get higher
				// indices on newer revisions.
				if (corePump.PumpRevisionNumber > 1f)
				{
					row = anzeigen.NewRow();	//SBM
					row.ItemArray = new object[]{null, 12, 1, 9010, 0, 4, 0, 0, 1, 2, 2, 2, "SBM", "201", 1, 74, newGroupIndex, -1, 1, 0, 1, 0, 0, "", 0, 0};
					anzeigen.Rows.Add(row);
					newGroupIndex++;

					row = anzeigen.NewRow();		//SSM
					row.ItemArray = new object[]{null, 12, 1, 9011, 0, 6, 0, 0, 1, 2, 2, 2, "SSM", "198", 1, 74, newGroupIndex, -1, 1, 0, 0, 0, 0, "", 0, 0};
					anzeigen.Rows.Add(row);
					newGroupIndex++;
				}

				row = anzeigen.NewRow();		//Pumpentauschintervall
				row.ItemArray = new object[]{null, 12,1,8994,0,1,0,0,1,2,2,2,"Pumpentauschintervall", "126",2,7,newGroupIndex,-1,1,1,24,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//Master
				// Master and Slave share the same number in the fourth position. They differ only
				// at position 17, with 0 for Master and 1 for Slave, so one setting appears as two
				// rows.
				row.ItemArray = new object[]{null, 12, 1, 8995,0,1,0,0,1,2,2,2,"Master","110",2,48,newGroupIndex,0,1,0,255,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				row = anzeigen.NewRow();		//Slave
				row.ItemArray = new object[]{null, 12, 1, 8995,0,1,0,0,1,2,2,2,"Slave","111",2,48,newGroupIndex,1,1,0,255,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			} //Ende != MVIE

			// Extern Off Mode follows the same non-MVIE rule as the block above it but is added
			// after it.
			if(corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
			{
				row = anzeigen.NewRow();		//Extern Off Mode
				row.ItemArray = new object[]{null, 12, 1, 8985,0,255,0,0,1,2,2,2,"Extern Off Mode","339",2,72,newGroupIndex,-1,1,0,1,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			// Werkseinstellungen is added for every pump, after all family and control-type rows
			// and before any interface-module rows.
			row = anzeigen.NewRow();		//Werkseinstellungen
			row.ItemArray = new object[]{null, 11, 1, 9734,0,1,0,0,1,3,3,3,"Werkseinstellungen","144",0,54,newGroupIndex,-1,0,0,0,0,0,"",0,0};
			anzeigen.Rows.Add(row);
			newGroupIndex++;

			
			// CAN pumps get exactly one address row, chosen below. After it come Bus-Autobetrieb,
			// Pump function and Pump location.
			if (corePump.InterfaceModule == PumpEnums.InterfaceModule.CAN)
			{
				// A PumpActivateIfModuleAddress of zero or below sends the pump to the CAN-Adresse
				// row instead of the IF-Modul address row.
				if (corePump.PumpActivateIfModuleAddress > 0)
				{
					// Only a revision of exactly 1 takes this branch. Any other value, including
					// one below 1, takes the else branch.
					if (corePump.PumpRevisionNumber == 1f)
					{
						row = anzeigen.NewRow();    //IF-Modul-Adresse
						row.ItemArray = new object[]{null, 29, 1, 9240, 1, 64, 0,  1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 1, 70, newGroupIndex,-1, 0, 1, 1, 0, 0, "",0, 0};
						anzeigen.Rows.Add(row);
						newGroupIndex++;
					}
					else //Revision 2 or greater
					{
						// This row matches the revision-1 row except at position 14, which is 4
						// here instead of 1.
						row = anzeigen.NewRow();    //IF-Modul-Adresse
						row.ItemArray = new object[]{null, 29, 1, 9240, 1, 64, 0,  1, 1, 2, 2, 2, "IF-Modul Adresse", "364", 4, 70, newGroupIndex,-1, 0, 1, 1, 0, 0, "", 0, 0};
						anzeigen.Rows.Add(row);
						newGroupIndex++;
					}
				}
				else // IF-Modul-Adresse ungültig
				{
					// CAN-Adresse uses its own number in the fourth position and a lower bound of
					// 0 in the fifth, where the IF-Modul rows use 1.
					row = anzeigen.NewRow();		//CAN-Adresse
					row.ItemArray = new object[]{null, 29, 1, 9216, 0, 64, 0,  1, 1, 2, 2, 2, "CAN-Adresse", "124", 2, 70, newGroupIndex,-1, 0, 1, 1, 0, 0, "", 0, 0};
					anzeigen.Rows.Add(row);
					newGroupIndex++;
				}

				row = anzeigen.NewRow();		//Bus-Autobetrieb
				row.ItemArray = new object[]{null, 29, 1, 9219,0,255,0,0,1,2,2,2,"Bus-Autobetrieb","131",2,8,newGroupIndex,-1,0,1,5,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
	

				row = anzeigen.NewRow();		//Pump function
				row.ItemArray = new object[]{null, 29, 1, 8588,0,255,0,0,1,2,2,2,"Pump function","389",7,54,newGroupIndex,-1,0,1,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;


				row = anzeigen.NewRow();		//Pump location
				row.ItemArray = new object[]{null, 29, 1, 8589,0,255,0,0,1,2,2,2,"Pump location","390",7,54,newGroupIndex,-1,0,1,0,0,0,"",0,0};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			// Modbus and BACnet pumps always get the IF-Modul address row with the revision-1
			// layout, whatever the revision or activation address. Value A, C, E and F follow,
			// then Pump function and Pump location.
			if(corePump.InterfaceModule == PumpEnums.InterfaceModule.Modbus || corePump.InterfaceModule == PumpEnums.InterfaceModule.BACnet)
			{
				//IF-Modul-Adresse
				row = anzeigen.NewRow();
				row.ItemArray = new object[]
						{
							null, 29, 1,
							9240, 1, 64, 0,
							 1, 1, 2,
							 2, 2, "IF-Modul Adresse", "364",
							 1, 70, newGroupIndex,
							-1, 0, 1,
							1, 0, 0,
							"",0, 0
						};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				//Value A
				row = anzeigen.NewRow();
				// Value A, C, E and F all share one number in the fourth position and are told
				// apart by the fifth value, which runs from 1 to 4 in listing order.
				row.ItemArray = new object[]
						{
							null, 29, 1,
							9243, 1, 255, 0,
							0, 1, 2,
							2, 2, "Value A", "368",
							2, 40, newGroupIndex,
							-1, 0, 1,
							0, 0, 0,
							0,0, 0
						};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				//Value C
				row = anzeigen.NewRow();
				row.ItemArray = new object[]
						{
							null, 29, 1,
							9243, 2, 255, 0,
							0, 1, 2,
							2, 2, "Value C", "369",
							2, 40, newGroupIndex,
							-1, 0, 1,
							0, 0, 0,
							0, 0, 0
						};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				//Value E
				row = anzeigen.NewRow();
				row.ItemArray = new object[]
						{
							null, 29, 1,
							9243, 3, 255, 0,
							0, 1, 2,
							2, 2, "Value E", "370",
							2, 40, newGroupIndex,
							-1, 0, 1,
							0, 0, 0,
							0, 0, 0
						};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				//Value F
				row = anzeigen.NewRow();
				row.ItemArray = new object[]
						{
							null, 29, 1,
							9243, 4, 255, 0,
							0, 1, 2,
							2, 2, "Value F", "371",
							2, 40, newGroupIndex,
							-1, 0, 1,
							0, 0, 0,
							0, 0, 0
						};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				//Pump function
				row = anzeigen.NewRow();
				row.ItemArray = new object[]
						{
							null, 29, 1,
							8588, 0, 255, 0,
							0, 1, 2,
							2, 2, "Pump function", "389",
							7, 54, newGroupIndex,
							-1, 0, 1,
							0, 0, 0,
							"", 0, 0
						};
				anzeigen.Rows.Add(row);
				newGroupIndex++;

				//Pump location
				row = anzeigen.NewRow();
				row.ItemArray = new object[]
						{
							null, 29, 1,
							8589, 0, 255, 0,
							0, 1, 2,
							2, 2, "Pump location", "390",
							7, 54, newGroupIndex,
							-1, 0, 1,
							0, 0, 0,
							"", 0,0
						};
				anzeigen.Rows.Add(row);
				newGroupIndex++;
			}

			// The returned value is one past the last group index used, or RowIndex unchanged if
			// no row had been added.
			return newGroupIndex;

		}
	}
}
