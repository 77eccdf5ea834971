#pragma warning disable 1591

using ServiceTool.Util;

namespace ServiceTool.Core {
    
    
    internal partial class DataSets : global::System.IDisposable {
		private int FillContextMenuItems()
		{
			int wMenuGroup=0;
			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8264, 0, 32767, 32768, 0, 0.01, 2, 2, 2,
				"Sollwert einstellen...", "138", 4, 0, wMenuGroup, -1, 0,
				1, 3000, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8193, 0, 12, 0, 5, 1, 2, 2, 2,
				"Steller", "146", 1, 47, wMenuGroup, -1, 0,
				0, 6, 0, 0, "", 0, 8257 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			if(corePump.PumpenFamilie!=ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE)
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8193, 0, 12, 0, 5, 1, 2, 2, 2,
					"Δp-c", "", 1, 47, wMenuGroup, -1, 0,
					0, 6, 0, 0, "", 5, 8257 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8193, 0, 12, 0, 5, 1, 2, 2, 2,
					"Δp-v", "", 1, 47, wMenuGroup, -1, 0,
					0, 6, 0, 0, "", 6, 8257 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}
			else
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8193, 0, 12, 0, 5, 1, 2, 2, 2,
					"p-c", "", 1, 47, wMenuGroup, -1, 0,
					0, 6, 0, 0, "", 4, 8257 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}
			
		if((corePump.PumpenFamilie==ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos))
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8193, 0, 12, 0, 5, 1, 2, 2, 2,
					"Δp-T", "", 1, 47, wMenuGroup, -1, 0,
					0, 6, 0, 0, "", 11, 8257 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}
			else
			{				
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8193, 0, 12, 0, 5, 1, 2, 2, 2,
					"PID", "", 1, 47, wMenuGroup, -1, 0,
					0, 6, 0, 0, "", 12, 8257 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8194, 0, 255, 0, 1, 1, 2, 2, 2,
				"Ein", "147", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 1, 8274 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8194, 0, 255, 0, 1, 1, 2, 2, 2,
				"Aus", "148", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 0, 8274 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8240, 0, 1, 0, 0, 1, 2, 2, 2,
				"aktiv", "149", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 8278 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8240, 0, 1, 0, 0, 1, 2, 2, 2,
				"nicht aktiv", "150", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 8278 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8745, 0, 1, 0, 1, 1, 2, 2, 2,
				"gesperrt", "151", 1, 48, wMenuGroup, -1, 0,
				0, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;			
			
			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8745, 0, 1, 0, 1, 1, 2, 2, 2,
				"frei", "152", 1, 48, wMenuGroup, -1, 0,
				0, 1, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			if((corePump.PumpenFamilie==ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos))
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8757, 0, 1, 0, 0, 1, 2, 2, 2,
					"Aus", "148", 1, 44, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8757, 0, 1, 0, 0, 1, 2, 2, 2,
					"Ein", "147", 1, 44, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 1, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}
			else
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8757, 0, 1, 0, 0, 1, 2, 2, 2,
					"Aus", "148", 1, 44, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8757, 0, 1, 0, 0, 1, 2, 2, 2,
					"0-10 V", "", 1, 44, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 1, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8757, 0, 1, 0, 0, 1, 2, 2, 2,
					"2-10 V", "", 1, 44, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 2, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8757, 0, 1, 0, 0, 1, 2, 2, 2,
					"0-20 mA", "", 1, 44, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 3, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8757, 0, 1, 0, 0, 1, 2, 2, 2,
					"4-20 mA", "", 1, 44, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 4, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8756, 0, 2, 0, 0, 1, 2, 2, 2,
				"Aus", "148", 1, 56, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8756, 0, 2, 0, 0, 1, 2, 2, 2,
				"Min", "153", 1, 56, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8795, 0, 1, 0, 0, 1, 2, 2, 2,
				"nicht aktiv", "150", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8795, 0, 1, 0, 0, 1, 2, 2, 2,
				"aktiv", "149", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8784, 0, 1, 0, 0, 1, 2, 2, 2,
				"Ausführen", "154", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8992, 0, 1, 0, 0, 1, 2, 2, 2,
				"Starten", "154", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9216, 0, 64, 1, 1, 1, 2, 2, 2,
				"CAN Adresse einstellen...", "155", 1, 54, wMenuGroup, -1, 0,
				1, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9240, 0, 64, 1, 1, 1, 2, 2, 2,
				"CAN Adresse einstellen...", "393", 1, 54, wMenuGroup, -1, 0,
				1, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;
	
			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8711, 0, 1, 0, 0, 1, 2, 2, 2,
				"Heizung", "156", 1, 57, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;	
		
			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8711, 0, 1, 0, 0, 1, 2, 2, 2,
				"Klima", "157", 1, 57, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;
			
			if(corePump.PumpRevisionNumber==1.0)
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
					"Aus", "148", 1, 63, wMenuGroup, -1, 0,
					0, 2, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
					"Betriebsbereit", "104", 1, 63, wMenuGroup, -1, 0,
					0, 2, 0, 0, "", 1, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
					"Betrieb", "14", 1, 63, wMenuGroup, -1, 0,
					0, 2, 0, 0, "", 2, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
					"System Betriebsbereit", "158", 1, 39, wMenuGroup, -1, 1,
					0, 2, 0, 0, "", 3, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
					"System Betrieb", "159", 1, 39, wMenuGroup, -1, 1,
					0, 2, 0, 0, "", 4, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}
			else
			{
				if((corePump.PumpenFamilie==ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos))
				{
					row = this.contextMenu.NewRow();
					row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
						"Aus", "148", 1, 63, wMenuGroup, -1, 0,
						0, 2, 0, 0, "", 0, 0 };
					this.contextMenu.Rows.Add(row);
					wMenuGroup += 1;
				}

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
					"Betriebsbereit", "104", 1, 63, wMenuGroup, -1, 0,
					0, 2, 0, 0, "", 1, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
					"Betrieb", "14", 1, 63, wMenuGroup, -1, 0,
					0, 2, 0, 0, "", 2, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				if(corePump.PumpenFamilie!=ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos)
				{
					row = this.contextMenu.NewRow();
					row.ItemArray = new object[] { null, 50, 3, 8754, 0, 4, 0, 0, 1, 2, 2, 2,
						"Power on", "314", 1, 39, wMenuGroup, -1, 0,
						0, 2, 0, 0, "", 3, 0 };
					this.contextMenu.Rows.Add(row);
					wMenuGroup += 1;
				}
			}

			if(corePump.PumpRevisionNumber==1.0)
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"Aus", "148", 1, 58, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;	

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"Warnung", "244", 1, 58, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 1, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"Fehler", "245", 1, 58, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 2, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;	

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"endgültiger Fehler", "161", 1, 58, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 3, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"Systemwarnung", "162", 1, 58, wMenuGroup, -1, 1,
					0, 0, 0, 0, "", 4, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"Systemfehler", "163", 1, 58, wMenuGroup, -1, 1,
					0, 0, 0, 0, "", 5, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;	

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"System endgültiger Fehler", "164", 1, 58, wMenuGroup, -1, 1,
					0, 0, 0, 0, "", 6, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}
			else
			{
				if((corePump.PumpenFamilie==ServiceTool.Util.PumpEnums.PumpenFamilie.Stratos))
				{
					row = this.contextMenu.NewRow();
					row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
						"Aus", "148", 1, 58, wMenuGroup, -1, 0,
						0, 0, 0, 0, "", 0, 0 };
					this.contextMenu.Rows.Add(row);
					wMenuGroup += 1;	
				}

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"Warnung", "244", 1, 58, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 1, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"Fehler", "245", 1, 58, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 2, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;	

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8755, 0, 6, 0, 0, 1, 2, 2, 2,
					"endgültiger Fehler", "161", 1, 58, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 3, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8785, 0, 127, 1, 0, 1, 2, 2, 2,
				"Pumpenkickintervall einstellen...", "165", 1, 7, wMenuGroup, -1, 0,
				1, 24, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9219, 0, 255, 0, 0, 1, 2, 2, 2,
				"Bus-Autobetriebintervall einstellen...", "165", 1, 8, wMenuGroup, -1, 0,
				1, 5, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8712, 0, 300, 10, 0, 1, 2, 2, 2,
				"Fehlerreset-Intervall einstellen...", "165", 3, 8, wMenuGroup, -1, 0,
				1, 100, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9734, 0, 1, 0, 0, 1, 2, 2, 2,
				"Werkseinstellungen", "165", 5, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 561279858, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8797, 0, 1, 0, 0, 1, 2, 2, 2,
				"Horizontal", "166", 1, 53, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8797, 0, 1, 0, 0, 1, 2, 2, 2,
				"Vertikal", "167", 1, 53, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8798, 0, 1, 0, 0, 1, 2, 2, 2,
				"Metrisch", "168", 1, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8798, 0, 1, 0, 0, 1, 2, 2, 2,
				"Angloamerikanisch", "169", 1, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8981, 0, 1, 0, 0, 1, 2, 2, 2,
				"Haupt/Reservebetrieb", "170", 1, 60, wMenuGroup, -1, 1,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8981, 0, 1, 0, 0, 1, 2, 2, 2,
				"Addition", "171", 1, 60, wMenuGroup, -1, 1,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8994, 0, 1, 0, 0, 1, 2, 2, 2,
				"Pumpentausch-Zeit einstellen...", "165", 1, 7, wMenuGroup, -1, 1,
				1, 24, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8995, 0, 1, 0, 0, 1, 2, 2, 2,
				"frei", "152", 1, 48, wMenuGroup, 0, 1,
				0, 255, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8995, 0, 1, 0, 0, 1, 2, 2, 2,
				"gesperrt", "151", 1, 48, wMenuGroup, 0, 1,
				0, 255, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8995, 0, 1, 0, 0, 1, 2, 2, 2,
				"frei", "152", 1, 48, wMenuGroup, 1, 1,
				0, 255, 0, 0, "", 2, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8995, 0, 1, 0, 0, 1, 2, 2, 2,
				"gesperrt", "151", 1, 48, wMenuGroup, 1, 1,
				0, 255, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8495, 1, 1, 0, 0, 1, 2, 2, 2,
				"Histogram anzeigen", "172", 1, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8495, 0, 1, 0, 0, 1, 2, 2, 2,
				"Histogram löschen", "173", 1, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8449, 0, 1, 0, 0, 1, 2, 2, 2,
				"Löschen", "173", 5, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8451, 1, 1, 0, 0, 1, 2, 2, 2,
				"Löschen", "173", 5, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8451, 2, 1, 0, 0, 1, 2, 2, 2,
				"Löschen", "173", 5, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			if(corePump.PumpRevisionNumber==1.0)
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8464, 1, 1, 0, 0, 1, 2, 2, 2,
					"Löschen", "173", 3, 59, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8464, 2, 1, 0, 0, 1, 2, 2, 2,
					"Löschen", "173", 3, 59, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}
			else
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8464, 1, 1, 0, 0, 1, 2, 2, 2,
					"Löschen", "173", 5, 59, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8464, 2, 1, 0, 0, 1, 2, 2, 2,
					"Löschen", "173", 5, 59, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8465, 1, 1, 0, 0, 1, 2, 2, 2,
				"Löschen", "173", 3, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8465, 2, 1, 0, 0, 1, 2, 2, 2,
				"Löschen", "173", 3, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8466, 1, 1, 0, 0, 1, 2, 2, 2,
				"Löschen", "173", 3, 59, wMenuGroup, 1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8466, 2, 1, 0, 0, 1, 2, 2, 2,
				"Löschen", "173", 3, 59, wMenuGroup, 2, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			if(Globals.InfraRedServiceRight || Globals.InfraRedDeveloperRight)
			{
				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8472, 1, 1, 0, 0, 1, 2, 2, 2,
					"Löschen", "173", 5, 59, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;

				row = this.contextMenu.NewRow();
				row.ItemArray = new object[] { null, 50, 3, 8472, 2, 1, 0, 0, 1, 2, 2, 2,
					"Löschen", "173", 5, 59, wMenuGroup, -1, 0,
					0, 0, 0, 0, "", 0, 0 };
				this.contextMenu.Rows.Add(row);
				wMenuGroup += 1;
			}

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 12288, 0, 1, 0, 0, 1, 2, 2, 2,
				"Quittieren", "174", 5, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 560685921, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 12289, 0, 1, 0, 0, 1, 2, 2, 2,
				"Quittieren", "174", 5, 59, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 560685921, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 1, 1, 0, 0, 1, 2, 2, 2,
				"Simuliere", "175", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 561148517, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 1, 1, 0, 0, 1, 2, 2, 2,
				"Lösche", "173", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 2, 1, 0, 0, 1, 2, 2, 2,
				"Simuliere", "175", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 561148517, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 2, 1, 0, 0, 1, 2, 2, 2,
				"Lösche", "173", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 3, 1, 0, 0, 1, 2, 2, 2,
				"Simuliere", "175", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 561148517, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 3, 1, 0, 0, 1, 2, 2, 2,
				"Lösche", "173", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 4, 1, 0, 0, 1, 2, 2, 2,
				"Simuliere", "175", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 561148517, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 4, 1, 0, 0, 1, 2, 2, 2,
				"Lösche", "173", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 5, 1, 0, 0, 1, 2, 2, 2,
				"Simuliere", "175", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 561148517, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 5, 1, 0, 0, 1, 2, 2, 2,
				"Lösche", "173", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 6, 1, 0, 0, 1, 2, 2, 2,
				"Simuliere", "175", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 561148517, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9733, 6, 1, 0, 0, 1, 2, 2, 2,
				"Lösche", "173", 5, 54, wMenuGroup, -1, 0,
				1, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 9773, 0, 255, 0, 0, 1, 2, 2, 2,
				"Lese", "176", 5, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 9730, 1, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 5, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 9730, 2, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 5, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8759, 0, 1, 0, 0, 1, 2, 2, 2,
				"0-10 V", "", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8759, 0, 1, 0, 0, 1, 2, 2, 2,
				"2-10 V", "", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 2, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8759, 0, 1, 0, 0, 1, 2, 2, 2,
				"0-20 mA", "", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 3, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8759, 0, 1, 0, 0, 1, 2, 2, 2,
				"4-20 mA", "", 1, 44, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 4, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8739, 0, 255, 0, 1, 1, 2, 2, 2,
				"Ein", "147", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8739, 0, 255, 0, 1, 1, 2, 2, 2,
				"Aus", "148", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8737, 0, 255, 0, 1, 1, 2, 2, 2,
				"Reduziert", "147", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8737, 0, 255, 0, 1, 1, 2, 2, 2,
				"Normal", "148", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 9243, 1, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 9243, 2, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 9243, 3, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 9243, 4, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8588, 0, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8589, 0, 255, 0, 0, 1, 2, 2, 2,
				"Setzen", "165", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8716, 0, 255, 0, 0, 1, 2, 2, 2,
				"Set interrupted operation", "384", 3, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9010, 0, 255, 0, 1, 1, 2, 2, 2,
				"Master only", "372", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9010, 0, 255, 0, 0, 1, 2, 2, 2,
				"Master and slaves", "373", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9011, 0, 255, 0, 1, 1, 2, 2, 2,
				"Master only", "372", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9011, 0, 255, 0, 0, 1, 2, 2, 2,
				"Master and slaves", "373", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8985, 0, 255, 0, 1, 1, 2, 2, 2,
				"Master only", "374", 1, 40, wMenuGroup, 0, 0,
				0, 1, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8985, 0, 255, 0, 0, 1, 2, 2, 2,
				"Master and slaves", "375", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8721, 0, 255, 0, 0, 1, 2, 2, 2,
				"Set PID Parameter", "385", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8722, 0, 255, 0, 0, 1, 2, 2, 2,
				"Set PID Parameter", "385", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8723, 0, 255, 0, 0, 1, 2, 2, 2,
				"Set PID Parameter", "385", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8760, 0, 255, 0, 0, 1, 2, 2, 2,
				"6 Bar", "", 3, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 6000, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8760, 0, 255, 0, 0, 1, 2, 2, 2,
				"10 Bar", "", 3, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 10000, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8760, 0, 255, 0, 0, 1, 2, 2, 2,
				"16 Bar", "", 3, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 16000, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8760, 0, 255, 0, 0, 1, 2, 2, 2,
				"25 Bar", "", 3, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 25000, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 1, 8744, 0, 255, 0, 0, 1, 2, 2, 2,
				"Zero Flow Delay Time", "165", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9732, 0, 255, 0, 0, 1, 3, 3, 3,
				"Aktivieren", "", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1869440356, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 9732, 1, 255, 0, 0, 1, 3, 3, 3,
				"Löschen", "", 4, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;
			
			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8743, 0, 255, 0, 0, 1, 3, 3, 3,
				"4 kHz", "457", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 0, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;
			
			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8743, 0, 255, 0, 0, 1, 3, 3, 3,
				"8 kHz", "458", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 1, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;
			
			row = this.contextMenu.NewRow();
			row.ItemArray = new object[] { null, 50, 3, 8743, 0, 255, 0, 0, 1, 3, 3, 3,
				"16 kHz", "459", 1, 54, wMenuGroup, -1, 0,
				0, 0, 0, 0, "", 2, 0 };
			this.contextMenu.Rows.Add(row);
			wMenuGroup += 1;

			return wMenuGroup;
		}
	}
}

#pragma warning restore 1591
