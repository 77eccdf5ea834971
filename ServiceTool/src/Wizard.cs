/*
 * Windows Forms wizard that reads a pump's interface module, control state and pump type through
 * GetData, then fills and enables only those tab pages and controls that fit the pump family, the
 * control mode and the bus setup. Wizard_Load runs the three reads and, if all succeed, fills the
 * combo box lists and enables groups; otherwise it disables navigation and the file buttons.
 * GetAllgemeinValues selects the control mode, which raises cbControlMode_SelectedIndexChanged;
 * that handler reconfigures every tab for the chosen mode and writes it through GetSollwert. The
 * DoNothing flag keeps that write from happening while the form is being filled, and tappages
 * records which tabs are enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Util;
using ServiceTool.Core;
using ServiceTool.Data.Helper;

namespace ServiceTool
{
    public partial class Wizard : Form
    {
        private int TemperatureOffset = 10;
        private int MaxKelvinProMeter = 10;
        /// <summary>
        /// One flag per tab, indexed as the code below assigns them: 0 general, 1 bus, 2 double
        /// pump, 3 miscellaneous, 4 error, 5 temperature, 6 analog in, 7 PID; 1 marks an enabled
        /// tab, 0 a disabled one, and at start only the general tab is flagged.
        /// </summary>
        private int[] tappages = { 1, 0, 0, 0, 0, 0, 0, 0 };

        private CorePump corePump;
        private GetData getData;
        /// <summary>The pump type number read from the pump; -255 when the read failed.</summary>
        private short CanPumpType;
        /// <summary>Set while controls are filled in bulk, so their change handlers do nothing.</summary>
        private bool DoNothing;
        private bool OnnupBusy;
        private decimal prev_valueD;
        private decimal prev_valueI;
        private decimal previouspmax = 0;
        private decimal previouspmin = 0;

        /// <summary>
        /// Concatenating the char with the string gives "Δp-T", the same text as the third entry of
        /// regelartenns; it is used as the temperature tab and group caption instead of a localized
        /// string.
        /// </summary>
        string dpTemp = 'Δ' + "p-T";
      

        #region ComboBox/Lists definieren

        /// <summary>
        /// Seven SSM entries; the code puts this full list in cbSSM only for a Stratos double pump
        /// with revision number 1, while other Stratos pumps get ssmvalues01.
        /// </summary>
        private string[] ssmvalues = new string[]{ Localization.GetAppLocalString("148"),//--
                                                   Localization.GetAppLocalString("244"),//Relais 1
                                                   Localization.GetAppLocalString("245"),//Relais 2
                                                   Localization.GetAppLocalString("161"),
                                                   Localization.GetAppLocalString("162"),//Bus out
                                                   Localization.GetAppLocalString("163"),//Twin Out
                                                   Localization.GetAppLocalString("164")};//Floating
        //SSM ComboBox for the Vario-IE/IL...
        private string[] ssmvalues01 = new string[]{Localization.GetAppLocalString("148"),//--
                                                   Localization.GetAppLocalString("244"),//Relais 1
                                                   Localization.GetAppLocalString("245"),//Relais 2
                                                   Localization.GetAppLocalString("161")};
        //SSM ComboBox for the Vario-TE/SL... (shorter then the Vario-IE/IL
        private string[] ssmvalues01tl = new string[]{Localization.GetAppLocalString("244"),//Relais 1
                                                      Localization.GetAppLocalString("245"),//Relais 2
                                                      Localization.GetAppLocalString("161")};


        /// <summary>
        /// SBM list for Stratos pumps, starting with the "--" entry; the other families get
        /// sbmvalueseptl, which has no empty entry, so the same index means a different item in the
        /// two lists.
        /// </summary>
        private string[] sbmvaluesep = new string[]{ Localization.GetAppLocalString("148"),//--
                                                     Localization.GetAppLocalString("104"),//Relais
                                                     Localization.GetAppLocalString("246")};//iPWM (hardware dependent)
        /// <summary>
        /// SBM list for the non-Stratos families; its first entry is at the position where the
        /// Stratos list has "--".
        /// </summary>
        private string[] sbmvalueseptl = new string[]{Localization.GetAppLocalString("104"),//Relais
                                                      Localization.GetAppLocalString("246"),//iPWM (hardware dependent)
                                                      Localization.GetAppLocalString("314")};//CT

        /// <summary>
        /// Used for both cbSBMMode and cbSSMMode on double pumps that are not revision 1 Stratos
        /// pumps.
        /// </summary>
        private string[] sbmvaluesdp = new string[]{ Localization.GetAppLocalString("374"),//Doppelpumpe
                                                     Localization.GetAppLocalString("373")};//Wechselbetrieb

        private int Teiler = 100;
        private string ZeroPoint = "f0";

        /// <summary>
        /// Stratos control modes; cbControlMode_SelectedIndexChanged branches on the index, so
        /// index 2 is the Δp-T case and index 3 is the localized string 146, and reordering breaks
        /// that mapping.
        /// </summary>
        private string[] regelartenns = new string[]{'Δ' + "p-c",
                                                        'Δ' + "p-v",
                                                        'Δ' + "p-T",
                                                        Localization.GetAppLocalString("146")};

        /// <summary>
        /// ILE control modes; index 2 holds the same localized string 146 as Stratos index 3, so
        /// both take the same branch, and index 3 is PID.
        /// </summary>
        private string[] regelartentl = new string[]{'Δ' + "p-c",
                                                      'Δ' + "p-v",
                                                      Localization.GetAppLocalString("146"),
                                                      "PID"};


        /// <summary>
        /// MVIE list has only three entries: index 0 is the Bar pressure mode, index 1 uses RPM
        /// units, and index 2 is PID, which shares the PID branch with ILE index 3.
        /// </summary>
        private string[] regelartentl2 = new string[]{ "p-c",
                                                       Localization.GetAppLocalString("146"),
                                                       "PID"};

        //ExtSetValue Vario-IE/IL
        private string[] extsetvaluesensor = new string[]{Localization.GetAppLocalString("148"),//--
                                                          "0-10 V",
                                                          "2-10 V",
                                                          "0-20 mA",
                                                          "4-20 mA"};
        //extPressureSensor Vario-IE/IL
        private string[] extpressuresensor = new string[]{"0-10 V",
                                                          "2-10 V",
                                                          "0-20 mA",
                                                          "4-20 mA"};
        /// <summary>
        /// Pressure sensor ranges shown in cbExtPressureMax; AddAnalogComboBoxValue leaves that box
        /// disabled for every family except MVIE.
        /// </summary>
        private string[] extpressuresensormax = new string[]{"6 Bar",
                                                              "10 Bar",
                                                              "16 Bar",
                                                              "25 Bar"};

        #endregion

        /// <summary>
        /// Takes the shared pump model and the data accessor; every read and write below goes
        /// through these two objects, and the values they hold drive which controls are enabled.
        /// </summary>
        public Wizard(CorePump cp, GetData gd)
        {
            // Runs first, because the designer creates the buttons whose Image properties are set
            // below.
            InitializeComponent();
            
            this.corePump = cp;
            this.getData = gd;            
            // Icon and button images are loaded from files in the image directory, so a missing
            // file makes the constructor throw.
            this.Icon = new Icon(HelperMethods.GetImageDirectory()
                                   + @"Img.App.Icon.ico");
            btnSave.Image = Image.FromFile(HelperMethods.GetImageDirectory()
                                          + @"Img.App.FrmDflt.Save.png");
            btnReload.Image = Image.FromFile(HelperMethods.GetImageDirectory()
                                          + @"Img.App.FrmMain.Reload.png");
            btnOpen.Image = Image.FromFile(HelperMethods.GetImageDirectory()
                                          + @"Img.App.FrmDflt.Open.png");
            btnSend.Image = Image.FromFile(HelperMethods.GetImageDirectory()
                                          + @"Img.App.FrmConn.Connect.png");
            btnLeft.Image = Image.FromFile(HelperMethods.GetImageDirectory()
                                          + @"Img.App.FrmDflt.Nav.Back.png");
            btnRight.Image = Image.FromFile(HelperMethods.GetImageDirectory()
                                          + @"Img.App.FrmDflt.Nav.Forward.png");
        }

        /// <summary>
        /// Applies the actual values for the selected language
        /// </summary>
        private void RefreshGUI()
        {
            // Sets every visible caption from the localization table; Wizard_Load calls it after
            // the controls are configured, so changing the language means running it again.
            btnOpen.ToolTipText = Localization.GetAppLocalString("512");
            btnSave.ToolTipText = Localization.GetAppLocalString("513");
            btnSend.ToolTipText = Localization.GetAppLocalString("514");
            btnReload.ToolTipText = Localization.GetAppLocalString("515");

            // Tab page and group box share one caption, assigned in a single chained statement.
            tpAllgemein.Text = gbAllgemein.Text = Localization.GetAppLocalString("31");
            label1.Text = Localization.GetAppLocalString("53");
            label2.Text = Localization.GetAppLocalString("52");
            label3.Text = Localization.GetAppLocalString("4");
            rbOn.Text = Localization.GetAppLocalString("147");
            rbOff.Text = Localization.GetAppLocalString("148");

            tpSonstiges.Text = gbSonstiges.Text = Localization.GetAppLocalString("308");
            label15.Text = Localization.GetAppLocalString("73");
            label12.Text = Localization.GetAppLocalString("122");
            label13.Text = Localization.GetAppLocalString("140");            
            label16.Text = Localization.GetAppLocalString("72");       
            rbAutoNightfree.Text = Localization.GetAppLocalString("152");
            rbAutonightLocked.Text = Localization.GetAppLocalString("151");
            rbDisplayHorizontal.Text = Localization.GetAppLocalString("166");
            rbDisplayVertikal.Text = Localization.GetAppLocalString("167");
            rbKeyaktiv.Text = Localization.GetAppLocalString("230");
            rbKeyInaktiv.Text = Localization.GetAppLocalString("231");
            label11.Text = Localization.GetAppLocalString("359");
            rbKorrekturfrei.Text = Localization.GetAppLocalString("152");
            rbKorrekturgesperrt.Text = Localization.GetAppLocalString("151");

            tpBus.Text = gbBus.Text = Localization.GetAppLocalString("309");
            label5.Text = Localization.GetAppLocalString("310");
            cbLocaloperation.Text = Localization.GetAppLocalString("125");

            tpDP.Text = gbDP.Text = Localization.GetAppLocalString("311");
            label6.Text = Localization.GetAppLocalString("14");
            label8.Text = Localization.GetAppLocalString("141") + " [h]";
            rbHaupt.Text = Localization.GetAppLocalString("170");
            rbAddition.Text = Localization.GetAppLocalString("171");
            rbMasterfrei.Text = rbSlaveFrei.Text = Localization.GetAppLocalString("152");
            rbMastergesperrt.Text = rbSlaveGesperrt.Text = Localization.GetAppLocalString("151");
            lblSBMMode.Text = Localization.GetAppLocalString("142");
            lblSSMMode.Text = Localization.GetAppLocalString("143");
            label18.Text = Localization.GetAppLocalString("338");

            tpError.Text = gbError.Text = Localization.GetAppLocalString("23");
            label17.Text = Localization.GetAppLocalString("75");
            rbHeating.Text = Localization.GetAppLocalString("156");
            rbAirCondition.Text = Localization.GetAppLocalString("157");

            // The temperature tab keeps the fixed Δp-T text from dpTemp rather than a localized
            // string.
            tpTemp.Text = gbTemp.Text = dpTemp;
            lbl2235.Text = Localization.GetAppLocalString("342");
            lbl2237.Text = Localization.GetAppLocalString("344");
            lbl2238.Text = Localization.GetAppLocalString("346");

            hilfeToolStripMenuItem.Text = Localization.GetAppLocalString("508");
        }

        /// <summary>
        /// Builds the form from live pump data; any exception ends the handler silently, leaving
        /// the controls as far as they were configured.
        /// </summary>
        private void Wizard_Load(object sender, EventArgs e)
        {
            try
            {
                // Suppresses writes while the form fills: selecting a control mode raises
                // cbControlMode_SelectedIndexChanged, and GetSollwert only sends a command when
                // this flag is false.
                DoNothing = true;

                // All three reads run before the test, so each one is attempted even if an earlier
                // one failed, and each stores its result in corePump or CanPumpType.
                bool ifModulType = GetIFModuleType();
                bool controlState = GetControlState();
                bool CANPumptype = GetCanPumpType();

                // Configuration only goes ahead when the interface module, control state and CAN
                // pump type were all read; if any read fails, the else branch locks navigation and
                // the file buttons.
                if (ifModulType && controlState != false && CANPumptype != false)
                {
                    nupSetpoint.Enabled = true;
                    #region Auswahlmöglichkeiten für SBM/SSM anpasen
                    // The SBM and SSM lists are cleared before filling, so reloading the form does
                    // not stack duplicate entries.
                    this.cbSBM.Items.Clear();
                    this.cbSSM.Items.Clear();
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                    {
                        cbSBM.Items.AddRange(this.sbmvaluesep);
                        cbSSM.Items.AddRange(this.ssmvalues01);
                    }
                    else
                    {
                        cbSBM.Items.AddRange(this.sbmvalueseptl);
                        cbSSM.Items.AddRange(this.ssmvalues01tl);
                    }
                    #endregion

                    #region Auswahlmöglichkeiten für Regelarten anpassen
                    // A family other than Stratos, ILE or MVIE leaves the control mode list empty,
                    // so no mode can be selected.
                    this.cbControlMode.Items.Clear();
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                    {
                        this.cbControlMode.Items.AddRange(this.regelartenns);
                    }
                    else if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE)
                    {
                        this.cbControlMode.Items.AddRange(this.regelartentl);
                    }
                    else if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
                    {
                        this.cbControlMode.Items.AddRange(this.regelartentl2);
                    }
                    #endregion

                    // Anpassungen, wenn Doppelpumpe    
                    if (corePump.Pumpentype == PumpEnums.Pumptype.Doublepump || corePump.CANPumptype == PumpEnums.CANPumptype.Doublepump)
                    {
                        // A revision-1 Stratos double pump gets the full seven-entry SSM list, and
                        // the mode boxes stay disabled; all other double pumps get the double pump
                        // / alternating choice in both mode boxes.
                        if (corePump.PumpRevisionNumber == 1f && corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                        {
                            cbSBM.Items.Clear();
                            cbSBM.Items.AddRange(this.sbmvaluesep);

                            cbSSM.Items.Clear();
                            cbSSM.Items.AddRange(this.ssmvalues);

                            cbSSMMode.Enabled = false;
                            cbSBMMode.Enabled = false;

                        }
                        else
                        {
                            cbSSMMode.Items.Clear();
                            cbSBMMode.Items.Clear();

                            cbSBMMode.Items.AddRange(sbmvaluesdp);
                            cbSSMMode.Items.AddRange(sbmvaluesdp);
                        }

                        // Enables the double pump tab, records flag 1 at index 2 of tappages, and
                        // then loads its values.
                        gbDP.Enabled = true;
                        tpDP.Tag = 1;
                        tappages[2] = (int)tpDP.Tag;

                        GetDPValues();
                    }

                    gbAllgemein.Enabled = true;

                    // Without an interface module the general group stays enabled and no bus page
                    // is configured.
                    if (corePump.InterfaceModule != PumpEnums.InterfaceModule.None)
                    {
                        #region LON / PLR --> es erfolgt keine Regelartauswahl
                        // Under LON or PLR control no control mode is chosen here, so the general,
                        // temperature, analog and PID tabs are disabled and flagged 0; bus values
                        // are still read.
                        if (corePump.LON_PLR_Controlled > 0 || corePump.InterfaceModule == PumpEnums.InterfaceModule.PLR)
                        {
                            gbAllgemein.Enabled = false;
                            tpAllgemein.Tag = 0;
                            tappages[0] = (int)tpAllgemein.Tag;

                            gbTemp.Enabled = false;
                            tpTemp.Tag = 0;
                            tappages[5] = (int)tpTemp.Tag;

                            gbAnalogIn.Enabled = false;
                            tpAnalogIN.Tag = 0;
                            tappages[6] = (int)tpAnalogIN.Tag;

                            gbPID.Enabled = false;
                            tpPID.Tag = 0;
                            tappages[7] = (int)tpPID.Tag;

                            GetBusValues();
                        }
                        #endregion
                        #region Bus ist aktiv --> Regelartauswahl
                        else if (corePump.BusSetpointActive || corePump.BusControlModeActive || corePump.InterfaceModule == PumpEnums.InterfaceModule.CAN)
                        {
                            // Bus setpoint or bus control mode active, or a CAN module: bus values
                            // are read and the bus tab is enabled and flagged.
                            GetBusValues();
                            gbBus.Enabled = true;
                            tpBus.Tag = 1;
                            tappages[1] = (int)tpBus.Tag;
                        }
                        #endregion
                        #region Analog
                        else if (!corePump.ExternalSetpointActive && corePump.PumpClampsActive)
                        {
                            // Pump clamps active without an external setpoint also enable the bus
                            // tab, the same way as the bus branch above.
                            GetBusValues();
                            gbBus.Enabled = true;
                            tpBus.Tag = 1;
                            tappages[1] = (int)tpBus.Tag;
                        }
                        #endregion
                    }
                    else
                    {
                        gbAllgemein.Enabled = true;
                    }

                    #region Allgemeine Daten holen
                    // Reads mode, setpoint and on/off state; a failure only disables the general
                    // group and never re-enables it, so it stays disabled in the LON/PLR case.
                    if (!GetAllgemeinValues())
                    {
                        gbAllgemein.Enabled = false;
                    }
                    #endregion

                    #region Konfiguration für Stratos
                    // Stratos pumps have no analog-in or PID tabs, so these are removed from the
                    // tab control rather than only disabled; a single pump without an analog
                    // module also loses the SBM choice.
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                    {
                        if (corePump.CANPumptype == PumpEnums.CANPumptype.SinglePumpe && corePump.InterfaceModule != PumpEnums.InterfaceModule.Analog)
                        {
                            cbSBM.Enabled = false;
                        }

                        tcMain.TabPages.Remove(tpAnalogIN);
                        tcMain.TabPages.Remove(tpPID);
                        cbExtPressureMax.Enabled = false;
                        gbDruckwertkorrektur.Enabled = false;
                        nupEmergencyOperation.Enabled = false;
                    }
                    #endregion

                    // MVIE haben keine Anzeige, daher nicht änderbar und die Resettime entfällt
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
                    {
                        gbDisplayOrientation.Enabled = false;
                        nupAutoresetTime.Enabled = false;
                    }

                    // ILE enables emergency operation, which the Stratos block disables; pressure
                    // value correction opens only when the pump's current control mode is Δp
                    // constant.
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE)
                    {
                        nupEmergencyOperation.Enabled = true;
                        cbExtPressureMax.Enabled = false;

                        if (corePump.CANRegelart == PumpEnums.CANRegelarten.DpKonstant)
                        {
                            gbDruckwertkorrektur.Enabled = true;
                        }
                    }

                    // Back is enabled only when the tab control is not on the first page; forward
                    // is always enabled in this branch.
                    if (tcMain.SelectedIndex == 0)
                    {
                        this.btnLeft.Enabled = false;
                    }
                    else
                    {
                        this.btnLeft.Enabled = true;
                    }

                    this.btnRight.Enabled = true;

                    this.EnableButtons();
                }
                else
                {
                    // Failed reads leave the wizard unusable: no navigation, no general group, and
                    // no send, open or save.
                    this.btnLeft.Enabled = false;
                    this.btnRight.Enabled = false;
                    this.gbAllgemein.Enabled = false;

                    this.DisableButtons();
                }

                // Runs on both paths, so the first tab and the localized captions are shown even
                // when the pump reads failed.
                this.gbTemp.Text = dpTemp;
                this.tcMain.SelectedIndex = 0;

                RefreshGUI();

                // Reset only on the normal path; from here on, control mode changes made by the
                // user write to the pump.
                DoNothing = false;
            }
            catch (Exception)
            {
                // Exceptions are swallowed, so the form opens with whatever state it had reached
                // and DoNothing keeps the value it held.
                return;
            }
        }

        /// <summary>
        /// Send, open and save are switched together; EnableButtons below is the exact counterpart.
        /// </summary>
        private void DisableButtons()
        {
            this.btnSend.Enabled = false;
            this.btnOpen.Enabled = false;
            this.btnSave.Enabled = false;
        }

        private void EnableButtons()
        {
            this.btnSend.Enabled = true;
            this.btnOpen.Enabled = true;
            this.btnSave.Enabled = true;
        }

        /// <summary>
        /// Reads the interface module type into corePump.InterfaceModule and returns false only
        /// when the read gives -255; for an analog module it also reads the analog values.
        /// </summary>
        private bool GetIFModuleType()
        {
            string pumpMessage = "";
            int answerSize = 0;

            #region IFModul-Typ holen
            // The second byte of the command is the pump's infrared address, cast to byte; the
            // remaining request data is passed unchanged along with the register number and the
            // label used for messages.
            double readValue = this.getData.GetPumpValue(new byte[] { 0xE0, (byte)corePump.InfraRedAddress,
                                                                                  0x01,
                                                                                  0x20,
                                                                                  0x76,
                                                                                  0x00, 0xEF},
                                                                                  1.0, "IF-Modul", ref pumpMessage, 0x2076, ref answerSize, 1);

            // -255 is the failure value returned by GetPumpValue; any other value is cast to the
            // enum, even if it matches no named member.
            if (readValue != -255)
            {
                // The double is cast to int first and then to the enum, so a fractional reading is
                // truncated.
                corePump.InterfaceModule = (PumpEnums.InterfaceModule)(int)readValue;

                switch (corePump.InterfaceModule)
                {
                    case PumpEnums.InterfaceModule.PLR:
                        break;
                    case PumpEnums.InterfaceModule.CAN:
                        break;
                    case PumpEnums.InterfaceModule.Analog:
                        // Only the analog module needs an extra read; the PLR and CAN cases do
                        // nothing here, and their handling happens in Wizard_Load.
                        this.getData.GetPumpAnalogValue(ref answerSize);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // On failure corePump.InterfaceModule keeps its earlier value.
                return false;
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Stores the read value in CanPumpType and returns whether the read succeeded.
        /// </summary>
        private bool GetCanPumpType()
        {
            string pumpMessage = "";
            int answerSize = 0;

            // The double is truncated to short; -255 still fits in a short, so the failure test
            // below still works after the cast.
            this.CanPumpType = (short)this.getData.GetPumpValue(new byte[] { 0xE0, (byte)corePump.InfraRedAddress, 
                                                                             0x01,
                                                                             0x21, 
                                                                             0x82, 
                                                                             0x01, 
                                                                             0xEF }, 
                                                                                1.0, "Pumpentyp", ref pumpMessage, 0x2182, ref answerSize, 3);

            // Example: a failed read returns -255.0, which casts to (short)-255, so the method
            // returns false and Wizard_Load aborts the configuration.
            if (CanPumpType == (-255))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decodes the control state word into the corePump flags that Wizard_Load uses to choose
        /// between the LON/PLR, bus and analog branches.
        /// </summary>
        private bool GetControlState()
        {
            string pumpMessage = "";
            int answerSize = 0;

            // The label passed here is the same one used by GetIFModuleType; only the request
            // bytes and the register number differ.
            double readValue = this.getData.GetPumpValue(new byte[] { 0xE0, (byte)corePump.InfraRedAddress,
                                                                                  0x01,
                                                                                  0x20, 0x56,
                                                                                  0x00, 0xEF},
                                                                                  1.0, "IF-Modul", ref pumpMessage,
                                                                                  0x2056, ref answerSize, 1);

            // On failure no flags are touched and the method returns false.
            if (readValue != (-255))
            {
                // The four boolean flags are reset first, so after a successful read each one is
                // true only if its bit is set in this value.
                ClearControlState();

                int iReadValue = (int)readValue;

                // Bit 0 sets LON_PLR_Controlled to 1, which sends Wizard_Load into the branch that
                // disables mode selection.
                if ((iReadValue & 0x01) == (0x01))
                {
                    corePump.LON_PLR_Controlled = 1;
                }

                // Bits 2, 3, 5 and 6 map to bus setpoint, bus control mode, pump clamps and
                // external setpoint; bits 1 and 4 are ignored. Example: value 0x24 (36) sets bits
                // 2 and 5, so BusSetpointActive and PumpClampsActive become true.
                if (((iReadValue >> 0x02) & 0x01) == (0x01))
                {
                    corePump.BusSetpointActive = true;
                }

                if (((iReadValue >> 0x03) & 0x01) == (0x01))
                {
                    corePump.BusControlModeActive = true;
                }

                if (((iReadValue >> 0x05) & 0x01) == (0x01))
                {
                    corePump.PumpClampsActive = true;
                }

                if (((iReadValue >> 0x06) & 0x01) == (0x01))
                {
                    corePump.ExternalSetpointActive = true;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the selected control mode to the pump and then reloads mode, setpoint and general
        /// values; while DoNothing is set it sends nothing and returns true.
        /// </summary>
        private bool GetSollwert()
        {
            // Skipped during form loading, so the SelectedIndexChanged that filling the combo box
            // raises does not write back the value that was just read.
            if (!DoNothing)
            {
                string pumpMessage = "";

                byte[] regelartCommand = new byte[] { 0xE0,(byte)corePump.InfraRedAddress,                                                                                                
                                                      0x03,
                                                      0x20,
                                                      0x01, 
                                                      0x00,
                                                      0x00,
                                                      0xEF};

                // Byte 6 of the template is overwritten with the mode code that WizardHelper
                // derives from the combo index and the pump family, so the same index gives a
                // different code per family.
                regelartCommand[6] = WizardHelper.DecodeControlMode(cbControlMode.SelectedIndex, corePump.PumpenFamilie);
                                
                // Only a successful write triggers the re-read of the service tool mode and the
                // setpoint; a -255 result returns false and the caller disables the setpoint
                // field.
                if (this.getData.SetPumpValue(regelartCommand, "Regelart", ref pumpMessage) != (-255))
                {                    
                    getData.GetServiceToolMode();//Regelart
                    this.getData.GetPumpSollwertValue();
                }
                else
                {
                    return false;
                }

                // Refreshes the general controls with what the pump now reports after the mode
                // change.
                GetAllgemeinValues();                               
            }

            return true;
        }

        /// <summary>
        /// Resets only the four boolean control state flags that GetControlState sets from bits 2,
        /// 3, 5 and 6.
        /// </summary>
        private void ClearControlState()
        {
            corePump.ExternalSetpointActive = false;
            corePump.BusControlModeActive = false;
            corePump.BusSetpointActive = false;
            corePump.PumpClampsActive = false;
        }

        /// <summary>
        /// Change the settings corresponding to ControlMode 
        /// </summary>     
        private void cbControlMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception ends the handler silently, leaving the tabs as far as they were
            // configured.
            try
            {
                // Defaults for every mode: setpoint editable, unit m, step 0.1 with one decimal;
                // the branches below override these for RPM, Bar and % modes.
                nupSetpoint.Enabled = true;
                gbDruckwertkorrektur.Enabled = false;
                lblUnit.Text = "m";
                nupSetpoint.Increment = new decimal(0.1);
                nupSetpoint.DecimalPlaces = 1;

                // Index 0 and 1 are the first two entries of each family's list: Δp-c and Δp-v for
                // Stratos and ILE, and for MVIE the Bar mode and the RPM mode.
                if (cbControlMode.SelectedIndex == 1 ||
                    cbControlMode.SelectedIndex == 0)
                {
                    #region Anpassungen ILE
                    //Anpassungen ILE
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE)
                    {
                        //<<--AUTONACHT-->>
                        gbAutonacht.Enabled = false;

                        // Each tab is switched by setting its group's Enabled, its page Tag, and
                        // the matching tappages slot, which copies the Tag value.
                        gbSonstiges.Enabled = true;
                        tpSonstiges.Tag = 1;
                        tappages[3] = (int)tpSonstiges.Tag;

                        gbError.Enabled = true;
                        tpError.Tag = 1;
                        tappages[4] = (int)tpError.Tag;
                        //<<--Temperatur-->>
                        gbTemp.Enabled = false;
                        tpTemp.Tag = 0;
                        tappages[5] = (int)tpTemp.Tag;

                        //<<--Analog-->>
                        gbAnalogIn.Enabled = true;
                        tpAnalogIN.Tag = 1;
                        tappages[6] = (int)tpAnalogIN.Tag;

                        //<<--PID-->>
                        gbPID.Enabled = false;
                        tpPID.Tag = 0;
                        tappages[7] = (int)tpPID.Tag;

                        // The lists are refilled before GetAnalogValues runs, so the analog combo
                        // boxes have their items when the read values are applied.
                        AddAnalogComboBoxValue();

                        // The Get...Values methods only disable a group on failure; a group
                        // disabled just above stays disabled even when its read succeeds.
                        if (!GetAnalogValues())
                        {
                            gbAnalogIn.Enabled = false;
                        }

                        //Druckwertkorrektur
                        if (cbControlMode.SelectedIndex == 0)
                        {
                            // Pressure value correction opens only for ILE index 0.
                            gbDruckwertkorrektur.Enabled = true;
                        }

                        // Runs last in the ILE block and sets gbDruckwertkorrektur to true, so the
                        // correction group is enabled for index 1 as well.
                        EnableControlsILE();
                    }
                    #endregion
                    #region Anpassungen Stratos
                    //Anpassungen Stratos
                    else if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                    {
                        //<<--AUTONACHT-->>
                        gbAutonacht.Enabled = true;

                        gbSonstiges.Enabled = true;
                        tpSonstiges.Tag = 1;
                        tappages[3] = (int)tpSonstiges.Tag;

                        gbError.Enabled = true;
                        tpError.Tag = 1;
                        tappages[4] = (int)tpError.Tag;
                        //<<--Temperatur-->>
                        gbTemp.Enabled = false;
                        tpTemp.Tag = 0;
                        tappages[5] = (int)tpTemp.Tag;
                        //<<--PID-->>
                        gbPID.Enabled = false;
                        tpPID.Tag = 0;
                        tappages[7] = (int)tpPID.Tag;
                    }
                    #endregion
                    #region Anpassungen Vario-TL/SL
                    else if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
                    {
                        // MVIE index 0 shows the setpoint in Bar, and the error tab is disabled
                        // for MVIE in both of its branches.
                        if (cbControlMode.SelectedIndex == 0)
                        {
                            gbAutonacht.Enabled = false;

                            gbSonstiges.Enabled = true;
                            tpSonstiges.Tag = 1;
                            tappages[3] = (int)tpSonstiges.Tag;

                            gbError.Enabled = false;
                            tpError.Tag = 0;
                            tappages[4] = (int)tpError.Tag;
                            //<<--Temperatur-->>
                            gbTemp.Enabled = false;
                            tpTemp.Tag = 0;
                            tappages[5] = (int)tpTemp.Tag;

                            //<<--Analog-->>
                            gbAnalogIn.Enabled = true;
                            tpAnalogIN.Tag = 1;
                            tappages[6] = (int)tpAnalogIN.Tag;

                            //<<--PID-->>
                            gbPID.Enabled = false;
                            tpPID.Tag = 0;
                            tappages[7] = (int)tpPID.Tag;

                            // Only the unit label changes; the step and decimals stay at the
                            // defaults of 0.1 and one decimal.
                            lblUnit.Text = "Bar";

                            AddAnalogComboBoxValue();

                            if (!GetAnalogValues())
                            {
                                gbAnalogIn.Enabled = false;
                            }

                            // Opens both external pressure boxes; MVIE is the only family where
                            // AddAnalogComboBoxValue leaves the max box usable.
                            this.EnableControlsMVIE();
                        }
                        else//Regelart ist Konstantdrehzahl
                        {
                            //<<--AUTONACHT-->>
                            gbAutonacht.Enabled = false;

                            gbSonstiges.Enabled = true;
                            tpSonstiges.Tag = 1;
                            tappages[3] = (int)tpSonstiges.Tag;

                            gbError.Enabled = false;
                            tpError.Tag = 0;
                            tappages[4] = (int)tpError.Tag;
                            //<<--Temperatur-->>
                            gbTemp.Enabled = false;
                            tpTemp.Tag = 0;
                            tappages[5] = (int)tpTemp.Tag;

                            //<<--Analog-->>
                            gbAnalogIn.Enabled = true;
                            tpAnalogIN.Tag = 1;
                            tappages[6] = (int)tpAnalogIN.Tag;

                            //<<--PID-->>
                            gbPID.Enabled = false;
                            tpPID.Tag = 0;
                            tappages[7] = (int)tpPID.Tag;

                            AddAnalogComboBoxValue();

                            if (!GetAnalogValues())
                            {
                                gbAnalogIn.Enabled = false;
                            }

                            // The RPM mode takes whole steps of 10 with no decimals, and the
                            // external pressure boxes are closed because no pressure is
                            // controlled.
                            lblUnit.Text = "RPM";
                            nupSetpoint.Increment = new decimal(10);
                            nupSetpoint.DecimalPlaces = 0;
                            cbExtPressure.Enabled = false;
                            cbExtPressureMax.Enabled = false;
                        }
                    }
                    #endregion

                    // These reads run for every family in the index 0/1 path, followed by the mode
                    // write.
                    if (!GetSontigesValues())
                    {
                        gbSonstiges.Enabled = false;
                    }

                    if (!GetErrorValues())
                    {
                        gbError.Enabled = false;
                    }

                    // GetSollwert writes the mode chosen above; if the write fails the setpoint
                    // can no longer be edited.
                    if (!GetSollwert())
                    {
                        nupSetpoint.Enabled = false;
                    }
                }
                #region Regelart ist Konstantdrehzahl / Temperatur / PID
                else if (cbControlMode.SelectedIndex == 2 || cbControlMode.SelectedIndex == 3)
                {
                    #region Anpassungen Stratos
                    //Anpassung Stratos Konstantdrehzahl
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos && cbControlMode.SelectedIndex == 3
                        //Anpassung ILE Konstantdrehzahl
                        || corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE && cbControlMode.SelectedIndex == 2)
                    {
                        // Because && binds tighter than ||, this block runs for Stratos index 3 or
                        // ILE index 2, the entries that both hold localized string 146; both get
                        // RPM units.
                        gbAutonacht.Enabled = false;

                        gbSonstiges.Enabled = true;
                        tpSonstiges.Tag = 1;
                        tappages[3] = (int)tpSonstiges.Tag;

                        gbError.Enabled = true;
                        tpError.Tag = 1;
                        tappages[4] = (int)tpError.Tag;
                        //<<--Temperatur-->>
                        gbTemp.Enabled = false;
                        tpTemp.Tag = 0;
                        tappages[5] = (int)tpTemp.Tag;

                        // Anpassungen für ILE
                        if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE)
                        {
                            //<<--ANALOG IN-->>
                            gbAnalogIn.Enabled = true;
                            tpAnalogIN.Tag = 1;
                            tappages[6] = (int)tpAnalogIN.Tag;

                            AddAnalogComboBoxValue();

                            if (!GetAnalogValues())
                            {
                                gbAnalogIn.Enabled = false;
                            }

                            cbExtPressure.Enabled = false;
                            cbExtPressureMax.Enabled = false;
                            gbDruckwertkorrektur.Enabled = false;
                            cbExtPressureMax.Enabled = false;
                        }

                        //<<--PID-->>
                        gbPID.Enabled = false;
                        tpPID.Tag = 0;
                        tappages[7] = (int)tpPID.Tag;

                        if (!GetSontigesValues())
                        {
                            gbSonstiges.Enabled = false;
                        }

                        if (!GetErrorValues())
                        {
                            gbError.Enabled = false;
                        }

                        lblUnit.Text = "RPM";
                        nupSetpoint.Increment = new decimal(10);
                        nupSetpoint.DecimalPlaces = 0;
                    }
                    #endregion

                    #region Temperaturanpassung STRATOS
                    //Differenzdruck Temperatur Anpassung STRATOS
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos && cbControlMode.SelectedIndex == 2)
                    {
                        //<<--AUTONACHT-->>
                        gbAutonacht.Enabled = false;

                        // Stratos index 2, the Δp-T mode: the temperature tab opens, and the
                        // setpoint field is locked.
                        gbSonstiges.Enabled = true;
                        tpSonstiges.Tag = 1;
                        tappages[3] = (int)tpSonstiges.Tag;

                        gbError.Enabled = true;
                        tpError.Tag = 1;
                        tappages[4] = (int)tpError.Tag;

                        if (!GetSontigesValues())
                        {
                            gbSonstiges.Enabled = false;
                        }

                        if (!GetErrorValues())
                        {
                            gbError.Enabled = false;
                        }

                        // The temperature tab is flagged before its values are read, so a failed
                        // read disables the group while tappages[5] stays at 1.
                        gbTemp.Enabled = true;
                        tpTemp.Tag = 1;
                        tappages[5] = (int)tpTemp.Tag;

                        // GetSollwert below only disables on failure, so the setpoint stays locked
                        // in this mode even when the write succeeds.
                        nupSetpoint.Enabled = false;

                        //<<--PID-->>
                        gbPID.Enabled = false;
                        tpPID.Tag = 0;
                        tappages[7] = (int)tpPID.Tag;

                        lblUnit.Text = "m";

                        // Temperature values are read after the mode has been set up but before
                        // GetSollwert writes the new mode.
                        if (!GetTempValues())
                        {
                            gbTemp.Enabled = false;
                        }
                    }
                    #endregion

                    #region Anpassung ILE Vario-TL/SL PID
                    //Anpassung ILE PID
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE && cbControlMode.SelectedIndex == 3
                        //Anpassung Vario-TL/SL PID
                        || corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE && cbControlMode.SelectedIndex == 2)
                    {                        
                        // PID mode, ILE index 3 or MVIE index 2: the analog and PID tabs open, and
                        // the setpoint is shown in percent.
                        gbAutonacht.Enabled = false;

                        gbSonstiges.Enabled = true;
                        tpSonstiges.Tag = 1;
                        tappages[3] = (int)tpSonstiges.Tag;

                        // Within the PID block only the error tab differs by family: ILE enables
                        // it, MVIE disables it.
                        if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE)
                        {
                            gbError.Enabled = true;
                            tpError.Tag = 1;
                            tappages[4] = (int)tpError.Tag;
                        }
                        else // MVIE
                        {
                            gbError.Enabled = false;
                            tpError.Tag = 0;
                            tappages[4] = (int)tpError.Tag;
                        } 

                        // Explicitly re-enabled because an earlier Stratos temperature selection
                        // may have locked the setpoint field.
                        nupSetpoint.Enabled = true;

                        //<<--ANALOG-->>
                        gbAnalogIn.Enabled = true;
                        tpAnalogIN.Tag = 1;

                        //<<--Temperatur-->>
                        gbTemp.Enabled = false;
                        tpTemp.Tag = 0;
                        tappages[5] = (int)tpTemp.Tag;                       

                        //<<--ANALOG-->>
                        gbAnalogIn.Enabled = true;
                        tpAnalogIN.Tag = 1;
                        tappages[6] = (int)tpAnalogIN.Tag;

                        // Lists are refilled before the tab reads below, as in the other branches.
                        AddAnalogComboBoxValue();

                        //<<--PID-->>
                        gbPID.Enabled = true;
                        tpPID.Tag = 1;
                        tappages[7] = (int)tpPID.Tag;

                        // PID uses the external pressure sensor type but not its maximum, and
                        // switches off pressure value correction.
                        cbExtPressure.Enabled = true;
                        cbExtPressureMax.Enabled = false;
                        gbDruckwertkorrektur.Enabled = false;

                        if (!GetSontigesValues())
                        {
                            gbSonstiges.Enabled = false;
                        }

                        if (!GetErrorValues())
                        {
                            gbError.Enabled = false;
                        }

                        if (!GetAnalogValues())
                        {
                            gbAnalogIn.Enabled = false;
                        }

                        if (!GetPIDValues())
                        {
                            gbPID.Enabled = false;
                        }

                        // Percent steps of 1.0 are shown with one decimal place.
                        lblUnit.Text = "%";
                        nupSetpoint.Increment = new decimal(1.0);
                        nupSetpoint.DecimalPlaces = 1;
                    }
                    #endregion

                    // Shared by all three blocks of the index 2/3 path; at most one of them
                    // matches, since each family/index pair appears in only one condition.
                    if (!GetSollwert())
                    {
                        nupSetpoint.Enabled = false;
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                // Exceptions are swallowed, so a failed read or write mid-way leaves a mix of old
                // and new control states.
                return;
            }
        }

        /// <summary>
        /// Öffnet/Schließt alle fpr Vario-IE/IL Steuerpumpen relevanten Felder
        /// </summary>
        private void EnableControlsILE()
        {
            // The external pressure maximum stays closed for ILE while pressure value correction
            // opens.
            cbExtPressure.Enabled = true;
            cbExtPressureMax.Enabled = false;
            gbDruckwertkorrektur.Enabled = true;
        }

        /// <summary>
        /// Öffnet/Schließt alle fpr Vario-TL/SL Steuerpumpen relevanten Felder
        /// </summary>
        private void EnableControlsMVIE()
        {
            // For MVIE both the sensor type and its maximum range are editable.
            cbExtPressure.Enabled = true;
            cbExtPressureMax.Enabled = true;
        }

        /// <summary>
        /// Sets Combobox Values depending on Controlmode neccessary because items have different Values
        /// </summary>
        private void AddAnalogComboBoxValue()
        {
            // Clearing first avoids duplicates, because this runs on every control mode change; it
            // also drops the current selections until the analog values are read again.
            cbExtPressure.Items.Clear();
            cbExtPressureMax.Items.Clear();
            cbExtSetvalue.Items.Clear();

            cbExtSetvalue.Items.AddRange(this.extsetvaluesensor);
            cbExtPressure.Items.AddRange(this.extpressuresensor);
            cbExtPressureMax.Items.AddRange(this.extpressuresensormax);

            // Only MVIE keeps the max range box as it was; every other family gets it disabled
            // here.
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
            {
                cbExtPressureMax.Enabled = false;
            }
        }

        /// <summary>
        /// Reads control mode, setpoint and on/off state into the general tab and attaches a
        /// Parameter to each control; returns false on any exception, in which case the caller
        /// disables the group.
        /// </summary>
        private bool GetAllgemeinValues()
        {
            try
            {
                // Each control gets its own Parameter object holding its register number and
                // current value, built by WizardHelper.
                Parameter param = new Parameter();

                #region Kontrollart
                // The mode is re-read first, so the selection reflects what the pump reports now.
                getData.GetServiceToolMode();//Regelart                
                // ConvertControlMode yields a 1-based position, so subtracting 1 gives the combo
                // index; a result of 1 selects the first entry. This assignment raises
                // cbControlMode_SelectedIndexChanged.
                cbControlMode.SelectedIndex = WizardHelper.ConvertControlMode(corePump.CANRegelart, corePump.PumpenFamilie) - 1;
                WizardHelper.AddData2Parameter(param, 8193, 0x03, -1, 0, (int)corePump.CANRegelart, 1);//Parameter anlegen                
                WizardHelper.AddParameter2Combobox(cbControlMode, param);
                #endregion

                #region Sollwerte
                // The setpoint read fills MinimumValue, MaximumValue and SetValue on corePump,
                // which are applied to the numeric field below.
                getData.GetPumpSollwertValue();//Setpoint    

                // Minimum is set before Maximum; the range comes from the pump, so it changes with
                // the control mode.
                nupSetpoint.Minimum = (decimal)corePump.MinimumValue;
                nupSetpoint.Maximum = (decimal)corePump.MaximumValue;

                // Puts the pump's setpoint into the numeric field through CheckMinMax rather than
                // assigning Value directly.
                CheckMinMax(corePump.SetValue, nupSetpoint);

                // Setpoint as a percentage of the maximum. Example: value 4.0 with maximum 8.0
                // gives 50.
                var Sollwert_prozent = (float)nupSetpoint.Value / corePump.MaximumValue * 100;

                // The percentage times 100 is stored as a short, so 50% becomes 5000 and 100%
                // becomes 10000.
                short Sollwert_short = (short)(Sollwert_prozent * 100);
                 
                Parameter param2 = new Parameter();

                // The scaled percentage, not the displayed value, is stored in the setpoint's
                // Parameter.
                WizardHelper.AddData2Parameter(param2, 8192, 0x03, -1, 0, Sollwert_short, 4);//Parameter anlegen                
                WizardHelper.AddParameter2NummericUpDown(nupSetpoint, param2);//Parameter der NUD anhängen
                #endregion

                #region Pumpe EIN/AUS
                Parameter param3 = new Parameter();
                // Refreshes corePump.PumpeAn; the Parameter is attached to whichever radio button
                // is checked, with value 1 for on and 0 for off.
                getData.GetPumpOnValue();//Pumpe EIN/AUS                
                if (corePump.PumpeAn == true)
                {
                    rbOn.Checked = true;
                    WizardHelper.AddData2Parameter(param3, 8194, 0x03, -1, 0, 1, 1);                    
                    WizardHelper.AddParameter2RadioButton(this.rbOn, param3);
                }
                else
                {
                    rbOff.Checked = true;
                    WizardHelper.AddData2Parameter(param3, 8194, 0x03, -1, 0, 0, 1);
                    WizardHelper.AddParameter2RadioButton(this.rbOff, param3);
                }
                #endregion
            }
            catch (Exception)
            {
                // Any failure in the three reads reports false without rethrowing; controls
                // already set keep their new values.
                return false;
            }
            // True only when all three sections completed without an exception.
            return true;
        }
    }
}
