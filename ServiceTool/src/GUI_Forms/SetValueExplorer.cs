/*
 * Reads a pump's current setpoint and its limits, draws them on a ZedGraph chart and writes a new
 * setpoint back to the pump. The Load handler calls LoadSollwertData, which picks the requests to
 * send through GetData by communication interface (IRLow uses IrLowRegelart, every other interface
 * uses CANRegelart), clamps the results into the NumericUpDown controls and then calls the graph
 * builder for the active mode, each of which ends in vRedrawGraph and DrawShadow. The Set button
 * encodes the entered value into a byte command, sends it with SetPumpValue and calls
 * LoadSollwertData again, so the chart always shows values read back from the pump. In temperature
 * mode the Pmin, Pmax, Tmin and Tmax handlers cross-check each other through the error providers
 * and the previouspmin/previouspmax revert values, while bformLoading keeps these checks off while
 * the code itself fills the controls. The save button exports the chart image plus text lines.
 */
using ServiceTool.Core;
using ServiceTool.Util;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ServiceTool.Data.Helper;
using System.Drawing.Imaging;
using System.IO;
using ZedGraph;

namespace ServiceTool.GUI_Forms
{
    public partial class SetValueExplorer : Form
    {
        /// <summary>
        /// Raised by OnButtonSetValue whenever a value of 1 or more was submitted, even when
        /// vSetValue or vSetValueTemperature returned early without writing anything.
        /// </summary>
        public delegate void DataTransfered();
        public event DataTransfered OnDataTransfered;

        #region Fields
        // Texts
        string strSetValueUnitMetric = "m";
        /// <summary>
        /// Unit texts for the setpoint label and the Y axis; the metric or US text is picked by
        /// Globals.ProgramUnits, RPM is used for Steller mode, and % and Bar are used for the CAN
        /// PID and DruckKonstant modes.
        /// </summary>
        string strSetValueUnitMetricUS = "ft";
        string strSetValueUnitTorque = "RPM";
        string strSetValueUnitPercent = "%";
        string strSetValueUnitBar = "Bar";

        /// <summary>
        /// Quantity symbols for the axis titles; LoadSollwertData joins each with strUnitSeparator
        /// and a unit text, so the flow axis reads "Q/ m³/h" in metric mode.
        /// </summary>
        string strFlow = "Q";
        string strPressure = "H";
        string strTemperatureMedium = "T Medium";

        /// <summary>
        /// Temperature and flow unit texts; the US variants are used only when Globals.ProgramUnits
        /// is American.
        /// </summary>
        string strTemperatureMediumUnit = "°C";
        string strTemperatureMediumUnitUS = "°F";
        string strFlowUnit = "m³/h";
        string strFlowUnitUS = "US GPM";

        /// <summary>
        /// Sits between quantity and unit in every axis title, for example "H" + "/ " + "ft" gives
        /// "H/ ft".
        /// </summary>
        string strUnitSeparator = "/ ";

        /// <summary>
        /// Legend labels for vRedrawGraph. vSetGUISetting replaces all four with localized text,
        /// and vRedrawGraph may overwrite strMinCharacteristicCurveLabel with strWorkArea, after
        /// which it keeps that text for the rest of the form's life.
        /// </summary>
        string strMaxCharacteristicCurveLabel = "max. Kennlinie";
        string strMinCharacteristicCurveLabel = "min. Kennlinie";
        string strRefCharacteristicCurveLabel = "ref. Kennlinie";
        string strWorkArea = "Arbeitsbereich";

        //Temperature settings
        private int TemperatureOffset = 10;
        /// <summary>
        /// Upper bound of TmaxnumericUpDown on IRLow pumps; the CAN path takes its bound from fTmax
        /// instead. TemperatureOffset above is the minimum gap kept between Tmin and Tmax.
        /// </summary>
        private int MaxTemperature = 130;
        /// <summary>
        /// Threshold for DoCalculateInclinationTemperature: a nonzero result below this value
        /// blocks sending in vSetValueTemperature and reverts a pressure change in the P handlers.
        /// </summary>
        private int MaxKelvinProMeter = 10;
        /// <summary>
        /// Not assigned anywhere in this class, so it keeps the int default of 0 and becomes the
        /// lower bound of TminnumericUpDown on IRLow pumps.
        /// </summary>
        private int MinTemperature;

        /// <summary>
        /// Pump model whose interface, control mode, address, limits and SetValue drive every
        /// branch of this form; it must be set before vSetGUISetting runs.
        /// </summary>
        private Core.CorePump cpCorePump;
        /// <summary>
        /// Sends the read and write requests; its GetPumpSollwertValue result decides whether a
        /// load or a reload goes ahead.
        /// </summary>
        private Core.GetData gdGetData;
        /// <summary>
        /// Assigned from zgcSollwert.GraphPane in LoadSollwertData; vRedrawGraph and
        /// btnSaveData_Click use it, so both depend on a load having reached that assignment.
        /// </summary>
        private GraphPane gpSetValuePane;

        /// <summary>
        /// Flow range of the working area. It is compared with the display-unit flow j in
        /// CalculateDPCVGraph, which is why it is converted to US GPM in American mode right after
        /// it is read.
        /// </summary>
        private double fQVon, fQBis;
        /// <summary>
        /// Coefficients of the quadratic head curve H = a·Q² + b·Q + c for the max and min curves;
        /// fQMax is the upper flow limit of the curve loops, and fQMin is passed as flowmin to the
        /// coefficient check in CAN Steller mode.
        /// </summary>
        private float fCoefficientAMin, fCoefficeientBMin, fCoefficientCMin, fQMax, fQMin;
        private float fCoefficientAMax, fCoefficientBMax, fCoefficientCMax;

        /// <summary>
        /// True while DoInitTemperatureValues fills the controls, so the P and T ValueChanged
        /// handlers skip their validation and cross-coupling.
        /// </summary>
        private bool bformLoading;

        #endregion
        /// <summary>
        /// Stores the pump and data objects before vSetGUISetting, because that method reads
        /// cpCorePump. No pump data is read here; that happens in the Load handler through
        /// LoadSollwertData.
        /// </summary>
        public SetValueExplorer(Core.CorePump cP, Core.GetData gD)
        {
            InitializeComponent();
            // The icon and the toolbar images come from files in
            // HelperMethods.GetImageDirectory(); Icon and Image.FromFile throw if a file is
            // missing, so the form then fails to construct.
            Icon = new Icon(HelperMethods.GetImageDirectory() + "Img.App.Icon.ico");
            vResetMembers();
            cpCorePump = cP;
            gdGetData = gD;
            vSetGUISetting();
            // Lets the chart's built-in context menu be relabeled every time ZedGraph builds it.
            zgcSollwert.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(zgcSollwert_ContextMenuBuilder);
            btnSaveData1.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Save.png");
            btnSet.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.OK.png");
        }

        /// <summary>
        /// Takes a screenshot of the chart, turns it into a reflection image and shows it in
        /// pictureBox1 under the chart. It is called after each redraw and after a watermark is
        /// added, so the reflection matches the chart at that moment.
        /// </summary>
        private void DrawShadow()
        {
            // The screenshot comes from PumpExplorer.takeScreenshot and is passed on to
            // ImageEffectsHelper.DrawOnlyReflection together with Color.White and 125.
            Image im = ImageEffectsHelper.DrawOnlyReflection(PumpExplorer.takeScreenshot(zgcSollwert), Color.White, 125);
            pictureBox1.BackgroundImage = im;
            // Repaints the gradient panel that holds both the chart and the reflection picture.
            panelEx1.Invalidate();
        }

        /// <summary>
        /// Matches each menu item by its Tag string and swaps in localized text. The unzoom entry
        /// is disabled instead of relabeled.
        /// </summary>
        private void zgcSollwert_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if ((string)item.Tag == "save_as") item.Text = Localization.GetAppLocalString("332") + "...";
                if ((string)item.Tag == "copy") item.Text = Localization.GetAppLocalString("333");
                if ((string)item.Tag == "page_setup") item.Text = Localization.GetAppLocalString("334");
                if ((string)item.Tag == "print") item.Text = Localization.GetAppLocalString("335") + "...";
                if ((string)item.Tag == "set_default") item.Text = Localization.GetAppLocalString("144");
                if ((string)item.Tag == "show_val") item.Text = Localization.GetAppLocalString("336");
                if ((string)item.Tag == "undo_all") item.Text = Localization.GetAppLocalString("337");
                if ((string)item.Tag == "unzoom") item.Enabled = false;
            }
        }

        #region internal methods and functions
        /// <summary>
        /// Zeros the flow range, all curve coefficients and the error flag, so a new read never
        /// mixes with values from an earlier one. The temperature and pressure fields are not reset
        /// here.
        /// </summary>
        private void vResetMembers()
        {
            fQVon = fQBis = 0;
            fCoefficientAMin = fCoefficeientBMin = fCoefficientCMin = fQMax = fQMin = 0;
            fCoefficientAMax = fCoefficientBMax = fCoefficientCMax = 0;
            bErrorOccured = false;
        }

        /// <summary>
        /// Sets label colours, hides the P/T controls for modes that have no temperature curve and
        /// localizes the fixed texts. In DpTemperatur mode the setpoint field is disabled and the
        /// user edits the four P/T fields instead.
        /// </summary>
        private void vSetGUISetting()
        {
            lblSollwert.ForeColor = lblHint.ForeColor = lblPmax.ForeColor = lblPmin.ForeColor = lblUnitTemp1.ForeColor = lblUnitTemp2.ForeColor = Color.Black;
            lblSollwertUnit.ForeColor = lblTmax.ForeColor = lblTmin.ForeColor = lblUnitm1.ForeColor = lblUnitm2.ForeColor = Color.Black;
            // Only the IRLow interface is judged by IrLowRegelart; every other interface value
            // falls to the default branch and is judged by CANRegelart.
            switch (cpCorePump.CommunicationInterface)
            {
                case PumpEnums.CommunicationsInterfaces.IRLow:
                    switch (cpCorePump.IrLowRegelart)
                    {
                        case PumpEnums.Regelarten.DpKonstant:
                        case PumpEnums.Regelarten.DpVariabel:
                        case PumpEnums.Regelarten.Steller:
                            DoDisableTemperaturControls();
                            break;
                        case PumpEnums.Regelarten.DpTemperatur:
                            nup1.Enabled = false;
                            // In American mode lblnup1 mirrors nup1 in feet, so it is disabled
                            // together with nup1.
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                lblnup1.Enabled = false;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    switch (cpCorePump.CANRegelart)
                    {
                        case PumpEnums.CANRegelarten.Steller:
                        case PumpEnums.CANRegelarten.DruckKonstant:
                        case PumpEnums.CANRegelarten.DpKonstant:
                        case PumpEnums.CANRegelarten.DpVariabel:
                        case PumpEnums.CANRegelarten.PID:
                            DoDisableTemperaturControls();
                            break;
                        case PumpEnums.CANRegelarten.DpTemperatur:
                            nup1.Enabled = false;
                            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                            {
                                lblnup1.Enabled = false;
                                // Forces opaque white background and opaque black text on the
                                // disabled overlay label on CAN pumps; the IRLow branch above does
                                // not do this.
                                lblnup1.BackColor = Color.FromArgb(255, 255, 255, 255);
                                lblnup1.ForeColor = Color.FromArgb(255, 0, 0, 0);
                            }
                            break;
                        // These three CAN modes, like the default case, leave every temperature
                        // control visible.
                        case PumpEnums.CANRegelarten.PressureByFlow:
                            break;
                        case PumpEnums.CANRegelarten.PressureBasedOnActualDelta:
                            break;
                        case PumpEnums.CANRegelarten.PIStepByStep:
                            break;
                        default:
                            break;
                    }
                    break;
            }
            // Localized texts replace the German defaults set in the field initializers and in the
            // Designer.
            strWorkArea = Localization.GetAppLocalString("500"); //"Arbeitsbereich";
            strMaxCharacteristicCurveLabel = Localization.GetAppLocalString("501"); //"max. Kennlinie";
            strMinCharacteristicCurveLabel = Localization.GetAppLocalString("502");//"min. Kennlinie";
            strRefCharacteristicCurveLabel = Localization.GetAppLocalString("503"); //"ref. Kennlinie";
            Text = Localization.GetAppLocalString("138"); //"Sollwert einstellen...";
            lblSollwert.Text = Localization.GetAppLocalString("52"); //"Sollwert:";
            btnCancel.Text = Localization.GetAppLocalString("51"); //"Schließen";
            btnSet.Text = Localization.GetAppLocalString("165"); //"Einstellen";
        }

        /// <summary>
        /// Hides the twelve Pmax/Pmin/Tmax/Tmin labels, unit labels and inputs. The feet overlay
        /// labels for these inputs are not touched here; they stay hidden unless LoadSollwertData
        /// shows them in DpTemperatur with American units.
        /// </summary>
        private void DoDisableTemperaturControls()
        {
            lblPmax.Visible = false;
            lblPmin.Visible = false;
            lblTmax.Visible = false;
            lblTmin.Visible = false;
            lblUnitm1.Visible = false;
            lblUnitm2.Visible = false;
            lblUnitTemp1.Visible = false;
            lblUnitTemp2.Visible = false;
            PmaxnumericUpDown.Visible = false;
            PminnumericUpDown.Visible = false;
            TmaxnumericUpDown.Visible = false;
            TminnumericUpDown.Visible = false;
        }

        /// <summary>
        /// Builds the IRLow address byte: 4 &lt;&lt; 4 is 64 (0x40), and the pump address is added
        /// to it, so address 3 gives 67 (0x43). Addresses from 0 to 15 stay in the low nibble;
        /// larger ones carry into the upper nibble.
        /// </summary>
        private Byte bGetAddressByteIRSlow()
        {

            Byte bAddressBit = (Byte)(4 << 4);
            bAddressBit += (byte)cpCorePump.InfraRedAddress;
            return bAddressBit;
        }

        /// <summary>
        /// Reads every value the active mode needs, fills nup1 and the P/T inputs, sets the axis
        /// titles and draws the matching graph or a watermark. It runs at load and again after each
        /// successful write, so the form shows values read back from the pump.
        /// </summary>
        private void LoadSollwertData()
        {
            String value_Str = "";
            UInt32 Num = 0;
            // Default high bytes of the max and min curve requests; double pumps in Addition
            // operation use 106 and 108 instead.
            Byte bmaxhighbyte = 105, bminhighbyte = 107;
            float outValue = 0, fbcoefficient = 0f;
            float fMaxCurveResult = 0, fMinCurveResult = 0;
            int iOffset = 0;

            // One decimal place with a 0.1 step by default; both Steller branches below switch to
            // whole numbers with a step of 10.
            nup1.DecimalPlaces = 1;
            nup1.Increment = new decimal(0.1);
            // In American mode the feet overlay and the US unit texts are shown, except when
            // CANRegelart is None, DruckKonstant or PID, or when IrLowRegelart is Steller. In
            // metric mode every overlay label is hidden.
            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                switch (cpCorePump.CANRegelart)
                {
                    case PumpEnums.CANRegelarten.None:
                        break;
                    case PumpEnums.CANRegelarten.DruckKonstant:
                    case PumpEnums.CANRegelarten.PID:
                        break;
                    default:
                        switch (cpCorePump.IrLowRegelart)
                        {
                            case PumpEnums.Regelarten.Steller:
                                break;
                            default:
                                lblnup1.Visible = true;
                                lblSollwertUnit.Text = lblUnitm1.Text = lblUnitm2.Text = strSetValueUnitMetricUS;
                                lblUnitTemp1.Text = lblUnitTemp2.Text = strTemperatureMediumUnitUS;
                                break;
                        }
                        break;
                }
            }
            else
            {
                lblnup1.Visible = lblPmaxnumericUpDown.Visible = lblPminnumericUpDown.Visible = lblTmaxnumericUpDown.Visible = lblTminnumericUpDown.Visible = false;
                lblSollwertUnit.Text = strSetValueUnitMetric;
            }
            btnSaveData1.ToolTipText = Localization.GetAppLocalString("32") + "...";
            // Resets again because this method also runs as a reload after a write.
            vResetMembers();
            gdGetData.GetPumpDPOperationValue();
            // If the setpoint read fails, a hint is shown and CloseMe closes the form with
            // DialogResult.Retry; this method still continues with the reads below.
            if (!gdGetData.GetPumpSollwertValue())
            {
                Globals.ShowHint2(Localization.GetAppLocalString("263"), Localization.GetAppLocalString("0"), "");
                CloseMe();
            }
            // The finally block is empty, so exceptions from the reads are not handled here and
            // reach the caller.
            try
            {
                switch (cpCorePump.CommunicationInterface)
                {
                    case PumpEnums.CommunicationsInterfaces.IRLow:
                        switch (cpCorePump.IrLowRegelart)
                        {
                            case PumpEnums.Regelarten.DpKonstant:
                            case PumpEnums.Regelarten.DpVariabel:
                                if (cpCorePump.Pumpentype == Util.PumpEnums.Pumptype.Doublepump)
                                {
                                    if (cpCorePump.DoublePumpOperation == Util.PumpEnums.DoublePumpBetrieb.Addition)
                                    {
                                        bmaxhighbyte = 106; bminhighbyte = 108;
                                    }
                                }

                                // GetPumpDatenfeldValue fills the coefficients and fQMax through
                                // the ref parameters; the check below treats a negative return as
                                // a failed read.
                                fMaxCurveResult = gdGetData.GetPumpDatenfeldValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), bmaxhighbyte, 0x00, 0xef }, ref Num, ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "max. Kennlinie", ref outValue, fbcoefficient);
                                fMinCurveResult = gdGetData.GetPumpDatenfeldValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), bminhighbyte, 0x00, 0xef }, ref Num, ref fCoefficientAMin, ref fCoefficeientBMin, ref fCoefficientCMin, ref fQMin, "min. Kennlinie", ref outValue, fbcoefficient);
                                // Because && binds tighter than ||, this flags an error when both
                                // curve reads returned negative, or when the max coefficients fail
                                // CheckKoefficiencyValues. Passing flowmin = 1 means only a zero
                                // a, b or c can start the flowmax test.
                                if (fMaxCurveResult < 0 && fMinCurveResult < 0
                                    || CheckKoefficiencyValues(fCoefficientAMax, fCoefficientBMax, fCoefficientCMax, fQMax, 1) == false)
                                {
                                    Globals.ShowHint2(Localization.GetAppLocalString("263"), Localization.GetAppLocalString("0"), "");
                                    bErrorOccured = true;
                                }
                                Int32 ioutput = -1;
                                // The working area comes back as one 32-bit value: the upper 16
                                // bits are Q from and the lower 16 bits are Q to, each in units of
                                // 0.1. For example, 0x00140190 gives 20 × 0.1 = 2.0 and 400 × 0.1
                                // = 40.0.
                                ioutput = (Int32)gdGetData.GetPumpValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), 0x3d, 0x00, 0xef }, 1, "Arbeitsbereich für Q", ref value_Str, 61, ref iOffset, 8);
                                fQVon = (ioutput >> 16) * 0.1f;
                                fQBis = (ioutput & 0xffff) * 0.1f;
                                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                                {
                                    fQVon = (float)UnitConversion.m3ph2USgpm(fQVon);
                                    fQBis = (float)UnitConversion.m3ph2USgpm(fQBis);
                                }
                                break;
                            case PumpEnums.Regelarten.DpTemperatur:
                                // In DpTemperatur mode five values are read (Tmin, Tmax, P max, P
                                // min and the medium temperature), and CheckTemperatureValues
                                // rejects any that came back as -255.
                                fTistmin = gdGetData.GetPumpValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), 0x12, 0x00, 0xef }, 1, "Tmin", ref value_Str, 18, ref iOffset, 4);
                                fTistmax = gdGetData.GetPumpValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), 0x13, 0x00, 0xef }, 1, "Tmax", ref value_Str, 19, ref iOffset, 4);

                                fPistmax = gdGetData.GetPumpValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), 0x14, 0x00, 0xef }, 0.1, "P ist max", ref value_Str, 20, ref iOffset, 4);
                                fPistmin = gdGetData.GetPumpValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), 0x15, 0x00, 0xef }, 0.1, "P ist min", ref value_Str, 21, ref iOffset, 4);

                                fTist = gdGetData.GetPumpValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), 0x3e, 0x00, 0xef }, 1, "Tmed", ref value_Str, 62, ref iOffset, 4);
                                if (!CheckTemperatureValues(fTistmin, fTistmax, fPistmax, fPistmin, fTist))
                                {
                                    Globals.ShowHint2(Localization.GetAppLocalString("263"), Localization.GetAppLocalString("0"), "");
                                    bErrorOccured = true;
                                }
                                break;

                            // Speed mode: the setpoint is in RPM with a step of 10. The curve
                            // reads below match the DpKonstant branch, with the same double-pump
                            // byte choice.
                            case PumpEnums.Regelarten.Steller:
                                lblSollwertUnit.Text = strSetValueUnitTorque;
                                nup1.DecimalPlaces = 0;
                                nup1.Increment = new decimal(10);
                                if (cpCorePump.Pumpentype == Util.PumpEnums.Pumptype.Doublepump)
                                {
                                    if (cpCorePump.DoublePumpOperation == Util.PumpEnums.DoublePumpBetrieb.Addition)
                                    {
                                        bmaxhighbyte = 106; bminhighbyte = 108;
                                    }
                                    else
                                    {
                                        bmaxhighbyte = 105; bminhighbyte = 107;
                                    }

                                }


                                fMaxCurveResult = gdGetData.GetPumpDatenfeldValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), bmaxhighbyte, 0x00, 0xef }, ref Num, ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Kennlinie Steller", ref outValue, fbcoefficient);
                                fMinCurveResult = gdGetData.GetPumpDatenfeldValue(new byte[] { 0xE1, bGetAddressByteIRSlow(), bminhighbyte, 0x00, 0xef }, ref Num, ref fCoefficientAMin, ref fCoefficeientBMin, ref fCoefficientCMin, ref fQMin, "Kennlinie Steller", ref outValue, fbcoefficient);
                                if (fMaxCurveResult < 0 && fMinCurveResult < 0
                                    || CheckKoefficiencyValues(fCoefficientAMax, fCoefficientBMax, fCoefficientCMax, fQMax, 1) == false)
                                {
                                    Globals.ShowHint2(Localization.GetAppLocalString("263"), Localization.GetAppLocalString("0"), "");
                                    bErrorOccured = true;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        // On CAN pumps each coefficient is read with its own request. The last
                        // argument is the scale factor applied to the raw value (0.00001 for a and
                        // b, 0.001 for c, 0.1 for Q max), and the return value is what lands in
                        // the field.
                        switch (cpCorePump.CANRegelart)
                        {
                            case PumpEnums.CANRegelarten.None:
                                break;
                            case PumpEnums.CANRegelarten.DpKonstant:
                            case PumpEnums.CANRegelarten.DpVariabel:
                                fCoefficientAMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x01, 0xEF }, ref Num, 
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient a max.", ref outValue, 0.00001f);
                                fCoefficientBMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x02, 0xEF }, ref Num, 
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient b max", ref outValue, 0.00001f);
                                fCoefficientCMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x03, 0xEF }, ref Num, 
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient c max", ref outValue, 0.001f);
                                fQMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x04, 0xEF }, ref Num, 
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient Q max", ref outValue, 0.1f);

                                // Q from and Q to are read as two separate values, each scaled by
                                // 0.1, unlike the packed 32-bit read on IRLow.
                                fQVon = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x20, 136, 0x00, 0xef }, 0.1, "Q von", ref value_Str, 0x2088, ref iOffset, 3);
                                fQBis = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x20, 137, 0x00, 0xef }, 0.1, "Q bis", ref value_Str, 0x2089, ref iOffset, 3);
                                // A failed coefficient check counts as an error only for ILE
                                // pumps: TLFamily IR sets the flag without a hint and WCR shows
                                // the hint as well. Other families go on to draw with the values
                                // they have.
                                if (CheckKoefficiencyValues(fCoefficientAMax, fCoefficientBMax, fCoefficientCMax, fQMax, 1) == false)
                                {
                                    if (cpCorePump.PumpenFamilie == Util.PumpEnums.PumpenFamilie.ILE && cpCorePump.TLFamily == Util.PumpEnums.TLFamily.IR)
                                    {
                                        bErrorOccured = true;
                                    }
                                    if (cpCorePump.PumpenFamilie == Util.PumpEnums.PumpenFamilie.ILE && cpCorePump.TLFamily == Util.PumpEnums.TLFamily.WCR)
                                    {
                                        Globals.ShowHint2(Localization.GetAppLocalString("263"), Localization.GetAppLocalString("0"), "");
                                        bErrorOccured = true;
                                    }
                                }
                                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                                {
                                    fQVon = (float)UnitConversion.m3ph2USgpm(fQVon);
                                    fQBis = (float)UnitConversion.m3ph2USgpm(fQBis);
                                }
                                break;
                            case PumpEnums.CANRegelarten.DpTemperatur:
                                // Current pressure limits are scaled by 0.01019716 and rounded up
                                // with Math.Ceiling; the allowed bounds fPmin and fPmax below use
                                // 0.01019 and are not rounded. Temperatures are scaled by 0.1 and
                                // later passed through Kelvin2Celsius in DoInitTemperatureValues.
                                fPistmin = (float)Math.Ceiling(gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x22, 3, 0x00, 0xef }, 0.01019716, "P ist min", ref value_Str, 0x2203, ref iOffset, 3));
                                fPistmax = (float)Math.Ceiling(gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x22, 4, 0x00, 0xef }, 0.01019716, "P ist max", ref value_Str, 0x2204, ref iOffset, 3));

                                fTistmin = (float)gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x22, 1, 0x00, 0xef }, 0.1, "T ist min", ref value_Str, 0x2201, ref iOffset, 3);
                                fTistmax = (float)gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x22, 2, 0x00, 0xef }, 0.1, "T ist max", ref value_Str, 0x2202, ref iOffset, 3);

                                fPmin = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 172, 0x00, 0xef }, 0.01019, "P min", ref value_Str, 0x21AC, ref iOffset, 3);
                                fPmax = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 173, 0x00, 0xef }, 0.01019, "P max", ref value_Str, 0x21AD, ref iOffset, 3);
                                fTmin = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 168, 0x00, 0xef }, 0.1, "T min", ref value_Str, 0x21A8, ref iOffset, 3);
                                fTmax = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 169, 0x00, 0xef }, 0.1, "T max", ref value_Str, 0x21A9, ref iOffset, 3);

                                fTist = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x20, 160, 0x00, 0xef }, 0.1, "T med", ref value_Str, 0x20A0, ref iOffset, 3);
                                if (!CheckTemperatureValues(fTistmin, fTistmax, fPistmax, fPistmin, fTist))
                                {
                                    Globals.ShowHint2(Localization.GetAppLocalString("263"), Localization.GetAppLocalString("0"), "");
                                    bErrorOccured = true;
                                }
                                break;
                            case PumpEnums.CANRegelarten.Steller:
                                lblSollwertUnit.Text = strSetValueUnitTorque;
                                nup1.DecimalPlaces = 0;
                                nup1.Increment = new decimal(10);

                                // CAN Steller reads both curve sets; the min set uses the same
                                // request with 0xD0 in place of 0xD1 as its fifth byte.
                                fCoefficientAMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x01, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient a max", ref outValue, 0.00001f);
                                fCoefficientBMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x02, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient b max", ref outValue, 0.00001f);
                                fCoefficientCMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x03, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient c max", ref outValue, 0.001f);
                                fQMax = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD1, 0x04, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient Q max", ref outValue, 0.1f);

                                fCoefficientAMin = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD0, 0x01, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient a min", ref outValue, 0.00001f);
                                fCoefficeientBMin = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD0, 0x02, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient b min", ref outValue, 0.00001f);
                                fCoefficientCMin = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD0, 0x03, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient c min", ref outValue, 0.001f);
                                fQMin = gdGetData.GetPumpDatenfeldValue(new byte[]{ 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xD0, 0x04, 0xEF }, ref Num,
                                    ref fCoefficientAMax, ref fCoefficientBMax, ref fCoefficientCMax, ref fQMax, "Koeffizient Q min", ref outValue, 0.1f);

                                // Here fQMin is passed as flowmin, so a zero Q min also leads on
                                // to the flowmax test.
                                if (CheckKoefficiencyValues(fCoefficientAMax, fCoefficientBMax, fCoefficientCMax, fQMax, fQMin) == false)
                                {
                                    if (cpCorePump.PumpenFamilie == Util.PumpEnums.PumpenFamilie.ILE && cpCorePump.TLFamily == Util.PumpEnums.TLFamily.IR)
                                    {
                                        bErrorOccured = true;
                                    }
                                    if (cpCorePump.PumpenFamilie == Util.PumpEnums.PumpenFamilie.ILE && cpCorePump.TLFamily == Util.PumpEnums.TLFamily.WCR)
                                    {
                                        Globals.ShowHint2(Localization.GetAppLocalString("263"), Localization.GetAppLocalString("0"), "");
                                        bErrorOccured = true;
                                    }
                                }
                                break;
                            // DruckKonstant and PID only change the unit text; no curve data is
                            // read, and the watermark is added further below.
                            case PumpEnums.CANRegelarten.DruckKonstant:
                                lblSollwertUnit.Text = strSetValueUnitBar;
                                break;
                            case PumpEnums.CANRegelarten.PID:
                                lblSollwertUnit.Text = strSetValueUnitPercent;
                                break;
                            case PumpEnums.CANRegelarten.PressureByFlow:
                                break;
                            case PumpEnums.CANRegelarten.PressureBasedOnActualDelta:
                                break;
                            case PumpEnums.CANRegelarten.PIStepByStep:
                                break;
                            default:
                                break;
                        }
                        break;
                }
                // The limits are set before the value, so the clamp in CheckMinMax works against
                // the new range. The pump's SetValue is first pulled into the same range, and that
                // change is written to the pump object itself.
                nup1.Minimum = (decimal)cpCorePump.MinimumValue;
                nup1.Maximum = (decimal)cpCorePump.MaximumValue;

                if (cpCorePump.SetValue < cpCorePump.MinimumValue)
                {
                    cpCorePump.SetValue = cpCorePump.MinimumValue;
                }

                if (cpCorePump.SetValue > cpCorePump.MaximumValue)
                {
                    cpCorePump.SetValue = cpCorePump.MaximumValue;
                }

                CheckMinMax((decimal)cpCorePump.SetValue, nup1);

                // The X axis shows flow by default and medium temperature in DpTemperatur mode;
                // the Y axis always shows pressure head.
                gpSetValuePane = zgcSollwert.GraphPane;
                gpSetValuePane.Title.Text = "";
                gpSetValuePane.XAxis.Title.Text = strFlow + strUnitSeparator + strFlowUnit;
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    gpSetValuePane.XAxis.Title.Text = strFlow + strUnitSeparator + strFlowUnitUS;
                }

                if (cpCorePump.IrLowRegelart == PumpEnums.Regelarten.DpTemperatur || cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DpTemperatur)
                {
                    gpSetValuePane.XAxis.Title.Text = strTemperatureMedium + strUnitSeparator + strTemperatureMediumUnit;
                    // The P/T inputs must hold their values before CalculateTemperatureGraph runs
                    // below, because that method reads them.
                    DoInitTemperatureValues();
                    if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                    {
                        gpSetValuePane.XAxis.Title.Text = strTemperatureMedium + strUnitSeparator + strTemperatureMediumUnitUS;
                        lblPmaxnumericUpDown.Visible = lblPminnumericUpDown.Visible = lblTmaxnumericUpDown.Visible = lblTminnumericUpDown.Visible = true;

                    }
                }
                gpSetValuePane.YAxis.Title.Text = strPressure + strUnitSeparator + strSetValueUnitMetric;
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    gpSetValuePane.YAxis.Title.Text = strPressure + strUnitSeparator + strSetValueUnitMetricUS;
                }

                // Only one graph builder should match the active mode. Each test checks both mode
                // properties, because only one of them applies to the current interface.
                if (bErrorOccured == false)
                {
                    if ((cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DpKonstant || cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DpVariabel) ||
                         (cpCorePump.IrLowRegelart == PumpEnums.Regelarten.DpKonstant || cpCorePump.IrLowRegelart == PumpEnums.Regelarten.DpVariabel))
                    {
                        CalculateDPCVGraph();
                    }

                    if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.Steller || cpCorePump.IrLowRegelart == PumpEnums.Regelarten.Steller)
                    {
                        CalculateStellerGraph();
                    }

                    if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DpTemperatur || cpCorePump.IrLowRegelart == PumpEnums.Regelarten.DpTemperatur)
                    {
                        CalculateTemperatureGraph();
                    }
                    // After a successful draw, any watermark left from an earlier load is cleared.
                    RemoveWatermark();
                }

                // PID and DruckKonstant have no curve, so they always get the watermark. A failed
                // read gets it too, and the flag is reset so the next reload starts clean.
                if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.PID || cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DruckKonstant || bErrorOccured)
                {
                    bErrorOccured = false;
                    AddWatermark();
                }
                zgcSollwert.Refresh();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns false only when one of a, b, c or flowmin is zero and, at the same time, flowmax
        /// is 0 or 65535. For example, a = 0 with Qmax = 120 passes, a = 0 with Qmax = 0 fails, and
        /// nonzero a, b, c and flowmin pass whatever Qmax is. The parameters hide the fields of the
        /// same name.
        /// </summary>
        private bool CheckKoefficiencyValues(float fCoefficientAMax, float fCoefficientBMax, float fCoefficientCMax, float flowmax, float flowmin)
        {
            if ((fCoefficientAMax == 0) || (fCoefficientBMax == 0) || (fCoefficientCMax == 0) || flowmin == 0)
            {
                if (flowmax == 65535 || flowmax == 0)
                {
                    return false;
                }
            }
            return true;
        }

        private bool CheckTemperatureValues(double fTistmin, double fTistmax, double fPistmax, double fPistmin, double Tist)
        {
            // -255 is the value this form treats as a failed read; any one of the five values
            // equal to it fails the check.
            if (fTistmin == -255 || fTistmax == -255 || fPistmax == -255 || fPistmin == -255 || Tist == -255)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Temperature-mode state: the "ist" values are the limits currently set on the pump,
        /// fPmin/fPmax/fTmin/fTmax are the allowed bounds (read only on CAN), and fTist is the
        /// medium temperature marked on the chart.
        /// </summary>
        double fPistmin, fPistmax, fTistmin, fTistmax;
        double fPmax, fPmin, fTmax, fTmin, fTist;

        /// <summary>
        /// Loads the four P/T inputs with bformLoading set, so the handlers neither validate nor
        /// change the partner's bounds. Each input gets its range first and then its clamped value.
        /// The Tmin maximum and the Tmax minimum keep the TemperatureOffset gap around the current
        /// limits.
        /// </summary>
        private void DoInitTemperatureValues()
        {
            bformLoading = true;
            if (cpCorePump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
            {
                PmaxnumericUpDown.Maximum = (decimal)cpCorePump.MaximumValue;
                PmaxnumericUpDown.Minimum = (decimal)cpCorePump.MinimumValue;
                CheckMinMax((decimal)fPistmax, PmaxnumericUpDown);

                PminnumericUpDown.Maximum = (decimal)cpCorePump.MaximumValue;
                PminnumericUpDown.Minimum = (decimal)cpCorePump.MinimumValue;
                CheckMinMax((decimal)fPistmin, PminnumericUpDown);

                // IRLow example: with limits of 20 and 60, Tmin may range from 0 to 50 and Tmax
                // from 30 to 130.
                TminnumericUpDown.Maximum = (decimal)fTistmax - TemperatureOffset;
                TminnumericUpDown.Minimum = MinTemperature;
                CheckMinMax((decimal)fTistmin, TminnumericUpDown);

                TmaxnumericUpDown.Maximum = MaxTemperature;
                TmaxnumericUpDown.Minimum = (decimal)fTistmin + TemperatureOffset;
                CheckMinMax((decimal)fTistmax, TmaxnumericUpDown);
            }
            else
            {
                // On CAN the bounds and values are rounded to one decimal, matching the
                // DecimalPlaces of 1 set on the pressure inputs in the Designer.
                PmaxnumericUpDown.Maximum = (decimal)Math.Round(fPmax, 1);
                PmaxnumericUpDown.Minimum = (decimal)Math.Round(fPmin, 1);
                CheckMinMax((decimal)Math.Round(fPistmax, 1), PmaxnumericUpDown);

                PminnumericUpDown.Maximum = (decimal)Math.Round(fPmax, 1);
                PminnumericUpDown.Minimum = (decimal)Math.Round(fPmin, 1);
                CheckMinMax((decimal)Math.Round(fPistmin, 1), PminnumericUpDown);

                // The CAN temperatures are passed through Kelvin2Celsius before use, so the inputs
                // show degrees Celsius.
                TminnumericUpDown.Maximum = (decimal)UnitConversion.Kelvin2Celsius((float)fTistmax) - TemperatureOffset;
                TminnumericUpDown.Minimum = (decimal)UnitConversion.Kelvin2Celsius((float)fTmin);
                CheckMinMax((decimal)UnitConversion.Kelvin2Celsius((float)fTistmin), TminnumericUpDown);

                TmaxnumericUpDown.Maximum = (decimal)UnitConversion.Kelvin2Celsius((float)fTmax);
                TmaxnumericUpDown.Minimum = (decimal)UnitConversion.Kelvin2Celsius((float)fTistmin) + TemperatureOffset;
                CheckMinMax((decimal)UnitConversion.Kelvin2Celsius((float)fTistmax), TmaxnumericUpDown);
            }

            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                lblPmaxnumericUpDown.Text = UnitConversion.Meter2Feet((double)PmaxnumericUpDown.Value).ToString("f1");

                lblPminnumericUpDown.Text = UnitConversion.Meter2Feet((double)PminnumericUpDown.Value).ToString("f1");
            }
            // These become the revert targets for the first rejected pressure change.
            previouspmin = PminnumericUpDown.Value;
            previouspmax = PmaxnumericUpDown.Value;
            bformLoading = false;
        }

        /// <summary>
        /// Clamps value into the control's range before assigning it, because NumericUpDown.Value
        /// throws ArgumentOutOfRangeException outside Minimum and Maximum. For example, a maximum
        /// of 50 and a value of 55 give 50.
        /// </summary>
        private void CheckMinMax(decimal value, NumericUpDown nup)
        {
            if (value > nup.Maximum)
            {
                nup.Value = nup.Maximum;
            }
            else if (value < nup.Minimum)
            {
                nup.Value = nup.Minimum;
            }
            else
            {
                nup.Value = value;
            }
        }

        /// <summary>
        /// Samples the max curve from Q = 0 to fQMax in steps of 0.5 and builds three point lists:
        /// the max curve itself, the reference line (setpoint or sloped line) capped by the max
        /// curve, and the same capped line limited to fQVon..fQBis. The positive part of the min
        /// curve goes into a fourth list. Example for DpKonstant with a = -0.001, b = 0, c = 10 and
        /// setpoint 6: at Q = 60 the curve is 6.4, so the line stays at 6; at Q = 70 the curve is
        /// 5.1, so the line follows the curve.
        /// </summary>
        private void CalculateDPCVGraph()
        {
            PointPairList list = new PointPairList();
            PointPairList list2 = new PointPairList();
            PointPairList list3 = new PointPairList();
            PointPairList list4 = new PointPairList();   // min. Kennlinie          
            double tmpValue = 0;
            double value = 0;
            double incline = 0;

            double refcurve = (double)cpCorePump.SetValue;

            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                // The setpoint is stored in metres; in American mode it is converted so it
                // compares with curve values that have also been converted to feet.
                refcurve = UnitConversion.Meter2Feet(refcurve);
            }

            if (cpCorePump.IrLowRegelart == PumpEnums.Regelarten.DpVariabel || cpCorePump.CANRegelart == Util.PumpEnums.CANRegelarten.DpVariabel)
            {
                incline = dGetInclination();
            }

            double i;
            double j = 0;

            // i stays in the pump's metric flow units for the polynomial, while j is the
            // display-unit flow used as the X value and in the fQVon/fQBis comparisons.
            for (i = 0; i <= fQMax; i += 0.5)
            {
                j = i;
                double tmpvalue = (fCoefficientAMax * Math.Pow(i, 2) + fCoefficientBMax * i + fCoefficientCMax);
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    tmpvalue = UnitConversion.Meter2Feet(tmpvalue);
                    j = UnitConversion.m3ph2USgpm(i);
                }
                // Sampling stops at the first negative head, so the curves end where the max curve
                // drops below zero.
                if (tmpvalue < 0)
                {
                    break;
                }
                else
                {
                    list.Add(j, tmpvalue);
                }


                if (cpCorePump.IrLowRegelart == Util.PumpEnums.Regelarten.DpKonstant ||
                   cpCorePump.CANRegelart == Util.PumpEnums.CANRegelarten.DpKonstant)
                {
                    // Bei DPKonstant ist der Referenzwert gleich dem eingestellten Sollwert.
                    // Somit kann dieser verwendet werden.
                    value = refcurve;

                    if ((j >= fQVon) && (j <= fQBis) && (value <= tmpvalue))
                    {
                        tmpValue = refcurve;
                        list2.Add(j, tmpValue);
                    }
                    else if ((j >= fQVon) && (j <= fQBis))
                    {
                        list2.Add(j, tmpvalue);
                    }
                }
                else if (cpCorePump.IrLowRegelart == Util.PumpEnums.Regelarten.DpVariabel ||
                        cpCorePump.CANRegelart == Util.PumpEnums.CANRegelarten.DpVariabel)
                {
                    // DpVariabel line: it starts at half the setpoint at Q = 0 and rises with the
                    // slope from dGetInclination.
                    value = incline * j + refcurve / 2;

                    if ((j >= fQVon) && (j <= fQBis) && (value <= tmpvalue))
                    {
                        tmpValue = incline * j + refcurve / 2;
                        list2.Add(j, tmpValue);

                    }
                    else if ((j >= fQVon) && (j <= fQBis))
                    {
                        list2.Add(j, tmpvalue);
                    }
                }

                // The full-range line takes whichever is lower, the line or the max curve; equal
                // values take the first branch.
                if (value <= tmpvalue)
                {
                    list3.Add(j, value);
                }
                else if (value >= tmpvalue)
                {
                    list3.Add(j, tmpvalue);
                }


                // min. Kennlinie
                double tmpminvalue = (fCoefficientAMin *
                    Math.Pow(i, 2) + fCoefficeientBMin * i + fCoefficientCMin);
                if (tmpminvalue > 0)
                {
                    list4.Add(j, tmpminvalue);
                }
            }
            // The argument order is deliberate: list3 (full-range line) goes into the green
            // reference slot and list2 (working-area part) into the blue slot, which vRedrawGraph
            // draws 8 px wide.
            vRedrawGraph(list, list3, list2, list4);
        }

        /// <summary>
        /// Builds the max curve, a speed-scaled reference curve and the min curve over the same 0.5
        /// flow steps. Only points with positive head are kept for the reference and min curves;
        /// the max curve keeps every point.
        /// </summary>
        private void CalculateStellerGraph()
        {
            PointPairList list = new PointPairList();
            PointPairList list2 = new PointPairList();
            PointPairList list3 = new PointPairList();

            // Returns before the division by MaximumValue below, leaving the chart as it was.
            if (cpCorePump.MaximumValue == 0)
            {
                return;
            }

            // Only the constant term is scaled by the square of the speed ratio. Example: c = 10,
            // nup1 = 2000 and a maximum of 4000 give 10 × 0.25 = 2.5, so the reference curve is
            // a·Q² + b·Q + 2.5.
            double value = fCoefficientCMax * Math.Pow((double)nup1.Value / cpCorePump.MaximumValue, 2);
            double j = 0;

            for (double i = 0; i <= fQMax; i += 0.5)
            {
                j = i;
                double tmpvalue = (fCoefficientAMax * Math.Pow(i, 2) + fCoefficientBMax * i + fCoefficientCMax);
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    tmpvalue = UnitConversion.Meter2Feet(tmpvalue);
                    j = UnitConversion.m3ph2USgpm(j);
                }
                list.Add(j, tmpvalue);

                double refvalue = (fCoefficientAMax *
                    Math.Pow(i, 2) + fCoefficientBMax * i + value);
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    refvalue = UnitConversion.Meter2Feet(refvalue);
                }
                if (refvalue > 0)
                {
                    list2.Add(j, refvalue);
                }
                double minvalue = (fCoefficientAMin *
                    Math.Pow(i, 2) + fCoefficeientBMin * i + fCoefficientCMin);
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    minvalue = UnitConversion.Meter2Feet(minvalue);
                }
                if (minvalue > 0)
                {
                    list3.Add(j, minvalue);
                }
            }
            // list2 lands in the green reference slot and list3 in the blue min slot.
            vRedrawGraph(list, list2, list3, null);
        }

        /// <summary>
        /// Draws the pressure-versus-temperature setpoint line and marks the current operating
        /// point. Example: Tmin 20, Tmax 60, Pmin 2, Pmax 4 and an upper limit of 130 give a flat
        /// line at 2 from -10 to 20, a ramp to 4 at 60 and a flat line at 4 up to 130.
        /// </summary>
        private void CalculateTemperatureGraph()
        {
            float minPressure = 0f;   // Dynamische Berechnung des Arbeitsbereiches
            float maxPressure = 0f;   // Dynamische Berechnung des Arbeitsbereiches

            double Tmin = (double)TminnumericUpDown.Value;
            double Tmax = (double)TmaxnumericUpDown.Value;
            // The end of the upper flat part is the maximum of the Tmax input, not its value.
            double TmaxMax = (double)TmaxnumericUpDown.Maximum;
            double TminAbove = -10;
            double Tist = (double)cpCorePump.SetValue;

            PointPairList list = new PointPairList();
            PointPairList list3 = new PointPairList();

            if (PmaxnumericUpDown.Value > PminnumericUpDown.Value)
            {
                minPressure = (float)PminnumericUpDown.Value;
                maxPressure = (float)PmaxnumericUpDown.Value;
            }
            else
            {
                minPressure = (float)PminnumericUpDown.Value;
                maxPressure = (float)PmaxnumericUpDown.Value;
            }

            // All X values are converted to Fahrenheit and all pressures to feet, so the line and
            // the marker share the axis units named in LoadSollwertData.
            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                minPressure = (float)UnitConversion.Meter2Feet(minPressure);
                maxPressure = (float)UnitConversion.Meter2Feet(maxPressure);
                Tmin = UnitConversion.Celsius2Fahrenheit(Tmin);
                TminAbove = UnitConversion.Celsius2Fahrenheit(TminAbove);
                Tmax = UnitConversion.Celsius2Fahrenheit(Tmax);
                TmaxMax = UnitConversion.Celsius2Fahrenheit(TmaxMax);
                Tist = UnitConversion.Meter2Feet(Tist);
                fTist = UnitConversion.Celsius2Fahrenheit(fTist);
            }

            // If Tmin is below -10, this loop adds no points and the line starts at (Tmin,
            // minPressure).
            for (double i = TminAbove; i <= Tmin; i += 0.5)
            {
                double tmpvalue = minPressure;
                list.Add(i, tmpvalue);
            }
            list.Add(Tmin, minPressure);
            list.Add(Tmax, maxPressure);

            for (double i = Tmax; i <= TmaxMax; i += 0.5)
            {
                double tmpvalue = maxPressure;
                list.Add(i, tmpvalue);
            }
            // The marker sits at the medium temperature, with the setpoint as its height.
            if (cpCorePump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRFast)
            {
                list3.Add(fTist, Tist);
            }
            else
            {
                list3.Add((double)fTist, Tist);
            }
            // The marker list goes into the green reference slot; vRedrawGraph leaves out the blue
            // slot for DpTemperatur.
            vRedrawGraph(list, list3, null, null);
        }

        /// <summary>
        /// Replaces every curve on the pane: black max curve 3 px, blue min or working-area curve 8
        /// px or 3 px (left out in DpTemperatur), and green reference curve 5 px. It then sets the
        /// fills, rescales the axes and renews the reflection image.
        /// </summary>
        private void vRedrawGraph(PointPairList list, PointPairList list2, PointPairList list3, PointPairList list4)
        {
            //Draw the curves
            zgcSollwert.GraphPane.CurveList.Clear();

            LineItem myCurve;

            //max. Kennlinie max. Werte
            myCurve = gpSetValuePane.AddCurve(strMaxCharacteristicCurveLabel,
                        list, Color.Black, SymbolType.Default);
            myCurve.Line.Width = 3.0F;

            if (cpCorePump.IrLowRegelart != PumpEnums.Regelarten.Steller &&
                cpCorePump.CANRegelart != Util.PumpEnums.CANRegelarten.None)
            {
                // This overwrites the field, so later redraws also label the blue curve as the
                // working area.
                strMinCharacteristicCurveLabel = strWorkArea;
            }

            if (cpCorePump.IrLowRegelart != PumpEnums.Regelarten.DpTemperatur &&
                cpCorePump.CANRegelart != Util.PumpEnums.CANRegelarten.DpTemperatur)
            {
                // min. Kennlinie min. Werte
                myCurve = gpSetValuePane.AddCurve(strMinCharacteristicCurveLabel,
                    list3, Color.Blue, SymbolType.Default);

                //Bei Stellerregelung min. Kennlinie min. Werte mit Blau ausblenden
                //bildet somit den Arbeitsbereich auf blauem Hintergrund ab.
                if (cpCorePump.IrLowRegelart != PumpEnums.Regelarten.Steller &&
                    cpCorePump.CANRegelart != Util.PumpEnums.CANRegelarten.None)
                {
                    myCurve.Line.Width = 8.0F;
                }
                else
                {
                    myCurve.Line.Width = 3.0F;
                }
            }

            // ref. Kennlinie Werte
            myCurve = gpSetValuePane.AddCurve(strRefCharacteristicCurveLabel,
                list2, Color.Green, SymbolType.Default);
            myCurve.Line.Width = 5.0F;


            // The extra black min curve is drawn only when CANRegelart is None, IrLowRegelart is
            // Steller and a fourth list was passed.
            if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.None &&
                cpCorePump.IrLowRegelart == PumpEnums.Regelarten.Steller &&
                 list4 != null)
            {
                //add min.curve
                myCurve = gpSetValuePane.AddCurve("min Kennlinie", list4, Color.Black, SymbolType.Default);
                myCurve.Line.Width = 3.0F;

            }

            gpSetValuePane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45f);
            gpSetValuePane.Fill = new Fill(Color.LightGray, Color.Silver, 90f);

            // AxisChange rescales the axes to the new curves before DrawShadow takes its
            // screenshot.
            zgcSollwert.AxisChange();
            DrawShadow();
        }

        /// <summary>
        /// Returns the slope of the DpVariabel line, which runs from half the setpoint at Q = 0 to
        /// the first sampled point where the setpoint reaches or exceeds the max curve. Example:
        /// curve 10 - 0.001·Q² and setpoint 8 first meet at Q = 45 (head 7.975), giving (7.975 - 4)
        /// / 45 ≈ 0.088.
        /// </summary>
        private double dGetInclination()
        {
            double j = 0;
            double nup = ((double)nup1.Value / 2);
            // If the curve never falls to the setpoint, the slope is taken at this flow instead;
            // in American mode it becomes the converted fQMax without the 0.5 reduction.
            double varyingqmax = fQMax - 0.5;

            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                varyingqmax = UnitConversion.m3ph2USgpm(fQMax);
                nup = UnitConversion.Meter2Feet(nup);
            }

            for (double i = 0; i <= fQMax; i += 0.5)
            {
                double tmpvalue = (fCoefficientAMax * Math.Pow(i, 2) + fCoefficientBMax * i + fCoefficientCMax);
                j = i;
                double nup_tmp = (double)nup1.Value;
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    tmpvalue = UnitConversion.Meter2Feet(tmpvalue);
                    nup_tmp = UnitConversion.Meter2Feet(nup_tmp);
                    j = UnitConversion.m3ph2USgpm(j);
                }

                if (nup_tmp >= tmpvalue)
                {

                    // Avoids dividing by zero when the setpoint already reaches the head at Q = 0;
                    // the line is then flat.
                    if (j == 0) return 0;
                    return (tmpvalue - (nup)) / j;


                }
                else if (j >= varyingqmax)
                {
                    return (tmpvalue - (nup)) / j;
                }
            }
            return 0;
        }

        /// <summary>
        /// Validates nup1, encodes it for the active interface, writes it unless the pump is
        /// LON/PLR controlled, and reloads everything from the pump. Every early return happens
        /// before the busy cursor is set; the finally block resets it in every case.
        /// </summary>
        private void vSetValue()
        {

            if ((float)nup1.Value < cpCorePump.MinimumValue) return;
            if ((float)nup1.Value > cpCorePump.MaximumValue) return;

            Byte[] SetValueBytes = new Byte[] { };
            Byte bhighbyte = 0, blowbyte = 0;
            String CmdText = "";

            try
            {
                switch (cpCorePump.CommunicationInterface)
                {
                    case PumpEnums.CommunicationsInterfaces.IRFast:
                        // IRFast with no CAN mode needs at least 500. With a CAN mode, values
                        // below 1 are refused except for PID and DruckKonstant.
                        if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.None)
                        {
                            if (nup1.Value < 500)
                                return;
                        }

                        if (cpCorePump.CANRegelart != PumpEnums.CANRegelarten.None)
                        {
                            if (nup1.Value < 1)
                                if (cpCorePump.CANRegelart != PumpEnums.CANRegelarten.PID && cpCorePump.CANRegelart != PumpEnums.CANRegelarten.DruckKonstant)
                                    return;
                        }


                        SetValueBytes = new Byte[] { 0xE0, 0x00, 0x03, 0x20, 0x00, 0x00, 0x01, 0x02, 0xEF };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;

                        // Sent as a percentage of MaximumValue times 100. For example, 3000 with a
                        // maximum of 4000 gives 75 %, then 7500, which is 0x1D and 0x4C. Values up
                        // to the maximum give at most 10000, well within Int16.
                        Single base10 = (float)nup1.Value / cpCorePump.MaximumValue * 100f;
                        Int16 base100 = (Int16)(base10 * (float)100);

                        bhighbyte = (Byte)((base100 >> 8) & 0xFF);
                        blowbyte = (Byte)(base100 & 0xFF);

                        SetValueBytes[6] = bhighbyte;
                        SetValueBytes[7] = blowbyte;
                        break;
                    case PumpEnums.CommunicationsInterfaces.IRLow:
                        bhighbyte = 0;
                        blowbyte = 0;
                        // IRLow Steller sends the raw RPM (at least 500) with third byte 22; other
                        // IRLow modes send the value times 10 (at least 1) with third byte 16. For
                        // example, 4.5 m becomes 45, which is 0x00 and 0x2D.
                        int multiplicator = 10;
                        Byte registeraddress = 16;
                        if (cpCorePump.IrLowRegelart == PumpEnums.Regelarten.Steller)
                        {
                            if (nup1.Value < 500)
                                return;
                            multiplicator = 1;
                            registeraddress = 22;
                        }

                        if (cpCorePump.IrLowRegelart != PumpEnums.Regelarten.Steller)
                        {
                            if (nup1.Value < 1)
                                return;
                        }

                        Int16 base10_2 = ((Int16)(nup1.Value * multiplicator));
                        bhighbyte = Convert.ToByte((base10_2 >> 8) & 0xFF);
                        blowbyte = Convert.ToByte((byte)base10_2 & 0xFF);

                        SetValueBytes = new Byte[] { 0xE1, 0x00, registeraddress, 0x02, 0x00, 0x00, 0xEF };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;
                        SetValueBytes[4] = bhighbyte;
                        SetValueBytes[5] = blowbyte;
                        break;
                    // Other interfaces leave SetValueBytes as the empty array created above.
                    default:
                        break;
                }


                // The write is skipped when LON_PLR_Controlled is nonzero, but the data is still
                // reloaded.
                if (cpCorePump.LON_PLR_Controlled == 0)
                {
                    gdGetData.SetPumpValue(SetValueBytes, "Sollwert schreiben", ref CmdText);
                }

                Globals.SetBusyCursor();
                LoadSollwertData();

            }
            finally
            {
                Globals.ResetBusyCursor();
            }
        }

        /// <summary>
        /// Checks the P/T inputs, writes all four limits, then reloads if the setpoint read
        /// succeeds. Example: Tmin 20, Tmax 60, Pmin 2 and Pmax 4 give 40 / 2 = 20, which passes;
        /// raising Pmax to 7 gives 40 / 5 = 8, below MaxKelvinProMeter, so nothing is sent.
        /// </summary>
        private void vSetValueTemperature()
        {
            Byte[] SetValueBytes = new Byte[] { };
            Byte highbyte = 0, lowbyte = 0;
            String CmdText = "";

            try
            {
                // The pressure inputs have one decimal place, so a delta below 1 is the same set
                // of values as the handlers' test of 0.9 or less.
                if (DoCalculateDeltaMWs() < 1)
                {
                    lblHint.Text = Localization.GetAppLocalString("410") + "!";
                    return;
                }

                if (DoCalculateInclinationTemperature() < MaxKelvinProMeter && DoCalculateInclinationTemperature() != 0)
                {
                    DoEnableTemperatureErrorProvider();
                    lblHint.AutoSize = true;
                    lblHint.Text = Localization.GetAppLocalString("410") + "!";
                    return;
                }
                DoDisableAllErrorProvider();

                switch (cpCorePump.CommunicationInterface)
                {
                    case PumpEnums.CommunicationsInterfaces.IRFast:
                        // IRFast writes Pmax, Pmin, Tmax and Tmin in that order, with fifth bytes
                        // 4, 3, 2 and 1. These match the last index bytes read for the current
                        // limits in the CAN DpTemperatur branch of LoadSollwertData.
                        SetValueBytes = new Byte[] { 0xe0, 0x00, 0x03, 0x22, 0x04, 0x00, 0x01, 0x02, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;

                        DoBuildMessage(ref highbyte, ref lowbyte, true, PmaxnumericUpDown.Value);
                        SetValueBytes[6] = highbyte;
                        SetValueBytes[7] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Pmax übertragen", ref CmdText);

                        SetValueBytes = new Byte[] { 0xe0, 0x00, 0x03, 0x22, 0x03, 0x00, 0x01, 0x02, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;

                        DoBuildMessage(ref highbyte, ref lowbyte, true, PminnumericUpDown.Value);
                        SetValueBytes[6] = highbyte;
                        SetValueBytes[7] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Pmin übertragen", ref CmdText);

                        SetValueBytes = new Byte[] { 0xe0, 0x00, 0x03, 0x22, 0x02, 0x00, 0x01, 0x02, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;

                        DoBuildMessage(ref highbyte, ref lowbyte, false, TmaxnumericUpDown.Value);
                        SetValueBytes[6] = highbyte;
                        SetValueBytes[7] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Tmax übertragen", ref CmdText);

                        SetValueBytes = new Byte[] { 0xe0, 0x00, 0x03, 0x22, 0x01, 0x00, 0x01, 0x02, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;

                        DoBuildMessage(ref highbyte, ref lowbyte, false, TminnumericUpDown.Value);
                        SetValueBytes[6] = highbyte;
                        SetValueBytes[7] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Tmin übertragen", ref CmdText);
                        break;
                    case PumpEnums.CommunicationsInterfaces.IRLow:
                        highbyte = 0;
                        lowbyte = 0;
                        // IRLow sends the temperatures unscaled and the pressures times 10. The
                        // third bytes 18, 19, 0x14 and 0x15 are the same ones used to read these
                        // limits in LoadSollwertData.
                        DoBuildMessageSlow(ref highbyte, ref lowbyte, 1, TminnumericUpDown.Value);
                        SetValueBytes = new Byte[] { 0xe1, 0x00, 18, 0x02, 0x00, 0x00, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;
                        SetValueBytes[4] = highbyte;
                        SetValueBytes[5] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Tmin übertragen", ref CmdText);

                        DoBuildMessageSlow(ref highbyte, ref lowbyte, 1, TmaxnumericUpDown.Value);
                        SetValueBytes = new Byte[] { 0xe1, 0x00, 19, 0x02, 0x00, 0x00, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;
                        SetValueBytes[4] = highbyte;
                        SetValueBytes[5] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Tmax übertragen", ref CmdText);

                        DoBuildMessageSlow(ref highbyte, ref lowbyte, 10, PmaxnumericUpDown.Value);
                        SetValueBytes = new Byte[] { 0xE1, 0x00, 0x14, 0x02, 0x00, 0x00, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;
                        SetValueBytes[4] = highbyte;
                        SetValueBytes[5] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Pmax übertragen", ref CmdText);

                        DoBuildMessageSlow(ref highbyte, ref lowbyte, 10, PminnumericUpDown.Value);
                        SetValueBytes = new Byte[] { 0xE1, 0x00, 0x15, 0x02, 0x00, 0x00, 0xef };
                        SetValueBytes[1] = (Byte)cpCorePump.InfraRedAddress;
                        SetValueBytes[4] = highbyte;
                        SetValueBytes[5] = lowbyte;
                        gdGetData.SetPumpValue(SetValueBytes, "Pmin übertragen", ref CmdText);
                        break;
                    default:
                        break;
                }
                Globals.SetBusyCursor();

                // Unlike vSetValue, the reload happens only if the setpoint read succeeds.
                if (gdGetData.GetPumpSollwertValue())
                {
                    LoadSollwertData();
                }

            }
            finally
            {
                Globals.ResetBusyCursor();
            }
        }

        /// <summary>
        /// Multiplies, truncates toward zero to Int16 and splits high byte first. For example, 3.5
        /// × 10 = 35 becomes 0x00 and 0x23; a negative value such as -5 becomes 0xFF and 0xFB.
        /// </summary>
        private void DoBuildMessageSlow(ref byte _setvalue1, ref byte _setvalue2, int multiplicator, decimal Value)
        {
            Int16 base100 = ((Int16)(Value * multiplicator));
            _setvalue1 = Convert.ToByte((base100 >> 8) & 0xFF);
            _setvalue2 = Convert.ToByte((byte)base100 & 0xFF);
        }

        private void DoBuildMessage(ref byte bHighbyte, ref byte bLowbyte, bool IsMetric, decimal Value)
        {
            // Pressures go through Meter2Kilopascal and temperatures through Celsius2Kelvin. Both are
            // then scaled by 10 and split high byte first. Example: a converted 333.1 becomes 3331
            // = 0x0D 0x03.
            float base10 = (IsMetric) ? UnitConversion.Meter2Kilopascal((float)Value) : UnitConversion.Celsius2Kelvin((float)Value);
            int startvalue = 10;
            // The cast truncates, so any fraction beyond one decimal of the converted value is
            // dropped.
            Int16 base100 = (Int16)(base10 * startvalue);
            bHighbyte = (Byte)((base100 >> 8) & 0xFF);
            bLowbyte = (Byte)(base100 & 0xFF);
        }


        // Events
        private void OnButtonCancel(object sender, System.EventArgs e)
        {
            // The Designer gives this button DialogResult.Cancel, but the handler sets OK before
            // closing, so the caller sees OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void CloseMe()
        {
            // Retry tells the caller that the form closed because the setpoint could not be read.
            DialogResult = System.Windows.Forms.DialogResult.Retry;
            Close();
        }

        /// <summary>
        /// A value of 1 or more is sent through the temperature path or the normal path depending
        /// on the mode, and the event is raised afterwards. Below 1, only PID and DruckKonstant may
        /// send, and the event is not raised. In DpTemperatur the disabled nup1 still decides which
        /// path is taken.
        /// </summary>
        private void OnButtonSetValue(object sender, EventArgs e)
        {
            if (nup1.Value >= 1)
            {
                if (cpCorePump.IrLowRegelart != PumpEnums.Regelarten.DpTemperatur && cpCorePump.CANRegelart != PumpEnums.CANRegelarten.DpTemperatur)
                {
                    vSetValue();
                }
                else
                {
                    vSetValueTemperature();
                }

                if (OnDataTransfered != null)
                {
                    OnDataTransfered();
                }
            }
            else
            {
                if ((cpCorePump.CANRegelart == PumpEnums.CANRegelarten.PID) || (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DruckKonstant))
                {
                    vSetValue();
                }
            }
        }

        /// <summary>
        /// The sollwert is dependend of pressures. You cannot choose any higher or
        /// lower sollwert. If you change the pressure the sollwert must be adjusted.
        /// </summary>
        decimal previouspmax = 0;
        /// <summary>
        /// Last accepted pressure values, first set at the end of DoInitTemperatureValues. A
        /// rejected change restores them.
        /// </summary>
        decimal previouspmin = 0;

        /// <summary>
        /// A delta of 0.9 or less only shows an error icon and keeps the value. A slope below the
        /// threshold restores previouspmax instead. Setting Value raises this handler again with
        /// the old value, which normally passes and stores it as previouspmax once more.
        /// </summary>
        private void PmaxnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!bformLoading)
            {
                // This errorprovider is for the following scenario:
                // fixed mW = 2
                // Pmax = 4 
                // Pmin = 2
                // 4 mW required 2 mW delta
                // What happens if you want to select Pmax 5 mW -> delta is now 3 mW, so we throw a warning
                if (DoCalculateDeltaMWs() <= 0.9)
                {
                    errorProvider1.SetIconAlignment(lblUnitm1, ErrorIconAlignment.MiddleRight);
                    errorProvider1.SetIconPadding(lblUnitm1, 1);
                    errorProvider1.SetError(lblUnitm1, Localization.GetAppLocalString("410") + "!");
                }
                else
                {
                    if (DoCalculateInclinationTemperature() < MaxKelvinProMeter && DoCalculateInclinationTemperature() != 0)
                    {
                        DoEnableTemperatureErrorProvider();

                        lblHint.Text = Localization.GetAppLocalString("410") + "!";
                        PmaxnumericUpDown.Value = previouspmax;
                        if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                        {
                            lblPmaxnumericUpDown.Text = UnitConversion.Meter2Feet((double)PmaxnumericUpDown.Value).ToString("f1");
                        }

                        return;
                    }
                    else
                    {
                        DoDisableAllErrorProvider();
                    }
                }
                previouspmax = PmaxnumericUpDown.Value;
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    lblPmaxnumericUpDown.Text = UnitConversion.Meter2Feet((double)PmaxnumericUpDown.Value).ToString("f1");
                }
            }
        }

        /// <summary>
        /// Same rules as the Pmax handler, mirrored onto Pmin, errorProvider2 and lblUnitm2.
        /// </summary>
        private void PminnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!bformLoading)
            {
                // This errorprovider is for the following scenario:
                // fixed mW = 2
                // Pmax = 4 
                // Pmin = 2
                // 4 mW required 2 mW delta
                // What happens if you want to select Pmin 1 mW -> delta is now 3 mW, so we throw a warning
                if (DoCalculateDeltaMWs() <= 0.9)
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
                        if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                        {
                            lblPminnumericUpDown.Text = UnitConversion.Meter2Feet((double)PminnumericUpDown.Value).ToString("f1");
                        }

                        return;
                    }
                    else
                    {
                        DoDisableAllErrorProvider();
                    }
                }
                previouspmin = PminnumericUpDown.Value;
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    lblPminnumericUpDown.Text = UnitConversion.Meter2Feet((double)PminnumericUpDown.Value).ToString("f1");
                }
            }
        }

        /// <summary>
        /// Keeps Tmin at least 10 degrees below Tmax. Lowering the maximum can clamp Tmin's value,
        /// which fires its handler and moves Tmax's minimum in turn. The Fahrenheit label is
        /// updated even while the form is loading.
        /// </summary>
        private void TmaxnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!bformLoading)
            {
                // The literal 10 matches TemperatureOffset, which DoInitTemperatureValues uses for
                // the same gap.
                TminnumericUpDown.Maximum = TmaxnumericUpDown.Value - 10;
                DoDisableTemperatureErrorProvider();
            }
            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                lblTmaxnumericUpDown.Text = UnitConversion.Celsius2Fahrenheit((double)TmaxnumericUpDown.Value).ToString("f0");
            }
        }

        /// <summary>
        /// Mirror of the Tmax handler: Tmax's minimum follows Tmin plus 10.
        /// </summary>
        private void TminnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            lblHint.Text = "";
            if (!bformLoading)
            {
                TmaxnumericUpDown.Minimum = TminnumericUpDown.Value + 10;
                DoDisableTemperatureErrorProvider();
            }
            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                lblTminnumericUpDown.Text = UnitConversion.Celsius2Fahrenheit((double)TminnumericUpDown.Value).ToString("f0");
            }
        }

        /// <summary>
        /// Renders the chart to a JPEG in memory and builds comma-separated lines: pump name,
        /// setpoint with a unit that depends on the mode, control mode text and, with developer
        /// rights, the a/b/c coefficients. The file is written only after SaveMask returns OK, and
        /// the stream is closed either way.
        /// </summary>
        private void btnSaveData_Click(object sender, EventArgs e)
        {
            System.IO.MemoryStream MS = new System.IO.MemoryStream(); ;
            gpSetValuePane.GetImage().Save(MS, ImageFormat.Jpeg);

            StringBuilder strb = new StringBuilder();
            // Commas in the name and in decimal numbers are replaced with periods, so the comma
            // stays the field separator.
            strb.Append(cpCorePump.PumpName.Replace(",", ".") + ",\r\n");

            if (cpCorePump.CANRegelart == Util.PumpEnums.CANRegelarten.Steller || cpCorePump.IrLowRegelart == Util.PumpEnums.Regelarten.Steller)
            {
                strb.Append(Localization.GetAppLocalString("52") + "," + cpCorePump.SetValue + " RPM\r\n");
            }
            else if (cpCorePump.CANRegelart == Util.PumpEnums.CANRegelarten.PID)
            {
                strb.Append(Localization.GetAppLocalString("52") + "," + cpCorePump.SetValue.ToString().Replace(",", ".") + " %\r\n");
            }
            else
            {
                if (Globals.ProgramUnits == Globals.ConversionUnits.American)
                {
                    strb.Append(Localization.GetAppLocalString("52") + "," + (UnitConversion.Meter2Feet(cpCorePump.SetValue).ToString().Replace(",", ".")) + " " + strSetValueUnitMetricUS + "\r\n");
                }
                else
                {
                    strb.Append(Localization.GetAppLocalString("52") + "," + (cpCorePump.SetValue.ToString().Replace(",", ".")) + " " + strSetValueUnitMetric + "\r\n");
                }
            }

            strb.Append(Localization.GetAppLocalString("53") + "," + VisibleUnits.GetUnitKlartext(VisibleUnits.TextUnits.Regelung, 0, 0, cpCorePump) + "\r\n\r\n");

            if (Globals.InfraRedDeveloperRight)
            {
                strb.Append("a max-Koeffizient," + fCoefficientAMax.ToString().Replace(",", ".") + "\r\n");
                strb.Append("b max-Koeffizient," + fCoefficientBMax.ToString().Replace(",", ".") + "\r\n");
                strb.Append("c max-Koeffizient," + fCoefficientCMax.ToString().Replace(",", ".") + "\r\n");

            }
            SaveMask MyForm = new SaveMask();
            MyForm.PumpName = cpCorePump.PumpName;
            if (MyForm.ShowDialog() == DialogResult.OK)
            {

                // The file name comes from Globals.GenerateFilename with the equipment number and
                // the ".xls" extension.
                Save2File.Write2ExelFile(strb, Globals.GenerateFilename(Globals.EquipmentNumber, ".xls"), MS);
            }
            MS.Close();
            MS.Dispose();
        }

        /// <summary>
        /// Set by failed reads in LoadSollwertData; it decides whether the graph is drawn or the
        /// watermark shown, and is cleared once the watermark is added.
        /// </summary>
        private Boolean bErrorOccured = false;
        /// <summary>
        /// Clears the temperature icons only when the slope is at or above the threshold, so a
        /// slope of 0 from equal pressures leaves them showing.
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
        /// Marks both temperature unit labels with the same localized message.
        /// </summary>
        private void DoEnableTemperatureErrorProvider()
        {
            errorProvider3.SetIconAlignment(lblUnitTemp1, ErrorIconAlignment.MiddleRight);
            errorProvider3.SetIconPadding(lblUnitTemp1, 1);
            errorProvider3.SetError(lblUnitTemp1, Localization.GetAppLocalString("410") + "!");

            errorProvider4.SetIconAlignment(lblUnitTemp2, ErrorIconAlignment.MiddleRight);
            errorProvider4.SetIconPadding(lblUnitTemp2, 1);
            errorProvider4.SetError(lblUnitTemp2, Localization.GetAppLocalString("410") + "!");
        }

        private void DoDisableAllErrorProvider()
        {
            errorProvider1.Clear();
            errorProvider2.Clear();
            errorProvider3.Clear();
            errorProvider4.Clear();
        }

        /// <summary>
        /// Returns degrees per metre, (Tmax - Tmin) / |Pmax - Pmin|, for example (60 - 20) / |4 -
        /// 2| = 20. Equal pressures return 0 instead of dividing by zero, and every caller treats 0
        /// as not violating the threshold.
        /// </summary>
        private float DoCalculateInclinationTemperature()
        {
            if ((PmaxnumericUpDown.Value - PminnumericUpDown.Value) == 0)
            {
                return 0;
            }
            float inclination = (float)((TmaxnumericUpDown.Value - TminnumericUpDown.Value) / (Math.Abs(PmaxnumericUpDown.Value - PminnumericUpDown.Value)));

            return inclination;
        }

        /// <summary>
        /// Absolute pressure difference, so swapping Pmin and Pmax gives the same delta.
        /// </summary>
        private float DoCalculateDeltaMWs()
        {
            float delta = (float)(Math.Abs(PmaxnumericUpDown.Value - PminnumericUpDown.Value));
            return delta;
        }
        /// <summary>
        /// Shows a large rotated localized text behind all chart content and titles the master pane
        /// "PID" or "p-c" for those modes; other modes keep the earlier title. It then renews the
        /// reflection so the watermark shows in it.
        /// </summary>
        private void AddWatermark()
        {
            MasterPane masterPane = zgcSollwert.MasterPane;

            if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.PID)
            {
                masterPane.Title.Text = "PID";
            }
            else if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DruckKonstant)
            {
                masterPane.Title.Text = "p-c";
            }
            masterPane.Title.IsVisible = true;
            // Placed at (0.5, 0.5) in the AxisXYScale frame and centred on that point both
            // horizontally and vertically.
            TextObj fail = new TextObj(Localization.GetAppLocalString("409"), 0.5, 0.5);
            fail.Location.CoordinateFrame = CoordType.AxisXYScale;
            fail.FontSpec.Angle = 30F;
            fail.FontSpec.FontColor = Color.FromArgb(255, 255, 100, 100);
            fail.FontSpec.IsBold = true;
            fail.FontSpec.Size = 100F;
            fail.FontSpec.Border.IsVisible = false;
            fail.FontSpec.Fill.IsVisible = false;
            fail.Location.AlignH = AlignH.Center;
            fail.Location.AlignV = AlignV.Center;
            fail.ZOrder = ZOrder.H_BehindAll;

            masterPane.GraphObjList.Add(fail);
            zgcSollwert.AxisChange();
            DrawShadow();
        }

        /// <summary>
        /// Sets the master pane title as AddWatermark does, then empties the whole GraphObjList,
        /// which removes any watermark from an earlier load. The reflection is not renewed here.
        /// </summary>
        private void RemoveWatermark()
        {
            MasterPane masterPane = zgcSollwert.MasterPane;

            if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.PID)
            {
                masterPane.Title.Text = "PID";
            }
            else if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.DruckKonstant)
            {
                masterPane.Title.Text = "p-c";
            }
            masterPane.Title.IsVisible = true;

            TextObj fail = new TextObj(Localization.GetAppLocalString("409"), 0.5, 0.5);

            fail.Location.CoordinateFrame = CoordType.AxisXYScale;
            fail.FontSpec.Angle = 30F;
            fail.FontSpec.FontColor = Color.FromArgb(255, 255, 100, 100);
            fail.FontSpec.IsBold = true;
            fail.FontSpec.Size = 100F;
            fail.FontSpec.Border.IsVisible = false;
            fail.FontSpec.Fill.IsVisible = false;
            fail.Location.AlignH = AlignH.Center;
            fail.Location.AlignV = AlignV.Center;
            fail.ZOrder = ZOrder.A_InFront;

            masterPane.GraphObjList.Add(fail);

            // RemoveRange from 0 over Count removes every object in the list.
            masterPane.GraphObjList.RemoveRange(0, masterPane.GraphObjList.Count);
            zgcSollwert.AxisChange();
        }
        #endregion

        private void SetValueExplorer_Load(object sender, EventArgs e)
        {
            #region load brand
            // Brand type 2 replaces the Designer's grey colours with this palette before the data
            // loads.
            if (Globals.BrandType == 2)
            {
                panelEx1.BackColor = Color.FromArgb(243, 240, 238);

                panelEx1.BackgroundColor2 = Color.FromArgb(185, 172, 168);
                panelEx1.BackgroundColor1 = Color.FromArgb(219, 212, 210);

                groupBox2.BackColor = Color.FromArgb(208, 199, 195);
                toolStrip1.BackColor = Color.FromArgb(208, 199, 195);

                this.BackColor = Color.FromArgb(208, 199, 195);
            }
            #endregion
            LoadSollwertData();
            // After loading, a setpoint of 0 closes the form unless the mode is PID or
            // DruckKonstant, because those two may run at 0.
            if ((nup1.Value == 0) && (cpCorePump.CANRegelart != PumpEnums.CANRegelarten.PID) && (cpCorePump.CANRegelart != PumpEnums.CANRegelarten.DruckKonstant))
            {
                Close(); // no speed and no PID regulation return to menu.
            }
        }

        /// <summary>
        /// Mirrors nup1 in feet with one decimal, using the same mode filter that shows lblnup1 in
        /// LoadSollwertData, so the label is updated only when it is visible.
        /// </summary>
        private void nup1_ValueChanged(object sender, EventArgs e)
        {
            if (Globals.ProgramUnits == Globals.ConversionUnits.American)
            {
                switch (cpCorePump.CANRegelart)
                {
                    case PumpEnums.CANRegelarten.None:
                        break;
                    case PumpEnums.CANRegelarten.DruckKonstant:
                    case PumpEnums.CANRegelarten.PID:
                        break;
                    default:
                        switch (cpCorePump.IrLowRegelart)
                        {
                            case PumpEnums.Regelarten.Steller:
                                break;
                            default:
                                lblnup1.Text = UnitConversion.Meter2Feet((double)nup1.Value).ToString("f1");
                                break;
                        }
                        break;
                }
            }
        }
    }
}
