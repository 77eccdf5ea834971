/*
 * Backs the pump setup wizard's paging, its range checks and its setup files. GetAnalogValues and
 * GetPIDValues read values from the pump through getData and fill the analog-input and PID
 * controls. Only tabs marked enabled in their Tag can be reached with the page buttons. The
 * pressure and temperature handlers keep each limit pair consistent and store a scaled copy in
 * each control's Tag Parameter. btnSave_Click writes every enabled group box into a WSF file, and
 * btnOpen_Click loads one back for a matching pump. The shared DoNothing flag stops the handlers
 * from reacting while AddReadedData2GUI fills the controls.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Util;
using ServiceTool.Communication;
using WeifenLuo.WinFormsUI.Docking;

namespace ServiceTool
{
	/// <summary>
	/// Summary description for Wizard.
	/// </summary>
	public partial class Wizard : Form
	{
		#region private methods

        /// <summary>
        /// Reads the analog-input settings in three steps and returns false at the first failed
        /// read or on any exception, leaving later combos untouched. For each combo a Parameter is
        /// built with its settings-list id and handed to WizardHelper.AddParameter2Combobox. A
        /// second call then gives the value read from the pump.
        /// </summary>
        private bool GetAnalogValues()
        {
            try
            {
                string computeValue = "";
                // Passed by ref to each getData read, so every read may overwrite it.
                int ModbusFloatDivider = 0; // number of Nk after the separator

				#region EXT0 Min/Max-Setvalue

                // Holds the parameter for the external setpoint input and is filled twice, first
                // with 0 and then with corePump.AnalogEingangAn once the pump has been read.
                Parameter tempParam = new Parameter();

                // Leaves the result in corePump, which is why AnalogEingangAn is read right after
                // it.
                if (getData.GetPumpAnalogValue(ref ModbusFloatDivider))
                {
                    WizardHelper.AddData2Parameter(tempParam, (short)WindowLists.eSettingsList.WizardIN2, WizardHelper.typeByte,
                                    -1, 0, 0, (short)OtherLists.eDataDepends.Dependless);
                    WizardHelper.AddParameter2Combobox(cbExtSetvalue, tempParam);

                    // AnalogEingangAn is used directly as the combo index.
                    if (corePump.AnalogEingangAn <= cbExtSetvalue.Items.Count)
                    {
                        cbExtSetvalue.SelectedIndex = corePump.AnalogEingangAn;
                        WizardHelper.AddData2Parameter(tempParam, (short)WindowLists.eSettingsList.WizardIN2, WizardHelper.typeByte,
                            -1, 0, corePump.AnalogEingangAn, (short)OtherLists.eDataDepends.Dependless);
                        WizardHelper.AddParameter2Combobox(cbExtPressureMax, tempParam);
                    }
                    else
                    {
                        cbExtSetvalue.SelectedIndex = 0;
                    }
                }
                else
                {
                    return false;
                }

                #endregion

				#region EXT0 Pressure Sensor

                // Same pattern for the pressure-sensor input, filled from
                // ReadDryRunnerExtPressureSensor through corePump.PumpPressureSignalType.
                Parameter tempParam1 = new Parameter();

                if (getData.ReadDryRunnerExtPressureSensor())
                {
                    WizardHelper.AddData2Parameter(tempParam1, (short)WindowLists.eSettingsList.WizardIN1, WizardHelper.typeByte,
                                    -1, 0, 0, (short)OtherLists.eDataDepends.Dependless);
                    WizardHelper.AddParameter2Combobox(cbExtPressure, tempParam1);

                    if ((int)corePump.PumpPressureSignalType <= cbExtPressure.Items.Count)
                    {
                        // The signal type is numbered from 1, so type 1 selects combo index 0.
                        cbExtPressure.SelectedIndex = (int)corePump.PumpPressureSignalType - 1;
                        WizardHelper.AddData2Parameter(tempParam1, (short)WindowLists.eSettingsList.WizardIN1, WizardHelper.typeByte,
                            -1, 0, (int)corePump.PumpPressureSignalType, (short)OtherLists.eDataDepends.Dependless);
                        WizardHelper.AddParameter2Combobox(cbExtPressureMax, tempParam1);
                    }
                    else
                    {
                        cbExtPressure.SelectedIndex = 0;
                    }
                }
                else
                {
                    return false;
                }

                #endregion

				#region EXT0 Max Setvalue

                // Only the MVIE family reads a maximum value here, and a failure in this read
                // alone ends the method with false. For any other family this region is skipped
                // and the method still returns true.
                if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
                {

                    Parameter tempParam2 = new Parameter();

                    // The command bytes are built per call with the pump's InfraRedAddress in the
                    // second position. The result is cast to int before the failure check.
                    int intParaMax = (int)getData.GetPumpValue(new byte[] { 0xE0, (byte)corePump.InfraRedAddress, 0x01, 0x22, 0x38, 0x00, 0xEF }, 1,
                                    "Sollwert Max p-C", ref computeValue, (short)WindowLists.eSettingsList.IrLowExtMax, ref ModbusFloatDivider, WizardHelper.typeByte);

                    WizardHelper.AddData2Parameter(tempParam2, (short)WindowLists.eSettingsList.IrLowExtMax, WizardHelper.typeByte,
                                    -1, 0, 0, (short)OtherLists.eDataDepends.Dependless3);
                    WizardHelper.AddParameter2Combobox(cbExtPressureMax, tempParam2);

                    // -0xFF, that is -255, is the value this code treats as a failed read.
                    if (intParaMax != (int)-0xFF)
                    {

                        // Maps four raw pump values onto combo indices 0 to 3. Any other value
                        // passes through unchanged and is then used directly as an index.
                        switch (intParaMax)
                        {
                            case 0x06: { intParaMax = 0x00; break; }
                            case 0x0A: { intParaMax = 0x01; break; }
                            case 0x10: { intParaMax = 0x02; break; }
                            case 0x19: { intParaMax = 0x03; break; }
                        }

                        // An index above the item count falls back to the first entry.
                        if (intParaMax <= cbExtPressureMax.Items.Count)
                        {
                            cbExtPressureMax.SelectedIndex = intParaMax;
                            WizardHelper.AddData2Parameter(tempParam2, (short)WindowLists.eSettingsList.IrLowExtMax, WizardHelper.typeByte,
                            -1, 0, intParaMax, (short)OtherLists.eDataDepends.Dependless3);
                            WizardHelper.AddParameter2Combobox(cbExtPressureMax, tempParam2);
                        }
                        else
                        {
                            cbExtPressureMax.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                #endregion
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private bool GetPIDValues()
        {

            try
            {
                string compParam = "";

                int intParermater = 0; // number of Nk after the separator

                nupP.Maximum = 3000;
                nupP.Minimum = -3000;

                nupI.Maximum = 30000;
                nupI.Minimum = 0;

                nupD.Maximum = 30000;
                nupD.Minimum = 0;

                double doubleP = getData.GetPumpValue(new byte[] { 0xE0, (byte)corePump.InfraRedAddress, 0x01, 0x22, 0x11, 0x00, 0xEF }, 1, "P value",
                                            ref compParam, (short)WindowLists.eSettingsList.P, ref intParermater, 4);

                double doubleI = getData.GetPumpValue(new byte[] { 0xE0, (byte)corePump.InfraRedAddress, 0x01, 0x22, 0x12, 0x00, 0xEF }, 1, "I value",
                                            ref compParam, (short)WindowLists.eSettingsList.I, ref intParermater, WizardHelper.typeByte);

                double doubleD = getData.GetPumpValue(new byte[] { 0xE0, (byte)corePump.InfraRedAddress, 0x01, 0x22, 0x13, 0x00, 0xEF }, 1, "D value",
                                            ref compParam, (short)WindowLists.eSettingsList.D, ref intParermater, WizardHelper.typeByte);

                // A read result of -0xFF (-255) in any of the three values counts as a failure for
                // the whole group.
                if (doubleP != (int)-0xFF && doubleI != (int)-0xFF && doubleD != (int)-0xFF)
                {

                    int tempInt = (int)doubleP;

                    // A raw value above 32767 is reinterpreted as a signed 16-bit number by
                    // keeping its low 16 bits. For example 65526 becomes -10 and 65535 becomes -1.
                    if (tempInt > 32767)
                    {
                        short sbyte2 = (short)(tempInt & 0xFFFF);
                        tempInt = (int)sbyte2;
                    }


                    // For the step resolution, P is divided by Teiler. The value put into nupP is
                    // the undivided tempInt.
                    CheckStepResolution((decimal)tempInt / (decimal)Teiler, 8721, nupP, null);
                    CheckMinMax((double)tempInt, nupP);

                    // wegen einer laufzeitstabilität wird ein decimal-typ direkt hinzugefuegt
                    CheckStepResolution((decimal)doubleI, 0, nupI, lblUnitI);
                    CheckMinMax((double)doubleI, nupI);

                    // If nupI already held 0, assigning 0 raises no ValueChanged event. The direct
                    // call makes its handler run in either case.
                    if (doubleI == (double)0)
                    {
                        nupI_ValueChanged(null, null);
                    }

                    // wegen einer laufzeitstabilität wird ein decimal-typ direkt hinzugefuegt
                    CheckStepResolution((decimal)doubleD, 0, nupD, lblUnitD);
                    CheckMinMax((double)doubleD, nupD);

                    if (doubleD == (double)0)
                    {
                        nupD_ValueChanged(null, null);
                    }

                }
                else
                {
                    // Disabling the group also excludes the PID values from btnSave_Click.
                    gbPID.Enabled = false;
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Assigns value to nup, clamped to its Minimum and Maximum. Assigning an out-of-range
        /// Value to a NumericUpDown throws ArgumentOutOfRangeException. For example, 4000 into nupP
        /// (maximum 3000) gives 3000, and -5 into nupI gives 0.
        /// </summary>
        private void CheckMinMax(double value, NumericUpDown nup)
        {

            if ((decimal)value > nup.Maximum)
            {
                nup.Value = nup.Maximum;
                return;
            }

            if ((decimal)value < nup.Minimum)
            {
                nup.Value = nup.Minimum;
                return;
            }

            nup.Value = (decimal)value;
        }

        /// <summary>
        /// Goes forward to the next enabled tab. The right button is turned off when no enabled
        /// entry remains after the new position.
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            
            int tabCount = tcMain.TabPages.Count;

            // This checks the position before the move, so the right button is disabled only when
            // the wizard already sits on the last tab.
            if (tcMain.SelectedIndex == tabCount - 1)
            {
                btnRight.Enabled = false;
            }

            btnLeft.Enabled = true;

            // If no tab after the current one is enabled, MoveNext changes nothing and the
            // selection stays where it is.
            MoveNext(tcMain.SelectedIndex + 1);

            // Checks the tappages array, not the tab Tags, for an enabled entry after the newly
            // selected tab.
            if (!GetEnabledData(tcMain.SelectedIndex + 1))
            {
                btnRight.Enabled = false;
            }
        }

        /// <summary>
        /// Goes back to the previous enabled tab and disables the left button once tab 0 is
        /// reached.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            btnRight.Enabled = true;

            // With the selection at 0 the start index is -1, so MoveBack's loop does not run.
            MoveBack(tcMain.SelectedIndex - 1);

            if (tcMain.SelectedIndex == 0)
            {
                btnLeft.Enabled = false;
            }
        }

        /// <summary>
        /// Selects the first tab at or after NextIndex whose Tag equals IEntry.Enabled. A Tag of
        /// null converts to 0. If no tab matches, the selection is left unchanged.
        /// </summary>
        private void MoveNext(int NextIndex)
        {
            int tabCount = tcMain.TabPages.Count;
            // An index at or beyond the tab count skips the loop.
            for (int tabloop = NextIndex; tabloop < tabCount; tabloop++)
            {
                if (Convert.ToInt32(tcMain.TabPages[tabloop].Tag) == (int)WindowLists.Wizard.IEntry.Enabled)
                {
                    tcMain.SelectedIndex = tabloop;
                    break;
                }
            }
        }

        /// <summary>
        /// Works like MoveNext but scans downward from NextIndex to 0, stopping at the first
        /// enabled tab.
        /// </summary>
        private void MoveBack(int NextIndex)
        {
            int tabCount = tcMain.TabPages.Count;
            for (int tabloop = NextIndex; tabloop >= 0; tabloop--)
            {
                if (Convert.ToInt32(tcMain.TabPages[tabloop].Tag) == (int)WindowLists.Wizard.IEntry.Enabled)
                {
                    tcMain.SelectedIndex = tabloop;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true when any entry of tappages from NextTab to the end is IEntry.Enabled, and
        /// false when none is or when NextTab is past the end.
        /// </summary>
        private bool GetEnabledData(int NextTab)
        {
            for (int bloop = NextTab; bloop < tappages.Length; bloop++)
            {
                if (tappages[bloop] == (int)WindowLists.Wizard.IEntry.Enabled) return true;
            }
            return false;
        }

        /// <summary>
        /// Checks a new Pmax against Pmin and the temperature limits, then stores it in the Tag
        /// Parameter. Nothing but clearing lblHint happens while DoNothing is set.
        /// </summary>
        private void PmaxnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!DoNothing)
            {
                // A pressure span of 1 or less only shows an error icon. The value is still
                // accepted and stored below.
                if (DoCalculateDeltaMWs() <= 1)
                {
                    errorProvider1.SetIconAlignment(lblUnitm1, ErrorIconAlignment.MiddleRight);
                    errorProvider1.SetIconPadding(lblUnitm1, 1);
                    errorProvider1.SetError(lblUnitm1, "nicht möglich!");
                }
                else
                {
                    // Temperature span divided by pressure span must not fall below
                    // MaxKelvinProMeter. A result of 0 is exempt because equal pressures give 0.
                    // For example, Tmax 60, Tmin 20, Pmax 5 and Pmin 3 give 40 / 2 = 20, which is
                    // rejected if MaxKelvinProMeter is above 20.
                    if (DoCalculateInclinationTemperature() < MaxKelvinProMeter && DoCalculateInclinationTemperature() != 0)
                    {
                        DoEnableTemperatureErrorProvider();
                        lblHint.Text = "nicht möglich!";
                        // Restores the last accepted value. If that differs from the current
                        // value, the assignment raises this handler again with it.
                        PmaxnumericUpDown.Value = previouspmax;
                        return;
                    }
                    else
                    {
                        DoDisableAllErrorProvider();
                    }
                }

                // Only accepted values reach this point, so previouspmax always holds the last
                // value that passed the checks above.
                previouspmax = PmaxnumericUpDown.Value;
                Parameter tempParameter = (Parameter)PmaxnumericUpDown.Tag;
                // The Parameter held in Tag gets the pressure converted to kilopascals and scaled by
                // 10, stored as int. This is the value written to the pump.
                tempParameter.DefaultValue = (int)(UnitConversion.Meter2Kilopascal((float)PmaxnumericUpDown.Value) * 10);
                PmaxnumericUpDown.Tag = tempParameter;
            }
        }

        /// <summary>
        /// Same checks as for Pmax, with the error shown on lblUnitm2 through errorProvider2 and
        /// the localized text 410. An accepted value is stored in previouspmin and in the Tag
        /// Parameter.
        /// </summary>
        private void PminnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!DoNothing)
            {
                // Pmin and Pmax share one span, so a change to either one is checked the same way.
                if (DoCalculateDeltaMWs() <= 1)
                {
                    errorProvider2.SetIconAlignment(lblUnitm2, ErrorIconAlignment.MiddleRight);
                    errorProvider2.SetIconPadding(lblUnitm2, 1);
                    errorProvider2.SetError(lblUnitm2, Localization.GetAppLocalString("410") + "!");
                }
                else
                {
                    if (DoCalculateInclinationTemperature() < MaxKelvinProMeter && DoCalculateInclinationTemperature() != 0)
                    {
                        DoEnableTemperatureErrorProvider();
                        lblHint.Text = Localization.GetAppLocalString("410") + "!";
                        PminnumericUpDown.Value = previouspmin;
                        return;
                    }
                    else
                    {
                        DoDisableAllErrorProvider();
                    }
                }
                previouspmin = PminnumericUpDown.Value;
                Parameter tempParameter = (Parameter)PminnumericUpDown.Tag;
                tempParameter.DefaultValue = (int)(UnitConversion.Meter2Kilopascal((float)PminnumericUpDown.Value) * 10);
                PminnumericUpDown.Tag = tempParameter;
            }

        }

        /// <summary>
        /// Stores Tmax and keeps Tmin at least 10 degrees below it. Nothing but clearing lblHint
        /// happens while DoNothing is set.
        /// </summary>
        private void TmaxnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!DoNothing)
            {
            // For example, a Tmax of 80 limits Tmin to 70. If Tmin was above the new maximum, the
            // control adjusts its value, which raises Tmin's own handler.
            TminnumericUpDown.Maximum = TmaxnumericUpDown.Value - 10;
            DoDisableTemperatureErrorProvider();
            Parameter tempParameter = (Parameter)TmaxnumericUpDown.Tag;
            // The Tag Parameter gets the temperature converted to Kelvin, scaled by ten and
            // truncated to int.
            tempParameter.DefaultValue = (int)(UnitConversion.Celsius2Kelvin((float)TmaxnumericUpDown.Value) * 10);
            TmaxnumericUpDown.Tag = tempParameter;

            }
        }

        /// <summary>
        /// Mirror of TmaxnumericUpDown_ValueChanged. Tmin raises Tmax's minimum to Tmin + 10, so
        /// the two limits always stay at least 10 apart.
        /// </summary>
        private void TminnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!DoNothing)
            {
            TmaxnumericUpDown.Minimum = TminnumericUpDown.Value + 10;
            DoDisableTemperatureErrorProvider();

            Parameter tempParameter = (Parameter)TminnumericUpDown.Tag;
            tempParameter.DefaultValue = (int)(UnitConversion.Celsius2Kelvin((float)TminnumericUpDown.Value) * 10);
            TminnumericUpDown.Tag = tempParameter;
            }
        }

        /// <summary>
        /// Clears both temperature error icons only once the temperature-per-pressure ratio reaches
        /// MaxKelvinProMeter again. Below that the icons stay.
        /// </summary>
        private void DoDisableTemperatureErrorProvider()
        {
            if (DoCalculateInclinationTemperature() >= MaxKelvinProMeter)
            {
                errorProvider3.Clear();
                errorProvider4.Clear();
            }
        }

        /// <summary>
        /// Puts an error icon beside both temperature unit labels, right-aligned with one pixel of
        /// padding.
        /// </summary>
        private void DoEnableTemperatureErrorProvider()
        {
            errorProvider3.SetIconAlignment(lblUnitTemp1, ErrorIconAlignment.MiddleRight);
            errorProvider3.SetIconPadding(lblUnitTemp1, 1);
            errorProvider3.SetError(lblUnitTemp1, "nicht möglich!");

            errorProvider4.SetIconAlignment(lblUnitTemp2, ErrorIconAlignment.MiddleRight);
            errorProvider4.SetIconPadding(lblUnitTemp2, 1);
            errorProvider4.SetError(lblUnitTemp2, "nicht möglich!");
        }

        /// <summary>
        /// Clears all four error providers, both pressure and both temperature.
        /// </summary>
        private void DoDisableAllErrorProvider()
        {
            errorProvider1.Clear();
            errorProvider2.Clear();
            errorProvider3.Clear();
            errorProvider4.Clear();
        }

        /// <summary>
        /// Returns temperature span (Tmax - Tmin) divided by the absolute pressure span. For
        /// example, 60 and 20 °C over 5 and 3 give 20.
        /// </summary>
        private float DoCalculateInclinationTemperature()
        {

            // Equal pressures return 0, because dividing a decimal by zero throws
            // DivideByZeroException. Callers treat 0 as "no ratio".
            if (Math.Abs(PmaxnumericUpDown.Value - PminnumericUpDown.Value) == 0) return 0;

            return (float)((TmaxnumericUpDown.Value - TminnumericUpDown.Value) / Math.Abs(PmaxnumericUpDown.Value - PminnumericUpDown.Value));
        }

        /// <summary>
        /// Absolute pressure span. For example, Pmax 5 and Pmin 3.5 give 1.5.
        /// </summary>
        private float DoCalculateDeltaMWs()
        {
            return (float)Math.Abs(PmaxnumericUpDown.Value - PminnumericUpDown.Value);
        }

        /// <summary>
        /// Reloads the wizard from the pump by running the form's load handler again, after hiding
        /// the old save message and enabling Save again.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            lblSaveState.Visible = false;
            btnSave.Enabled = true;
            Wizard_Load(null, null);
        }

        /// <summary>
        /// Builds a WSF record from the connected pump and the current controls, then saves it in
        /// the configured SaveFilePath. Each group box adds its fields only while enabled, so a
        /// disabled group leaves those WSF fields at whatever the new WSF holds. Any exception
        /// shows the localized failure text 437 instead of 436.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Set to true for every interface except IRLow. It decides how the control mode is
                // converted below.
                bool irliscan = false;

                WSF data2save = new WSF();

                data2save.FileVersion = ServiceTool.Core.Globals.WizardFileVersion;
                data2save.KommunikataionType = (byte)corePump.CommunicationInterface;

                //pumpentype and CAN pumptype
                if (corePump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
                {
                    // For IRLow pumps the stored pump type is Pumpentype plus one.
                    data2save.PumpType = (byte)((byte)corePump.Pumpentype + 1);
                }
                else
                {
                    irliscan = true;
                    data2save.PumpType = (byte)corePump.CANPumptype;
                }

                data2save.PumpFamily = (byte)corePump.PumpenFamilie;

                data2save.CanPumpType = CanPumpType;

                data2save.MinValue = (short)corePump.MinimumValue;
                data2save.MaxValue = (short)corePump.MaximumValue;

                // For non-IRLow interfaces the CAN control mode is converted by family. For IRLow
                // the IR control mode byte is stored as it is.
                if (gbAllgemein.Enabled)
                {
                    data2save.ControlMode = irliscan ? WizardHelper.ConvertControlMode(corePump.CANRegelart, corePump.PumpenFamilie) : (byte)corePump.IrLowRegelart;
                    data2save.Setvalue = WizardHelper.ConvertSetValue(corePump.CANRegelart, (float)nupSetpoint.Value);
                    data2save.PumpOnOff = WizardHelper.GetPumpState(rbOn.Checked);
                }

                if (gbBus.Enabled)
                {
                    data2save.LocalRemote = cbLocaloperation.Checked ? (byte)1 : (byte)0;
                    data2save.CANAddress = WizardHelper.GetCANState((byte)nupCAN.Value);
                }

                if (gbDP.Enabled)
                {
                    data2save.DoublePumpOperation = WizardHelper.GetDPOperationState(rbAddition.Checked);
                    data2save.MemberPumpEnable = WizardHelper.GetMemberState(rbMasterfrei.Checked, rbSlaveFrei.Checked);
                    data2save.PumpSwapIntervall = WizardHelper.GetpumpSwapTime((byte)nupPumpentausch.Value);
                    data2save.SSMMode = WizardHelper.GetSSMSBMMode(cbSSMMode.SelectedIndex);
                    data2save.SBMMode = WizardHelper.GetSSMSBMMode(cbSBMMode.SelectedIndex);
                    data2save.ErrorOperationValue = (short)nupEmergencyOperation.Value;
                }

                if (gbSonstiges.Enabled)
                {
                    data2save.AutoNight = rbAutoNightfree.Checked ? (byte)1 : (byte)0xFF;
                    data2save.Key = rbKeyaktiv.Checked ? (byte)1 : (byte)0xFF;
                    data2save.FactoryReset = 0x00;
                    data2save.DisplayOrientation = rbDisplayHorizontal.Checked ? (byte)1 : (byte)2;
                    data2save.SBM = WizardHelper.GetSBMState(cbSBM.SelectedIndex);
                    data2save.SSM = WizardHelper.GetSSMState(cbSSM.SelectedIndex, corePump.PumpenFamilie);
                    data2save.PumpKickIntervall = WizardHelper.GetpumpKickTime((byte)nupPumpkickhours.Value);
                    data2save.PressureCorrection = rbKorrekturfrei.Checked ? (byte)1 : (byte)0xFF;
                }

                if (gbError.Enabled)
                {
                    data2save.ErrorDetection = rbHeating.Checked ? (byte)1 : (byte)2;
                    data2save.AutoresetTime = (short)nupAutoresetTime.Value;
                }

                // Pressures are stored times ten as short, so 4.5 m becomes 45. Temperatures are
                // cast to byte, which drops any fraction.
                if (gbTemp.Enabled)
                {
                    data2save.Pmin = (short)(PminnumericUpDown.Value * 10);
                    data2save.Pmax = (short)(PmaxnumericUpDown.Value * 10);
                    data2save.Tmin = (byte)TminnumericUpDown.Value;
                    data2save.Tmax = (byte)TmaxnumericUpDown.Value;

                    data2save.PfTmaxValue = (short)PmaxnumericUpDown.Maximum;
                    data2save.PfTminValue = (short)PmaxnumericUpDown.Minimum;
                }

                if (gbAnalogIn.Enabled)
                {
                    data2save.IN1Value = WizardHelper.GetSBMState(cbExtPressure.SelectedIndex);
                    data2save.IN2Value = (byte)cbExtSetvalue.SelectedIndex;
                    data2save.IN1MaxValue = (byte)cbExtPressureMax.SelectedIndex;
                }

                data2save.IFModule = (byte)corePump.InterfaceModule;


                if (gbPID.Enabled)
                {
                    data2save.PValue = (short)nupP.Value;
                    data2save.IValue = (short)nupI.Value;
                    data2save.DValue = (short)nupD.Value;
                }

                // Any "/" in the pump name is replaced with "_" so that it does not act as a path
                // separator in the file name.
                ServiceTool.Core.ReadServiceFile.SaveFile(ServiceTool.Properties.Settings.Default.SaveFilePath + "\\" + Globals.GenerateFilename(corePump.PumpName.Replace("/", "_"), ".wsf"), "", data2save);

                lblSaveState.Visible = true;
                lblSaveState.Text = Localization.GetAppLocalString("436");
            }
            catch (Exception)
            {
                lblSaveState.Visible = true;
                lblSaveState.Text = Localization.GetAppLocalString("437");
            }
        }

        /// <summary>
        /// Loads a WSF file chosen by the user into the controls. The file is rejected with a hint
        /// when its pump family, PumpType or CanPumpType differs from the connected pump's. Any
        /// exception, including a failed read, is ignored without a message.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            lblSaveState.Visible = false;
            try
            {
                OpenFileDialog dialog1 = new OpenFileDialog();
                dialog1.InitialDirectory = ServiceTool.Properties.Settings.Default.SaveFilePath;
                dialog1.Filter = "LORROBEX-Setup (*.wsf) | *.wsf";
                if (dialog1.ShowDialog() == DialogResult.OK)
                {
                    WSF readWSFData = ReadServiceFile.ReadFile(dialog1.FileName, "");

                    // Each mismatch hint shows the connected pump's value and the file's value,
                    // then returns before any control is changed.
                    if ((int)corePump.PumpenFamilie != (int)readWSFData.PumpFamily)
                    {
                        ServiceTool.Core.Globals.ShowHint(Localization.GetAppLocalString("410") + "\r\n" + Localization.GetAppLocalString("3") + ": "
                                + GetPumpFamilyPlaintext((PumpEnums.PumpenFamilie)corePump.PumpenFamilie) + "\r\n" + Localization.GetAppLocalString("434") + ": " + GetPumpFamilyPlaintext((PumpEnums.PumpenFamilie)readWSFData.PumpFamily), Localization.GetAppLocalString("0"), "");
                        return;
                    }

                    // PumpType from the file is compared with the pump's CANPumptype.
                    if ((int)corePump.CANPumptype != (int)readWSFData.PumpType)
                    {
                        ServiceTool.Core.Globals.ShowHint(Localization.GetAppLocalString("410") + "\r\n" + Localization.GetAppLocalString("3") +
                                ": " + Localization.GetAppLocalString("123") + " " + GetPumpTypePlaintext((PumpEnums.CANPumptype)corePump.CANPumptype) + "\r\n" + Localization.GetAppLocalString("434") + ": " +
                                GetPumpTypePlaintext((PumpEnums.CANPumptype)readWSFData.PumpType), Localization.GetAppLocalString("0"), "");
                        return;
                    }

                    if (readWSFData.CanPumpType != corePump.CanPumpType)
                    {
                        Globals.ShowHint(Localization.GetAppLocalString("410") + "\r\n" + Localization.GetAppLocalString("3") +
                                ": " + PumptypePlaintext.GetPumptypePlaintext(corePump.CanPumpType) + "\r\n" + Localization.GetAppLocalString("434") + ": " +
                                Localization.GetAppLocalString("123") + " " + PumptypePlaintext.GetPumptypePlaintext(readWSFData.CanPumpType), Localization.GetAppLocalString("0"), "");
                        return;
                    }


                    // Only a file that passed all three checks reaches the controls. The wizard
                    // then returns to the first tab.
                    AddReadedData2GUI(readWSFData);

                    tcMain.SelectedIndex = 0;

                    // The left button is disabled and the right one enabled only when tab 0 is the
                    // Allg tab.
                    if (tcMain.SelectedIndex == (int)WindowLists.Wizard.ITab.Allg)
                    {
                        btnLeft.Enabled = false;
                        btnRight.Enabled = true;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Family label used in the mismatch hint. ILE and MVIE give the same text, Stratos its
        /// own, and any other family an empty string.
        /// </summary>
        private string GetPumpFamilyPlaintext(PumpEnums.PumpenFamilie family)
        {
            switch (family)
            {
                case PumpEnums.PumpenFamilie.ILE: return "TL";
                case PumpEnums.PumpenFamilie.Stratos: return "Stratos";
                case PumpEnums.PumpenFamilie.MVIE: return "TL";
                default: return "";
            }
        }

        /// <summary>
        /// Returns localized text 221 for a single pump and 233 for any other CAN pump type.
        /// </summary>
        private string GetPumpTypePlaintext(PumpEnums.CANPumptype pumptype)
        {
            if (pumptype == PumpEnums.CANPumptype.SinglePumpe)
            {
                return Localization.GetAppLocalString("221");
            }
            return Localization.GetAppLocalString("233");
        }

        /// <summary>
        /// Copies a loaded WSF record into the wizard's controls and calls each control's change
        /// handler directly. The first exception stops the rest of the copying and is ignored. Many
        /// fields use 255 as "not set", which selects index 0, a value of 0, or the locked option.
        /// </summary>
        private void AddReadedData2GUI(WSF readeddata)
        {
            try
            {
                // Holds off the pressure and temperature handlers while values are put in. The
                // finally block clears the flag again even after an exception.
                DoNothing = true;

                cbControlMode.SelectedIndex = WizardHelper.ConvertControlMode2(readeddata.ControlMode);

                Parameter tempParam = new Parameter();

                WizardHelper.AddData2Parameter(tempParam, (short)WindowLists.eSettingsList.ControlMode, WizardHelper.typeByte,
                    -1, 0, WizardHelper.DecodeControlMode(cbControlMode.SelectedIndex, corePump.PumpenFamilie), (short)OtherLists.eDataDepends.Dependless);
                WizardHelper.AddParameter2Combobox(cbControlMode, tempParam);

                // The range is set before the value. A Setvalue outside it would throw and end the
                // loading here.
                nupSetpoint.Minimum = readeddata.MinValue;
                nupSetpoint.Maximum = readeddata.MaxValue;

                if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                {
                    if (readeddata.ControlMode != (byte)RegelartCodes.StratosCodes.QH)
                    {
                        // In most control modes the setpoint is stored times ten, so 45 is shown
                        // as 4.5. The modes checked in the else branches use the stored value
                        // unchanged.
                        nupSetpoint.Value = (decimal)readeddata.Setvalue / 10;

                        if (readeddata.ControlMode != (byte)RegelartCodes.StratosCodes.Konstantdrehzahl)
                        {
                            gbAutonacht.Enabled = true;
                        }
                    }
                    else
                    {
                        nupSetpoint.Value = (decimal)readeddata.Setvalue;
                        gbAutonacht.Enabled = false;
                    }
                }
                else if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE)
                {
                    if (readeddata.ControlMode != (byte)3)
                    {
                        nupSetpoint.Value = (decimal)readeddata.Setvalue / 10;
                        gbAutonacht.Enabled = false;
                    }
                    else
                    {
                        nupSetpoint.Value = (decimal)readeddata.Setvalue;
                        gbAutonacht.Enabled = false;
                    }
                }
                else if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
                {
                    if (readeddata.ControlMode != (byte)(int)RegelartCodes.IRLoqCodes.Const_Speed)
                    {
                        nupSetpoint.Value = (decimal)readeddata.Setvalue / 10;
                        gbAutonacht.Enabled = false;
                    }
                    else
                    {
                        nupSetpoint.Value = (decimal)readeddata.Setvalue;
                        gbAutonacht.Enabled = false;
                    }
                }

                // The handlers below are called directly with null arguments, so their follow-up
                // work runs even when the assignment changed nothing.
                nupSetpoint_ValueChanged(null, null);


                if (WizardHelper.GetBooleanFromByte(readeddata.PumpOnOff))
                {
                    rbOn.Checked = true;
                    rbOff_CheckedChanged(rbOn, null);
                }
                else
                {
                    rbOff.Checked = true;
                    rbOff_CheckedChanged(rbOff, null);
                }

                if (readeddata.LocalRemote == 1)
                {
                    cbLocaloperation.Checked = true;
                }

                // CAN address, pump swap interval and pump kick interval go through CheckMinMax,
                // so a file value outside a control's range is clamped, not rejected.
                if (readeddata.CANAddress != 255)
                {
                    CheckMinMax(readeddata.CANAddress, nupCAN);
                }
                else
                {
                    nupCAN.Value = 0;
                }

                nupCAN_ValueChanged(null, null);

                if (readeddata.DoublePumpOperation == 1)
                {
                    rbHaupt.Checked = true;
                    rbOff_CheckedChanged(rbHaupt, null);
                }
                else if (readeddata.DoublePumpOperation == 2)
                {
                    rbAddition.Checked = true;
                    rbOff_CheckedChanged(rbAddition, null);
                }

                // 1 frees the master, 2 the slave and 3 both. Any other value locks both.
                switch (readeddata.MemberPumpEnable)
                {
                    case 1:
                        {
                            rbMasterfrei.Checked = true;
                            rbSlaveFrei.Checked = false;
                            rbSlaveGesperrt.Checked = true;
                            break;
                        }
                    case 2:
                        {
                            rbMasterfrei.Checked = false;
                            rbMastergesperrt.Checked = true;
                            rbSlaveFrei.Checked = true;
                            break;
                        }
                    case 3:
                        {
                            rbMasterfrei.Checked = true;
                            rbSlaveFrei.Checked = true;
                            break;
                        }
                    default:
                        {
                            rbMasterfrei.Checked = false;
                            rbMastergesperrt.Checked = true;
                            rbSlaveFrei.Checked = false;
                            rbSlaveGesperrt.Checked = true;
                            break;
                        }
                }

                if (cbSBMMode.Enabled)
                {
                    cbSBMMode.SelectedIndex = readeddata.SBMMode;
                }

                if (cbSSMMode.Enabled)
                {
                    cbSSMMode.SelectedIndex = readeddata.SSMMode;
                }

                // SSM is stored with an offset of 3. For example, 5 selects index 2, and values
                // below 3 or 255 select 0.
                if (readeddata.SSM != 255 && readeddata.SSM >= 3)
                {
                    cbSSM.SelectedIndex = (readeddata.SSM - 3);
                }
                else
                {
                    cbSSM.SelectedIndex = 0;
                }

                cbSSM_SelectedIndexChanged(null, null);

                if (readeddata.PumpSwapIntervall != 255)
                {
                    CheckMinMax(readeddata.PumpSwapIntervall, nupPumpentausch);
                }
                else
                {
                    nupPumpentausch.Value = 0;
                }

                nupPumpentausch_ValueChanged(null, null);

                if (readeddata.AutoNight != 255)
                {
                    rbAutoNightfree.Checked = true;
                    rbOff_CheckedChanged(rbAutoNightfree, null);
                }
                else
                {
                    rbAutonightLocked.Checked = true;
                    rbOff_CheckedChanged(rbAutonightLocked, null);
                }

                if (readeddata.Key != 255)
                {
                    rbKeyaktiv.Checked = true;
                    rbOff_CheckedChanged(rbKeyaktiv, null);
                }
                else
                {
                    rbKeyInaktiv.Checked = true;
                    rbOff_CheckedChanged(rbKeyInaktiv, null);
                }

                if (readeddata.PressureCorrection != 255)
                {
                    rbKorrekturfrei.Checked = true;
                    rbOff_CheckedChanged(rbKorrekturfrei, null);
                }
                else
                {
                    rbKorrekturgesperrt.Checked = true;
                    rbOff_CheckedChanged(rbKorrekturgesperrt, null);
                }

                if (readeddata.DisplayOrientation == 1)
                {
                    rbDisplayHorizontal.Checked = true;
                    rbOff_CheckedChanged(rbDisplayHorizontal, null);
                }
                else if (readeddata.DisplayOrientation == 2)
                {
                    rbDisplayVertikal.Checked = true;
                    rbOff_CheckedChanged(rbDisplayVertikal, null);
                }

                // SBM is stored with an offset of 1. A value of 3 selects index 2, and ISBM.AUS or
                // 0 selects index 0.
                if (readeddata.SBM != (int)WindowLists.Wizard.ISBM.AUS && readeddata.SBM >= 1)
                {
                    cbSBM.SelectedIndex  =  readeddata.SBM - 1;
                }
                else
                {
                    cbSBM.SelectedIndex = 0;
                }

                cbSBM_SelectedIndexChanged(null, null);

                // IN1 is stored as the pump's signal type, numbered from 1, and IN2 as the combo
                // index. 0 and 255 both select index 0.
                if (readeddata.IN1Value != 255 && readeddata.IN1Value >= 1)
                {
                    cbExtPressure.SelectedIndex = readeddata.IN1Value - 1;
                }
                else
                {
                    cbExtPressure.SelectedIndex = 0;
                }

                cbExtPressure_SelectedIndexChanged(null, null);

                if (readeddata.IN2Value != 255 && readeddata.IN2Value >= 1)
                {
                    cbExtSetvalue.SelectedIndex = readeddata.IN2Value;
                }
                else
                {
                    cbExtSetvalue.SelectedIndex = 0;
                }

                cbExtSetvalue_SelectedIndexChanged(null, null);

                // IN1MaxValue is used as the combo index directly. Only 255 is treated as unset.
                if (readeddata.IN1MaxValue != 255)
                {
                    cbExtPressureMax.SelectedIndex = readeddata.IN1MaxValue;
                }
                else
                {
                    cbExtPressureMax.SelectedIndex = 0;
                }

                cbExtPressureMax_SelectedIndexChanged(null, null);

                if (readeddata.PumpKickIntervall != 255)
                {
                    CheckMinMax(readeddata.PumpKickIntervall, nupPumpkickhours);
                }
                else
                {
                    nupPumpkickhours.Value = 0;
                }

                nupPumpkickhours_ValueChanged(null, null);

                if (readeddata.ErrorDetection == 1)
                {
                    rbHeating.Checked = true;
                    rbOff_CheckedChanged(rbHeating, null);
                }
                else if (readeddata.ErrorDetection == 2)
                {
                    rbAirCondition.Checked = true;
                    rbOff_CheckedChanged(rbAirCondition, null);
                }

                CheckMinMax(readeddata.AutoresetTime, nupAutoresetTime);

                nupAutoresetTime_ValueChanged(null, null);


                // Pressure and temperature limits are restored only in the P_c control mode and
                // only when both pressures are nonzero. The stored pressures are divided by ten to
                // undo the scaling in btnSave_Click.
                if (readeddata.Pmin != 0 && readeddata.Pmax != 0 && readeddata.ControlMode == (byte)WindowLists.Wizard.IControlmode.P_c)
                {
                    DoInitNummericUpDown(readeddata.Pmin / 10, readeddata.Pmax / 10, readeddata.Tmin, readeddata.Tmax,
                                readeddata.PfTminValue, readeddata.PfTmaxValue, -20, 110, false);
                }

                // PID values are always put back, clamped to the ranges that GetPIDValues set.
                CheckMinMax(readeddata.PValue, nupP);
                CheckMinMax(readeddata.IValue, nupI);
                CheckMinMax(readeddata.DValue, nupD);

                if (gbDP.Enabled)
                {
                    CheckMinMax(readeddata.ErrorOperationValue, nupEmergencyOperation);
                    nupEmergencyOperation_ValueChanged(null, null);
                }


            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on success and after a caught exception, so the handlers are never left
                // turned off.
                DoNothing = false;
            }
        }

        /// <summary>
        /// Sends the wizard settings to the pump one group after another. If any step fails, a hint
        /// asks the user to try again.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
        lblSaveState.Visible = false;
        // The || chain stops at the first step that returns false, so later groups are not sent.
        // The order here is the order of transmission.
        if (
            !SendDataAllgemein()
           || !SendDataBus()
           || !SendDataDP()
           || !SendDataSonstiges()
           || !SendDataError()
           || !SendTemperatuteValues()
           || !SendDataAnalogValues()
           || !SendDataPIDValues()
           )
        {
            pbProgress.Visible = false;
            Globals.ShowHint("Kommunikationsstörung bei der Übertragung ist aufgetreten.\r\nVersuchen Sie bitte die Übertragung noch einmal.",
                Localization.GetAppLocalString("0"), "");
            return;
        }
        // The progress bar is hidden on both paths: after a failure before the hint, and after
        // success here.
        pbProgress.Visible = false;
        }

        #endregion
    }
}
