/*
 * Draws a pump's front panel as a WinForms user control and turns clicks on it into context menus
 * and change events for the host. The panel has a set value with its unit and a set of 26-pixel
 * status symbols. CalculateDimensions lays out one rectangle per element from the control size.
 * Each Set* method picks a bitmap for a state flag and paints it straight into its rectangle
 * through CreateGraphics, and OnPaint replays all of them. The mouse handlers hit-test the same
 * rectangles and open the menu whose Tag names the element; the shared menu handlers then
 * preselect the current state and raise one of the DisplayChange* events. Once CurrentStringValue
 * is set to a new string, the control stays in a slave-text mode that suppresses the other drawing
 * and all clicks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using ServiceTool.Core;
using ServiceTool.Util;

namespace ServiceTool.Generic
{
    /// <summary>
    /// The control has two renderers. defaultRenderer, built in the constructor, does all drawing
    /// outside OnPaint's Renderer branch. The public Renderer is null by default; setting it
    /// switches OnPaint to drawing only the set value with it.
    /// </summary>
    public class GenericDisplay : UserControl
    {
        /// <summary>
        /// Drives the set-value blink during a knob adjustment. A Windows Forms timer ticks on the
        /// UI thread, so OnblinkTimer may draw directly; it stays off until StartBlinkTimer.
        /// </summary>
        private System.Windows.Forms.Timer blinkTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Ratio of the smaller control side to 200, set in CalculateDimensions: a 150 x 300
        /// control gives 0.75, and a zero-size control gets 1 instead of 0.
        /// </summary>
        protected float drawRatio;
        /// <summary>
        /// Renderer used by every Redraw* method; its ServiceTool back-reference is set to this
        /// control in the constructor.
        /// </summary>
        private PumpRenderer defaultRenderer;

        /// <summary>
        /// One hit-and-draw area per display element, all recomputed together in
        /// CalculateDimensions. The mouse handlers test clicks against the same rectangles the
        /// images are drawn into, so symbols and click areas stay aligned after a resize.
        /// </summary>
        protected RectangleF rectSetvalue;
        protected RectangleF rectUnit;
        protected RectangleF drawRect;
        protected RectangleF rectKey;
        /// <summary>
        /// Each image field is null or a disposed bitmap outside its Set* method, because that
        /// method creates, draws and disposes it in one go.
        /// </summary>
        private System.Drawing.Image imageKey;
        protected RectangleF rectKommunication;
        private System.Drawing.Image imageKommunication;
        protected RectangleF rectOperationalMode;
        private System.Drawing.Image imageOperationalMode;
        protected RectangleF rectPumpOn;
        private System.Drawing.Image imagePumpOn;
        protected RectangleF rectControlMode;
        private System.Drawing.Image imageControlMode;
        protected RectangleF rectOperation;
        private System.Drawing.Image imageOperation;
        protected RectangleF rectAnalog;
        private System.Drawing.Image imageAnalog;
        protected RectangleF rectErrorDetection;
        private System.Drawing.Image imageErrorDetection;
        protected RectangleF rectCANAddress;
        private System.Drawing.Image imageCANAddress;

        /// <summary>
        /// Side length in pixels that CalculateDimensions gives every symbol rectangle; the ffx and
        /// ffy offsets remove everything above this value.
        /// </summary>
        int displaySymbolWidth = 26;
        System.Drawing.Color displayColor = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// Normal set-value color. Blinking alternates setvalueColor between black and this value,
        /// and every redraw with the timer off restores it. setvalueColor, further down, differs
        /// only in letter case, starts with another color and is the field the SetvalueColor
        /// property exposes.
        /// </summary>
        System.Drawing.Color setValueColor = System.Drawing.Color.FromArgb(204, 169, 11);
        /// <summary>
        /// Half-period of the blink in milliseconds: each tick flips the color, so one
        /// dark-and-light cycle takes 1000 ms.
        /// </summary>
        int blinkTimerIntervall = 500;
        /// <summary>
        /// True from StartBlinkTimer until StopBlinkTimer; while it is set, OnMouseDown answers
        /// every click with a message box instead of acting.
        /// </summary>
        private bool knobRotating = false;

        private PumpRenderer renderer;
        private float currentValue;
        private int setValueDecimalPlaces;
        private bool keyEnabled;
        private bool pumpEnabled;
        private bool operationEnabled;
        private int regelart;
        private bool kommunicationEnabled;
        private int analogEnabled;
        private bool additionEnabled;
        private bool autoNightEnabled;
        private bool errorEnabled;
        private bool acEnabled;
        private bool showErrorDetectionSymbol;
        private bool canEnabled;
        private int currentErrorValue;
        private int currentCANValue;
        /// <summary>
        /// Backing field of the genericPump property; this class uses both names for the same pump
        /// object.
        /// </summary>
        private CorePump generic;
        private PumpEnums.Pumptype irLowPumpenTyp;
        private PumpEnums.CANPumptype canPumpenTyp;
        private PumpEnums.InterfaceModule interfaceModule;
        /// <summary>
        /// Set to true by the CurrentStringValue setter and never cleared in this class. While it
        /// is true, RedrawDisplay, RedrawStaticSymbol, ShowContextMenue and both mouse handlers
        /// return at once, leaving RedrawDisplaySlave as the only drawing.
        /// </summary>
        private bool DrawSleveString;

        /// <summary>
        /// Owns the context menus created in InitializeComponent, so disposing it in Dispose also
        /// disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip cmKey;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ContextMenuStrip cmOnOff;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ContextMenuStrip cmAutoNacht;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ContextMenuStrip cmRegelart;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ContextMenuStrip cmAnalog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ContextMenuStrip cmDPop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ContextMenuStrip cmErrorDetection;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem pIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pcToolStripMenuItem;

        /// <summary>
        /// cp must not be null, since AddTLAnalogImages, called below, reads its PumpenFamilie.
        /// </summary>
        public GenericDisplay(CorePump cp)
        {
            // Creates the context menus first, because SetGuiText and AddTLAnalogImages below
            // write into them.
            InitializeComponent();
            genericPump = cp;
            //Double buffering and transparent backgroundcolor
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
            // The transparent BackColor also reaches the menus: UncheckMenuItems copies this
            // control's BackColor into each item.
            this.BackColor = System.Drawing.Color.Transparent;

            defaultRenderer = new PumpRenderer();
            defaultRenderer.ServiceTool = this;

            // The rectangles must exist before any Set* method or paint draws into them; later
            // resizes recompute them through OnSizeChanged.
            CalculateDimensions();

            // The timer is only configured here; StartBlinkTimer is what enables it.
            blinkTimer.Interval = blinkTimerIntervall;
            blinkTimer.Enabled = false;
            blinkTimer.Tick += new EventHandler(OnblinkTimer);
            // Runs after genericPump is assigned, because it branches on the pump's family and
            // communication interface.
            AddTLAnalogImages();
            // Runs after AddTLAnalogImages. For pumps other than the Stratos family, the texts
            // given here to toolStripMenuItem11 and toolStripMenuItem12 land on items already
            // removed from cmAnalog.
            SetGuiText();
        }

        /// <summary>
        /// Replaces the designer's fixed menu texts with localized strings looked up by key. One
        /// key can feed several items, as the chained assignments show, so changing a key changes
        /// every item in its chain.
        /// </summary>
        private void SetGuiText()
        {
            toolStripMenuItem15.Text = Localization.GetAppLocalString("157");
            toolStripMenuItem16.Text = Localization.GetAppLocalString("156");

            toolStripMenuItem13.Text = Localization.GetAppLocalString("171");
            toolStripMenuItem14.Text = Localization.GetAppLocalString("170");

            toolStripMenuItem11.Text = toolStripMenuItem7.Text = Localization.GetAppLocalString("147");
            toolStripMenuItem12.Text = toolStripMenuItem6.Text =
                toolStripMenuItem8.Text = Localization.GetAppLocalString("148");

            toolStripMenuItem1.Text = Localization.GetAppLocalString("146");
            toolStripMenuItem5.Text = Localization.GetAppLocalString("529");

            toolStripMenuItem9.Text = Localization.GetAppLocalString("149");
            toolStripMenuItem10.Text = Localization.GetAppLocalString("150");
        }

        /// <summary>
        /// For every family except Stratos, replaces the two designer analog items with a new list.
        /// Its Tags "0" to "4" are the codes SetImageAnalog and CheckInMenuItems2 use for
        /// AnalogEnabled; Stratos pumps keep the designer items tagged "1" and "0". The new items
        /// keep their fixed texts, because SetGuiText only sets designer items.
        /// </summary>
        private void AddTLAnalogImages()
        {
            if (genericPump.PumpenFamilie != PumpEnums.PumpenFamilie.Stratos)
            {
                // Clearing first drops the designer items, so the menu never shows both sets at
                // once.
                cmAnalog.Items.Clear();

                ToolStripMenuItem tmiOff = new ToolStripMenuItem();
                ToolStripMenuItem tmio_10  = new ToolStripMenuItem();
                ToolStripMenuItem tmi2_10  = new ToolStripMenuItem();
                ToolStripMenuItem tmi_20ma = new ToolStripMenuItem();
                ToolStripMenuItem tmi4_20ma = new ToolStripMenuItem();
                //
                // Images10V_Off
                //
                tmiOff.BackColor = System.Drawing.SystemColors.Control;
                tmiOff.Checked = false;
                tmiOff.CheckOnClick = true;
                tmiOff.CheckState = System.Windows.Forms.CheckState.Checked;
                tmiOff.Image = Properties.Resources.Images_10V_Off;
                tmiOff.Name = "toolStripMenuItem11";
                tmiOff.Size = new System.Drawing.Size(133, 30);
                // The Tag is the analog code that InitializeDisplayElement sends as
                // DisplayEventArgs.Value when this item is clicked.
                tmiOff.Tag = "0";
                tmiOff.Text = "Aus";
                //
                // Images0-10V_32
                //
                tmio_10.BackColor = System.Drawing.SystemColors.Control;
                tmio_10.Checked = false;
                tmio_10.CheckOnClick = true;
                tmio_10.CheckState = System.Windows.Forms.CheckState.Checked;
                tmio_10.Image = Properties.Resources.Images_0_10V_32;
                tmio_10.Name = "toolStripMenuItem11";
                tmio_10.Size = new System.Drawing.Size(133, 30);
                tmio_10.Tag = "1";
                tmio_10.Text = "0-10V";
                //
                // Images2-10V_32
                //
                if (generic.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
                {
                    tmi2_10.BackColor = System.Drawing.SystemColors.Control;
                    tmi2_10.CheckOnClick = true;
                    tmi2_10.Image = Properties.Resources.Images_2_10V_32;
                    tmi2_10.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
                    tmi2_10.Name = "toolStripMenuItem12";
                    tmi2_10.Size = new System.Drawing.Size(133, 30);
                    tmi2_10.Tag = "2";
                    tmi2_10.Text = "2-10V";
                    //
                    // Images0-20mA_32
                    //
                    tmi_20ma.BackColor = System.Drawing.SystemColors.Control;
                    tmi_20ma.Checked = false;
                    tmi_20ma.CheckOnClick = true;
                    tmi_20ma.CheckState = System.Windows.Forms.CheckState.Checked;
                    tmi_20ma.Image = Properties.Resources.Images_0_20mA_32;
                    tmi_20ma.Name = "toolStripMenuItem11";
                    tmi_20ma.Size = new System.Drawing.Size(133, 30);
                    tmi_20ma.Tag = "3";
                    tmi_20ma.Text = "0-20mA";
                    //
                    // Images4-20mA_32
                    //
                    tmi4_20ma.BackColor = System.Drawing.SystemColors.Control;
                    tmi4_20ma.CheckOnClick = false;
                    tmi4_20ma.Image = Properties.Resources.Images_4_20mA_32;
                    tmi4_20ma.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
                    tmi4_20ma.Name = "toolStripMenuItem12";
                    tmi4_20ma.Size = new System.Drawing.Size(133, 30);
                    tmi4_20ma.Tag = "4";
                    tmi4_20ma.Text = "4-20mA";
                    cmAnalog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                        tmiOff,
                                                                        tmio_10,
                                                                        tmi2_10,
                                                                        tmi_20ma,
                                                                        tmi4_20ma});
                }
                else
                {
                    cmAnalog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                        tmiOff,
                                                                        tmio_10});
                }
            }
        }
        
        /// <summary>
        /// Ends a knob adjustment: clears knobRotating so clicks work again, stops the timer and
        /// repaints the value in the normal color, undoing a tick that left it black. Always
        /// returns true.
        /// </summary>
        public bool StopBlinkTimer()
        {
            knobRotating = false;
            blinkTimer.Enabled = false;
            setvalueColor = setValueColor;
            RedrawDisplay(false);
            return true;
        }

        /// <summary>
        /// Starts a knob adjustment. The timer then flips the set-value color on every tick, and
        /// OnMouseDown blocks clicks until StopBlinkTimer. Calling it while already blinking leaves
        /// the running timer as it is. Always returns true.
        /// </summary>
        public bool StartBlinkTimer()
        {
            knobRotating = true;
            if (!blinkTimer.Enabled)
            {
                blinkTimer.Enabled = true;
            }
            return true;
        }

        [Category("ServiceTool"), Description("Current CANvalue (Address) of the Pump") ]
        public int CurrentCANValue
        {
            get { return currentCANValue; }
            set
            {
                if (value != currentCANValue)
                {
                    currentCANValue = value;
                }
            }
        }
        
        [Category("ServiceTool"), Description("Draw CAN-Image of the Pump")]
        public bool CANEnabled
        {
            get { return canEnabled; }
            set
            {
                canEnabled = value;
                SetCANImage(value);
            }
        }

        /// <summary>
        /// Follows the same pattern as every Set* image method here. It builds a fresh Bitmap copy
        /// of a resource image, draws it into its rectangle immediately, then disposes it, so the
        /// drawn pixels stay until something overdraws them. In slave-text mode nothing is drawn.
        /// </summary>
        public void SetCANImage(bool ShowImage)
        {
            if (ShowImage == true)
            {
                imageCANAddress = new Bitmap(ServiceTool.Properties.Resources.Images_BUS_24);
            }
            else
            {
                imageCANAddress = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            }
            RedrawStaticSymbol(rectCANAddress, imageCANAddress);
            imageCANAddress.Dispose();
        }

        [Category("ServiceTool"), Description("Current Error Detection of the Pump")]
        public bool ACEnabled
        {
            get { return acEnabled; }
            set
            {
                acEnabled = value;
                SetErrorDetection(value);
            }
        }

        [Category("ServiceTool"), Description("Show Error Detection Symbol")]
        public bool ShowACSymbol
        {
            get { return showErrorDetectionSymbol;}
            set { showErrorDetectionSymbol = value; }
        }

        /// <summary>
        /// Picks the AC or HV image by the argument when ShowACSymbol is true, otherwise the blank
        /// image. OnPaint skips this method for the MVIE family.
        /// </summary>
        public void SetErrorDetection(bool ACEnabled)
        {
            if (ShowACSymbol == true)
            {
                if (ACEnabled == true)
                {
                    imageErrorDetection = new Bitmap(ServiceTool.Properties.Resources.Images_AC_24);
                }
                else
                {
                    imageErrorDetection = new Bitmap(ServiceTool.Properties.Resources.Images_HV_24);
                }
            }
            else // wenn ShowACSymbol=false, dann muss aber unbedingt ein Bitmap geladen werden,
            {    // ansonsten wird es nicht immer wieder neu gezeichnet
                imageErrorDetection = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            }
            RedrawStaticSymbol(rectErrorDetection, imageErrorDetection);
            imageErrorDetection.Dispose();
        }

        [Category("ServiceTool"), Description("Current Errorvalue of the Pump") ]
        public int CurrentErrorValue
        {
            get { return currentErrorValue; }
            set
            {
                if (value != currentErrorValue)
                {
                    currentErrorValue = value;
                    RedrawDisplay(true);
                }
            }
        }

        [Category("ServiceTool")]
        [Description("Show Error Code")]
        public bool ErrorEnabled
        {
            get { return errorEnabled; }
            set
            {
                errorEnabled = value;
            }
        }

        [Category("ServiceTool"), Description("Show DP-Operation Image")]
        public bool AdditionOperationEnabled
        {
            get { return additionEnabled; }
            set
            {
                additionEnabled = value;
                SetOperationalMode(value);
            }
        }

        [Category("ServiceTool"), Description("Show Analog Image")]
        public int AnalogEnabled
        {
            get { return analogEnabled; }
            set 
            { 
                analogEnabled = value;
                SetImageAnalog(value);
            }
        }

        /// <summary>
        /// Draws the communication symbol or the blank image. OnPaint only calls it for the CAN and
        /// PLR interface modules, so other modules keep whatever was drawn in that spot.
        /// </summary>
        public void SetImageKommunication(bool KommunicationEnabled)
        {
            if (KommunicationEnabled == true)
            {
                imageKommunication = new Bitmap(ServiceTool.Properties.Resources.Images_Kommunikation);
            }
            else
            {
                imageKommunication = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            }
            RedrawStaticSymbol(rectKommunication, imageKommunication);
            imageKommunication.Dispose();
        }

        /// <summary>
        /// Does nothing while genericPump is null. For Stratos the symbol follows this control's
        /// InterfaceModule property, not the pump's: only Analog shows the 10V image for 1, the off
        /// image for 0 and the blank image otherwise. Other families map 0 to 4 onto off, 0-10V,
        /// 2-10V, 0-20mA and 4-20mA, and any other value to the blank image; AnalogEnabled 3, for
        /// example, draws 0-20mA.
        /// </summary>
        public void SetImageAnalog(int AnalogEnabled)
        {
            if (genericPump != null)
            {
                if (genericPump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                {
                    if (InterfaceModule == PumpEnums.InterfaceModule.Analog)
                    {
                        if (AnalogEnabled == 1)
                        {
                            imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_10V);
                        }
                        else if (AnalogEnabled == 0)
                        {
                            imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_10V_Off);
                        }
                        else
                        {
                            imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
                        }
                    }
                    else
                    {
                        imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
                    }
                }
                else
                {
                    if (AnalogEnabled == 0)
                    {
                        imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_10V_Off);
                    }
                    else if (AnalogEnabled == 1)
                    {
                        imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_0_10V_24);
                    }
                    else if (AnalogEnabled == 2)
                    {
                        imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_2_10V_24);
                    }
                    else if (AnalogEnabled == 3)
                    {
                        imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_0_20mA_24);
                    }
                    else if (AnalogEnabled == 4)
                    {
                        imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_4_20mA_24);
                    }
                    else
                    {
                        imageAnalog = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
                    }
                }
                RedrawStaticSymbol(rectAnalog, imageAnalog);
                imageAnalog.Dispose();
            }
        }

        /// <summary>
        /// Reads this control's IRAltPumpenTyp and CANPumpenTyp, which callers must set. If either
        /// is Doublepump, it draws Addition or Reserve by the argument; otherwise it draws the
        /// blank image.
        /// </summary>
        public void SetOperationalMode(bool AdditionEnabled)
        {
            if (IRAltPumpenTyp == PumpEnums.Pumptype.Doublepump ||
                CANPumpenTyp == PumpEnums.CANPumptype.Doublepump)
            {
                if (AdditionEnabled == true)
                {
                    imageOperationalMode = new Bitmap(ServiceTool.Properties.Resources.Images_Addition_32);
                }
                else
                {
                    imageOperationalMode = new Bitmap(ServiceTool.Properties.Resources.Images_Reserve_32);
                }
            }
            else
            {
                imageOperationalMode = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            }
            RedrawStaticSymbol(rectOperationalMode, imageOperationalMode);
            imageOperationalMode.Dispose();
        }

        [Category("ServiceTool"), Description("Show Control Mode Image")]
        public int Regelart
        {
            get
            {
                return regelart;
            }
            set
            {
                this.regelart = value;
                CalculateDimensions();
                Invalidate();
            }
        }

        /// <summary>
        /// Erstellt die Grafik für das Pumpensetting.
        /// </summary>
        ///          
        public void SetImageRegelart()
        {
            if (Regelart == 0)
            {
                imageControlMode = new Bitmap(ServiceTool.Properties.Resources.Images_Regelart_steller);
            }
            else if (Regelart == 4)
            {
                imageControlMode = new Bitmap(ServiceTool.Properties.Resources.Images_Regelart_dp_c);
            }
            else if (Regelart == 5)
            {
                imageControlMode = new Bitmap(ServiceTool.Properties.Resources.Images_Regelart_dp_c);
            }
            else if (Regelart == 6)
            {
                imageControlMode = new Bitmap(ServiceTool.Properties.Resources.Images_Regelart_dp_v);
            }
            else if (Regelart == 11)
            {
                imageControlMode = new Bitmap(ServiceTool.Properties.Resources.Images_Regelart_dp_t);
            }
            else if (Regelart == 12)
            {
                imageControlMode = new Bitmap(ServiceTool.Properties.Resources.Images_Regelart_pid);
            }
            else
            {
                imageControlMode = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            }
            RedrawStaticSymbol(rectControlMode, imageControlMode);
            imageControlMode.Dispose();
        }

        [Category("ServiceTool"), Description("Show Operation Image (AutoNight On/Off)")]
        public bool OperationEnabled
        {
            get
            {
                return operationEnabled;
            }
            set
            {
                operationEnabled = value;
                SetImageOperation(value);
            }
        }

        [Category("ServiceTool"), Description("Show Autonight Image")]
        public bool AutonightEnabled
        {
            get { return autoNightEnabled; }
            set { autoNightEnabled = value; }
        }

        [Category("ServiceTool"), Description("Show Pump On/Off Image")]
        public bool PumpEnabled
        {
            get { return pumpEnabled; }
            set
            {
                pumpEnabled = value;
                SetImagePumpOn(value);               
            }
        }

        public void SetImagePumpOn(bool PumpEnabled)
        {
            if (PumpEnabled == true)
            {
                imagePumpOn = new Bitmap(ServiceTool.Properties.Resources.Images_On_24_2);
            }
            else
            {
                imagePumpOn = new Bitmap(ServiceTool.Properties.Resources.Images_Off_24_2);
            }
            RedrawStaticSymbol(rectPumpOn, imagePumpOn);
            imagePumpOn.Dispose();
        }

        /// <summary>
        /// Returns without drawing for the ILE and MVIE families, leaving the operation rectangle
        /// as it was. Regelart 0 or 11 gives the blank image. Otherwise AutonightEnabled false
        /// draws AutoTag, and true picks AutoNacht or AutoTag2 by the argument. Example: Regelart
        /// 5, AutonightEnabled true and argument false draw AutoTag2.
        /// </summary>
        public void SetImageOperation(bool NightOperationEnabled)
        {
            if ( genericPump != null )
            {
                if ( genericPump.PumpenFamilie == PumpEnums.PumpenFamilie.ILE ||
                    genericPump.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
                {
                    return;
                }
            }
            if (Regelart == 0 || Regelart == 11) // in diesen Fällen ist Operation kein Thema
            {
                imageOperation = new Bitmap(ServiceTool.Properties.Resources.Images_Dummy);
            }
            else
            {
                if (AutonightEnabled == true)
                {
                    if (NightOperationEnabled == true)
                    {
                        imageOperation = new Bitmap(ServiceTool.Properties.Resources.Images_AutoNacht_24);
                    }
                    else
                    {
                        imageOperation = new Bitmap(ServiceTool.Properties.Resources.Images_AutoTag2_24);
                    }
                }
                else
                {
                    imageOperation = new Bitmap(ServiceTool.Properties.Resources.Images_AutoTag_24);
                }
            }
            RedrawStaticSymbol(rectOperation, imageOperation);
            imageOperation.Dispose();
        }

        /// <summary>
        /// This control's own copy of the interface module, read by OnPaint and SetImageAnalog. The
        /// mouse handlers read genericPump.InterfaceModule instead, so both must agree for hover,
        /// click and symbol to match.
        /// </summary>
        public PumpEnums.InterfaceModule InterfaceModule
        {
            get
            {
                return interfaceModule;
            }
            set { interfaceModule = value; }
        }

        /// <summary>
        /// Read together with IRAltPumpenTyp by OnPaint and SetOperationalMode to decide whether
        /// the double-pump symbol is drawn.
        /// </summary>
        public PumpEnums.CANPumptype CANPumpenTyp
        {
            get
            {
                return canPumpenTyp;
            }
            set
            {
                canPumpenTyp = value;
            }
        }

        public PumpEnums.Pumptype IRAltPumpenTyp
        {
            get
            {
                return irLowPumpenTyp;
            }
            set
            {
                irLowPumpenTyp = value;
            }
        }

        /// <summary>
        /// Most handlers dereference it without a null check, so it must stay non-null while the
        /// control is in use; only SetImageAnalog and SetImageOperation test it for null.
        /// </summary>
        public CorePump genericPump
        {
            get { return generic; }
            set { generic = value; }
        }

        [Category("ServiceTool"), Description("Show Kommunication Image")]
        public bool KommunicationEnabled
        {
            get
            {
                return kommunicationEnabled;
            }
            set 
            {
                kommunicationEnabled = value;
                SetImageKommunication(value);
            }
        }

        [Category("ServiceTool"), Description("Show Key Image")]
        public bool KeyEnabled
        {
            get { return keyEnabled; }
            set
            {
                keyEnabled = value;
                SetImageKey(value);
            }
        }

        public void SetImageKey(bool KeyEnabled)
        {
            if (KeyEnabled == true)
            {
                imageKey = new Bitmap(ServiceTool.Properties.Resources.Images_Key_24);
            }
            else
            {
                imageKey = new Bitmap(ServiceTool.Properties.Resources.Images_Key_Off_24);
            }
            RedrawStaticSymbol(rectKey, imageKey);
            imageKey.Dispose();
        }

        [Category("ServiceTool"), Description("Decimal Places for setvalue")]
        public int DecimalPlaces
        {
            get { return setValueDecimalPlaces; }
            set { setValueDecimalPlaces = value; }
        }

        [Category("ServiceTool"), Description("Current value of the Pump")]
        public float CurrentValue
        {
            get { return currentValue; }
            set
            {
                if (value != currentValue)
                {
                    currentValue = value;
                    RedrawDisplay( false );
                }
            }
        }

        string currentStringValue = "";

        [Category("ServiceTool"), Description("Current value of the Pump")]
        public string CurrentStringValue
        {
            get { return currentStringValue; }
            set
            {
                if (!value.Equals(currentStringValue) )
                {
                    DrawSleveString = true;
                    currentStringValue = value;
                    RedrawDisplaySlave(value);
                }
            }
        }

        string unit = "";

        [Category("ServiceTool"), Description("Current Unit of the Setvalue of the Pump")]
        public string Unit
        {
            get { return unit; }
            set
            {
                unit = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Current set-value color: OnblinkTimer toggles it, and redraws with the timer off reset
        /// it to setValueColor. A value set through SetvalueColor therefore lasts only until the
        /// next such redraw.
        /// </summary>
        Color setvalueColor = Color.FromArgb(192, 192, 0);

        [Category("ServiceTool"), Description("Setvalue color of the control")]
        public Color SetvalueColor
        {
            get { return setvalueColor; }
            set { setvalueColor = value; }
        }

        Color unitColor = Color.FromArgb(192, 192, 0);

        [Category("ServiceTool"), Description("Unit color of the control")]
        public Color UnitColor
        {
            get { return unitColor; }
            set { unitColor = value; }
        }

        [Browsable(false)]
        public PumpRenderer Renderer
        {
            get { return renderer; }
            set
            {
                renderer = value;
                if (renderer != null)
                    renderer.ServiceTool = this;
                Invalidate();
            }
        }

        /// <summary>
        /// Reagiert auf eine Größenänderung des Steuerelements und berechnet gegebenenfalls die Maße neu.
        /// </summary>
        /// <param name="e">Ereignisargumente.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CalculateDimensions();
            Invalidate();
        }

        /// <summary>
        /// Shows the hand cursor over each rectangle that OnMouseDown acts on, under the same
        /// family and pump-type conditions, and the default cursor elsewhere. Checks run in order
        /// and the first hit returns. In slave-text mode the cursor is left unchanged.
        /// </summary>
        void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (DrawSleveString == true)
            {
                return;
            }
            if (rectSetvalue.Contains(e.Location) ||
                rectKey.Contains(e.Location) ||
                rectPumpOn.Contains(e.Location) ||
                rectControlMode.Contains(e.Location) )
            {
                Cursor.Current = Cursors.Hand;
                return;
            }
            // The MVIE family has no error-detection symbol, matching OnPaint, which skips
            // SetErrorDetection for it.
            if (genericPump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE && 
                    rectErrorDetection.Contains(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                return;
            }
            if (CANEnabled == true &&
                      rectCANAddress.Contains(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                return;
            }
            if (genericPump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
            {
                if (genericPump.InterfaceModule == PumpEnums.InterfaceModule.Analog &&
                    rectAnalog.Contains(e.Location))
                {
                    Cursor.Current = Cursors.Hand;
                    return;
                }
            }
            else if (rectAnalog.Contains(e.Location))
            {
                Cursor.Current = Cursors.Hand;
                return;
            }
            // This check reads the pump's own double-pump types, whereas drawing uses the
            // control's CANPumpenTyp and IRAltPumpenTyp.
            if (genericPump.CANPumptype == PumpEnums.CANPumptype.Doublepump ||
                      genericPump.Pumpentype == PumpEnums.Pumptype.Doublepump)
            {
                if (rectOperationalMode.Contains(e.Location))
                {
                    Cursor.Current = Cursors.Hand;
                    return;
                }
            }
            // The operation symbol counts as clickable only for Stratos and TOPE, and only when
            // the pump's IR-low mode is not Steller and its CAN mode is not 0.
            if (genericPump.IrLowRegelart != PumpEnums.Regelarten.Steller && 
                    (int)genericPump.CANRegelart != 0)
            {
                if (genericPump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos ||
                    genericPump.PumpenFamilie == PumpEnums.PumpenFamilie.TOPE)
                {
                    if (rectOperation.Contains(e.Location))
                    {
                        Cursor.Current = Cursors.Hand;
                        return;
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Hands a click to the first rectangle that contains it, so where areas overlap, earlier
        /// checks win. Clicks are ignored in slave-text mode and when the pump is not connected
        /// over the IR interface. During a knob adjustment, a message box answers the click
        /// instead.
        /// </summary>
        void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (DrawSleveString == true)
            {
                return;
            }
            if (!genericPump.ConnectedOverIRInterface)
                return;
            
            if (knobRotating == true)
            {
                MessageBox.Show(Localization.GetAppLocalString("410") + ". \r\n" + Localization.GetAppLocalString("441"), Localization.GetAppLocalString("0"));
                return;
            }
            if (rectSetvalue.Contains(e.Location))
            {
                // With an error shown, a click displays the help text for the error number
                // instead of opening the value editor.
                if (ErrorEnabled == false)
                {
                    // The event carries the current value so its handler can start the value
                    // editor from it.
                    DisplayEventArgs ea = new DisplayEventArgs();
                    ea.Value = CurrentValue;
                    OnDisplayChangeValue(ea);
                }
                else
                {
                    MessageBox.Show(ServiceTool.Core.ErrorRepairSuggestion.GetInfo(CurrentErrorValue), Localization.GetAppLocalString("0"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            if (rectKey.Contains(e.Location))
            {
                ShowContextMenue(cmKey);
                return;
            }
            if (rectPumpOn.Contains(e.Location))
            {
                ShowContextMenue(cmOnOff);
                return;
            }
            if (rectControlMode.Contains(e.Location))
            {
                ShowContextMenue(cmRegelart);
                return;
            }
            // The operation menu stays closed when either the IR-low mode is Steller or the CAN
            // mode is 0. For ILE and MVIE the click is consumed without opening a menu.
            if (rectOperation.Contains(e.Location))
            {
                if (genericPump.IrLowRegelart == PumpEnums.Regelarten.Steller ||
                    (int)genericPump.CANRegelart == 0)
                {
                    return;
                }
                if (genericPump.PumpenFamilie != PumpEnums.PumpenFamilie.ILE &&
                    genericPump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
                {
                    ShowContextMenue(cmAutoNacht);
                }
                return;
            }
            // Clicks on the communication symbol are consumed here, so no later rectangle is
            // tested for them.
            if (rectKommunication.Contains(e.Location))
            {
                return;
            }
            if (genericPump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
            {
                if (genericPump.InterfaceModule == PumpEnums.InterfaceModule.Analog &&
                    rectAnalog.Contains(e.Location))
                {
                    ShowContextMenue(cmAnalog);
                    return;
                }
            }
            else if(rectAnalog.Contains(e.Location))
            {
                ShowContextMenue(cmAnalog);
                return;
            }
            if (genericPump.CANPumptype == PumpEnums.CANPumptype.Doublepump ||
                     genericPump.Pumpentype == PumpEnums.Pumptype.Doublepump)
            {
                if (rectOperationalMode.Contains(e.Location))
                {
                    ShowContextMenue(cmDPop);
                    return;
                }
            }
            if (genericPump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE && 
                    rectErrorDetection.Contains(e.Location))
            {
                ShowContextMenue(cmErrorDetection);
                return;
            }
            // Raised with fresh DisplayEventArgs whose fields are not filled in here.
            if (CANEnabled == true && rectCANAddress.Contains(e.Location))
            {
                DisplayEventArgs ea = new DisplayEventArgs();
                OnDisplayChangeCANAddress(ea);
            }
        }

        /// <summary>
        /// Blinkt fürs Ventileinstellen
        /// </summary>
        void OnblinkTimer(Object sender, EventArgs e)
        {
            if (setvalueColor != Color.Black)
            {
                setvalueColor = Color.Black;
            }
            else
            {
                setvalueColor = setValueColor;
            }
            RedrawDisplay(false);
        }
        
        /// <summary>
        /// Der Displayinhalt wird auf das Control gezeichnet.
        /// </summary>
        /// <param name="e">Die Zeichenobjekte.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (Renderer == null)
            {
                if (DrawSleveString == true)
                {
                    // In slave-text mode this is the only text drawn, because the RedrawDisplay
                    // call right after returns at once.
                    RedrawDisplaySlave(CurrentStringValue);
                }
                RedrawDisplay(true);
                SetImageKey(KeyEnabled);
                SetImagePumpOn(PumpEnabled);
                SetImageOperation(OperationEnabled);
                SetImageRegelart();
                SetCANImage(CANEnabled);
                SetImageAnalog(AnalogEnabled);
                if (InterfaceModule == PumpEnums.InterfaceModule.CAN ||
                    InterfaceModule == PumpEnums.InterfaceModule.PLR)
                {
                    SetImageKommunication(KommunicationEnabled);
                }
                if (CANPumpenTyp == PumpEnums.CANPumptype.Doublepump ||
                    IRAltPumpenTyp == PumpEnums.Pumptype.Doublepump)
                {
                    SetOperationalMode(AdditionOperationEnabled);
                }
                if (genericPump.PumpenFamilie != PumpEnums.PumpenFamilie.MVIE)
                {
                    SetErrorDetection(ACEnabled);
                }
            }
            else
            {
                // The value is rounded to DecimalPlaces, then always printed with one decimal in
                // the current culture's format. With DecimalPlaces 2, 12.36 stays 12.36 and prints
                // as 12.4; with DecimalPlaces 0 it becomes 12 and prints as 12.0.
                Renderer.DrawSetvalue(e.Graphics, rectSetvalue, Math.Round(CurrentValue,
                    setValueDecimalPlaces).ToString("f1"));
            }
        }

        /// <summary>
        /// Berechnet den Ausschnitt, den der Rechner verwendet wird und sorgt gegebenenfalls für die Einhaltung des Seitenverhältnisses.
        /// </summary>
        protected virtual void CalculateDimensions()
        {
            float x = 0;
            float y = 0;
            float width;
            float height;

            width = Size.Width;
            height = Size.Height;
            drawRatio = Math.Min(width, height) / 200;
            if ( drawRatio == 0 )
            {
                drawRatio = 1f;
            }
            drawRect.X = x;
            drawRect.Y = y;
            // drawRect is made square on its smaller side and then held at least 157 x 151. For
            // 300 x 150 it goes 298 x 148, then 150 x 148, then 157 x 151. It only serves as the
            // template whose sizes the offsets below replace.
            drawRect.Width = width-2;
            drawRect.Height = height-2;
            
            if (width < height)
            {
                drawRect.Height = width;
            }
            else if (width > height)
            {
                drawRect.Width = height;
            }

            if (drawRect.Width < 157)
            {
                drawRect.Width = 157;
            }
            if (drawRect.Height < 151)
            {
                drawRect.Height = 151;
            }
            
            // ffx and ffy turn the template size into the symbol size. With drawRect 198 wide, ffx
            // = -((198 - 26) / 26) * 26 = -172, so a symbol's width becomes 198 - 172 = 26.
            float ffx = -1 * (((drawRect.Width - displaySymbolWidth) / displaySymbolWidth)*displaySymbolWidth);////Symbole breiter
            float ffy = -1 * (((drawRect.Height - displaySymbolWidth) / displaySymbolWidth)*displaySymbolWidth);////Symbole hoeher

            rectSetvalue = drawRect;
            // For a 200 x 200 control the value area starts at x = 200 - 200 / 1.5 ≈ 66.7 and y =
            // 200 - 200 / 1.7 ≈ 82.4; being 110 x 40, it ends near 176.7 and 122.4.
            rectSetvalue.X = width - width / 1.5f;
            rectSetvalue.Y = height - height / 1.7f;

            rectSetvalue.Width = rectSetvalue.Width + -1 * (((drawRect.Width - 110) / 110)*110);
            rectSetvalue.Height = rectSetvalue.Height+ -1 * (((drawRect.Height - 40) / 40)*40);

            rectUnit = drawRect;
            // The unit sits 2 pixels right of the value area and slightly lower: for 200 x 200, x
            // ≈ 178.7 and y = 200 - 190 / 1.7 ≈ 88.2.
            rectUnit.X = width - width / 1.5f + rectSetvalue.Width + 2;
            rectUnit.Y = height - (height - 10) / 1.7f;
            rectUnit.Width = rectUnit.Width + -1 * (((drawRect.Width - 70) / 70)*70);
            rectUnit.Height = rectUnit.Height + -1 * (((drawRect.Height - 30) / 30) * 30); 
            
            rectKey = drawRect;
            rectKey.X = width - width / 1.2f;
            // Bottom-row symbols use y = height - 31, ending 5 pixels above the bottom edge; for
            // 200 x 200 that is y = 169.
            rectKey.Y = height - 31 ;          
            rectKey.Width = rectKey.Width + ffx;
            rectKey.Height = rectKey.Height + ffy;
            
            rectOperation = drawRect;
            rectOperation.X = width - 30;
            // height - (height - 5) is simply 5, so top-row symbols start 5 pixels below the top
            // edge.
            rectOperation.Y = height - (height - 5);
            rectOperation.Width = rectOperation.Width + ffx;
            rectOperation.Height = rectOperation.Height + ffy;

            rectControlMode = drawRect;
            // Control mode sits 10 pixels under the operation symbol: 5 + 26 + 10 = 41.
            rectControlMode.Y = rectOperation.Y + rectOperation.Height + 10;
            // Mode 11 gets a 34-pixel area starting 35 from the right edge instead of 26 pixels
            // starting 30 from it; this dependence is why the Regelart setter recomputes the
            // layout.
            if (Regelart == 11)
            {
                rectControlMode.X = width - 35;
                rectControlMode.Width = rectControlMode.Width + -1 * (((drawRect.Width - 34) / 34) * 34);
            }
            else
            {
                rectControlMode.X = width - 30;
                rectControlMode.Width = rectControlMode.Width + ffx;
            }
            rectControlMode.Height = rectControlMode.Height + ffy;
            
            rectKommunication = drawRect;
            // For 200 x 200 the bottom row reads, from the right: analog at x 170, CAN address at
            // 140, communication at 110 and key at about 33.3.
            rectKommunication.X = width - 90;
            rectKommunication.Y = height -31;
            rectKommunication.Width = rectKommunication.Width + ffx;
            rectKommunication.Height = rectKommunication.Height + ffy;

            rectOperationalMode = drawRect;
            // Top row for 200 x 200: operation at x 170, error detection at 140 and double-pump
            // mode at about 33.3, the last one 34 wide.
            rectOperationalMode.X = width - width / 1.2f;
            rectOperationalMode.Y = height - (height - 5);
            rectOperationalMode.Width = rectOperationalMode.Width + -1 * (((drawRect.Width - 34) / 34) * 34);                       
            rectOperationalMode.Height = rectOperationalMode.Height + ffy;

            rectAnalog = drawRect;
            rectAnalog.X = width - 30;
            rectAnalog.Y = height - 31;
            rectAnalog.Width = rectAnalog.Width + ffx;
            rectAnalog.Height = rectAnalog.Height + ffy;

            rectErrorDetection = drawRect;
            rectErrorDetection.X = width - 60;
            rectErrorDetection.Y = height - (height - 5);
            rectErrorDetection.Width = rectErrorDetection.Width + ffx;
            rectErrorDetection.Height = rectErrorDetection.Height + ffy;

            rectCANAddress = drawRect;
            rectCANAddress.X = width - 60;
            rectCANAddress.Y = height - 31;           
            rectCANAddress.Width = rectCANAddress.Width + ffx;
            rectCANAddress.Height = rectCANAddress.Height + ffy;

            rectPumpOn = drawRect;
            rectPumpOn.X = width - 30;
            // Pump on/off sits above the CAN-address row at the same x as analog: 169 - 26 - 10 =
            // 133 for a 200-pixel-high control.
            rectPumpOn.Y = rectCANAddress.Y - rectCANAddress.Height - 10;           
            rectPumpOn.Width = rectPumpOn.Width + ffx;
            rectPumpOn.Height = rectPumpOn.Height + ffy;
        }

        /// <summary>
        /// Der Display bzw. alle Elemente darauf werden neu auf dem Control gezeichnet.
        /// </summary>
        /// <param name="redrawUnit">Legt fest, ob die Einheit neu gezeichnet werden soll.</param>
        protected virtual void RedrawDisplay(bool redrawUnit)
        {
            if (this == null)
            {
                return;
            }
            if (DrawSleveString == true)
            {
                return;
            }
            // With the timer off, the normal color is restored so that a black phase left by the
            // last tick does not persist.
            if (blinkTimer.Enabled == false)
            {
                setvalueColor = setValueColor;
            }
            Graphics g = CreateGraphics();

            if (ErrorEnabled == false)
            {
                defaultRenderer.DrawSetvalue(g, rectSetvalue,
                    CurrentValue.ToString("f"+setValueDecimalPlaces.ToString()));
            }
            else
            {
                defaultRenderer.DrawSetvalue(g, rectSetvalue, "E" + CurrentErrorValue.ToString("d3"));
            }
            if (redrawUnit)
            {
                if (ErrorEnabled == false)
                {
                    defaultRenderer.DrawUnit(g, rectUnit, Unit);
                }
                else
                {
                    defaultRenderer.DrawUnit(g, rectUnit, "");
                }
            }
            // Graphics from CreateGraphics is owned by the caller; each redraw creates and
            // releases its own.
            g.Dispose();
        }

        /// <summary>
        /// Draws any string in the value area instead of a number, or the error code while
        /// ErrorEnabled is true, and always clears the unit. It does not check slave-text mode,
        /// because it is the one drawing that mode allows.
        /// </summary>
        protected virtual void RedrawDisplaySlave(string value)
        {
            if (blinkTimer.Enabled == false)
            {
                setvalueColor = setValueColor;
            }
            if (this == null)
            {
                return;
            }
            Graphics g = CreateGraphics();
            if (ErrorEnabled == false)
            {
                defaultRenderer.DrawSetvalue(g, rectSetvalue, value);
            }
            else
            {
                defaultRenderer.DrawSetvalue(g, rectSetvalue, "E" + CurrentErrorValue.ToString("d3"));
            }
            defaultRenderer.DrawUnit(g, rectUnit, "");
            g.Dispose();
        }

        /// <summary>
        /// Nur das Statische Symbol wird neu gezeichnet
        /// </summary>
        /// <param name="rc">unterschiedliche Rectangle</param>
        /// <param name="symbol">das zu zeichnende Symbol</param>
        protected virtual void RedrawStaticSymbol(RectangleF rc, Image symbol)
        {
            if (DrawSleveString == true)
            {
                return;
            }
            Graphics g = CreateGraphics();
            defaultRenderer.DrawStaticSymbol(g, rc, symbol);
            g.Dispose();
        }

        /// <summary>
        /// Opens the given menu 10 pixels inside its element's rectangle, chosen by the menu's Tag
        /// as set in InitializeComponent. For the control-mode menu it first removes items the pump
        /// cannot use. These removals change the menu itself, so the items stay gone for every
        /// later opening.
        /// </summary>
        private void ShowContextMenue(ContextMenuStrip cms)
        {
            if (DrawSleveString == true)
            {
                return;
            }
            switch (Convert.ToInt32(cms.Tag))
            {
            case 1:  //Regelart
                // Stratos keeps Steller, Δp-c, Δp-v and Δp-T. Other families always lose Δp-T,
                // lose PID over IR-low, and lose p-c for ILE, or Δp-c and Δp-v for MVIE.
                if (generic.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
                {
                    cms.Items.Remove(pIDToolStripMenuItem);
                    cms.Items.Remove(pcToolStripMenuItem);
                    cms.Show(this, (int)rectControlMode.X + 10, (int)rectControlMode.Y + 10);
                }
                else
                {
                    if (generic.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
                    {
                        cms.Items.Remove(pIDToolStripMenuItem);
                    }
                    cms.Items.Remove(toolStripMenuItem4);
                    if (generic.PumpenFamilie == PumpEnums.PumpenFamilie.ILE)
                    {
                        cms.Items.Remove(pcToolStripMenuItem);
                    }
                    else if (generic.PumpenFamilie == PumpEnums.PumpenFamilie.MVIE)
                    {
                        cms.Items.Remove(toolStripMenuItem2);
                        cms.Items.Remove(toolStripMenuItem3);
                    }
                    cms.Show(this, (int)rectControlMode.X + 10, (int)rectControlMode.Y + 10);
                }
                break;
            case 2:  //Key
                cms.Show(this, (int)rectKey.X + 10, (int)rectKey.Y + 10);
                break;
            case 3:  //PumpOnOff
                cms.Show(this, (int)rectPumpOn.X + 10, (int)rectPumpOn.Y + 10);
                break;
            case 4:  //AutoNight
                cms.Show(this, (int)rectOperation.X + 10, (int)rectOperation.Y + 10);
                break;
            case 5:  //Analog
                cms.Show(this, (int)rectAnalog.X + 10, (int)rectAnalog.Y + 10);
                break;
            case 6:  //DoublepumpOperation
                cms.Show(this, (int)rectOperationalMode.X + 10, (int)rectOperationalMode.Y + 10);
                break;
            case 7:  //Errordetection
                cms.Show(this, (int)rectErrorDetection.X + 10, (int)rectErrorDetection.Y + 10);
                break;
            case 8:  //CANAddressKommunication
                cms.Show(this, (int)rectCANAddress.X + 10, (int)rectCANAddress.Y + 10);
                break;
            }
        }

        /// <summary>
        /// Nach dem Klicken auf ein MenuItem des Kontextmenüs wird diese Funktion aufgerufen
        /// </summary>
        void OnContextMenuStripItemClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // Shared ItemClicked handler for all seven menus. It raises the element's event
            // through InitializeDisplayElement and, for the control-mode menu, converts the
            // clicked Tag in SetRegelart.
            ContextMenuStrip cms = (ContextMenuStrip)sender;

            InitializeDisplayElement(e, cms);

            if (Convert.ToInt32(cms.Tag) == 1) // case Regelart
            {
                SetRegelart(Convert.ToInt32(e.ClickedItem.Tag));
            }
        }

        /// <summary>
        /// Shared Opening handler: before a menu appears, it clears all marks and checks the item
        /// matching the control's current state, so the menu shows that state rather than the last
        /// click.
        /// </summary>
        void OnContextMenuPopup(object sender, CancelEventArgs e)
        {
            ContextMenuStrip cms = (ContextMenuStrip)sender;

            switch (Convert.ToInt32(cms.Tag))
            {
                case 1:  //Regelart
                    UncheckMenuItems(cms.Items);
                    CheckInSetValueItem(cms.Items);
                    break;

                case 2:  //Key
                    UncheckMenuItems(cms.Items);
                    CheckInMenuItems(cms.Items, keyEnabled);
                    break;

                case 3:  //PumpOnOff
                    UncheckMenuItems(cms.Items);
                    CheckInMenuItems(cms.Items, pumpEnabled);
                    break;

                case 4:  //AutoNight
                    UncheckMenuItems(cms.Items);
                    CheckInMenuItems(cms.Items, autoNightEnabled);
                    break;

                case 5:  //Analog
                    UncheckMenuItems(cms.Items);
                    CheckInMenuItems2(cms.Items, analogEnabled);
                    break;

                case 6:  //DoublepumpOperation
                    UncheckMenuItems(cms.Items);
                    CheckInMenuItems(cms.Items, AdditionOperationEnabled);
                    break;

                case 7:  //Errordetection
                    UncheckMenuItems(cms.Items);
                    CheckInMenuItems(cms.Items, ACEnabled);
                    break;
            }
        }

        /// <summary>
        /// Initalisierung des angeklickten ContextmenuItems
        /// sendet die Events: DisplayChangeKey, DisplayChangePumpState, DisplayChangeAutoNight
        ///                    DisplayChangeAnalog, DisplayChangeOperationalMode, DisplayChangeErrorDetectionMode
        /// </summary>
        /// <param name="e">ToolStripItemClickedEventArgs</param>
        /// <param name="cms">ContextMenuStrip</param>
        private void InitializeDisplayElement(ToolStripItemClickedEventArgs e, ContextMenuStrip cms)
        {
            // Every item Tag holds a number, and the flag sent is true for any nonzero Tag, so "1"
            // means on and "0" off. The analog menu also sends the number itself: Tag "3" gives
            // Value 3 and ItemEnabled true. The clicked item is then highlighted silver with its
            // image at original size.
            DisplayEventArgs dea = new DisplayEventArgs();

            UncheckMenuItems(cms.Items);
            switch (Convert.ToInt32(cms.Tag))
            {
                case 2: // case key             
                    dea.ItemEnabled = Convert.ToBoolean(Convert.ToInt32(e.ClickedItem.Tag));
                    OnDisplayChangeKey(dea);
                    break;

                case 3:  // case pumponoff               
                    dea.ItemEnabled = Convert.ToBoolean(Convert.ToInt32(e.ClickedItem.Tag));
                    OnDisplayChangePumpState(dea);                   
                    break;

                case 4:  // case autonacht              
                    dea.ItemEnabled = Convert.ToBoolean(Convert.ToInt32(e.ClickedItem.Tag));
                    OnDisplayChangeAutoNight(dea);                  
                    break;
                
                case 5:  // case analog              
                    dea.ItemEnabled = Convert.ToBoolean(Convert.ToInt32(e.ClickedItem.Tag));
                    dea.Value = Convert.ToInt32(e.ClickedItem.Tag);
                    OnDisplayChangeAnalog(dea);
                    break;
                
                case 6:  // case doublepumponeration          
                    dea.ItemEnabled = Convert.ToBoolean(Convert.ToInt32(e.ClickedItem.Tag));
                    OnDisplayChangeOperationalMode(dea);
                    break;
                
                case 7:  // case errordetection             
                    dea.ItemEnabled = Convert.ToBoolean(Convert.ToInt32(e.ClickedItem.Tag));
                    OnDisplayChangeErrorDetectionMode(dea);
                    break;
                
                // The control-mode menu raises its event in OnContextMenuStripItemClick through
                // SetRegelart, not here.
                case 1:  // case regelart non PLR/CAN
                    break;
                
                default: // keine Anzeige
                    break;
            }
            e.ClickedItem.ImageScaling = ToolStripItemImageScaling.None;
            e.ClickedItem.BackColor = System.Drawing.Color.Silver;
        }

        #region Hilfsfunktionen fürs Kontextmenü

        /// <summary>
        /// alle MenueItems im Kontextmenü werden deaktiviert.
        /// </summary>
        /// <param name="tsic">Contextmenu</param>
        void UncheckMenuItems(ToolStripItemCollection tsic)
        {
            foreach (ToolStripMenuItem tmi in tsic)
            {
                tmi.Checked = false;
                tmi.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                tmi.BackColor = this.BackColor;
            }
        }

        /// <summary>
        /// Von 2 MenueItems im Kontextmenü wird in Abhängigkeit eines Parameters
        /// MenueItem Ein oder Aus aktiviert
        /// </summary>
        /// <param name="tsic">Contextmenu</param>
        /// <param name="check">true bzw.false</param>
        void CheckInMenuItems(ToolStripItemCollection tsic, bool check)
        {
            foreach (ToolStripMenuItem tmi in tsic)
            {
                if (check == true)
                {
                    if (Convert.ToInt32(tmi.Tag) == 1)
                    {
                        tmi.Checked = true;
                        tmi.ImageScaling = ToolStripItemImageScaling.None;
                        tmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                }
                else
                {
                    if (Convert.ToInt32(tmi.Tag) == 0)
                    {
                        tmi.Checked = true;
                        tmi.ImageScaling = ToolStripItemImageScaling.None;
                        tmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Von 6 MenueItems im Kontextmenü wird ein Item aktiviert, je nach Parameter
        /// </summary>
        /// <param name="tsic">Contextmenu</param>
        /// <param name="value">Wert zur Identifikation der Menuelements</param>
        void CheckInMenuItems2(ToolStripItemCollection tsic, int value)
        {
            int counter = 0;
            foreach (ToolStripMenuItem tmi in tsic)
            {
                if (Convert.ToInt32(tmi.Tag) == value)
                {
                    tmi.Checked = true;
                    tmi.ImageScaling = ToolStripItemImageScaling.None;
                    tmi.BackColor = System.Drawing.Color.Silver;
                    counter++;
                }
                else
                {
                    tmi.Checked = false;
                }
                
            }
        }

        /// <summary>
        /// Marks the current control mode. Over IR-fast, the pump's CAN mode number is compared
        /// with the Tags directly. Over IR-low, the IR-low mode is mapped to a Tag: DpKonstant to
        /// 5, DpTemperatur to 11, DpVariabel to 6 and Steller to 0. Over any other interface
        /// nothing is marked. The IR-low mapping pairs with the one in SetRegelart, so both must
        /// change together.
        /// </summary>
        void CheckInSetValueItem(ToolStripItemCollection tsic)
        {
            if (genericPump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRFast)
            {
                
                foreach (ToolStripMenuItem tmi in tsic)
                {
                    if (Convert.ToInt32(tmi.Tag) == (int)genericPump.CANRegelart)
                    {
                        tmi.Checked = true;
                        tmi.ImageScaling = ToolStripItemImageScaling.None;
                        tmi.BackColor = System.Drawing.Color.Silver;
                    }
                }
            }
            else if (genericPump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
            {
                foreach (ToolStripMenuItem tmi in tsic)
                {
                    if (genericPump.IrLowRegelart == PumpEnums.Regelarten.DpKonstant && 
                        Convert.ToInt32(tmi.Tag) == (int)(0x05))
                    {
                        tmi.Checked = true;
                        tmi.ImageScaling = ToolStripItemImageScaling.None;
                        tmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                    else if (genericPump.IrLowRegelart == PumpEnums.Regelarten.DpTemperatur && 
                            Convert.ToInt32(tmi.Tag) == (int)(0x0b))
                    {
                        tmi.Checked = true;
                        tmi.ImageScaling = ToolStripItemImageScaling.None;
                        tmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                    else if (genericPump.IrLowRegelart == PumpEnums.Regelarten.DpVariabel && 
                            Convert.ToInt32(tmi.Tag) == (int)(0x06))    
                    {
                        tmi.Checked = true;
                        tmi.ImageScaling = ToolStripItemImageScaling.None;
                        tmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                    else if (genericPump.IrLowRegelart == PumpEnums.Regelarten.Steller && 
                            Convert.ToInt32(tmi.Tag) == (int)(0x00))
                    {
                        tmi.Checked = true;
                        tmi.ImageScaling = ToolStripItemImageScaling.None;
                        tmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Je nach PumpenArt wird die Funktion SetRegelart aufgerufen
        /// </summary>
        /// <param name="ControlMode">Wert zur Identifikation des Menuelements</param>
        void SetRegelart(int ControlMode)
        {
            DisplayEventArgs dea = new DisplayEventArgs();

            if (genericPump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRFast)
            {
                dea.ControlMode = ControlMode;
            }
            else if(genericPump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
            {
                switch (ControlMode)
                {
                    case 0x00:
                        dea.ControlMode = 5;
                        break;
                    case 0x05:
                        dea.ControlMode = 1;
                        break;
                    case 0x06:
                        dea.ControlMode = 2;
                        break;
                    case 0x0b:
                        dea.ControlMode = 3;
                        break;
                }
            }
            OnDisplayChangeControlMode(dea);
        }
        #endregion Hilfsfunktionen fürs Kontextmenü

        #region Eventfunktionen

        /// <summary>
        /// Each On* method below raises its event only when a handler is attached; they are
        /// protected virtual, so a derived control can override them.
        /// </summary>
        public event DisplayChangeValue DisplayChangeValue;
        /// <summary>
        /// Löst das Event zum Editieren des CurrentValue aus
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeValue(DisplayEventArgs e)
        {
            if (DisplayChangeValue != null)
            {
                DisplayChangeValue(this, e);
            }
        }

        public event DisplayChangeControlMode DisplayChangeControlMode;
        /// <summary>
        /// Löst das Event zum Umschalten der Regelarten aus
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeControlMode(DisplayEventArgs e)
        {
            if (DisplayChangeControlMode != null)
            {
                DisplayChangeControlMode(this, e);
            }
        }

        public event DisplayChangePumpState DisplayChangePumpState;
        /// <summary>
        /// Löst das Event zum Ein/Ausschalten der Pumpe aus
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangePumpState(DisplayEventArgs e)
        {
            if (DisplayChangePumpState != null)
            {
                DisplayChangePumpState(this, e);
            }
        }

        public event DisplayChangeKey DisplayChangeKey;
        /// <summary>
        /// Löst das Event zum Umschalten Auslösen des Keythread aus
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeKey(DisplayEventArgs e)
        {
            if (DisplayChangeKey != null)
            {
                DisplayChangeKey(this, e);
            }
        }
        
        public event DisplayChangeAutoNight DisplayChangeAutoNight;
        /// <summary>
        /// Löst das Event aus zum Aktivieren der AutoNightfunktion Auto/Aus bzw. Tag/Nacht
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeAutoNight(DisplayEventArgs e)
        {
            if (DisplayChangeAutoNight != null)
            {
                DisplayChangeAutoNight(this, e);
            }
        }

        public event DisplayChangeAnalog DisplayChangeAnalog;
        /// <summary>
        /// Löst das Event zum Ein/Ausschalten der Analogfunktion aus
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeAnalog(DisplayEventArgs e)
        {
            if (DisplayChangeAnalog != null)
            {
                DisplayChangeAnalog(this, e);
            }
        }

        public event DisplayChangeOperationalMode DisplayChangeOperationalMode;
        /// <summary>
        /// Löst das Event zum Umschalten der DPPumpe in den Mode
        /// Addition(Beide Pumpen laufen gleichzeitig)
        /// bzw. Reserve (Nur eine Pumpe läuft) aus
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeOperationalMode(DisplayEventArgs e)
        {
            if (DisplayChangeOperationalMode != null)
            {
                DisplayChangeOperationalMode(this, e);
            }
        }

        public event DisplayChangeErrorDetectionMode DisplayChangeErrorDetectionMode;
        /// <summary>
        /// Löst das Event zum auslösen von Errordetectionen bei Heiz/Klima-Anwendungen aus
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeErrorDetectionMode(DisplayEventArgs e)
        {
            if (DisplayChangeErrorDetectionMode != null)
            {
                DisplayChangeErrorDetectionMode(this, e);
            }
        }

        public event DisplayChangeCANAddress DisplayChangeCANAddress;
        /// <summary>
        /// Löst das Event zum ändern der CAN-Adresse aus.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisplayChangeCANAddress(DisplayEventArgs e)
        {
            if (DisplayChangeCANAddress != null)
            {
                DisplayChangeCANAddress(this, e);
            }
        }

        #endregion Eventfunktionen

        /// <summary>
        /// Stops and disposes the blink timer, which is not part of components, then disposes the
        /// components container and with it the context menus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                blinkTimer.Stop();
                blinkTimer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the seven context menus. Each menu's Tag, from "1" for control mode to
        /// "7" for error detection, is the number every switch in this class dispatches on. All
        /// menus share the ItemClicked and Opening handlers, and two-state items are tagged "1" and
        /// "0". The control-mode items carry the numbers 0, 5, 6, 11, 12 and 4 that
        /// SetImageRegelart draws. It also hooks up the MouseMove and MouseDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericDisplay));
            this.cmKey = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmOnOff = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmAutoNacht = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRegelart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.pIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmAnalog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDPop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmErrorDetection = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmKey.SuspendLayout();
            this.cmOnOff.SuspendLayout();
            this.cmAutoNacht.SuspendLayout();
            this.cmRegelart.SuspendLayout();
            this.cmAnalog.SuspendLayout();
            this.cmDPop.SuspendLayout();
            this.cmErrorDetection.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmKey
            // 
            this.cmKey.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmKey.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem9,
            this.toolStripMenuItem10});
            this.cmKey.Name = "cmMain";
            this.cmKey.ShowCheckMargin = true;
            this.cmKey.Size = new System.Drawing.Size(154, 64);
            this.cmKey.Tag = "2";
            this.cmKey.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuStripItemClick);
            this.cmKey.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem9.Checked = true;
            this.toolStripMenuItem9.CheckOnClick = true;
            this.toolStripMenuItem9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem9.Image = ServiceTool.Properties.Resources.Images_Key_32;
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(153, 30);
            this.toolStripMenuItem9.Tag = "1";
            this.toolStripMenuItem9.Text = "aktiv";
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem10.CheckOnClick = true;
            this.toolStripMenuItem10.Image = ServiceTool.Properties.Resources.Images_Key_Off_32;
            this.toolStripMenuItem10.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(153, 30);
            this.toolStripMenuItem10.Tag = "0";
            this.toolStripMenuItem10.Text = "nicht aktiv";
            // 
            // cmOnOff
            // 
            this.cmOnOff.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmOnOff.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripMenuItem8});
            this.cmOnOff.Name = "cmMain";
            this.cmOnOff.ShowCheckMargin = true;
            this.cmOnOff.Size = new System.Drawing.Size(123, 64);
            this.cmOnOff.Tag = "3";
            this.cmOnOff.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuStripItemClick);
            this.cmOnOff.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem7.Checked = true;
            this.toolStripMenuItem7.CheckOnClick = true;
            this.toolStripMenuItem7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem7.Image = ServiceTool.Properties.Resources.Images_On_32_2;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(122, 30);
            this.toolStripMenuItem7.Tag = "1";
            this.toolStripMenuItem7.Text = "Ein";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem8.CheckOnClick = true;
            this.toolStripMenuItem8.Image = ServiceTool.Properties.Resources.Images_Off_32_2;
            this.toolStripMenuItem8.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(122, 30);
            this.toolStripMenuItem8.Tag = "0";
            this.toolStripMenuItem8.Text = "Aus";
            // 
            // cmAutoNacht
            // 
            this.cmAutoNacht.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmAutoNacht.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.cmAutoNacht.Name = "cmMain";
            this.cmAutoNacht.ShowCheckMargin = true;
            this.cmAutoNacht.Size = new System.Drawing.Size(128, 64);
            this.cmAutoNacht.Tag = "4";
            this.cmAutoNacht.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuStripItemClick);
            this.cmAutoNacht.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem5.Checked = true;
            this.toolStripMenuItem5.CheckOnClick = true;
            this.toolStripMenuItem5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem5.Image = ServiceTool.Properties.Resources.Images_AutoNacht_32;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(127, 30);
            this.toolStripMenuItem5.Tag = "1";
            this.toolStripMenuItem5.Text = "Auto";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem6.CheckOnClick = true;
            this.toolStripMenuItem6.Image = ServiceTool.Properties.Resources.Images_AutoTag_32;
            this.toolStripMenuItem6.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(127, 30);
            this.toolStripMenuItem6.Tag = "0";
            this.toolStripMenuItem6.Text = "Aus";
            // 
            // cmRegelart
            // 
            this.cmRegelart.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmRegelart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.pIDToolStripMenuItem,
            this.pcToolStripMenuItem});
            this.cmRegelart.Name = "cmMain";
            this.cmRegelart.ShowCheckMargin = true;
            this.cmRegelart.Size = new System.Drawing.Size(183, 206);
            this.cmRegelart.Tag = "1";
            this.cmRegelart.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuStripItemClick);
            this.cmRegelart.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem1.Checked = true;
            this.toolStripMenuItem1.CheckOnClick = true;
            this.toolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem1.Image = ServiceTool.Properties.Resources.Images_Regelart_steller;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(182, 30);
            this.toolStripMenuItem1.Tag = "0";
            this.toolStripMenuItem1.Text = "Steller";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem2.CheckOnClick = true;
            this.toolStripMenuItem2.Image = ServiceTool.Properties.Resources.Images_Regelart_dp_c;
            this.toolStripMenuItem2.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(182, 30);
            this.toolStripMenuItem2.Tag = "5";
            this.toolStripMenuItem2.Text = "Δp-c";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.CheckOnClick = true;
            this.toolStripMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem3.Image")));
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(182, 30);
            this.toolStripMenuItem3.Tag = "6";
            this.toolStripMenuItem3.Text = "Δp-v";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.CheckOnClick = true;
            this.toolStripMenuItem4.Image = ServiceTool.Properties.Resources.Images_Regelart_dp_t;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(182, 30);
            this.toolStripMenuItem4.Tag = "11";
            this.toolStripMenuItem4.Text = "Δp-T";
            // 
            // pIDToolStripMenuItem
            // 
            this.pIDToolStripMenuItem.Image = ServiceTool.Properties.Resources.Images_Regelart_pid;
            this.pIDToolStripMenuItem.Name = "pIDToolStripMenuItem";
            this.pIDToolStripMenuItem.Size = new System.Drawing.Size(182, 30);
            this.pIDToolStripMenuItem.Tag = "12";
            this.pIDToolStripMenuItem.Text = "PID";
            // 
            // pcToolStripMenuItem
            // 
            this.pcToolStripMenuItem.Image = ServiceTool.Properties.Resources.Images_Regelart_dp_c;
            this.pcToolStripMenuItem.Name = "pcToolStripMenuItem";
            this.pcToolStripMenuItem.Size = new System.Drawing.Size(182, 30);
            this.pcToolStripMenuItem.Tag = "4";
            this.pcToolStripMenuItem.Text = "p-c";
            // 
            // cmAnalog
            // 
            this.cmAnalog.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmAnalog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem11,
            this.toolStripMenuItem12});
            this.cmAnalog.Name = "cmMain";
            this.cmAnalog.ShowCheckMargin = true;
            this.cmAnalog.Size = new System.Drawing.Size(123, 64);
            this.cmAnalog.Tag = "5";
            this.cmAnalog.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuStripItemClick);
            this.cmAnalog.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem11.Checked = true;
            this.toolStripMenuItem11.CheckOnClick = true;
            this.toolStripMenuItem11.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem11.Image = ServiceTool.Properties.Resources.Images_10V_32;
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(122, 30);
            this.toolStripMenuItem11.Tag = "1";
            this.toolStripMenuItem11.Text = "An";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem12.CheckOnClick = true;
            this.toolStripMenuItem12.Image = ServiceTool.Properties.Resources.Images_10V_Off_32;
            this.toolStripMenuItem12.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(122, 30);
            this.toolStripMenuItem12.Tag = "0";
            this.toolStripMenuItem12.Text = "Aus";
            // 
            // cmDPop
            // 
            this.cmDPop.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmDPop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem13,
            this.toolStripMenuItem14});
            this.cmDPop.Name = "cmMain";
            this.cmDPop.ShowCheckMargin = true;
            this.cmDPop.Size = new System.Drawing.Size(178, 64);
            this.cmDPop.Tag = "6";
            this.cmDPop.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuStripItemClick);
            this.cmDPop.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem13.Checked = true;
            this.toolStripMenuItem13.CheckOnClick = true;
            this.toolStripMenuItem13.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem13.Image = ServiceTool.Properties.Resources.Images_Addition_32;
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(177, 30);
            this.toolStripMenuItem13.Tag = "1";
            this.toolStripMenuItem13.Text = "Addition";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem14.CheckOnClick = true;
            this.toolStripMenuItem14.Image = ServiceTool.Properties.Resources.Images_Reserve_32;
            this.toolStripMenuItem14.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(177, 30);
            this.toolStripMenuItem14.Tag = "0";
            this.toolStripMenuItem14.Text = "Haupt/Reserve";
            // 
            // cmErrorDetection
            // 
            this.cmErrorDetection.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmErrorDetection.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem15,
            this.toolStripMenuItem16});
            this.cmErrorDetection.Name = "cmMain";
            this.cmErrorDetection.ShowCheckMargin = true;
            this.cmErrorDetection.Size = new System.Drawing.Size(143, 64);
            this.cmErrorDetection.Tag = "7";
            this.cmErrorDetection.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuStripItemClick);
            this.cmErrorDetection.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuPopup);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem15.Checked = true;
            this.toolStripMenuItem15.CheckOnClick = true;
            this.toolStripMenuItem15.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem15.Image = ServiceTool.Properties.Resources.Images_AC_32;
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(142, 30);
            this.toolStripMenuItem15.Tag = "1";
            this.toolStripMenuItem15.Text = "Klima";
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem16.CheckOnClick = true;
            this.toolStripMenuItem16.Image = ServiceTool.Properties.Resources.Images_HV_32;
            this.toolStripMenuItem16.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(142, 30);
            this.toolStripMenuItem16.Tag = "0";
            this.toolStripMenuItem16.Text = "Heizung";
            // 
            // GenericDisplay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "GenericDisplay";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.cmKey.ResumeLayout(false);
            this.cmOnOff.ResumeLayout(false);
            this.cmAutoNacht.ResumeLayout(false);
            this.cmRegelart.ResumeLayout(false);
            this.cmAnalog.ResumeLayout(false);
            this.cmDPop.ResumeLayout(false);
            this.cmErrorDetection.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
