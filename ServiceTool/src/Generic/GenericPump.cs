/*
 * Wraps a pump display and a rotary knob into one panel that turns user gestures into pump
 * commands and shows pump state pushed in from outside. Display gestures are passed straight on to
 * this control's public events. A knob turn is first previewed on the display, converted with
 * Meter2Feet in imperial mode outside Steller and PID modes, and is only sent through
 * ChangeSetValueOnKnob when the knob button is released. Callers drive the panel with the public
 * Set methods: SetRegelart picks decimals and knob step, and SetDisplaySollwert,
 * SetDisplayPreviousSollwert and SetDisplayError switch between the setpoint and error views,
 * sharing previousSetValue and the display's error state. A half-second timer blinks a green LED
 * and repaints the red one on error, drawing directly onto the control surface.
 */
using System;
using System.Drawing;
using LORROBEX.IndustrialCtrls.Knobs;
using System.Windows.Forms;

namespace ServiceTool.Generic
{
    public partial class GenericPump : UserControl
    {
        #region Delegates

        /// <summary>
        /// Each delegate carries one value from the display or knob outward, and subscribers get it
        /// unchanged, except the analog one, which gets the display's float value cast to int.
        /// </summary>
        public delegate void OnStratosChangeSetvalue(float Value);
        public delegate void OnStratosChangeSetvalueOnKnob(float Value);
        public delegate void OnStratosChangeControlMode(int Controlmode);
        public delegate void OnStratosChangeKey(bool KeyEnabled);
        public delegate void OnStratosChangeOPeration(bool OperationEnable);
        public delegate void OnStratosChangePumpState(bool PumpState);
        public delegate void OnStratosChangeAnalog(int OperationEnable);
        public delegate void OnStratosChangeDPOperation(bool OperationEnable);
        public delegate void OnStratosErrorReset();
        public delegate void OnStratosGetInterfaceModulData();
        public delegate void OnStratosErrorDetectionModeChanged(bool ACEnabled);
        public delegate void OnStratosCANAddressChanged(float Address);

        #endregion

        #region Events

        /// <summary>
        /// These events can only be raised inside this class, and every raise below is guarded by a
        /// null check, so nothing happens when no one subscribes.
        /// </summary>
        public event OnStratosChangeSetvalue ChangeSetValue;
        public event OnStratosChangeSetvalueOnKnob ChangeSetValueOnKnob;
        public event OnStratosChangeControlMode ChangeControlMode;
        public event OnStratosChangeKey ChangeKeyState;
        public event OnStratosChangeOPeration ChangeOperationState;
        public event OnStratosChangePumpState ChangePumpState;
        public event OnStratosChangeAnalog ChangeAnalogState;
        public event OnStratosChangeDPOperation ChangeDoublePumpOperational;
        public event OnStratosErrorReset ResetError;
        public event OnStratosGetInterfaceModulData GetInterfaceModuleData;
        public event OnStratosErrorDetectionModeChanged ChangeErrorDetectionMode;
        public event OnStratosCANAddressChanged ChangeCANAddress;

        #endregion

        #region Fields

        /// <summary>
        /// A Windows Forms timer, so its ticks arrive on the UI thread, where the LED drawing in
        /// the tick handler runs.
        /// </summary>
        private Timer ledTimer;

        /// <summary>
        /// Screen area of the red LED, fixed in the constructor from the control height at that
        /// moment; resizing the control later does not move it.
        /// </summary>
        private RectangleF rectRedLED;
        private Image imageRedLED;

        private RectangleF rectGreenLED;
        private Image imageGreenLED;

        /// <summary>
        /// Blink phase of the green LED: true means the last tick painted it, so the next tick
        /// blanks it. The setpoint methods set it to true, so the first tick after them blanks the
        /// LED.
        /// </summary>
        private bool boolGreenLEDVisible;

        /// <summary>
        /// Setpoint saved by the setpoint methods so that SetDisplayPreviousSollwert can restore
        /// the display after an error. It starts at 0 because the constructor copies CurrentValue
        /// before anything sets it, and 0 sends the restore to its default values.
        /// </summary>
        private float previousSetValue;

        #endregion

        #region Properties

        //Minimum possible value of the Pump
        [System.ComponentModel.Category("ServiceTool")]
        [System.ComponentModel.Description("Minimum possible value of the Pump")]
        public float MinimumValue
        {
            get { return minimumValue; }
            set
            {
                minimumValue = value;
                // Only the knob's MinPossibleValue follows this property; the knob's MinValue
                // stays at the designer value 0.
                lbKnob1.MinPossibleValue = minimumValue;
            }
        }
        private float minimumValue;

        //Maximum value of the Pump
        [System.ComponentModel.Description("Maximum value of the Pump")]
        [System.ComponentModel.Category("ServiceTool")]
        public float MaximumValue
        {
            get { return maximumValue; }
            set
            {
                maximumValue = value;
                // Sets the knob's upper limit; the designer default is 20.
                lbKnob1.MaxValue = maximumValue;
            }
        }
        private float maximumValue;

        //Current value of the Pump
        [System.ComponentModel.Category("ServiceTool")]
        [System.ComponentModel.Description("Current value of the Pump")]
        public float CurrentValue
        {
            get { return currentValue; }
            set
            {
                // The display is only updated on a change. The comparison is exact float equality,
                // so 3.0 and 3.0000001 count as different. The knob is not moved here;
                // SetDisplaySollwert and SetDisplayError copy this value into it.
                if (value != currentValue)
                {
                    currentValue = value;
                    GenericDisplay1.CurrentValue = value;
                }
            }
        }
        private float currentValue;

        private ServiceTool.Core.CorePump generic;
        /// <summary>
        /// Same object as the field generic; this class reads it under both names, and the designer
        /// code passes it to the display.
        /// </summary>
        public ServiceTool.Core.CorePump genericPump
        {
            get { return generic; }
            set { generic = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the panel for one core pump object. The object must not be null, because the
        /// constructor reads its fields right away.
        /// </summary>
        public GenericPump(ServiceTool.Core.CorePump genericControl)
        {
            // Must come before InitializeComponent, because the designer code hands genericPump to
            // the GenericDisplay constructor and to its genericPump property; swapping the two
            // lines would give the display null.
            genericPump = genericControl;
            InitializeComponent();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            //StratosDisplay
            GenericDisplay1.DisplayChangeControlMode += new DisplayChangeControlMode(stratosDisplay1_DisplayChangeControlMode);
            // These lines, and the control-mode hookup above, send each display gesture to a
            // handler that re-raises it as this control's matching event.
            GenericDisplay1.DisplayChangeAutoNight += new DisplayChangeAutoNight(stratosDisplay1_DisplayChangeAutoNight);
            GenericDisplay1.DisplayChangeKey += new DisplayChangeKey(stratosDisplay1_DisplayChangeKey);
            GenericDisplay1.DisplayChangePumpState += new DisplayChangePumpState(stratosDisplay1_DisplayChangePumpState);
            GenericDisplay1.DisplayChangeValue += new DisplayChangeValue(stratosDisplay1_DisplayChangeValue);
            GenericDisplay1.DisplayChangeAnalog += new DisplayChangeAnalog(stratosDisplay1_DisplayChangeAnalog);
            GenericDisplay1.DisplayChangeOperationalMode += new DisplayChangeOperationalMode(stratosDisplay1_DisplayChangeOperationalMode);
            GenericDisplay1.DisplayChangeErrorDetectionMode += new DisplayChangeErrorDetectionMode(stratosDisplay1_DisplayChangeErrorDetectionMode);
            GenericDisplay1.DisplayChangeCANAddress += new DisplayChangeCANAddress(stratosDisplay1_DisplayChangeCANAddress);

            //Timer
            ledTimer = new Timer();
            // At 500 ms the green LED changes state twice a second, so one full on-off blink takes
            // a second. A new timer starts disabled, and only StartLEDTimer enables it.
            ledTimer.Interval = 500; //0.5s
            ledTimer.Tick += new EventHandler(ledTimer_Tick);

            //LED Rect
            rectRedLED = new RectangleF(25, this.Height - 250, 24, 24);
            // Both rectangles are placed from the Height set by InitializeComponent. With the
            // designer height of 320, the red LED sits at y 70 and the green one at y 250, both 24
            // pixels square at x 25.
            rectGreenLED = new RectangleF(25, this.Height - 70, 24, 24);

            previousSetValue = CurrentValue;

            //CAN/IR
            if (genericPump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                // IRLow pumps take the IR pump type and clear the CAN type, and every other
                // interface does the opposite, so the display has only one of the two set.
                GenericDisplay1.IRAltPumpenTyp = genericPump.Pumpentype;
                GenericDisplay1.CANPumpenTyp = ServiceTool.Util.PumpEnums.CANPumptype.None;
            }
            else
            {
                GenericDisplay1.CANPumpenTyp = genericPump.CANPumptype;
                GenericDisplay1.IRAltPumpenTyp = ServiceTool.Util.PumpEnums.Pumptype.None;
            }

            // The interface module comes from the pump for every interface type, replacing the
            // designer's CAN default.
            GenericDisplay1.InterfaceModule = genericPump.InterfaceModule;

            //Load Logo
            pbLogo.Image = Image.FromFile(ServiceTool.Data.Helper.HelperMethods.GetImageDirectory() + "Img.App.Generic.Logo.png");

            //Change the color of the gauge
            if (ServiceTool.Core.Globals.BrandType == (int)ServiceTool.Core.Globals.BrandTypes.Navitas)
            {
                // The Navitas brand replaces the designer's firebrick and maroon knob colors with
                // light gray.
                lbKnob1.KnobColor = Color.LightGray;
                lbKnob1.ScaleColor = Color.LightGray;
            }

        }

        #endregion

        #region Display

        private void stratosDisplay1_DisplayChangeCANAddress(object sender, DisplayEventArgs e)
        {
            // The CAN address arrives as the display's float Value and is passed on unchanged.
            if (ChangeCANAddress != null) ChangeCANAddress(e.Value);
        }
        private void stratosDisplay1_DisplayChangeErrorDetectionMode(object sender, DisplayEventArgs e)
        {
            // ItemEnabled carries the new error detection state.
            if (ChangeErrorDetectionMode != null) ChangeErrorDetectionMode(e.ItemEnabled);
        }
        private void interfaceModule1_GetInterfaceValueData()
        {
            // Raises GetInterfaceModuleData when there are subscribers; the event carries no data.
            if (GetInterfaceModuleData != null) GetInterfaceModuleData();
        }

        // Controls the green LED
        void ledTimer_Tick(object sender, EventArgs e)
        {
            // The flag is flipped before drawing, so after each tick it matches what is on screen.
            // The tick never clears the red LED. It repaints it on every tick while the pump
            // reports an error that ShowRedLed accepts, and only the setpoint methods clear it.
            if (boolGreenLEDVisible)
            {
                boolGreenLEDVisible = false;
                ResetGreenLed();
            }
            else
            {
                boolGreenLEDVisible = true;
                SetGreenLed();
            }
            // Red Led when the pump has an error
            if (generic.HasError && ServiceTool.Core.Globals.ShowRedLed(genericPump.ErrorCode)) SetRedLed();
        }

        #endregion

        #region GenericControl

        //Calculate and set value
        private void lbKnob1_KnobChangeValue_1(object sender, LORROBEX.IndustrialCtrls.Knobs.LBKnobEventArgs e)
        {
            //If Analog or LONPLR then return
            if (generic.AnalogEingangAn > 0 || generic.LON_PLR_Controlled > 0) return;

            // The early return above makes the knob do nothing while AnalogEingangAn or
            // LON_PLR_Controlled is above 0. With an error shown, turning the knob only stops the
            // setpoint blink; otherwise the display previews the new value.
            if (!GenericDisplay1.ErrorEnabled)
            {
                // The knob value is compared with CurrentValue, the last value pushed from
                // outside, not with what the display shows at the moment.
                if (e.Value != CurrentValue)
                {
                    //If Run In Metric Mode
                    if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.Celsius)
                    {
                        // Metric mode shows the knob value unchanged.
                        GenericDisplay1.CurrentValue = e.Value;
                    }
                    else//Run in Imperial Mode
                    {
                        // In imperial mode the value goes through Meter2Feet unless a CAN Steller,
                        // CAN PID or IR-low Steller mode is active, in which case it is shown
                        // unchanged. From here on the display, not CurrentValue, holds the
                        // converted value.
                        if (genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.Steller && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.PID && genericPump.IrLowRegelart != ServiceTool.Util.PumpEnums.Regelarten.Steller)
                            GenericDisplay1.CurrentValue = (float)ServiceTool.Util.UnitConversion.Meter2Feet(e.Value);
                        else
                            GenericDisplay1.CurrentValue = e.Value;
                    }
                    // The blink marks the shown value as not yet sent. It lasts until
                    // StopBlinkTimer is called on button release, on error, or through
                    // StopSetvalueOnKnobTimer.
                    GenericDisplay1.StartBlinkTimer();
                }
            }
            else
            {
                GenericDisplay1.StopBlinkTimer();
            }
        }
        /// <summary>
        /// Only the button's return to Normal does anything. With no error shown, it stops the
        /// blink and sends the display's value through ChangeSetValueOnKnob, which in imperial mode
        /// may already be the Meter2Feet result. With an error shown, the same release raises
        /// ResetError instead.
        /// </summary>
        private void lbKnob1_KnobButtonChangeState(object sender, LORROBEX.IndustrialCtrls.Knobs.LBKnobEventArgs e)
        {
            //Knob button released
            if (e.State == LBKnob.KnobButtonState.Normal)
            {
                if (!GenericDisplay1.ErrorEnabled)
                {
                    GenericDisplay1.StopBlinkTimer();
                    if (ChangeSetValueOnKnob != null) ChangeSetValueOnKnob(GenericDisplay1.CurrentValue);
                }
                else
                {
                    if (ResetError != null) ResetError();
                }
            }
        }

        #endregion

        #region StratosDisplay

        private void stratosDisplay1_DisplayChangeOperationalMode(object sender, DisplayEventArgs e)
        {
            // The display's operational-mode gesture is reported as ChangeDoublePumpOperational.
            if (ChangeDoublePumpOperational != null) ChangeDoublePumpOperational(e.ItemEnabled);
        }
        private void stratosDisplay1_DisplayChangeAnalog(object sender, DisplayEventArgs e)
        {
            // The cast truncates, so a value of 1.9 is reported as 1.
            if (ChangeAnalogState != null) ChangeAnalogState((int)e.Value);
        }
        private void stratosDisplay1_DisplayChangeValue(object sender, DisplayEventArgs e)
        {
            // A setpoint edited on the display itself is passed on at once, while the knob path
            // reports only on button release.
            if (ChangeSetValue != null) ChangeSetValue(e.Value);
        }
        private void stratosDisplay1_DisplayChangePumpState(object sender, DisplayEventArgs e)
        {
            if (ChangePumpState != null) ChangePumpState(e.ItemEnabled);
        }
        private void stratosDisplay1_DisplayChangeKey(object sender, DisplayEventArgs e)
        {
            if (ChangeKeyState != null) ChangeKeyState(e.ItemEnabled);
        }
        private void stratosDisplay1_DisplayChangeAutoNight(object sender, DisplayEventArgs e)
        {
            // The display's auto-night gesture is reported through ChangeOperationState.
            if (ChangeOperationState != null) ChangeOperationState(e.ItemEnabled);
        }
        private void stratosDisplay1_DisplayChangeControlMode(object sender, DisplayEventArgs e)
        {
            if (ChangeControlMode != null) ChangeControlMode(e.ControlMode);
        }

        #endregion

        #region Led
        /// <summary>
        /// Fills the square with black first so that the previous LED image is covered, then draws
        /// the symbol scaled into rc. The caller creates and disposes both the Graphics and the
        /// symbol.
        /// </summary>
        private void RedrawLed(Graphics Gr, RectangleF rc, Image symbol)
        {
            Color clr = Color.Black;

            SolidBrush brsh = new SolidBrush(clr);
            Gr.FillRectangle(brsh, rc);

            Gr.DrawImage(symbol, rc);
            brsh.Dispose();
        }
        #endregion

        #region Public Methods

        public void ShowCANSymbol(bool ShowSymbol)
        {
            if (ShowSymbol)
            {
                GenericDisplay1.CANEnabled = true;
            }
            else
            {
                GenericDisplay1.CANEnabled = false;
            }
        }
        /// <summary>
        /// Any address above 0 is shown truncated to int, so 12.7 shows as 12; 0 or a negative
        /// address shows 0. Both branches leave the CAN symbol enabled.
        /// </summary>
        public void SetCANAddress(float CANAddress)
        {
            if (CANAddress > 0)
            {
                GenericDisplay1.CANEnabled = true;
                GenericDisplay1.CurrentCANValue = (int)CANAddress;
            }
            else
            {
                GenericDisplay1.CANEnabled = true;
                GenericDisplay1.CurrentCANValue = 0;
            }
        }
        /// <summary>
        /// Any value other than -1 shows the AC symbol, and Convert.ToBoolean maps 0 to false and
        /// any other number, such as 2, to true.
        /// </summary>
        public void SetACMode(int errorDetection)
        {
            //-1 = no value -> dont show symbol
            if (errorDetection != -1)
            {
                GenericDisplay1.ShowACSymbol = true;
                GenericDisplay1.ACEnabled = Convert.ToBoolean(errorDetection);
            }
            else
            {
                GenericDisplay1.ShowACSymbol = false;
                GenericDisplay1.ACEnabled = false;
            }
        }
        public void SetInterfaceModulImage()
        {

        }
        public void ResetInterfaceModulImage()
        {

        }
        /// <summary>
        /// Stops the blinking and blanks the green LED; the red LED is left as it was drawn.
        /// </summary>
        public void StopLEDTimer()
        {
            ledTimer.Enabled = false;
            ResetGreenLed();
        }
        public void StopSetvalueOnKnobTimer()
        {
            GenericDisplay1.StopBlinkTimer();
        }
        public void StartLEDTimer()
        {
            // Enables the timer only for pumps connected over IR; for any other pump the call does
            // nothing and the LEDs stay as they are.
            if (genericPump.ConnectedOverIRInterface) ledTimer.Enabled = true;
        }
        /// <summary>
        /// The green LED image is loaded from the image directory on every call and disposed after
        /// drawing, so while the timer runs the file is read once a second.
        /// </summary>
        public void SetGreenLed()
        {
            Graphics Gr = this.CreateGraphics();
            imageGreenLED = Image.FromFile(ServiceTool.Data.Helper.HelperMethods.GetImageDirectory() + "Img.App.FrmGeneric.Led.Green.gif");
            RedrawLed(Gr, rectGreenLED, imageGreenLED);
            Gr.Dispose();
            imageGreenLED.Dispose();
        }
        /// <summary>
        /// Blanking draws a new Bitmap copy of the Images_Dummy resource in place of the LED. Only
        /// that copy is disposed.
        /// </summary>
        public void ResetGreenLed()
        {
            Graphics Gr = this.CreateGraphics();
            imageGreenLED = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            RedrawLed(Gr, rectGreenLED, imageGreenLED);
            Gr.Dispose();
            imageGreenLED.Dispose();
        }
        /// <summary>
        /// The red LED version of SetGreenLed, drawn into rectRedLED.
        /// </summary>
        public void SetRedLed()
        {
            Graphics Gr = this.CreateGraphics();
            imageRedLED = Image.FromFile(ServiceTool.Data.Helper.HelperMethods.GetImageDirectory() + "Img.App.FrmGeneric.Led.Red.gif");
            RedrawLed(Gr, rectRedLED, imageRedLED);
            Gr.Dispose();
            imageRedLED.Dispose();
        }
        public void ResetRedLed()
        {
            Graphics Gr = this.CreateGraphics();
            imageRedLED = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            RedrawLed(Gr, rectRedLED, imageRedLED);
            Gr.Dispose();
            imageRedLED.Dispose();
        }
        /// <summary>
        /// Restores the setpoint view after an error, using the previousSetValue saved by an
        /// earlier setpoint call. It clears the error state, puts the saved value on the knob,
        /// shows it on the display in the current units, picks the unit text, clears the red LED,
        /// starts the LED timer and saves CurrentValue again.
        /// </summary>
        public void SetDisplayPreviousSollwert()
        {
            boolGreenLEDVisible = true;
            GenericDisplay1.ErrorEnabled = false;
            GenericDisplay1.CurrentErrorValue = 0;
            lbKnob1.Value = previousSetValue;
            
            //Conversion from meter to feet
            if (previousSetValue != 0)
            {
                // The saved value is stored unconverted and is converted here under the same
                // conditions as in the knob handler.
                if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.Celsius)
                {
                    GenericDisplay1.CurrentValue = previousSetValue;
                }
                else
                {
                    if (genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.Steller && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.PID && genericPump.IrLowRegelart != ServiceTool.Util.PumpEnums.Regelarten.Steller)
                        GenericDisplay1.CurrentValue = (float)ServiceTool.Util.UnitConversion.Meter2Feet(previousSetValue);
                    else
                        GenericDisplay1.CurrentValue = previousSetValue;
                }
            }
            else
            {
                // With no saved value, the display gets fixed defaults: 2000 in a Steller mode,
                // and otherwise 4, passed through Meter2Feet in imperial mode unless CAN PID is
                // active. The knob was already set to 0 above.
                if (genericPump.CANRegelart == ServiceTool.Util.PumpEnums.CANRegelarten.Steller || genericPump.IrLowRegelart == ServiceTool.Util.PumpEnums.Regelarten.Steller)
                {
                    GenericDisplay1.CurrentValue = 2000;
                }
                else
                {
                    if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.Celsius)
                    {
                        GenericDisplay1.CurrentValue = 4;
                    }
                    else
                    {
                        if (genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.PID)
                            GenericDisplay1.CurrentValue = (float)ServiceTool.Util.UnitConversion.Meter2Feet(4);
                        else
                            GenericDisplay1.CurrentValue = 4;
                    }
                }
            }

            //Display the Unit
            if (genericPump.IrLowRegelart != ServiceTool.Util.PumpEnums.Regelarten.Steller && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.Steller && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.PID && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.DruckKonstant)
            {
                // When no Steller, PID or DruckKonstant mode is active, the unit is MWS in metric
                // mode and Feet in imperial mode.
                if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.Celsius)
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.MWS);
                }
                else
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Feet);
                }
            }
            else
            {
                // Only CAN Steller, PID and DruckKonstant choose a unit here. CAN Steller gives
                // Percent for an MVIE pump with analog input and RPM otherwise. When only the
                // IR-low mode is Steller, no branch matches and the unit keeps its previous text.
                if (genericPump.CANRegelart == ServiceTool.Util.PumpEnums.CANRegelarten.Steller)
                {
                    if (genericPump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE && genericPump.AnalogEingangAn > 0)
                        GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Percent);
                    else
                        GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.RPM);
                }
                else if (genericPump.CANRegelart == ServiceTool.Util.PumpEnums.CANRegelarten.PID)
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Percent);
                }
                else if (genericPump.CANRegelart == ServiceTool.Util.PumpEnums.CANRegelarten.DruckKonstant)
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Bar);
                }
            }
            ResetRedLed();
            StartLEDTimer();
            // Saves CurrentValue, not the value just restored, as the next setpoint to restore.
            previousSetValue = CurrentValue;
        }
        /// <summary>
        /// Shows CurrentValue as the confirmed setpoint. For pumps not connected over IR it returns
        /// at once and changes nothing.
        /// </summary>
        public void SetDisplaySollwert()
        {
            if (!genericPump.ConnectedOverIRInterface) return;

            boolGreenLEDVisible = true;
            GenericDisplay1.ErrorEnabled = false;
            GenericDisplay1.CurrentErrorValue = 0;
            // The knob gets the raw value while the display may get the Meter2Feet result, so both
            // reflect the value pushed through CurrentValue.
            lbKnob1.Value = CurrentValue;

            //Conversion from meter to feet
            if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.Celsius)
            {
                GenericDisplay1.CurrentValue = CurrentValue;
            }
            else
            {
                if (genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.Steller && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.PID && genericPump.IrLowRegelart != ServiceTool.Util.PumpEnums.Regelarten.Steller)
                    GenericDisplay1.CurrentValue = (float)ServiceTool.Util.UnitConversion.Meter2Feet(CurrentValue);
                else
                    GenericDisplay1.CurrentValue = CurrentValue;
            }

            //Display the Unit
            if (genericPump.IrLowRegelart != ServiceTool.Util.PumpEnums.Regelarten.Steller && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.Steller && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.PID && genericPump.CANRegelart != ServiceTool.Util.PumpEnums.CANRegelarten.DruckKonstant)
            {
                if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.Celsius)
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.MWS);
                }
                else
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Feet);
                }
            }
            else
            {
                // Unlike in SetDisplayPreviousSollwert, an IR-low Steller mode also selects
                // Percent or RPM here.
                if (genericPump.CANRegelart == ServiceTool.Util.PumpEnums.CANRegelarten.Steller || genericPump.IrLowRegelart == ServiceTool.Util.PumpEnums.Regelarten.Steller)
                {
                    if (genericPump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE && genericPump.AnalogEingangAn > 0)
                        GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Percent);
                    else
                        GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.RPM);
                }
                else if (genericPump.CANRegelart == ServiceTool.Util.PumpEnums.CANRegelarten.PID)
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Percent);
                }
                else if (genericPump.CANRegelart == ServiceTool.Util.PumpEnums.CANRegelarten.DruckKonstant)
                {
                    GenericDisplay1.Unit = ServiceTool.Util.VisibleUnits.GetUnitKlartext(ServiceTool.Util.VisibleUnits.Units.Bar);
                }
            }
            ResetRedLed();
            StartLEDTimer();
            // Saving the shown setpoint lets SetDisplayPreviousSollwert bring it back after a
            // later error.
            previousSetValue = CurrentValue;
        }
        /// <summary>
        /// Switches to the error view: it stops the knob blink, resets the knob to CurrentValue and
        /// shows the given code. The red LED decision uses the pump's own ErrorCode, not the
        /// ErrorCode argument.
        /// </summary>
        public void SetDisplayError(int ErrorCode)
        {
            GenericDisplay1.StopBlinkTimer();
            lbKnob1.Value = CurrentValue;

            GenericDisplay1.ErrorEnabled = true;
            GenericDisplay1.CurrentErrorValue = ErrorCode;

            if (ServiceTool.Core.Globals.ShowRedLed(genericPump.ErrorCode)) SetRedLed();
        }
        public void SetDisplayString(string value)
        {
            GenericDisplay1.CurrentStringValue = value;
        }
        /// <summary>
        /// Sets the display decimals, the display control mode and the knob step from the pump's
        /// control mode. IRFast reads CANRegelart, IRLow reads IrLowRegelart, and any other
        /// interface leaves all three as they were.
        /// </summary>
        public void SetRegelart()
        {
            //If user selected IR interface(Fast)
            if (genericPump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRFast)
            {
                switch (genericPump.CANRegelart)
                {
                    // Qhmeas, Qhset and Qhopt change nothing, so the earlier settings stay.
                    case ServiceTool.Util.PumpEnums.CANRegelarten.Qhmeas:
                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.Qhset:
                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.Qhopt:
                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.Steller:
                        // Steller on an MVIE pump with analog input uses one decimal and steps of
                        // 0.1; other Steller pumps use whole numbers and steps of 10. Both cases
                        // show StellerRecircled on the display.
                        if (genericPump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE && genericPump.AnalogEingangAn > 0)
                        {
                            GenericDisplay1.DecimalPlaces = 1;
                            lbKnob1.StepValue = (float)0.1;
                        }
                        else
                        {
                            GenericDisplay1.DecimalPlaces = 0;
                            lbKnob1.StepValue = 10;
                        }
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.Regelarten.StellerRecircled;

                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.PID:
                        GenericDisplay1.DecimalPlaces = 1;
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.CANRegelarten.PID;
                        lbKnob1.StepValue = (float) 0.1;
                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.DruckKonstant:
                        GenericDisplay1.DecimalPlaces = 1;
                        // DruckKonstant sets the display mode to the literal 4 rather than to an
                        // enum value.
                        GenericDisplay1.Regelart = 4;
                        lbKnob1.StepValue = (float)0.1;
                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.DpVariabel:
                        GenericDisplay1.DecimalPlaces = 1;
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.CANRegelarten.DpVariabel;
                        lbKnob1.StepValue = (float)0.1;
                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.DpTemperatur:
                        GenericDisplay1.DecimalPlaces = 1;
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.CANRegelarten.DpTemperatur;
                        lbKnob1.StepValue = (float)0.1;
                        break;
                    case ServiceTool.Util.PumpEnums.CANRegelarten.DpKonstant:
                        GenericDisplay1.DecimalPlaces = 1;
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.CANRegelarten.DpKonstant;
                        lbKnob1.StepValue = (float)0.1;
                        break;
                }
            }
            //if user selected IR interface(Low)
            else if (genericPump.CommunicationInterface == ServiceTool.Util.PumpEnums.CommunicationsInterfaces.IRLow)
            {
                switch (genericPump.IrLowRegelart)
                {
                    case ServiceTool.Util.PumpEnums.Regelarten.Steller:
                        GenericDisplay1.DecimalPlaces = 0;
                        // IR-low modes are mapped onto the display: Steller to StellerRecircled,
                        // and the Dp modes to the CANRegelarten values of the same names, so the
                        // display gets CAN numbering for those.
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.Regelarten.StellerRecircled;
                        lbKnob1.StepValue = 10;
                        break;
                    case ServiceTool.Util.PumpEnums.Regelarten.DpVariabel:
                        GenericDisplay1.DecimalPlaces = 1;
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.CANRegelarten.DpVariabel;
                        lbKnob1.StepValue = (float)0.1;
                        break;
                    case ServiceTool.Util.PumpEnums.Regelarten.DpTemperatur:
                        GenericDisplay1.DecimalPlaces = 1;
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.CANRegelarten.DpTemperatur;
                        lbKnob1.StepValue = (float)0.1;
                        break;
                    case ServiceTool.Util.PumpEnums.Regelarten.DpKonstant:
                        GenericDisplay1.DecimalPlaces = 1;
                        GenericDisplay1.Regelart = (int)ServiceTool.Util.PumpEnums.CANRegelarten.DpKonstant;
                        lbKnob1.StepValue = (float)0.1;
                        break;
                }
            }
        }
        /// <summary>
        /// ILE and MVIE pumps always hide the auto-night and operation symbols. For other pumps, -1
        /// hides both, 1 and 0 show auto-night with operation on or off, and any other value, such
        /// as 2, shows auto-night and leaves the operation flag unchanged.
        /// </summary>
        public void SetBetriebsart(int autoNight)
        {
            //shut down ger/mvis
            if (genericPump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.ILE || genericPump.PumpenFamilie == ServiceTool.Util.PumpEnums.PumpenFamilie.MVIE)
            {
                GenericDisplay1.AutonightEnabled = false;
                GenericDisplay1.OperationEnabled = false;
            }
            else
            {
                //-1 = no value -> dont show symbol
                if (autoNight != -1)
                {
                    GenericDisplay1.AutonightEnabled = true;

                    //Operation enabled
                    if (autoNight == 1)
                    {
                        GenericDisplay1.OperationEnabled = true;
                    }
                    //Operation not enabled
                    else if (autoNight == 0)
                    {
                        GenericDisplay1.OperationEnabled = false;
                    }
                }
                else
                {
                    GenericDisplay1.AutonightEnabled = false;
                    GenericDisplay1.OperationEnabled = false;
                }
            }
        }
        public void SetSchluessel(bool enabled)
        {
            if (enabled)
            {
                GenericDisplay1.KeyEnabled = true;
            }
            else
            {
                GenericDisplay1.KeyEnabled = false;
            }
        }
        public void SetPumpeOnOff(bool on)
        {
            if (on)
            {
                GenericDisplay1.PumpEnabled = true;
            }
            else
            {
                GenericDisplay1.PumpEnabled = false;
            }
        }
        public void SetDPBetrieb(ServiceTool.Util.PumpEnums.DoublePumpBetrieb dpoperation)
        {
            // Only Addition and Reserve change the flag; any other value leaves it as it was.
            if (dpoperation == ServiceTool.Util.PumpEnums.DoublePumpBetrieb.Addition)
            {
                GenericDisplay1.AdditionOperationEnabled = true;
            }
            else if (dpoperation == ServiceTool.Util.PumpEnums.DoublePumpBetrieb.Reserve)
            {
                GenericDisplay1.AdditionOperationEnabled = false;
            }
        }
        public void SetKommunikation(bool enabled)
        {
            if (enabled)
            {
                GenericDisplay1.KommunicationEnabled = true;
            }
            else
            {
                GenericDisplay1.KommunicationEnabled = false;
            }
        }
        public void SetAnalog(int enabled)
        {
            // The analog state is passed on as an int unchanged; the designer default is 1.
            GenericDisplay1.AnalogEnabled = enabled;
        }
        /// <summary>
        /// Cuts the label back to its first six characters, the designer text "SW. v.", before
        /// appending, so repeated calls replace the version rather than stacking versions. With 1.2
        /// the label becomes "SW. v. 1.2", and a later call with 1.3 gives "SW. v. 1.3".
        /// </summary>
        public void SetSoftwareVersion(string version)
        {
            string removeVersion = "";

            //Firstly we remove the default number
            if (lblSW.Text.Length > 6)
            {
                removeVersion = lblSW.Text.Remove(6);
                lblSW.Text = removeVersion;
            }

            //Software version
            lblSW.Text = lblSW.Text + " " + version;
        }

        #endregion
    }
}
