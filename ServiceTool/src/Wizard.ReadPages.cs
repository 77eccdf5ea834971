/*
 * Reads the wizard's pages from the pump. Each Get method sends fixed seven-byte requests through
 * GetData, shows the results in the page controls, and attaches a Parameter built by WizardHelper
 * to each control, so the control carries the register, type and value. A method returns false at
 * the first failed read or on any exception, and controls filled before that point keep their
 * contents. Some values come from corePump right after a GetData call, so that call must run
 * first. The temperature reads end in DoInitNummericUpDown, which sets the limits and the pressure
 * baselines while DoNothing is set.
 */
using System;
using System.Windows.Forms;
using ServiceTool;
using ServiceTool.Core;
using ServiceTool.Properties;
using ServiceTool.Util;
using XModem;
using ServiceTool.GroupBoxEx;

namespace ServiceTool
{
    public partial class Wizard : Form
    {
        #region GetBusValues
        /// <summary>
        /// Fills the bus page: the interface address control and the local-operation check box. It
        /// returns false on a failed read or an exception and true otherwise. A disabled address
        /// control still carries the default 0x2400 parameter.
        /// </summary>
        private bool GetBusValues()
        {
            try
            {
                // Every GetPumpValue call in this method receives strParaName and num by ref, and
                // this method never reads them afterwards.
                string strParaName = "";
                int num = 0;
                // CAN - Adresse

                Parameter parameter = new Parameter();
                // A default parameter with value 0 is attached before the interface check, so the
                // control always carries one, even when it is disabled.
                WizardHelper.AddData2Parameter(parameter, 0x2400, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2NummericUpDown(nupCAN, parameter);
                if (this.corePump.InterfaceModule == PumpEnums.InterfaceModule.CAN)
                {
                    nupCAN.Enabled = true;
                    nupCAN.Minimum = 0;
                    nupCAN.Maximum = 127;
                    // Bytes 3 and 4 hold the register's high and low bytes, so 0x24 and 0x00 give
                    // register 0x2400, the same register passed to GetPumpValue below.
                    byte[] canRequest = new byte[] { 0xe0, 0x00, 1, 0x24, 0x00, 0x00, 0xef };
                    // Byte 1 of each request is overwritten with the pump's infrared address. This
                    // holds for every request in this file.
                    canRequest[1] = (byte)corePump.InfraRedAddress;
                    // -255 is the failure value from GetPumpValue. Every read in this file checks
                    // for it and returns false.
                    int canValue = (int)getData.GetPumpValue(canRequest, 1, "CAN-Adresse", ref strParaName, 0x2400, ref num, 1);
                    if (canValue != -255)
                    {
                        // An address outside 0..127 resets the control to 0 and leaves the default
                        // parameter in place.
                        if (canValue <= nupCAN.Maximum && canValue >= nupCAN.Minimum)
                        {   
                            // A new Parameter holding the value read is attached after the default
                            // one. A read of 5, for example, gives register 0x2400 with value 5.
                            var newParameter = new Parameter();
                            CheckMinMax(canValue, nupCAN);
                            WizardHelper.AddData2Parameter(newParameter, 0x2400, 3, -1, 0, canValue, 1);                          
                            WizardHelper.AddParameter2NummericUpDown(nupCAN, newParameter);                         
                        }
                        else
                        {
                            // The value 0 lies inside the 0..127 limits set above, so this
                            // assignment stays in range.
                            nupCAN.Value = 0;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (this.corePump.InterfaceModule == PumpEnums.InterfaceModule.BACnet || this.corePump.InterfaceModule == PumpEnums.InterfaceModule.Modbus)
                {            
                    // BACnet and Modbus take this branch together and use the same 0..127 range as
                    // CAN.
                    nupCAN.Enabled = true;
                    nupCAN.Minimum = 0;
                    nupCAN.Maximum = 127;
                    byte[] interfaceModulRequest = new byte[] { 0xe0, 0x00, 1, 0x24, 0x18, 0x00, 0xef };
                    interfaceModulRequest[1] = (byte)corePump.InfraRedAddress;
                    // BACnet and Modbus read their address from register 0x2418 but show it in the
                    // same control as CAN.
                    int interfaceModulValue = (int)getData.GetPumpValue(interfaceModulRequest, 1, "IF-Modul Adresse", ref strParaName, 0x2418, ref num, 1);
                    if (interfaceModulValue != -255)
                    {
                        if (interfaceModulValue <= nupCAN.Maximum && interfaceModulValue >= nupCAN.Minimum)
                        {
                            var newParameter = new Parameter();
                            CheckMinMax(interfaceModulValue, nupCAN);
                            // Here the parameter records 0x2418, the module register, not 0x2400,
                            // the register of the default parameter attached above.
                            WizardHelper.AddData2Parameter(newParameter, 0x2418, 3, -1, 0, interfaceModulValue, 1);
                            WizardHelper.AddParameter2NummericUpDown(nupCAN, newParameter);
                       }
                        else
                        {                            
                            nupCAN.Value = 0;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }else
                {
                    // With no CAN, BACnet or Modbus module, the address control is disabled and
                    // not read.
                    nupCAN.Enabled = false;
                }
                //Lokaloperation
                Parameter parameter2 = new Parameter();              
                // Bytes 0x20 and 0x30 select register 0x2030. This read runs for every interface
                // type, after the address branch.
                byte[] lokaloperationRequest = new byte[] { 0xe0, 0x00, 1, 0x20, 0x30, 0x00, 0xef };
                lokaloperationRequest[1] = (byte)corePump.InfraRedAddress;
                // The value is read first, but the failure check runs only after the default
                // parameter is attached, so the default is in place even when the method then
                // returns false.
                int lokaloperationInt = (int)getData.GetPumpValue(lokaloperationRequest, 1, "Lokalbetrieb", ref strParaName, 0x2030, ref num, 1);
                // The parameter is attached with 0 before the check and replaced only when the
                // pump reports 1. Any other value leaves the box as it was.
                WizardHelper.AddData2Parameter(parameter2, 0x2030, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2Checkbox(cbLocaloperation, parameter2);
                if (lokaloperationInt != -255)
                {
                    if(lokaloperationInt == 1)
                    {
                        cbLocaloperation.Checked = true;
                        WizardHelper.AddData2Parameter(parameter2, 0x2030, 3, -1, 0, 1, 1);
                        WizardHelper.AddParameter2Checkbox(cbLocaloperation, parameter2);
                    }          
                }
                else
                {
                    return false;
                }
                // Reached only when the local-operation read succeeded, and also the address read
                // for CAN, BACnet and Modbus.
                return true;
            }
            catch (Exception)
            {
                // Any exception, whether from a read or from setting a control value, becomes a
                // plain false with no detail.
                return false;
            }
        }

        #endregion

        #region GetDPValues
        /// <summary>
        /// Fills the twin-pump page in a fixed order: mode, exchange time, master/slave assignment,
        /// the SSM and SBM modes when their combos are enabled, and the interrupted-operation
        /// setpoint. Each step must succeed before the next one runs.
        /// </summary>
        private bool GetDPValues()
        {
            try
            {
                string str = "";
                int num = 0;

                Parameter parameter = new Parameter();
                // If the twin-pump mode cannot be read, the method fails before any other value is
                // read.
                if (getData.GetPumpDPOperationValue())
                {
                    // DoublePumpOperation is taken from corePump only after
                    // GetPumpDPOperationValue returned true.
                    if (corePump.DoublePumpOperation == PumpEnums.DoublePumpBetrieb.Addition)
                    {
                        rbAddition.Checked = true;
                        // Register 0x2315 gets 1 for Addition and 0 for any other mode, and the
                        // parameter goes to whichever radio button was checked.
                        WizardHelper.AddData2Parameter(parameter, 0x2315, 3, -1, 0, 1, 1);
                        WizardHelper.AddParameter2RadioButton(rbAddition, parameter);
                    }
                    else
                    {
                        // Any mode other than Addition is shown as main/standby.
                        rbHaupt.Checked = true;
                        WizardHelper.AddData2Parameter(parameter, 0x2315, 3, -1, 0, 0, 1);
                        WizardHelper.AddParameter2RadioButton(rbHaupt, parameter);
                    }
                }
                else
                {
                    return false;
                }
                //Pumpentauschzeit

                nupPumpentausch.Enabled = true;
                nupPumpentausch.Minimum = 0;
                nupPumpentausch.Maximum = 127;
                Parameter parameter2 = new Parameter();
                byte[] pumpentauschRequest = new byte[] { 0xe0, 0x00, 1, 0x23, 0x22, 0x00, 0xef };
                pumpentauschRequest[1] = (byte)corePump.InfraRedAddress;
                // Bytes 0x23 and 0x22 select register 0x2322.
                int val = (int)getData.GetPumpValue(pumpentauschRequest, 1, "Pumpentauschzeit", ref str, 0x2322, ref num, 1);
                WizardHelper.AddData2Parameter(parameter2, 0x2322, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2NummericUpDown(nupPumpentausch, parameter2);
                if (val != -255)
                {
                    // A read of 24 falls inside 0..127 and becomes the parameter value. A read of
                    // 200 falls outside, so the control is set to 0 and the default parameter
                    // stays.
                    if (val <= nupPumpentausch.Maximum && val >= nupPumpentausch.Minimum)
                    {
                        CheckMinMax(val, nupPumpentausch);
                        WizardHelper.AddData2Parameter(parameter2, 0x2322, 3, -1, 0, val, 1);
                        WizardHelper.AddParameter2NummericUpDown(nupPumpentausch, parameter2);
                    }
                    else
                    {
                        nupPumpentausch.Value = 0;
                    }
                }
                else
                {
                    return false;
                }
                //Pumpenaufteilung
                Parameter newParameter = new Parameter();
                // -1 means the read failed. Each of the values 0 to 3 sets one master radio button
                // and one slave radio button, as the cases below show.
                var pumpAssign = getData.GetPumpMemberValue();
                if(pumpAssign != -1)
                {
                    // A value other than -1 and outside 0..3 matches no case, so the radio buttons
                    // keep their earlier state and the method continues.
                    switch(pumpAssign)
                    {
                        // The value works as two bits: bit 0 frees the master and bit 1 frees the
                        // slave. So 3 (binary 11) frees both and 0 locks both.
                        case 0:
                            rbMastergesperrt.Checked = true;
                            rbSlaveGesperrt.Checked = true;
                            break;
                        case 1: 
                            rbMasterfrei.Checked = true;
                            rbSlaveGesperrt.Checked = true;
                            break;
                        case 2:
                            rbMastergesperrt.Checked = true;
                            rbSlaveFrei.Checked = true;
                            break;
                        case 3:
                            rbMasterfrei.Checked = true;
                            rbSlaveFrei.Checked = true;
                            break;          
                    }
                }
                else
                {
                    return false;
                }
                // All four radio buttons share one parameter with value 0, whichever state was
                // read.
                WizardHelper.AddData2Parameter(newParameter, 0x2323, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbMastergesperrt, newParameter);
                WizardHelper.AddParameter2RadioButton(rbSlaveGesperrt, newParameter);
                WizardHelper.AddParameter2RadioButton(rbMasterfrei, newParameter);
                WizardHelper.AddParameter2RadioButton(rbSlaveFrei, newParameter);

                //SSM
                if (cbSSMMode.Enabled)
                {
                    // The combo is read only while it is enabled. A disabled combo stays as it is
                    // and gets no parameter.
                    Parameter ParameterSSM = new Parameter();
                    byte[] ssmRequest = new byte[] { 0xE0, 0x00, 0x01, 0x23, 0x33, 0x00, 0xEF };
                    ssmRequest[1] = (byte)corePump.InfraRedAddress;
                    // The register passed here differs from the one in the request bytes and from
                    // the one stored in the parameter below.
                    int resSSM = (int)this.getData.GetPumpValue(ssmRequest, 1, "SSM mode", ref str, 0x2322, ref num, 1);
                    WizardHelper.AddData2Parameter(ParameterSSM, 0x2333, 3, -1, 0, 0, 1);
                    WizardHelper.AddParameter2Combobox(cbSSMMode, ParameterSSM);
                    if (resSSM != -255)
                    {
                        // The check allows a value equal to Items.Count; that index is out of
                        // range, so the throw reaches the catch and the method returns false.
                        if (resSSM <= cbSSMMode.Items.Count)
                        {
                            // Inside the range, the parameter carries the value and the combo
                            // selects that index, so a 2 selects the third entry.
                            WizardHelper.AddData2Parameter(ParameterSSM, 0x2333, 3, -1, 0, resSSM, 1);
                            WizardHelper.AddParameter2Combobox(cbSSMMode, ParameterSSM);
                            cbSSMMode.SelectedIndex = resSSM;
                        }
                        else
                        {
                            // A value above Items.Count selects the first entry, and the default
                            // parameter with 0 stays.
                            cbSSMMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                //SBM

                if (cbSBMMode.Enabled)
                {
                    // Follows the same steps as the SSM block above, using request bytes 0x23 and
                    // 0x32.
                    Parameter ParameterSBM = new Parameter();
                    byte[] sbmRequest = new byte[] { 0xE0, 0x00, 0x01, 0x23, 0x32, 0x00, 0xEF };
                    sbmRequest[1] = (byte)corePump.InfraRedAddress;
                    // The register passed here differs from the one in the request bytes and from
                    // the one stored in the parameter below.
                    int resSBM = (int)this.getData.GetPumpValue(sbmRequest, 1, "SBM mode", ref str, 0x2322, ref num, 1);
                    WizardHelper.AddData2Parameter(ParameterSBM, 0x2332, 3, -1, 0, 0, 1);
                    WizardHelper.AddParameter2Combobox(cbSBMMode, ParameterSBM);
                    if (resSBM != -255)
                    {
                        // As with SSM, a value equal to Items.Count passes this check and throws
                        // on SelectedIndex.
                        if (resSBM <= cbSBMMode.Items.Count)
                        {
                            WizardHelper.AddData2Parameter(ParameterSBM, 0x2332, 3, -1, 0, resSBM, 1);
                            WizardHelper.AddParameter2Combobox(cbSBMMode, ParameterSBM);
                            cbSBMMode.SelectedIndex = resSBM;
                        }
                        else
                        {
                            cbSBMMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // interupted operation setpoint
                this.getData.ReadPumpMaxSpeed();
                this.getData.ReadPumpMinSpeed();
                nupEmergencyOperation.Enabled = true;
                // The minimum sits 10 below the pump's minimum speed, one increment lower.
                nupEmergencyOperation.Minimum = (decimal)(corePump.PumpMinSpeed - 10);
                nupEmergencyOperation.Maximum = (decimal)corePump.PumpMaxSpeed;
                // A step of 10 matches the 10 taken off the minimum, so stepping up once from
                // Minimum reaches the pump's minimum speed.
                nupEmergencyOperation.Increment = 10;
                Parameter ParameterEmergencyOperation = new Parameter();
                byte[] emergencyRequest = new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x0C, 0x00, 0xEF };
                emergencyRequest[1] = (byte)corePump.InfraRedAddress;
                // This read passes a scale of 0.01, where every other read in this method passes
                // 1.
                double num2 = this.getData.GetPumpValue(emergencyRequest, 0.01, "Interrupted Operation Setpoint", ref str, 0x220C, ref num, 1);
                // The default parameter for register 0x220c carries 0 with type 3.
                WizardHelper.AddData2Parameter(ParameterEmergencyOperation, 0x220c, 3, -1, 0, (int)0, 3);
                WizardHelper.AddParameter2NummericUpDown(nupEmergencyOperation, ParameterEmergencyOperation);
                if (num2 != -255)
                {
                    decimal setpoint = 0;
                    if (num2 <= 100)
                    {
                        // Values up to 100 are read as a percentage of maximum speed; larger
                        // values are taken as a speed as they are. Example: 40 with a maximum of
                        // 3000 gives 1200.
                        setpoint = (decimal)Math.Round((double)(num2 / 100) * (double)corePump.PumpMaxSpeed, 0);
                    }
                    else
                    {
                        setpoint = (decimal)num2;
                    }
                    // A read of 3500 with a maximum speed of 3000 is used unchanged and lies above
                    // Maximum. The control then drops to Minimum, and the default parameter with 0
                    // stays.
                    if (setpoint <= nupEmergencyOperation.Maximum && setpoint >= nupEmergencyOperation.Minimum)
                    {
                        nupEmergencyOperation.Value = (decimal)setpoint;
                        // The parameter stores the setpoint as hundredths of a percent of maximum
                        // speed. Example: 1200 of 3000 gives 4000.
                        WizardHelper.AddData2Parameter(ParameterEmergencyOperation, 0x220c, 3, -1, 0, (int)((nupEmergencyOperation.Value / (decimal)corePump.PumpMaxSpeed) * 10000), 3);
                        WizardHelper.AddParameter2NummericUpDown(nupEmergencyOperation, ParameterEmergencyOperation);
                        // Called with null sender and args, so the handler must not dereference
                        // either.
                        nupEmergencyOperation_ValueChanged(null, null);
                    }
                    else
                    {
                        nupEmergencyOperation.Value = nupEmergencyOperation.Minimum;
                    }
                }
                else
                {
                    return false;
                }
              
            }
            catch (Exception)
            {
                return false;
            }
            // Reached only after every read above succeeded. The SSM and SBM reads count only
            // while their combos are enabled.
            return true;
        }
        #endregion

        #region GetSontigeValues
        /// <summary>
        /// Fills the miscellaneous page in this order: auto-night mode when its group is enabled,
        /// display orientation, pump-kick time for one pump family, SBM mode, SSM mode when its
        /// combo is enabled, key lock, and pressure correction for the other families. It returns
        /// false at the first failed read.
        /// </summary>
        private bool GetSontigesValues()
        {
            try
            {
                string str = "";
                int num = 0;
                if (gbAutonacht.Enabled)
                {
                    Parameter parameter = new Parameter();
                    // This step has no -255 check. The switch works on whatever corePump.AutoNight
                    // holds after the call.
                    getData.GetPumpAutoNightMode();
                    // Values -1, 0 and 1 are handled. Any other value leaves both radio buttons
                    // unchanged.
                    switch (corePump.AutoNight)
                    {
                        case -1:
                            rbAutonightLocked.Checked = true;
                            // -1 maps to locked with value 0. Both 0 and 1 map to free with value
                            // 1, so a read of 0 is stored as 1.
                            WizardHelper.AddData2Parameter(parameter, 0x2229, 3, -1, 0, 0, 1);
                            WizardHelper.AddParameter2RadioButton(rbAutonightLocked, parameter);
                            break;
                        case 0:
                        case 1:
                            rbAutoNightfree.Checked = true;
                            WizardHelper.AddData2Parameter(parameter, 0x2229, 3, -1, 0, 1, 1);
                            WizardHelper.AddParameter2RadioButton(rbAutoNightfree, parameter);
                            break;
                    }
                }

                Parameter parameter2 = new Parameter();
                byte[] displayRequest = new byte[] { 0xe0, 0x00, 1, 0x22, 0x5d, 0x00, 0xef };
                displayRequest[1] = (byte)corePump.InfraRedAddress;
                // No default parameter is attached before this read, so after a failure the
                // orientation buttons carry none.
                int val = (int)getData.GetPumpValue(displayRequest, 1, "Displayorientation", ref str, 0x225d, ref num, 1);
                if (val != -255)
                {
                    // Only 0 is treated as horizontal; every other value selects vertical.
                    if (val == 0)
                    {
                        rbDisplayHorizontal.Checked = true;
                        WizardHelper.AddData2Parameter(parameter2, 0x225d, 3, -1, 0, 0, 1);
                        WizardHelper.AddParameter2RadioButton(rbDisplayHorizontal, parameter2);
                    }
                    else
                    {
                        rbDisplayVertikal.Checked = true;
                        // Any nonzero read is stored as 1, so a read of 2 selects vertical and
                        // records 1.
                        WizardHelper.AddData2Parameter(parameter2, 0x225d, 3, -1, 0, 1, 1);
                        WizardHelper.AddParameter2RadioButton(rbDisplayVertikal, parameter2);
                    }
                }
                else
                {
                    return false;
                }
                //Pumpenkickzeit
                if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                {
                    // Only the PumpenFamilie.Stratos branch reads the kick time. Other families
                    // get a disabled control and no parameter.
                    nupPumpkickhours.Enabled = true;
                    nupPumpkickhours.Minimum = 0;
                    nupPumpkickhours.Maximum = 127;
                    Parameter parameter3 = new Parameter();
                    byte[] pumpkickRequest = new byte[] { 0xe0, 0x00, 1, 0x22, 0x51, 0x00, 0xef };
                    pumpkickRequest[1] = (byte)corePump.InfraRedAddress;
                    int kickVal = (int)getData.GetPumpValue(pumpkickRequest, 1, "Pumpenkickzeit", ref str, 0x2251, ref num, 1);
                    WizardHelper.AddData2Parameter(parameter3, 0x2251, 3, -1, 0, 0, 1);
                    WizardHelper.AddParameter2NummericUpDown(nupPumpkickhours, parameter3);
                    if (kickVal != -255)
                    {
                        if (kickVal <= nupPumpkickhours.Maximum && kickVal >= nupPumpkickhours.Minimum)
                        {
                            // The value is set directly here, where the bus and twin-pump pages
                            // call CheckMinMax.
                            nupPumpkickhours.Value = kickVal;
                            WizardHelper.AddData2Parameter(parameter3, 0x2251, 3, -1, 0, kickVal, 1);
                            WizardHelper.AddParameter2NummericUpDown(nupPumpkickhours, parameter3);
                        }
                        else
                        {
                            nupPumpkickhours.Value = 0;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    nupPumpkickhours.Enabled = false;
                }
                //SBM
                Parameter parameter4 = new Parameter();
                // The SBM read runs for every pump family and does not depend on the combo being
                // enabled.
                byte[] sbmRequest = new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x32, 0x00, 0xEF };
                sbmRequest[1] = (byte)corePump.InfraRedAddress;
                int num2 = (int)getData.GetPumpValue(sbmRequest, 1, "SBM-Mode", ref str, 0x2232, ref num, 1);
                WizardHelper.AddData2Parameter(parameter4, 0x2232, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2Combobox(cbSBM, parameter4);
                if (num2 != -255)
                {
                    // The check allows a value equal to Items.Count, which is one past the last
                    // index; setting SelectedIndex to that value throws, and the catch then
                    // returns false.
                    if (num2 <= cbSBM.Items.Count)
                    {
                        if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                        {
                            // In this branch the value read is the index itself, so a 2 selects
                            // the third entry.
                            cbSBM.SelectedIndex = num2;
                        }
                        else
                        {
                            // On non-Stratos pumps the value read is one above the combo index, so
                            // a 1 selects the first entry. A 0 read here gives index -1, which
                            // clears the selection.
                            cbSBM.SelectedIndex = num2 - 1;
                        }
                        // The parameter keeps the raw value read, not the combo index. On the
                        // other families it is therefore one above the selected index.
                        WizardHelper.AddData2Parameter(parameter4, 0x2232, 3, -1, 0, num2, 1);
                        WizardHelper.AddParameter2Combobox(cbSBM, parameter4);
                    }
                    else
                    {
                        // A value above Items.Count selects the first entry, and the default
                        // parameter with 0 stays.
                        cbSBM.SelectedIndex = 0;
                    }
                }
                else
                {
                    return false;
                }
                //SSM
                if (cbSSM.Enabled)
                {
                    // Read only while cbSSM is enabled. Bytes 0x22 and 0x33 select register
                    // 0x2233, which the parameter records.
                    Parameter parameter5 = new Parameter();
                    byte[] ssmRequest = new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x33, 0x00, 0xEF };
                    ssmRequest[1] = (byte)corePump.InfraRedAddress;
                    // The label and register passed here are the ones used for the exchange-time
                    // read, not this request.
                    int res = (int)this.getData.GetPumpValue(ssmRequest, 1, "Pumpentauschzeit", ref str, 0x2322, ref num, 1);
                    WizardHelper.AddData2Parameter(parameter5, 0x2233, 3, -1, 0, 0, 1);
                    WizardHelper.AddParameter2Combobox(cbSSM, parameter5);
                    if (res != -255)
                    {
                        if (res <= cbSSM.Items.Count)
                        {
                            // Here the parameter is attached before the index is set, the reverse
                            // of the SBM order above.
                            WizardHelper.AddData2Parameter(parameter5, 0x2233, 3, -1, 0, res, 1);
                            WizardHelper.AddParameter2Combobox(cbSSM, parameter5);
                            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                            {
                                cbSSM.SelectedIndex = res;
                            }
                            else
                            {
                                // Same offset as the SBM combo: on non-Stratos pumps the index is
                                // the value read minus one.
                                cbSSM.SelectedIndex = res - 1;
                            }
                        }
                        else
                        {
                            cbSSM.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                Parameter parameter6 = new Parameter();
                // The result of GetPumpKeyValue is not checked. After the call, corePump.KeyAn
                // decides the buttons: true is stored as 1 and false as 0.
                getData.GetPumpKeyValue();
                if (corePump.KeyAn)
                {
                    rbKeyaktiv.Checked = true;
                    WizardHelper.AddData2Parameter(parameter6, 0x225b, 3, -1, 0, 1, 1);
                    WizardHelper.AddParameter2RadioButton(rbKeyaktiv, parameter6);
                }
                else
                {
                    rbKeyInaktiv.Checked = true;
                    WizardHelper.AddData2Parameter(parameter6, 0x225b, 3, -1, 0, 0, 1);
                    WizardHelper.AddParameter2RadioButton(rbKeyInaktiv, parameter6);
                }
                // Pressure correction is read only for non-Stratos pumps. Only 1 counts as
                // enabled.
                if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.Stratos)
                {
                    Parameter parameter7 = new Parameter();
                    // Bytes 0x22 and 0x23 select register 0x2223.
                    byte[] correctionRequest = new byte[] { 0xe0, 0x00, 1, 0x22, 0x23, 0x00, 0xef };
                    correctionRequest[1] = (byte)corePump.InfraRedAddress;
                    int correctionVal = (int)getData.GetPumpValue(correctionRequest, 1, "Pressure correction", ref str, 0x2223, ref num, 1);
                    if (correctionVal != -255)
                    {
                        if (correctionVal == 1)
                        {
                            rbKorrekturfrei.Checked = true;
                            WizardHelper.AddData2Parameter(parameter7, 0x2223, 3, -1, 0, 1, 1);
                            WizardHelper.AddParameter2RadioButton(rbKorrekturfrei, parameter7);
                        }
                        else
                        {
                            // Any value other than 1, such as 0 or 2, selects locked and stores 0.
                            rbKorrekturgesperrt.Checked = true;
                            WizardHelper.AddData2Parameter(parameter7, 0x2223, 3, -1, 0, 0, 1);
                            WizardHelper.AddParameter2RadioButton(rbKorrekturgesperrt, parameter7);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Reached once every read that applies has succeeded. One family skips the correction
            // read, and the others skip the kick read.
            return true;
        }
        #endregion

        #region GetErroValues
        /// <summary>
        /// Fills the error page: the error detection mode, then the auto-reset time. The mode step
        /// has no -255 check, so apart from an exception only the reset-time read can make the
        /// method return false.
        /// </summary>
        private bool GetErrorValues()
        {
            try
            {
                Parameter parameter = new Parameter();
                string str = "";
                int num = 0;
                // corePump.ErrorDetection is read right after this call, so the call has to come
                // first.
                getData.GetPumpErrorDetectionValue();
                // Only 0 selects heating; every other value selects air conditioning.
                if (corePump.ErrorDetection == 0)
                {
                    rbHeating.Checked = true;
                    WizardHelper.AddData2Parameter(parameter, 0x2207, 3, -1, 0, 0, 1);
                    WizardHelper.AddParameter2RadioButton(rbHeating, parameter);
                }
                else
                {
                    rbAirCondition.Checked = true;
                    WizardHelper.AddData2Parameter(parameter, 0x2207, 3, -1, 0, 1, 1);
                    WizardHelper.AddParameter2RadioButton(rbAirCondition, parameter);
                }
                //AutoResetTime

                Parameter parameter2 = new Parameter();
                // The 10..300 limits are set before the read so the range check below uses them. A
                // read of 60 is kept, while 5 or 400 fall back.
                nupAutoresetTime.Enabled = true;
                nupAutoresetTime.Minimum = 10;
                nupAutoresetTime.Maximum = 300;
                // Bytes 0x22 and 0x08 select register 0x2208.
                byte[] resetRequest = new byte[] { 0xe0, 0x00, 1, 0x22, 8, 0x00, 0xef };
                resetRequest[1] = (byte)corePump.InfraRedAddress;
                // This read and its parameter use type 3, unlike the type-1 reads above.
                int val = (int)getData.GetPumpValue(resetRequest, 1, "Fehlerresettime", ref str, 0x2208, ref num, 3);
                // The default parameter carries 0, which is below the control's minimum of 10.
                WizardHelper.AddData2Parameter(parameter2, 0x2208, 3, -1, 0, 0, 3);
                WizardHelper.AddParameter2NummericUpDown(nupAutoresetTime, parameter2);
                if (val != -255)
                {
                    if (val <= nupAutoresetTime.Maximum && val >= nupAutoresetTime.Minimum)
                    {
                        nupAutoresetTime.Value = val;
                        WizardHelper.AddData2Parameter(parameter2, 0x2208, 3, -1, 0, val, 3);
                        WizardHelper.AddParameter2NummericUpDown(nupAutoresetTime, parameter2);
                    }
                    else
                    {
                        // An out-of-range value falls back to 10, the control's minimum.
                        nupAutoresetTime.Value = 10;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region GetTempValues
        /// <summary>
        /// Reads eight values in a fixed order: the current pressure min and max, the current
        /// temperature min and max, then the pressure and temperature bounds. None is checked until
        /// all are read, so an early failure still sends the remaining requests.
        /// </summary>
        private bool GetTempValues()
        {
            try
            {
                string str = "";
                int num = 0;
                byte[] pistminRequest = new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x03, 0x00, 0xEF };
                pistminRequest[1] = (byte)corePump.InfraRedAddress;
                // Both "ist" pressures are rounded up to whole units after scaling.
                float fPistmin = (float)Math.Ceiling((decimal)this.getData.GetPumpValue(pistminRequest, 0.01019, "P ist min", ref str, 0x2203, ref num, 3));
                byte[] pistmaxRequest = new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x04, 0x00, 0xEF };
                pistmaxRequest[1] = (byte)corePump.InfraRedAddress;
                float fPistmax = (float)Math.Ceiling((decimal)this.getData.GetPumpValue(pistmaxRequest, 0.01019, "P ist max", ref str, 0x2204, ref num, 3));
                byte[] tistminRequest = new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x01, 0x00, 0xEF };
                tistminRequest[1] = (byte)corePump.InfraRedAddress;
                // Temperatures are not rounded. They go to DoInitNummericUpDown as read and are
                // converted there through Kelvin2Celsius.
                float fTistmin = (float)this.getData.GetPumpValue(tistminRequest, 0.1, "T ist min", ref str, 0x2201, ref num, 3);
                byte[] tistmaxRequest = new byte[] { 0xE0, 0x00, 0x01, 0x22, 0x02, 0x00, 0xEF };
                tistmaxRequest[1] = (byte)corePump.InfraRedAddress;
                float fTistmax = (float)this.getData.GetPumpValue(tistmaxRequest, 0.1, "T ist max", ref str, 0x2202, ref num, 3);
                byte[] pminRequest = new byte[] { 0xE0, 0x00, 0x01, 0x21, 0xAC, 0x00, 0xEF };
                pminRequest[1] = (byte)corePump.InfraRedAddress;
                // The bounds stay double and the current values float, and all of them reach
                // DoInitNummericUpDown in that form.
                double fPmin = this.getData.GetPumpValue(pminRequest, 0.01019, "P min", ref str, 0x21AC, ref num, 3);
                byte[] pmaxRequest = new byte[] { 0xE0, 0x00, 0x01, 0x21, 0xAD, 0x00, 0xEF };
                pmaxRequest[1] = (byte)corePump.InfraRedAddress;
                double fPmax = this.getData.GetPumpValue(pmaxRequest, 0.01019, "P max", ref str, 0x21AD, ref num, 3);
                byte[] tminRequest = new byte[] { 0xE0, 0x00, 0x01, 0x21, 0xa8, 0x00, 0xEF };
                tminRequest[1] = (byte)corePump.InfraRedAddress;
                double fTmin = this.getData.GetPumpValue(tminRequest, 0.1, "T min", ref str, 0x21a8, ref num, 3);
                byte[] tmaxRequest = new byte[] { 0xE0, 0x00, 0x01, 0x21, 0xa9, 0x00, 0xEF };
                tmaxRequest[1] = (byte)corePump.InfraRedAddress;
                double fTmax = this.getData.GetPumpValue(tmaxRequest, 0.1, "T max", ref str, 0x21a9, ref num, 3);
                // If any of the eight reads fails, the temperature and pressure group is disabled
                // and no limits are applied.
                if (((((((fPistmin != -255f) && (fPistmax != -255f)) && (fTistmin != -255f)) && (fTistmax != -255f)) && (fPmin != -255.0)) && ((fPmax != -255.0) && (fTmin != -255.0))) && (fTmax != -255.0))
                {
                    // Passing true sends every temperature limit through Kelvin2Celsius.
                    DoInitNummericUpDown(fPistmin, fPistmax, fTistmin, fTistmax, fPmin, fPmax, fTmin, fTmax, true);
                }
                else
                {
                    // Only this line disables the group. DoInitNummericUpDown enables it again
                    // after a later successful read.
                    gbTemp.Enabled = false;
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Sets the limits and starting values of the two pressure and two temperature controls and
        /// attaches a type-3 parameter to each. The limits come from the pump bounds and the
        /// current values, the starting values come from the current values, and each parameter
        /// carries the control value converted back to the pump's units.
        /// </summary>
        private void DoInitNummericUpDown(float fPistmin, float fPistmax, float fTistmin, float fTistmax, double fPmin, double fPmax, double fTmin, double fTmax, bool Convert2Celsius)
        {
            try
            {
                Parameter parameter = new Parameter();
                // DoNothing stays set while limits and values change, so handlers that check it
                // skip their work. The finally block clears it even if a step throws.
                DoNothing = true;
                gbTemp.Enabled = true;
                // Max Druck
                PmaxnumericUpDown.Maximum = (decimal)Math.Round(fPmax, 1);
                PmaxnumericUpDown.Minimum = (decimal)Math.Round(fPmin, 1);
                // The starting value is the current maximum pressure rounded to one decimal.
                CheckMinMax(((float)Math.Round(fPistmax, 1)), PmaxnumericUpDown);
                // The register value is the pressure converted to pascal, times ten, and truncated
                // to int.
                WizardHelper.AddData2Parameter(parameter, 0x2204, 3, -1, 0, (int)(UnitConversion.Meter2Kilopascal((float)PmaxnumericUpDown.Value) * 10f), 3);
                WizardHelper.AddParameter2NummericUpDown(PmaxnumericUpDown, parameter);
                // Min Druck
                Parameter parameter2 = new Parameter();
                PminnumericUpDown.Maximum = (decimal)Math.Round(fPmax, 1);
                PminnumericUpDown.Minimum = (decimal)Math.Round(fPmin, 1);
                // The minimum-pressure control starts at the current minimum, within the same
                // bounds as the maximum control.
                CheckMinMax((float)Math.Round(fPistmin, 1), PminnumericUpDown);
                WizardHelper.AddData2Parameter(parameter2, 0x2203, 3, -1, 0, (int)(UnitConversion.Meter2Kilopascal((float)PminnumericUpDown.Value) * 10f), 3);
                WizardHelper.AddParameter2NummericUpDown(PminnumericUpDown, parameter2);
                // Min Temp
                Parameter parameter3 = new Parameter();
                // With Convert2Celsius false, the same arithmetic runs on the raw values, so the
                // offsets apply in the raw unit.
                if (Convert2Celsius)
                {
                    // The minimum temperature is kept at least TemperatureOffset below the current
                    // maximum, and the maximum at least that far above the current minimum, so the
                    // two cannot cross.
                    TminnumericUpDown.Maximum = (decimal)UnitConversion.Kelvin2Celsius(fTistmax) - TemperatureOffset;
                    // The lower bound is the pump's minimum temperature. The upper bound follows
                    // the current maximum read, not the pump's maximum.
                    TminnumericUpDown.Minimum = (decimal)UnitConversion.Kelvin2Celsius((float)fTmin);
                    CheckMinMax(UnitConversion.Kelvin2Celsius(fTistmin), TminnumericUpDown);
                }
                else
                {
                    TminnumericUpDown.Maximum = (decimal)fTistmax-TemperatureOffset;
                    TminnumericUpDown.Minimum = (decimal)fTmin;
                    CheckMinMax(fTistmin, TminnumericUpDown);
                }
                // Both branches store kelvin times ten, so the control's value is always treated
                // as Celsius at this point.
                WizardHelper.AddData2Parameter(parameter3, 0x2201, 3, -1, 0, (int)(UnitConversion.Celsius2Kelvin((float)TminnumericUpDown.Value) * 10f), 3);
                WizardHelper.AddParameter2NummericUpDown(TminnumericUpDown, parameter3);
                //Max Temp
                Parameter parameter4 = new Parameter();
                if (Convert2Celsius)
                {
                    TmaxnumericUpDown.Maximum = (decimal)UnitConversion.Kelvin2Celsius((float)fTmax);
                    // Lower bound plus TemperatureOffset; a large offset can push Minimum above
                    // Maximum.
                    TmaxnumericUpDown.Minimum = (decimal)UnitConversion.Kelvin2Celsius(fTistmin) + TemperatureOffset;
                    CheckMinMax(UnitConversion.Kelvin2Celsius(fTistmax), TmaxnumericUpDown);
                }
                else
                {
                    TmaxnumericUpDown.Maximum = (decimal)fTmax;
                    TmaxnumericUpDown.Minimum = (decimal)fTistmin + TemperatureOffset;
                    CheckMinMax(fTistmax, TmaxnumericUpDown);
                }
                // Register 0x2202 gets the maximum in the same kelvin-times-ten form as 0x2201.
                WizardHelper.AddData2Parameter(parameter4, 0x2202, 3, -1, 0, (int)(UnitConversion.Celsius2Kelvin((float)TmaxnumericUpDown.Value) * 10f), 3);
                WizardHelper.AddParameter2NummericUpDown(TmaxnumericUpDown, parameter4);
                // The accepted pressure values are kept as the baseline for later comparison.
                previouspmin = PminnumericUpDown.Value;
                previouspmax = PmaxnumericUpDown.Value;
            }
            finally
            {
                // The try has no catch, so an exception still reaches GetTempValues, and its catch
                // returns false.
                DoNothing = false;
            }
        }
    }
}
