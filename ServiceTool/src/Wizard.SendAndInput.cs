/*
 * Writes the wizard's settings to the pump group by group, and rebuilds each control's pump
 * parameter whenever the user changes it. The input handlers build a Parameter with a register
 * number, such as 0x2000, and an encoded value, then hand it to WizardHelper for that control.
 * Each SendData method later casts the control's Tag back to a Parameter, encodes it for
 * corePump.InfraRedAddress and passes it to getData.SetPumpValue. The send methods share
 * pbProgress: SendDataAllgemein resets it to 0 with a maximum of 32, and the others only add to
 * it, so it has to run first. The remaining members handle the PID input display, tab drawing,
 * rounding of the emergency speed and the help menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using ServiceTool.Core;
using ServiceTool.Util;

using WeifenLuo.WinFormsUI.Docking;

namespace ServiceTool
{
    public partial class Wizard : Form
    {

        /// <summary>
        /// Sends control mode, setpoint and on/off state when the general group is enabled. The
        /// setpoint and on/off state are skipped while AnalogEingangAn or LON_PLR_Controlled is
        /// non-zero. Results are combined in x, and a final x of zero or below counts as failure. A
        /// disabled group sends nothing and returns true. Any exception returns false with the
        /// progress bar left as it is.
        /// </summary>
        private bool SendDataAllgemein()
        {
            try
            {
                int x = 0;
                string hint = "";

                // Sets up the shared progress bar for the whole send sequence. The later methods
                // add 30 steps in all, so a maximum of 32 leaves room for those increments plus
                // the three made here.
                pbProgress.Visible = true;
                pbProgress.Value = 0;
                pbProgress.Maximum = 32;

                // Allgemein
                if (gbAllgemein.Enabled)
                {
                    if (cbControlMode.Enabled)
                    {
                        // Return codes are ORed together. A negative code keeps x negative because
                        // OR keeps the sign bit, while results that are all zero leave x at zero.
                        // Either outcome fails the check below.
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbControlMode.Tag, (byte)corePump.InfraRedAddress), "Regelart", ref hint);
                    }

                    pbProgress.Value += 1;

                    if (nupSetpoint.Enabled && (corePump.AnalogEingangAn == 0) && (corePump.LON_PLR_Controlled == 0))
                    {
                        x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupSetpoint.Tag, (byte)corePump.InfraRedAddress), "Sollwert", ref hint);
                    }

                    pbProgress.Value += 1;

                    if (gbPumpState.Enabled && (corePump.AnalogEingangAn == 0) && (corePump.LON_PLR_Controlled == 0))
                    {
                        if (rbOn.Checked)
                        {
                            x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbOn.Tag, (byte)corePump.InfraRedAddress), "Pumpe An", ref hint);
                        }
                        else
                        {
                            x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbOff.Tag, (byte)corePump.InfraRedAddress), "Pumpe Aus", ref hint);
                        }
                    }

                    pbProgress.Value += 1;

                    // The bar is hidden only on this failure path. On success it stays visible for
                    // the next group's increments.
                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the CAN address and the local-operation setting when the bus group is enabled. It
        /// uses the same rule as the other groups: x of zero or below returns false, an exception
        /// returns false, and a disabled group returns true.
        /// </summary>
        private bool SendDataBus()
        {
            try
            {
                int x = 0;
                string hint = "";

                if (gbBus.Enabled)
                {
                    if (nupCAN.Enabled)
                    {
                        x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupCAN.Tag, (byte)corePump.InfraRedAddress), "CAN-Adresse", ref hint);
                    }

                    pbProgress.Value += 1;

                    if (cbLocaloperation.Enabled)
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbLocaloperation.Tag, (byte)corePump.InfraRedAddress), "Regelart", ref hint);
                    }

                    pbProgress.Value += 1;

                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the double-pump settings when gbDP is enabled. The operating mode comes from
        /// whichever of rbAddition or rbHaupt is selected. The pump-exchange interval and the
        /// member-pump choice are always sent. The SSM mode, SBM mode and emergency speed are sent
        /// only when their controls are enabled. The group adds six progress steps.
        /// </summary>
        private bool SendDataDP()
        {
            try
            {
                int x = 0;
                string hint = "";

                if (gbDP.Enabled)
                {
                    if (rbAddition.Checked)
                    {
                        x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbAddition.Tag, (byte)corePump.InfraRedAddress), "Betriebsart", ref hint);
                    }
                    else
                    {
                        x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbHaupt.Tag, (byte)corePump.InfraRedAddress), "Betriebsart", ref hint);
                    }

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupPumpentausch.Tag, (byte)corePump.InfraRedAddress), "Pumpentausch", ref hint);

                    pbProgress.Value += 1;

                    if (cbSSMMode.Enabled)
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbSSMMode.Tag, (byte)corePump.InfraRedAddress), "SSMMode", ref hint);
                    }

                    pbProgress.Value += 1;

                    if (cbSBMMode.Enabled)
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbSBMMode.Tag, (byte)corePump.InfraRedAddress), "SBMMode", ref hint);
                    }

                    pbProgress.Value += 1;


                    // This overload takes the two radio states directly rather than a Parameter
                    // from a control's Tag.
                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData(rbMasterfrei.Checked, rbSlaveFrei.Checked, (byte)corePump.InfraRedAddress), "Member Pump", ref hint);


                    pbProgress.Value += 1;




                    if (nupEmergencyOperation.Enabled)
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupEmergencyOperation.Tag, (byte)corePump.InfraRedAddress), "SSM", ref hint);
                    }

                    pbProgress.Value += 1;

                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Sends the miscellaneous group. Auto-night, display orientation and pressure correction
        /// are sent only when their sub-groups are enabled. The pump-kick hours are sent only for
        /// the Stratos family. SBM, SSM and the key lock are always sent. Each radio pair sends the
        /// Tag of the selected button, and every item adds one progress step whether or not it was
        /// sent.
        /// </summary>
        private bool SendDataSonstiges()
        {
            try
            {
                int x = 0;
                string hint = "";

                if (gbSonstiges.Enabled)
                {
                    if (gbAutonacht.Enabled)
                    {
                        if (rbAutoNightfree.Checked)
                        {
                            x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbAutoNightfree.Tag, (byte)corePump.InfraRedAddress), "Autonacht", ref hint);
                        }
                        else
                        {
                            x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbAutonightLocked.Tag, (byte)corePump.InfraRedAddress), "Autonacht", ref hint);
                        }
                    }

                    pbProgress.Value += 1;

                    if (gbDisplayOrientation.Enabled)
                    {
                        if (rbDisplayHorizontal.Checked)
                        {
                            x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbDisplayHorizontal.Tag, (byte)corePump.InfraRedAddress), "Displayorientierung", ref hint);
                        }
                        else
                        {
                            x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbDisplayVertikal.Tag, (byte)corePump.InfraRedAddress), "Displayorientierung", ref hint);
                        }
                    }

                    pbProgress.Value += 1;
                    if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                    {

                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupPumpkickhours.Tag, (byte)corePump.InfraRedAddress), "Pumppenkick", ref hint);
                    }

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbSBM.Tag, (byte)corePump.InfraRedAddress), "SBM", ref hint);

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbSSM.Tag, (byte)corePump.InfraRedAddress), "SSM", ref hint);

                    pbProgress.Value += 1;

                    if (rbKeyaktiv.Checked)
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbKeyaktiv.Tag, (byte)corePump.InfraRedAddress), "Schlüssel", ref hint);
                    }
                    else
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbKeyInaktiv.Tag, (byte)corePump.InfraRedAddress), "Schlüssel", ref hint);
                    }

                    pbProgress.Value += 1;

                    if (gbDruckwertkorrektur.Enabled)
                    {
                        if (rbKorrekturfrei.Checked)
                        {
                            x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbKorrekturfrei.Tag, (byte)corePump.InfraRedAddress), "Pressure correction", ref hint);
                        }
                        else
                        {
                            x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbKorrekturgesperrt.Tag, (byte)corePump.InfraRedAddress), "Pressure correction", ref hint);
                        }
                    }

                    pbProgress.Value += 1;

                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Sends the error-detection mode (air conditioning or heating) when its sub-group is
        /// enabled. It also sends the auto-reset time, except for the MVIE pump family.
        /// </summary>
        private bool SendDataError()
        {
            try
            {
                int x = 0;
                string hint = "";

                if (gbError.Enabled)
                {
                    // Fehlererkennug
                    if (gbErrorDetection.Enabled)
                    {
                        if (rbAirCondition.Checked)
                        {
                            x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbAirCondition.Tag, (byte)corePump.InfraRedAddress), "Klima", ref hint);
                        }
                        else
                        {
                            x = getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)rbHeating.Tag, (byte)corePump.InfraRedAddress), "Heizung", ref hint);
                        }
                    }

                    pbProgress.Value += 1;

                    if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupAutoresetTime.Tag, (byte)corePump.InfraRedAddress), "Pumpentausch", ref hint);
                    }


                    pbProgress.Value += 1;

                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the temperature inputs before sending anything. A delta below 1, or a non-zero
        /// inclination below MaxKelvinProMeter, shows a hint, switches tcMain to tab index 5 and
        /// returns false without hiding the progress bar. When both checks pass, it clears the
        /// error providers and sends Pmin, Pmax, Tmin and Tmax in that order.
        /// </summary>
        private bool SendTemperatuteValues()
        {
            try
            {
                int x = 0;
                string hint = "";

                // Temperatur
                if (gbTemp.Enabled)
                {
                    if (DoCalculateDeltaMWs() < 1)
                    {
                        lblHint.Text = "nicht möglich";
                        tcMain.SelectedIndex = 5;
                        return false;
                    }

                    // A zero inclination is let through, so only a calculated non-zero value below
                    // the limit blocks the send.
                    if (DoCalculateInclinationTemperature() < MaxKelvinProMeter && DoCalculateInclinationTemperature() != 0)
                    {
                        DoEnableTemperatureErrorProvider();
                        lblHint.Text = "nicht möglich!";
                        tcMain.SelectedIndex = 5;
                        return false;
                    }
                    
                    DoDisableAllErrorProvider();

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)PminnumericUpDown.Tag, (byte)corePump.InfraRedAddress), "Pumpentausch", ref hint);

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)PmaxnumericUpDown.Tag, (byte)corePump.InfraRedAddress), "SSM", ref hint);

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)TminnumericUpDown.Tag, (byte)corePump.InfraRedAddress), "Pumpentausch", ref hint);

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)TmaxnumericUpDown.Tag, (byte)corePump.InfraRedAddress), "SSM", ref hint);

                    pbProgress.Value += 1;

                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Sends the external pressure-sensor type, the set-value sensor type and, when it is
        /// enabled, the sensor maximum. After these writes it reads the analog value from the pump
        /// into analogDataRow. The locals are declared outside the try block, but an exception
        /// still returns false.
        /// </summary>
        private bool SendDataAnalogValues()
        {
            int x = 0;
            string hint = "";
            int analogDataRow = 0;

            // Analog
            try
            {
                if (gbAnalogIn.Enabled)
                {
                    if (cbExtPressure.Enabled)
                    {
                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbExtPressure.Tag, (byte)corePump.InfraRedAddress), "Ext. pressure sensor type", ref hint);
                    }
                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbExtSetvalue.Tag, (byte)corePump.InfraRedAddress), "Ext. setvalue sensor type", ref hint);

                    pbProgress.Value += 1;

                    if (cbExtPressureMax.Enabled)
                    {
                        Parameter param = (Parameter)cbExtPressureMax.Tag;
                        // Maps the selection code 0 to 3 into the sensor maximum written to the
                        // pump, as the inline comments show. The mapping overwrites DefaultValue
                        // in the control's own Parameter object. A value that has already been
                        // mapped matches no case and is sent as it stands.
                        switch (param.DefaultValue)
                        {
                            case 0x00: param.DefaultValue = 0x1770; break; // 6m
                            case 0x01: param.DefaultValue = 0x2710; break; // 10m
                            case 0x02: param.DefaultValue = 0x3E80; break; // 16m
                            case 0x03: param.DefaultValue = 0x61A8; break; // 25m
                        }

                        x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)cbExtPressureMax.Tag, (byte)corePump.InfraRedAddress), "Ext. pressure sensor max value", ref hint);
                    }

                    getData.GetPumpAnalogValue(ref analogDataRow);
                    pbProgress.Value += 1;


                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }


            return true;
        }

        private bool SendDataPIDValues()
        {
            try
            {
                int x = 0;
                string hint = "";
                if (gbPID.Enabled)
                {
                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupP.Tag, (byte)corePump.InfraRedAddress), "P value", ref hint);

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupI.Tag, (byte)corePump.InfraRedAddress), "I value", ref hint);

                    pbProgress.Value += 1;

                    x |= getData.SetPumpValue(WizardHelper.GetControlParameterData((Parameter)nupD.Tag, (byte)corePump.InfraRedAddress), "D value", ref hint);

                    pbProgress.Value += 1;

                    if (x <= 0)
                    {
                        pbProgress.Visible = false;
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }



            return true;
        }

        /// <summary>
        /// Encodes the setpoint as hundredths of a percent of the control's maximum. For example, a
        /// value of 3 with a maximum of 6 gives 50 percent, which is stored as 5000 in a short.
        /// </summary>
        private void nupSetpoint_ValueChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            float fSetpoint = ((float)nupSetpoint.Value / (float)nupSetpoint.Maximum) * 100;

            short sSetpoint = (short)(fSetpoint * 100);

            WizardHelper.AddData2Parameter(param, 0x2000, 3, -1, 0, sSetpoint, 4);
            WizardHelper.AddParameter2NummericUpDown(nupSetpoint, param);
        }

        /// <summary>
        /// Builds the pump-kick parameter (0x2251) from the hours shown. The cast to int drops any
        /// fraction.
        /// </summary>
        private void nupPumpkickhours_ValueChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2251, 3, -1, 0, (int)nupPumpkickhours.Value, 1);

            WizardHelper.AddParameter2NummericUpDown(nupPumpkickhours, param);
        }

        /// <summary>
        /// Stratos pumps store the list index as it is, while other families store index + 1.
        /// Selecting the first entry therefore writes 0 on a Stratos and 1 otherwise.
        /// </summary>
        private void cbSBM_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
            {
                Parameter param = new Parameter();

                WizardHelper.AddData2Parameter(param, 0x2232, 3, -1, 0, cbSBM.SelectedIndex, 1);
                WizardHelper.AddParameter2Combobox(cbSBM, param);
            }
            else
            {

                Parameter param = new Parameter();
                WizardHelper.AddData2Parameter(param, 0x2232, 3, -1, 0, cbSBM.SelectedIndex + 1, 1);
                WizardHelper.AddParameter2Combobox(cbSBM, param);
            }
        }

        private void nupCAN_ValueChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2400, 3, -1, 0, (int)nupCAN.Value, 1);

            WizardHelper.AddParameter2NummericUpDown(nupCAN, param);
        }

        private void nupPumpentausch_ValueChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2322, 3, -1, 0, (int)nupPumpentausch.Value, 1);

            WizardHelper.AddParameter2NummericUpDown(nupPumpentausch, param);
        }

        /// <summary>
        /// Uses the same family-dependent encoding as cbSBM: the raw index for Stratos and index +
        /// 1 for other pumps.
        /// </summary>
        private void cbSSM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
            {
                Parameter param = new Parameter();

                WizardHelper.AddData2Parameter(param, 0x2233, 3, -1, 0, cbSSM.SelectedIndex, 1);
                WizardHelper.AddParameter2Combobox(cbSSM, param);
            }
            else
            {
                Parameter param = new Parameter();

                WizardHelper.AddData2Parameter(param, 0x2233, 3, -1, 0, cbSSM.SelectedIndex + 1, 1);
                WizardHelper.AddParameter2Combobox(cbSSM, param);
            }
        }

        /// <summary>
        /// Builds the auto-reset time parameter (0x2208) from the whole-number part of the control
        /// value.
        /// </summary>
        private void nupAutoresetTime_ValueChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2208, 3, -1, 0, (int)nupAutoresetTime.Value, 3);

            WizardHelper.AddParameter2NummericUpDown(nupAutoresetTime, param);
        }

        /// <summary>
        /// Only non-Stratos pumps get a parameter here. The speed is stored as hundredths of a
        /// percent of PumpMaxSpeed. For example, 1500 with a maximum of 3000 gives 5000. A value
        /// below PumpMinSpeed shows localized text 148 in lblInterruptedValue, and reaching the
        /// minimum hides the label again.
        /// </summary>
        private void nupEmergencyOperation_ValueChanged(object sender, EventArgs e)
        {
            if (corePump.PumpenFamilie != PumpEnums.PumpenFamilie.Stratos)
            {
                Parameter param = new Parameter();
                decimal e1 = (nupEmergencyOperation.Value / (decimal)corePump.PumpMaxSpeed) * 10000;
                WizardHelper.AddData2Parameter(param, 0x220C, 3, -1, 0, (int)e1, 3);

                WizardHelper.AddParameter2NummericUpDown(nupEmergencyOperation, param);

                if (nupEmergencyOperation.Value >= (decimal)corePump.PumpMinSpeed)
                {
                    lblInterruptedValue.Visible = false;

                }
                else
                {
                    lblInterruptedValue.Visible = true;
                    lblInterruptedValue.Text = Localization.GetAppLocalString("148");
                }
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for all the radio pairs, dispatched by the sender's Name.
        /// CheckedChanged fires on both the button that is checked and the one that is cleared, so
        /// both parameters of a pair are rebuilt. Because names are unique, each call runs at most
        /// one branch. Within each pair, the first button listed writes 1 or 0 as shown, and the
        /// other writes the opposite value.
        /// </summary>
        private void rbOff_CheckedChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();
            RadioButton rb = (RadioButton)sender;

            if (rb.Name.Equals("rbOn"))
            {
                WizardHelper.AddData2Parameter(param, 0x2002, 3, -1, 0, 1, 1);
                WizardHelper.AddParameter2RadioButton(rbOn, param);
            }
            else if (rb.Name.Equals("rbOff"))
            {
                WizardHelper.AddData2Parameter(param, 0x2002, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbOff, param);
            }


            if (rb.Name.Equals("rbHaupt"))
            {
                WizardHelper.AddData2Parameter(param, 0x2315, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbHaupt, param);
            }
            else if (rb.Name.Equals("rbAddition"))
            {
                WizardHelper.AddData2Parameter(param, 0x2315, 3, -1, 0, 1, 1);
                WizardHelper.AddParameter2RadioButton(rbAddition, param);
            }


            if (rb.Name.Equals("rbHeating"))
            {
                WizardHelper.AddData2Parameter(param, 0x2207, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbHeating, param);
            }
            else if (rb.Name.Equals("rbAirCondition"))
            {
                WizardHelper.AddData2Parameter(param, 0x2207, 3, -1, 0, 1, 1);
                WizardHelper.AddParameter2RadioButton(rbAirCondition, param);
            }


            if (rb.Name.Equals("rbAutoNightfree"))
            {
                WizardHelper.AddData2Parameter(param, 0x2229, 3, -1, 0, 1, 1);
                WizardHelper.AddParameter2RadioButton(rbAutoNightfree, param);
            }
            else if (rb.Name.Equals("rbAutonightLocked"))
            {
                WizardHelper.AddData2Parameter(param, 0x2229, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbAutonightLocked, param);
            }


            if (rb.Name.Equals("rbDisplayHorizontal"))
            {
                WizardHelper.AddData2Parameter(param, 0x225D, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbDisplayHorizontal, param);
            }
            else if (rb.Name.Equals("rbDisplayVertikal"))
            {
                WizardHelper.AddData2Parameter(param, 0x225D, 3, -1, 0, 1, 1);
                WizardHelper.AddParameter2RadioButton(rbDisplayVertikal, param);
            }


            if (rb.Name.Equals("rbKeyaktiv"))
            {
                WizardHelper.AddData2Parameter(param, 0x225B, 3, -1, 0, 1, 1);
                WizardHelper.AddParameter2RadioButton(rbKeyaktiv, param);
            }
            else if (rb.Name.Equals("rbKeyInaktiv"))
            {
                WizardHelper.AddData2Parameter(param, 0x225B, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbKeyInaktiv, param);
            }

            if (rb.Name.Equals("rbKorrekturfrei"))
            {
                WizardHelper.AddData2Parameter(param, 0x2223, 3, -1, 0, 1, 1);
                WizardHelper.AddParameter2RadioButton(rbKorrekturfrei, param);
            }
            else if (rb.Name.Equals("rbKorrekturgesperrt"))
            {
                WizardHelper.AddData2Parameter(param, 0x2223, 3, -1, 0, 0, 1);
                WizardHelper.AddParameter2RadioButton(rbKorrekturgesperrt, param);
            }
        }

        /// <summary>
        /// Stores the list index of the SSM mode directly, with no offset.
        /// </summary>
        private void cbSSMMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2333, 3, -1, 0, cbSSMMode.SelectedIndex, 1);
            WizardHelper.AddParameter2Combobox(cbSSMMode, param);
        }

        private void cbSBMMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2332, 3, -1, 0, cbSBMMode.SelectedIndex, 1);
            WizardHelper.AddParameter2Combobox(cbSBMMode, param);
        }

        /// <summary>
        /// The sensor-type index is stored with an offset of 1, so the first entry writes 1.
        /// </summary>
        private void cbExtPressure_SelectedIndexChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2237, 3, -1, 0, cbExtPressure.SelectedIndex + 1, 1);
            WizardHelper.AddParameter2Combobox(cbExtPressure, param);
        }

        private void cbExtSetvalue_SelectedIndexChanged(object sender, EventArgs e)
        {

            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2235, 3, -1, 0, cbExtSetvalue.SelectedIndex, 1);
            WizardHelper.AddParameter2Combobox(cbExtSetvalue, param);
        }

        /// <summary>
        /// Stores the raw selection code 0 to 3. SendDataAnalogValues converts it into the sensor
        /// maximum before writing.
        /// </summary>
        private void cbExtPressureMax_SelectedIndexChanged(object sender, EventArgs e)
        {
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2238, 3, -1, 0, cbExtPressureMax.SelectedIndex, 3);
            WizardHelper.AddParameter2Combobox(cbExtPressureMax, param);
        }

        /// <summary>
        /// Works out the step size from the value scaled by Teiler before updating the label.
        /// Teiler still holds the factor from the previous call when it is read here, and
        /// CheckStepResolution then sets it to 100. The P parameter (0x2211) has no previous-value
        /// tracking.
        /// </summary>
        private void nupP_ValueChanged(object sender, EventArgs e)
        {
            CheckStepResolution(nupP.Value / Teiler, 0x2211, nupP, null);
            OnNummericUpDown(0x2211, nupP, lblValueP, 0);
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2211, 3, -1, 0, (int)nupP.Value, 4);
            WizardHelper.AddParameter2NummericUpDown(nupP, param);
        }

        /// <summary>
        /// Passes 0 as the parameter id so that the time rules in CheckStepResolution and
        /// OnNummericUpDown apply. prev_valueD is updated only after OnNummericUpDown has compared
        /// against the old value.
        /// </summary>
        private void nupD_ValueChanged(object sender, EventArgs e)
        {
            CheckStepResolution(nupD.Value, 0, nupD, lblUnitD);
            OnNummericUpDown(0, nupD, lblValueD, prev_valueD);
            prev_valueD = nupD.Value;
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2213, 3, -1, 0, (int)nupD.Value, 3);
            WizardHelper.AddParameter2NummericUpDown(nupD, param);

        }

        private void nupI_ValueChanged(object sender, EventArgs e)
        {
            CheckStepResolution(nupI.Value, 0, nupI, lblUnitI);
            OnNummericUpDown(0, nupI, lblValueI, prev_valueI);
            prev_valueI = nupI.Value;
            Parameter param = new Parameter();

            WizardHelper.AddData2Parameter(param, 0x2212, 3, -1, 0, (int)nupI.Value, 3);
            WizardHelper.AddParameter2NummericUpDown(nupI, param);
        }

        /// <summary>
        /// Updates the value label for a PID control, and for the time values also handles stepping
        /// down from 100. Setting nup.Value raises ValueChanged again. OnnupBusy makes that nested
        /// call return here at once, so the correction does not recurse.
        /// </summary>
        private void OnNummericUpDown(int CurrentParameter, NumericUpDown nup, Label lblValue, decimal prev_value)
        {

            if (OnnupBusy) return;

            if (CurrentParameter != 0x2211)
            {
                // Stepping down from 100 with the large increment would fall straight to 0.
                // Instead the value is forced to 99, and the increment is set to 1 for fine steps.
                // For example, 100 minus 100 becomes 99.
                if (prev_value == 100 && nup.Value < prev_value)
                {
                    OnnupBusy = true;
                    nup.Increment = 1;
                    nup.Value = prev_value - 1;
                    OnnupBusy = false;
                }
            }

            if (Teiler != 0)
            {
                if (CurrentParameter != 0x2211)
                {
                    // Values 1 to 99 are shown scaled by ten, matching the ms unit. For example,
                    // 50 gives (50 / 100) * 1000, shown as 500. Other values are divided by 100,
                    // so 300 is shown as 3 with the s unit.
                    if ((nup.Value > 0) && (nup.Value < 100))
                    {
                        lblValue.Text = ((nup.Value / Teiler) * 1000).ToString(ZeroPoint);
                    }
                    else
                    {
                        lblValue.Text = (nup.Value / Teiler).ToString(ZeroPoint);
                    }
                }
                else
                {
                    lblValue.Text = (nup.Value / Teiler).ToString(ZeroPoint);
                }
            }
        }

        /// <summary>
        /// Always sets Teiler to 100, then picks the increment and number format. For 0x2211, a
        /// scaled value between -2 and 2 steps by 1 with two decimals, otherwise by 10 with one
        /// decimal. For all other parameters, values 0 to 99 step by 1 in ms, otherwise by 100 in
        /// s, always with no decimals. The lbl argument is used only in that second branch, so P
        /// passes null.
        /// </summary>
        private void CheckStepResolution(decimal value, int CurrentParameter, NumericUpDown nup, Label lbl)
        {
            Teiler = 100;
            if (CurrentParameter == 0x2211)
            {
                if (value > -2 && value < 2)
                {
                    nup.Increment = 1;
                    ZeroPoint = "f2";
                }
                else
                {
                    nup.Increment = 10;
                    ZeroPoint = "f1";
                }
            }
            else
            {
                ZeroPoint = "f0";
                if (value >= 0 && value < 100)
                {
                    nup.Increment = 1;
                    lbl.Text = "ms";
                }
                else
                {
                    nup.Increment = 100;
                    lbl.Text = "s";
                }
            }
        }

        private void tcMain_DrawItem(object sender, DrawItemEventArgs e)
        {
            ChangeTabColor(e);
        }

        /// <summary>
        /// Owner-draws one tab header. It fills the header light gray and draws the text centered
        /// and black, bold italic for the selected tab. The text rectangle is moved down 3 pixels
        /// and shortened by the same amount, so the text sits lower in the header.
        /// </summary>
        private void ChangeTabColor(DrawItemEventArgs e)
        {
            Font tabFont;
            Brush backgroundColor = new SolidBrush(Color.LightGray);
            Brush fontColor = new SolidBrush(Color.Black);
            if (e.Index == this.tcMain.SelectedIndex) tabFont = new Font(e.Font, FontStyle.Bold | FontStyle.Italic);
            else tabFont = e.Font;

            String tabName = this.tcMain.TabPages[e.Index].Text;
            StringFormat sF = new StringFormat();

            sF.Alignment = StringAlignment.Center;

            e.Graphics.FillRectangle(backgroundColor, e.Bounds);
            Rectangle r = e.Bounds;
            r = new Rectangle(r.X, r.Y + 3, r.Width, r.Height - 3);

            e.Graphics.DrawString(tabName, tabFont, fontColor, r, sF);
            sF.Dispose();

            if (e.Index == this.tcMain.SelectedIndex) backgroundColor.Dispose();
            else
            {
                backgroundColor.Dispose();
                fontColor.Dispose();
            }
        }

        /// <summary>
        /// Marks every typed character as handled, so keystrokes cannot enter text into the
        /// control-mode box.
        /// </summary>
        private void cbControlMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Rounding is skipped for zero. Any other value is snapped to a multiple of 10 when focus
        /// leaves the field.
        /// </summary>
        private void nupEmergencyOperation_Leave(object sender, EventArgs e)
        {
            if (nupEmergencyOperation.Value != 0)
            {
                CheckInputValue();
            }
        }

        /// <summary>
        /// Rounds to the nearest 10, with halves rounding up. For example, 1234 has remainder 4 and
        /// becomes 1230, while 1236 has remainder 6 and becomes 1240. Assigning Value raises
        /// ValueChanged, which rebuilds the parameter. A result outside the control's range throws,
        /// and the empty catch then leaves the value unchanged.
        /// </summary>
        private void CheckInputValue()
        {
            try
            {
                float value = (float)nupEmergencyOperation.Value;
                int rest = (int)value % 10;

                if (rest >= 5)
                {
                    value = value + (10 - rest);
                }
                else if (rest < 5)
                {
                    value = value - rest;
                }

                nupEmergencyOperation.Value = (decimal)value;
            }
            catch { }
        }

        private void hilfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help topic whose number is held in Globals.ButtonHelpNumber.
            lorrobex_help.OpenHelp((uint)Globals.ButtonHelpNumber);
        }

        /// <summary>
        /// Reacts only to the right mouse button. ButtonNotice is called with the item before the
        /// help menu opens. The menu is placed at the item's position in toolStrip1, plus the mouse
        /// offset, plus 5 pixels.
        /// </summary>
        private void contextHelpStrip_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                lorrobex_help.ButtonNotice(sender, e);
                ToolStripItem pressToolStripItem = (ToolStripItem)sender;
                contextHelpStrip.Show(this.toolStrip1, pressToolStripItem.Bounds.X + e.X + 5, pressToolStripItem.Bounds.Y + e.Y + 5);
            }
        }
    }
}
