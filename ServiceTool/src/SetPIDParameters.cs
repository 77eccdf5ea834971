/*
 * A fixed dialog reads one pump parameter chosen by CurrentParameter, lets the user edit it in a
 * NumericUpDown and writes it back. CurrentParameter has to be set before the form loads, because
 * the Load handler uses it to pick limits and fetch the start value. Reads go through GetPIDData
 * and GetData.GetPumpValue, and writes go through TransferData and GetData.SetPumpValue. Both
 * build a frame from the pump's infrared address and the parameter's high and low bytes. The
 * fields Teiler, ZeroPoint and prev_value are shared between the value-changed handler and
 * CheckStepResolution, which sets the increment, format and unit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;

namespace ServiceTool
{
	public class SetPIDParameters : Form
	{
		private IContainer components = null;
		private GroupBox groupBox1;
		private Label lblCANAddress;
		private NumericUpDown nupdownValue;
		private Button btnCancel;
		private Button btnOK;
		private Label lblValue;
		private Label lblUnit;
		private int _parameter;
		private CorePump corePump;
		private GetData getData;
		
		public delegate void DataTransfered();
		/// <summary>
		/// Raised by the OK handler after TransferData returns, even if that call has already
		/// closed the form.
		/// </summary>
		public event DataTransfered OnDataTransfered;
		/// <summary>
		/// Divisor for the displayed value; CheckStepResolution resets it to 100 on every call.
		/// </summary>
		private int Teiler = 100;
		/// <summary>
		/// Numeric format string used for lblValue, switched by CheckStepResolution.
		/// </summary>
		private string ZeroPoint = "f0";
		public int CurrentParameter
		{
			get{return _parameter;}
			set{ _parameter = value;}
		}
		//Resourcen-Strings
		private string _setpidparameter = Localization.GetAppLocalString("385");

		public SetPIDParameters(CorePump corepump,GetData getdata)
		{

			InitializeComponent();
			corePump = corepump;
			getData = getdata;
			this.btnCancel.Image = System.Drawing.Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Delete.png");
			this.btnOK.Image = System.Drawing.Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.OK.png");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblValue = new System.Windows.Forms.Label();
			this.lblUnit = new System.Windows.Forms.Label();
			this.lblCANAddress = new System.Windows.Forms.Label();
			this.nupdownValue = new System.Windows.Forms.NumericUpDown();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdownValue)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblValue);
			this.groupBox1.Controls.Add(this.lblUnit);
			this.groupBox1.Controls.Add(this.lblCANAddress);
			this.groupBox1.Controls.Add(this.nupdownValue);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.groupBox1.Location = new System.Drawing.Point(5, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(253, 117);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// lblValue
			// 
			this.lblValue.BackColor = System.Drawing.Color.White;
			this.lblValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblValue.Location = new System.Drawing.Point(20, 62);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(109, 18);
			this.lblValue.TabIndex = 3;
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.lblUnit.Location = new System.Drawing.Point(153, 67);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(0, 15);
			this.lblUnit.TabIndex = 2;
			// 
			// lblCANAddress
			// 
			this.lblCANAddress.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.lblCANAddress.Location = new System.Drawing.Point(16, 35);
			this.lblCANAddress.Name = "lblCANAddress";
			this.lblCANAddress.Size = new System.Drawing.Size(217, 23);
			this.lblCANAddress.TabIndex = 1;
			this.lblCANAddress.Text = "Set PID Parameter:";
			// 
			// nupdownValue
			// 
			this.nupdownValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.nupdownValue.Location = new System.Drawing.Point(19, 61);
			this.nupdownValue.Maximum = new decimal(new int[] {127, 0, 0, 0});
			this.nupdownValue.Name = "nupdownValue";
			this.nupdownValue.Size = new System.Drawing.Size(128, 21);
			this.nupdownValue.TabIndex = 0;
			this.nupdownValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nupdownValue.ValueChanged += new System.EventHandler(this.nupdownValue_ValueChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnCancel.Location = new System.Drawing.Point(158, 133);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 26);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Schließen";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnOK.Location = new System.Drawing.Point(52, 133);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 26);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// SetPIDParameters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(263, 167);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetPIDParameters";
			this.Padding = new System.Windows.Forms.Padding(5, 10, 5, 0);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set PID Parameter...";
			this.Load += new System.EventHandler(this.SetCANAddress_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdownValue)).EndInit();
			this.ResumeLayout(false);
		}
		
		private void UpdateGUI()
		{
			this.btnCancel.Text = Localization.GetAppLocalString("40");
			this.btnOK.Text = Localization.GetAppLocalString("39");
			switch(CurrentParameter)
			{
				case 0x2211: lblCANAddress.Text = Localization.GetAppLocalString("386") + ":";
				break;
				case 0x2212: lblCANAddress.Text = Localization.GetAppLocalString("387") + ":";
				break;
				case 0x2213: lblCANAddress.Text = Localization.GetAppLocalString("388") + ":";
				break;
			}
			this.Text = _setpidparameter;
		}		
		void BtnCancelClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		void BtnOKClick(object sender, EventArgs e)
		{
            // Splits the parameter number into high and low bytes, e.g. 0x2212 becomes 0x22 and
            // 0x12.
            TransferData((byte)((CurrentParameter>>8)&0xFF),(byte)(CurrentParameter&0xFF));

			if (OnDataTransfered != null)
			{
				OnDataTransfered();
			}
		}
		// sendet die Daten an die Pumpe
		void TransferData(Byte Byte3, Byte Byte4)
		{
			string Unit="";
			byte[] res;
			// Positions 1, 3, 4, 6 and 7 of this template are overwritten below; res is the same
			// array, not a copy.
			byte[] bCANAddress = new byte[]{0xE0, 0x00, 0x03, 0x00, 0x00, 0x00, 0x01, 0x02, 0xEF};
            
			bCANAddress[1] = (byte)corePump.InfraRedAddress; // Pumpen-Adresse
			bCANAddress[3] = Byte3;											// Param-Nr. Hi
			bCANAddress[4] = Byte4;											// Param-Nr. Lo
			res = bCANAddress;
			int value = (int)nupdownValue.Value;
			byte hi = (byte)0; byte lo = (byte)0;
			// Sends the value big-endian in two bytes; a negative value keeps its two's-complement
			// low 16 bits, e.g. -150 gives hi 0xFF, lo 0x6A.
			hi = (byte)((value >> 8) & 0xFF);
			res[6] = hi;
			lo = (byte)(value & 0xFF);
			res[7] = lo;
			int num1 = getData.SetPumpValue(res, _setpidparameter, ref Unit);
			// A non-negative result closes the dialog through the cancel handler; the read-back
			// below still runs afterwards.
			if(num1 >= 0)
			{
				BtnCancelClick(null, null);
			}
			
			//Abfrage des Wertes wegen Rundung gegebenenfalls
			GetPIDData((byte)((CurrentParameter>>8)&0xFF),(byte)(CurrentParameter&0xFF));
		}
        private decimal prev_value = 0;
		private void SetCANAddress_Load(object sender, EventArgs e)
		{
			// The label names the parameter, which is set only after the constructor.
			UpdateGUI();
			//Je nach andressierten Wert Min und Max Grenzen setzen
			switch (CurrentParameter)
			{
			   // Parameters not listed here keep the designer range of 0 to 127.
			   case 0x2211: this.nupdownValue.Maximum = 3000;
				            this.nupdownValue.Minimum = -3000;
			                break;
			   case 0x2212: this.nupdownValue.Maximum = 30000;
				            this.nupdownValue.Minimum = 1;
			                break;
			   case 0x2213: this.nupdownValue.Maximum = 30000;
				            this.nupdownValue.Minimum = 0;
			                break;
			}
			//Ausgangswert holen
			GetPIDData((byte)((CurrentParameter>>8)&0xFF),(byte)(CurrentParameter&0xFF));
		}
		
		// liest die Wert aus Pumpe und schreibt sie in die NumericUpDown Box
		void GetPIDData(byte index1, byte index2)
		{
			string Unit="";
			int viewnumber=0;
			byte[] request = new byte[]{0xE0, 0x00, 0x01, 0x00, 0x00, 0x00, 0xEF};
			request[1] = (byte)corePump.InfraRedAddress; // Pumpen-Adresse
			request[3] = index1;
			request[4] = index2;
			// A return of -255 is treated as a failed read, and the box is left unchanged.
			double CurrentValue = getData.GetPumpValue(request, 1d, _setpidparameter, ref Unit, 139788, ref viewnumber, 1);
				if (CurrentValue != -255)
				{
				  // wandelt den short wert in signen wert
		            if (CurrentParameter == 0x2211)
					{
					   // Reinterprets an unsigned 16-bit reading as signed: 65386 becomes -150,
					   // which CheckStepResolution sees as -1.5.
					   int valuea = (int)CurrentValue;
						if (valuea > 32767)
					   {
						   short valueb = (short)(valuea & 0xFFFF);
						   valuea = valueb;
					   }												
						CheckStepResolution((decimal)(valuea)/Teiler);
						CheckMinMax((int)valuea);
						// The label is filled even if the box already held this value.
						nupdownValue_ValueChanged(null,null);
						
					}
					else
					{
						CheckStepResolution((decimal)CurrentValue);
						CheckMinMax((float)CurrentValue);
						// Assigning the value the box already holds raises no ValueChanged event,
						// so the label is filled explicitly for zero.
						if (CurrentValue == 0)
						{
							nupdownValue_ValueChanged(null,null);
						}
					}
				}
		}
		//Der eingetragene Wert wird darauf geprüft, ob der im Lim definiert wurde, falls nicht wird
		//der Min bzw. den Max Wert eingetragen
		void CheckMinMax(float value)
		{
			// Clamps a read value into the box's range; e.g. a reading of 0 for 0x2212 is shown as
			// the minimum 1.
			if((decimal)value > nupdownValue.Maximum)
			{
				nupdownValue.Value = nupdownValue.Maximum;
			}else
			if((decimal)value < nupdownValue.Minimum)
			{
				nupdownValue.Value = nupdownValue.Minimum;
			}else
				nupdownValue.Value = (decimal)value;
		}
		// Anhand des Wertes wird die Schittweite, Einheit, und Anzeige in dem numupdown box festgelegt, 
		//damit der Wertebreich erweizert wird
		void CheckStepResolution(decimal value)
		{
 			Teiler=100;
			if (CurrentParameter == 0x2211)  // Kompensation
			{
				
				// Here value is already divided by Teiler; from -1.99 to 1.99 the box steps by 1
				// and shows two decimals, otherwise it steps by 10 and shows one decimal.
				if (value > -2 && value < 2)
				{
					this.nupdownValue.Increment = 1;
					ZeroPoint="f2";
				}else
			   {
					this.nupdownValue.Increment = 10;
				   ZeroPoint="f1";
			   }
				return;
			}
			ZeroPoint="f0";
			// Below 100 the box steps by 1 with unit "ms"; from 100 on it steps by 100 with unit
			// "s".
			if (value >= 0 && value < 100)
			{
				this.nupdownValue.Increment = 1;
				this.lblUnit.Text = "ms";
				return;
			}
			this.nupdownValue.Increment = 100;
			this.lblUnit.Text = "s";
			
			
		}
        private bool OnnupBusy = false; // Vermeiding der gegenseitigen Beeinflussung
		void nupdownValue_ValueChanged(object sender, EventArgs e)
		{
			// Setting Value inside this handler raises it again, so the flag stops that nested
			// call.
			if (OnnupBusy) return;

			//Begrenzt den  Wertebereich beim Dekrementieren auf 100ms, damit das analoge Verhalten
			//wie bei der Pumpe beibehalten wird (0-100ms im Schritten von 1, 100-1000 im Schritten von 100)
			if (CurrentParameter != 0x2211)   //Bei Kompensationsregelung nicht gültig
				if ((prev_value == 100) && (nupdownValue.Value < prev_value))
				{
					OnnupBusy = true;		
					nupdownValue.Increment = 1;	
					nupdownValue.Value = (decimal)(prev_value - 1);
					OnnupBusy = false;
				}

			if (Teiler != 0)
			{
				//falls die Sekundenwerte zwischen 0 und 1 liegen, wird der Milisekunden-Wert angezeigt
				
				if (CurrentParameter != 0x2211)
				{
					// Values from 1 to 99 are shown times 1000 over Teiler, so 50 shows "500";
					// others are divided by Teiler, so 3000 shows "30".
					if ((nupdownValue.Value > 0) && (nupdownValue.Value < 100))
					{
						lblValue.Text = (((nupdownValue.Value * 1000) / Teiler)).ToString(ZeroPoint);
					}else
					{
					    lblValue.Text = ((nupdownValue.Value / Teiler)).ToString(ZeroPoint);
					}
				}else
				{
					lblValue.Text = ((nupdownValue.Value / Teiler)).ToString(ZeroPoint);
				}

                if (CurrentParameter == 0x2211)
                {
                    // 0x2211 passes the scaled value so the ±2 thresholds apply; other parameters
                    // pass the raw value and record it in prev_value for the step-down rule.
                    CheckStepResolution(nupdownValue.Value / Teiler);
                }
                else
                {
                    CheckStepResolution(nupdownValue.Value);
                    prev_value = nupdownValue.Value;
                }
				
			}
       }
	}
}
