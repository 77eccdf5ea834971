/*
 * Shows a dockable pump view with two parts: an upper panel holding either a connect control or an
 * interactive pump graphic, and a lower list of the parameters for the selected tree node. Reads
 * go through GetData, which fills the shared CorePump and adds the list rows. Writes are built
 * here as byte frames for the active communication interface (IRFast or IRLow) and sent through
 * GetData.SetPumpValue. The affected values are then read back, and InitialiseGenericPump repaints
 * the graphic from CorePump. Clicking a list row either opens a context menu built from the data
 * set tables, dispatched by parameter number, or starts a pump test. Two timers drive periodic
 * refreshes, and most pump traffic raises OnDataTransfered so the host can restart its standby
 * delay; the host must assign corePump before any node, pump or timer method runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.GUI;
using ServiceTool.Util;
using static ServiceTool.Util.PumpEnums;
using ServiceTool.Data;
using static ServiceTool.Util.Utils;
using ServiceTool.Generic;
using ServiceTool.SerialInterface;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;
using System.Threading;
using ServiceTool.Helpers;
using ServiceTool.Data.Helper;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// Dockable window whose setup order is owned by the host: the host assigns corePump, then
    /// shows the connect control or a pump graphic, and only then selects tree nodes. Every pump
    /// command below reads corePump, and several of them also dereference gpGenericPump.
    /// </summary>
    public class PumpExplorer : DockContent
    {
        #region Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Splitter splitter1;
        private ServiceTool.GUI.ListViewEx lvNodeData;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private ServiceTool.GUI.PanelEx pnlProduct;

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose. base.Dispose then releases
        /// the child controls held in Controls, including the pump graphics and the connect control
        /// added at run time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panel, splitter and list with fixed designer sizes. Controls are added as
        /// list, splitter, panel, and WinForms docks from the last added, so the panel takes the
        /// top, the splitter sits under it and the list fills the rest. The constructor replaces
        /// the three column headers set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvNodeData = new ServiceTool.GUI.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.pnlProduct = new ServiceTool.GUI.PanelEx();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightGray;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 375);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1000, 5);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // lvNodeData
            // 
            this.lvNodeData.BackColor = System.Drawing.SystemColors.Window;
            this.lvNodeData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvNodeData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvNodeData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvNodeData.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvNodeData.FullRowSelect = true;
            this.lvNodeData.GridLines = true;
            this.lvNodeData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvNodeData.Location = new System.Drawing.Point(0, 380);
            this.lvNodeData.MultiSelect = false;
            this.lvNodeData.Name = "lvNodeData";
            this.lvNodeData.ShowGroups = false;
            this.lvNodeData.ShowItemToolTips = true;
            this.lvNodeData.Size = new System.Drawing.Size(1000, 233);
            this.lvNodeData.TabIndex = 2;
            this.lvNodeData.UseCompatibleStateImageBehavior = false;
            this.lvNodeData.View = System.Windows.Forms.View.Details;
            this.lvNodeData.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.LvNodeDataDrawColumnHeader);
            this.lvNodeData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvNodeData_MouseClick);
            this.lvNodeData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvNodeData_MouseMove);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Property";
            this.columnHeader1.Width = 285;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 274;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 299;
            // 
            // pnlProduct
            // 
            this.pnlProduct.BackColor = System.Drawing.SystemColors.Window;
            this.pnlProduct.BackgroundColor1 = System.Drawing.SystemColors.ControlLight;
            this.pnlProduct.BackgroundColor2 = System.Drawing.Color.Silver;
            this.pnlProduct.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProduct.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlProduct.Location = new System.Drawing.Point(0, 1);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(1000, 374);
            this.pnlProduct.TabIndex = 0;
            this.pnlProduct.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlProduct_Scroll);
            // 
            // PumpExplorer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 614);
            this.CloseButton = false;
            this.Controls.Add(this.lvNodeData);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlProduct);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PumpExplorer";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.TabText = "Pump Explorer";
            this.Text = "Pump Explorer";
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Raised from connect_Close when the embedded ConnectControl reports closing;
        /// connect_Close checks for null, so the host does not have to subscribe.
        /// </summary>
        public delegate void OnConnectExplorerClosing();
        public event OnConnectExplorerClosing ConnectExplorerClosing;

        /// <summary>
        /// Raised through DoSendResetTimerEvent after nearly every pump read or write and relayed
        /// from child dialogs, so the host can restart its standby delay.
        /// </summary>
        public delegate void DataTransfered();
        public event DataTransfered OnDataTransfered;

        /// <summary>
        /// Raised after a pump test started from a list row has returned, so the host can bring
        /// this window to the front.
        /// </summary>
        public delegate void BringMeToFront();
        public event BringMeToFront ShowMeOnTop;

        /// <summary>
        /// Periodic display refresh, set to 60000 ms by InitDisplayRefreshTimer. It runs only
        /// between StartRefreshTimer and StopRefreshTimer and is stopped when the connect control
        /// or continuous polling takes over the link.
        /// </summary>
        private System.Windows.Forms.Timer DisplayRefreshTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Continuous polling timer using Globals.ContinuesIntervall. Its Tick handler is attached
        /// by InitContinuiesTimer and detached by StopInitTimer, not at construction.
        /// </summary>
        private System.Windows.Forms.Timer ContinuesGettingTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Re-entrancy flag of the three-argument GetNodeData; the two-argument overload used by
        /// refreshes and timers never checks it.
        /// </summary>
        private bool isBusyGetNode = false;
        /// <summary>
        /// Stays set while a SetValueExplorer dialog is open, so a second request from the graphic
        /// or the menu is dropped instead of opening another modal dialog.
        /// </summary>
        private bool isBusySetValue = false;

        /// <summary>
        /// Current connect control; ShowConnectControl disposes and replaces it. ChangeControlIcon
        /// and UpdateGUIConnect use it without a null check.
        /// </summary>
        private ConnectControl connect;
        /// <summary>
        /// Main pump graphic, created by ShowGenericControl or ShowGenericControlDoublePump.
        /// InitialiseGenericPump repaints it from corePump and assumes it exists.
        /// </summary>
        private GenericPump gpGenericPump;
        /// <summary>
        /// Second graphic, used only for double pumps; it gets no command handlers, only a display
        /// text and the slave software version.
        /// </summary>
        private GenericPump gpGenericPumpSlave;
        /// <summary>
        /// Shared pump state: GetData reads fill it, and SetCorePumpRegelart writes the confirmed
        /// control mode into it. The frame builders take the interface, infrared address and
        /// control mode from it.
        /// </summary>
        public CorePump corePump;
        private GetData getData;
        private ContextMenuStrip cmMenu;
        /// <summary>
        /// Node last loaded by the two-argument GetNodeData. Refreshes, the list cursor and context
        /// menu lookups all use it, so it must be set before a list row can be clicked.
        /// </summary>
        private TreeNodeData treeNodeID;
        /// <summary>
        /// Progress bar remembered from the last GetNodeData call that passed one;
        /// RefreshListViewItems does nothing while it is still null.
        /// </summary>
        private ToolStripProgressBar progressBar;
        private SetValueExplorer setValueExplorer;
        private HistogramExplorer heHistogramExplorer;
        private SetCANAddress scaSetCanAddressForm;
        /// <summary>
        /// Guard shared by InitialiseGenericPump and InitialiseGenericPumpSlave; a call made while
        /// either one runs is skipped, not queued.
        /// </summary>
        private bool IsBusy = false;

        #region Constructor
        /// <summary>
        /// Builds the controls first, then stores GetData and configures the refresh timer, which
        /// stays stopped until StartRefreshTimer. corePump is not known yet, so only the default
        /// column layout can be built here.
        /// </summary>
        public PumpExplorer(GetData gd)
        {
            this.InitializeComponent();
            this.Icon = new Icon(HelperMethods.GetImageDirectory() + "Img.App.Icon.ico");
            this.getData = gd;
            this.InitDisplayRefreshTimer();
            // Uses the default layout because the other layout reads corePump, which the host
            // assigns only after construction.
            AddColumn2ListView(false);
            // Sets brand-specific colours for the product panel and list. The same brand check
            // decides whether LvNodeDataDrawColumnHeader paints anything.
            if (Globals.BrandType == (int)Globals.BrandTypes.Calmera)
            {
                pnlProduct.BackColor = Color.FromArgb(243, 240, 238);
                pnlProduct.BackgroundColor2 = Color.FromArgb(185, 172, 168);
                pnlProduct.BackgroundColor1 = Color.FromArgb(219, 212, 210);
                lvNodeData.BackColor = Color.FromArgb(243, 240, 238);
            }
        }
        #endregion

        #region Timer
        /// <summary>
        /// Sets the 60000 ms interval and attaches the tick handler but leaves the timer disabled.
        /// </summary>
        public void InitDisplayRefreshTimer()
        {
            this.DisplayRefreshTimer.Interval = 60000;
            this.DisplayRefreshTimer.Enabled = false;
            this.DisplayRefreshTimer.Tick += new EventHandler(DisplayRefreshTimer_Tick);
        }
        /// <summary>
        /// Acts only when a pump graphic exists and the dongle is present. If the error read
        /// succeeds, InitializeDisplayError shows the code when corePump.HasError; otherwise only
        /// the host's standby delay is reset. The graphic is repainted from corePump in both cases.
        /// </summary>
        private void DisplayRefreshTimer_Tick(object sender, EventArgs e)
        {
            if (DoCheckGenericObjectExisting(gpGenericPump) && Globals.DongleInserted)
            {
                if (getData.GetPumpErrorValue())
                {
                    InitializeDisplayError();
                }
                else
                {
                    // Reset the standby timer in servicetool.cs
                    DoSendResetTimerEvent();
                }
                InitialiseGenericPump();
            }
        }
        #endregion

        #region Design
        /// <summary>
        /// Stacks panel, splitter and list vertically and re-enables the list and splitter after
        /// DisableListViewControl. The first two columns each get half the list width minus 5, so a
        /// 1000-pixel list gives 495 and 495; the third column keeps its width.
        /// </summary>
        public void ControlsHorizontalAligment()
        {
            this.lvNodeData.Enabled = true;
            this.splitter1.Enabled = true;

            this.pnlProduct.Dock = DockStyle.Top;
            this.splitter1.Dock = DockStyle.Top;
            this.lvNodeData.Dock = DockStyle.Fill;

            this.lvNodeData.Columns[0].Width = lvNodeData.Width / 2 - 5;
            this.lvNodeData.Columns[1].Width = this.lvNodeData.Columns[0].Width;
        }
        /// <summary>
        /// Docks panel and splitter to the left with the list filling the rest; column widths are
        /// unchanged, and Refresh repaints the new arrangement.
        /// </summary>
        public void ControlsVerticalAligment()
        {
            this.lvNodeData.Enabled = true;
            this.splitter1.Enabled = true;

            this.pnlProduct.Dock = DockStyle.Left;
            this.splitter1.Dock = DockStyle.Left;
            this.lvNodeData.Dock = DockStyle.Fill;

            this.Refresh();
        }
        /// <summary>
        /// Applies the half-width rule of ControlsHorizontalAligment without changing docking; for
        /// example, an 800-pixel list gives 395 for each of the first two columns.
        /// </summary>
        public void SetListViewHeaderWidth()
        {
            this.lvNodeData.Columns[0].Width = lvNodeData.Width / 2 - 5;
            this.lvNodeData.Columns[1].Width = this.lvNodeData.Columns[0].Width;
        }
        /// <summary>
        /// Rebuilds all three columns with localized headers. The first column is a third of the
        /// list width minus 5 and the other two copy it, so a 1000-pixel list gives 328 for each.
        /// With Fehlerzähler true and a pump that is not single, headers 10 and 11 replace 9 and
        /// 12; this branch reads corePump.
        /// </summary>
        private void AddColumn2ListView(bool Fehlerzähler)
        {
            lvNodeData.View = View.Details;            
            lvNodeData.Columns.Clear();

            if (!Fehlerzähler)
            {
                this.lvNodeData.Columns.Add(this.GetResourceString("8"), ((this.lvNodeData.Width / 3) - 5), HorizontalAlignment.Left);
                this.lvNodeData.Columns.Add(this.GetResourceString("9"), this.lvNodeData.Columns[0].Width, HorizontalAlignment.Left);
                this.lvNodeData.Columns.Add(this.GetResourceString("12"), this.lvNodeData.Columns[0].Width, HorizontalAlignment.Left);
            }
            else
            {
                // Counts the pump as single only when CANPumptype is SinglePumpe and Pumpentype is
                // Singlepump; if either field says otherwise, the alternative headers are used.
                if (corePump.CANPumptype != CANPumptype.SinglePumpe || corePump.Pumpentype != Pumptype.Singlepump)
                {
                    this.lvNodeData.Columns.Add(this.GetResourceString("8"), ((this.lvNodeData.Width / 3) - 5), HorizontalAlignment.Left);
                    this.lvNodeData.Columns.Add(this.GetResourceString("10"), this.lvNodeData.Columns[0].Width, HorizontalAlignment.Left);
                    this.lvNodeData.Columns.Add(this.GetResourceString("11"), this.lvNodeData.Columns[0].Width, HorizontalAlignment.Left);
                }
                else
                {
                    this.lvNodeData.Columns.Add(this.GetResourceString("8"), ((this.lvNodeData.Width / 3) - 5), HorizontalAlignment.Left);
                    this.lvNodeData.Columns.Add(this.GetResourceString("9"), this.lvNodeData.Columns[0].Width, HorizontalAlignment.Left);
                    this.lvNodeData.Columns.Add(this.GetResourceString("12"), this.lvNodeData.Columns[0].Width, HorizontalAlignment.Left);
                }

            }

            // Resets the list's default text colour on every rebuild. Single rows can still carry
            // their own colour, which GetContextMenuItems checks for red.
            lvNodeData.ForeColor = Color.Black;

        }
        /// <summary>
        /// Thin wrapper over Localization.GetAppLocalString; the keys used in this class are
        /// numeric strings such as 8, 9 and 12.
        /// </summary>
        private string GetResourceString(string value)
        {
            return (Localization.GetAppLocalString(value));
        }


        #endregion

        #region UserControls
        /// <summary>
        /// Gives the whole window to the product panel: list and splitter are disabled and hidden,
        /// the list is undocked and the splitter moves to the bottom. The panel height is set to
        /// the window height.
        /// </summary>
        public void DisableListViewControl()
        {
            this.pnlProduct.Dock = DockStyle.Fill;
            this.lvNodeData.Enabled = false;
            this.splitter1.Enabled = false;
            this.lvNodeData.Visible = false;
            this.splitter1.Visible = false;
            this.pnlProduct.Height = this.Height;

            this.splitter1.Dock = DockStyle.Bottom;
            this.lvNodeData.Dock = DockStyle.None;
        }
        /// <summary>
        /// Replaces any previous connect control and wires its close and data events to this
        /// window's events. Then it docks the control into the product panel and stops the refresh
        /// timer so periodic reads do not compete with the connection dialog.
        /// </summary>
        public void ShowConnectControl(CorePump pump, SlowIRSerial irslow, FastIRSerial irfast, GetData getdata, SerialCAN CANcomm)
        {
            if (connect != null)
            {
                connect.Dispose();
            }
            connect = new ConnectControl(irslow, irfast, pump, getdata);
            connect.Close +=new ConnectControl.OnClose(connect_Close);
            connect.DataReceived +=new ConnectControl.OnDataReceivedEventHandler(connect_DataTransfered);
            connect.Dock = DockStyle.Fill;
            pnlProduct.Controls.Add(connect);
            //Stop the refresh timer to prevent unnecessary communication over infraRed when in ConnectionControl;
            this.StopRefreshTimer();
        }
        /// <summary>
        /// Switches the connect button between its factory look and its default look;
        /// ShowConnectControl must have run first.
        /// </summary>
        public void ChangeControlIcon(bool EnableFactory)
        {
            if (EnableFactory)
            {
                connect.ChangeConnectButtonToFactory();
            }
            else
            {
                connect.ChangeConnectButtonToDefault();
            }
            
        }
        /// <summary>
        /// Asks the current connect control to redraw itself; same precondition as
        /// ChangeControlIcon.
        /// </summary>
        public void UpdateGUIConnect()
        {
            connect.UpdateGui();
        }
        /// <summary>
        /// This function will stop all currently running timers in Pumpexplorer
        /// 
        /// </summary>
        public void StopTimers()
        {
            // Stops the graphic's LED and knob timers only if a graphic exists. Both window timers
            // follow, and the continuous one also loses its tick handler through StopInitTimer.
            if (this.gpGenericPump != null)
            {
                this.gpGenericPump.StopLEDTimer();
                this.gpGenericPump.StopSetvalueOnKnobTimer();
            }
            if (this.DisplayRefreshTimer != null)
            {//stop timer 2
                this.StopRefreshTimer();
            }
            if (this.ContinuesGettingTimer != null)
            {//stop timer 3
                this.StopInitTimer();
            }
        }
        /// <summary>
        /// Stops only the window's own two timers and leaves any timers inside the pump graphic
        /// running.
        /// </summary>
        public void StopTimers2()
        {
            if (this.DisplayRefreshTimer != null)
            {//stop timer 2
                this.StopRefreshTimer();
            }
            if (this.ContinuesGettingTimer != null)
            {//stop timer 3
                this.StopInitTimer();
            }
        }
        /// <summary>
        /// Starts continuous polling and stops the 60-second refresh, so only one timer drives pump
        /// reads. Each call adds one Tick subscription and StopInitTimer removes one, so the two
        /// calls must alternate for each tick to run the handler exactly once.
        /// </summary>
        public void InitContinuiesTimer()
        {
            this.ContinuesGettingTimer.Interval = Globals.ContinuesIntervall;

            this.ContinuesGettingTimer.Tick += new EventHandler(ContinuesGettingTimer_Tick);
            this.ContinuesGettingTimer.Enabled = true;
            this.StopRefreshTimer();

        }
        /// <summary>
        /// Stops the timer during the work and restarts it afterwards, so the next tick comes a
        /// full interval after the exchange ends. The list is reloaded through the unguarded
        /// two-argument GetNodeData, and the graphic is repainted only when every read in
        /// RefreshDisplayValue succeeds.
        /// </summary>
        public void ContinuesGettingTimer_Tick(object sender, EventArgs e)
        {
            ContinuesGettingTimer.Stop();
            this.GetNodeData(treeNodeID, progressBar);
            if (this.RefreshDisplayValue())
            {
                this.InitialiseGenericPump();
            }
            ContinuesGettingTimer.Start();
        }

        /// <summary>
        /// Detaches the handler added by InitContinuiesTimer; removing a newly built delegate works
        /// because delegate equality compares target and method.
        /// </summary>
        public void StopInitTimer()
        {
            this.ContinuesGettingTimer.Enabled = false;
            this.ContinuesGettingTimer.Tick -= new EventHandler(ContinuesGettingTimer_Tick);
        }
        #endregion

        #region PumpCommands
        /// <summary>
        /// Select the correctTable for getting the display data
        /// </summary>
        /// <param name="Nodeid"></param>
        /// <param name="prb"></param>
        public void GetNodeData(TreeNodeData Nodeid, ToolStripProgressBar prb, string NodeText)
        {
            // Drops any call that arrives while a previous load is still running. The flag is
            // cleared in finally, so an exception inside the load does not block later calls.
            if (this.isBusyGetNode)
                return;

            try
            {
                this.isBusyGetNode = true;
                this.GetNodeData(Nodeid, prb);

            }
            finally
            {
                this.isBusyGetNode = false;
            }

        }


        /// <summary>
        /// Loads one tree node into the list. It first refreshes the pump values that feed the
        /// display, then builds a DataSets object for the node's table and localizes the parameter
        /// descriptions. GetData then reads each parameter and adds the rows. The node and progress
        /// bar are remembered for later refreshes started by commands and timers.
        /// </summary>
        public void GetNodeData(TreeNodeData Nodeid, ToolStripProgressBar prb)
        {
            int ServiceToolMode = 0;
            // NodeId -1 marks a node without a table, and without a dongle no pump traffic
            // happens; both cases return before the list is cleared.
            if (Nodeid.NodeId == -1)
                return;
            if (!Globals.DongleInserted)
                return;

            // A null bar leaves the stored one in place, so refreshes started by commands still
            // use the bar from the last user selection.
            if (prb != null)
            {
                prb.Visible = true;
                this.progressBar = prb;
            }

            // Stores the node before any read so context menus and later refreshes work on it;
            // GetData also receives the node number as its folder.
            this.treeNodeID = Nodeid;
            getData.TreeViewFolder = Nodeid.NodeId;
            this.lvNodeData.Items.Clear();

            // Refreshes corePump before the table is read. The operating value is skipped for
            // PumpenFamilie.Stratos, and the interface module control is read only when a CAN
            // module is fitted.
            this.getData.GetServiceToolMode();
            this.getData.GetPumpAnalogValue(ref ServiceToolMode);
            this.getData.GetPumpBMSControlValue(ref ServiceToolMode);
            if (this.corePump.PumpenFamilie != PumpenFamilie.Stratos)
            {
                this.getData.ReadPumpOperatingValue();
            }
            if (this.corePump.InterfaceModule == InterfaceModule.CAN)
            {
                this.getData.ReadPumpIFModuleControl();
            }

            // Fills the data set for this pump's family, falling back to the Stratos tables, then
            // asks it for this node's rows. It is disposed once GetData has used the parameters.
            DataSets ds = DoCreateDataSetObject();

            DoLoadDataSet(ds, false, Nodeid.DataBaseShowId, false);

            Parameter[] cps = ds.GetTableParameter(Nodeid.NodeId, 0, 0);

            Localization.SetDescription(ref cps, corePump.CommunicationInterface);

            // Node 27 gets the alternative column layout built by AddColumn2ListView(true); every
            // other node uses the default headers.
            if (Nodeid.NodeId == 27)
                AddColumn2ListView(true);
            else
                AddColumn2ListView(false);

            // If GetData still reports an earlier operation as busy, the flag is reset and the
            // list cleared again before rows are added.
            if (this.getData.IsBusy)
            {
                this.getData.IsBusy = false;
                this.lvNodeData.Items.Clear();
            }

            // GetData reads each parameter from the pump and appends the rows, updating the
            // progress bar when one was given.
            getData.GetNodeData(cps, this.lvNodeData, prb);
            ds.Dispose();

            // After the rows are read, any error in corePump is drawn on the graphic, the progress
            // bar is hidden and the host's standby delay is reset.
            InitializeDisplayError();

            if (prb != null)
                prb.Visible = false;

            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();

            //Refresh display on pump if we have to
            if (getData.do_refresh_display)
            {
                // Treats do_refresh_display as a one-shot request from GetData; it is cleared
                // before the repaint, so each request repaints once.
                getData.do_refresh_display = false;
                this.InitialiseGenericPump();
            }
        }
        /// <summary>
        /// Returns the context menu entries for a list row. Nodes outside the listed set get a
        /// one-element array holding null, which GetContextMenuItems treats as no menu. For listed
        /// nodes, data set 2 is loaded with context data and table 50 is queried with the split row
        /// tag. For example, tag 0x232301 gives parameter 0x2323 and subindex 0x01.
        /// </summary>
        private Parameter[] GetContextMenuData(int ContextMenuParameter, int CanSubindex, int CanBitset)
        {
            Parameter[] cps = new Parameter[1];


            if (this.treeNodeID.NodeId != (int)Globals.NodeId.Einstellungen &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.IFModul &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.Motor &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.Pumpe &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.Hardware &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.Software &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.SoftwareSlave &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.Hardware1Compare &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.AddModul &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.ProgrammBibliothek &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.HardwareOption &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.SpeedAdjust && // SPEED
                this.treeNodeID.NodeId != (int)Globals.NodeId.EEPROM &&
                this.treeNodeID.NodeId != (int)Globals.NodeId.CANAddress)
                return cps;


            DataSets ds = DoCreateDataSetObject();
            DoLoadDataSet(ds, false, 2, true);
            cps = ds.GetContextTableParameter(50, ContextMenuParameter, CanSubindex, CanBitset);
            ds.Dispose();


            return cps;
        }
        /// <summary>
        /// A return of 0 from LoadDataTable means no table was loaded for this family. The set is
        /// then cleared and loaded again from the Stratos tables, and the result of that second
        /// load is not checked.
        /// </summary>
        private void DoLoadDataSet(DataSets ds, bool LoadData2Save, int DataSet2Load, bool LoadContextMenuData)
        {


            if (ds.LoadDataTable((int)corePump.PumpenFamilie, LoadData2Save, DataSet2Load, LoadContextMenuData) == 0)
            {
                //Failed to load Data try loading Stratos data instead
                ds.ClearAll();
                ds.LoadDataTable((int)PumpenFamilie.Stratos, LoadData2Save, DataSet2Load, LoadContextMenuData);
                return;
            }

        }
        /// <summary>
        /// Copies pump type, control modes, interface module and communication interface from
        /// corePump so the data set selects matching rows; InfraRedServiceRight is always false
        /// here. The caller owns the returned object and disposes it.
        /// </summary>
        private DataSets DoCreateDataSetObject()
        {

            DataSets ds = new DataSets();

            ds.Pumpentyp = this.corePump.Pumpentype;
            ds.Regelart = this.corePump.IrLowRegelart;
            ds.InterfaceModule = this.corePump.InterfaceModule;
            ds.InfraRedServiceRight = false;
            ds.CommInterface = corePump.CommunicationInterface;
            ds.CANPumptype = corePump.CANPumptype;
            ds.CANRegelart = corePump.CANRegelart;

            ds.corePump = this.corePump;
            return ds;
        }

        /// <summary>
        /// Turns the 60-second refresh off; calling it on a stopped timer has no effect.
        /// </summary>
        public void StopRefreshTimer()
        {
            if (DisplayRefreshTimer != null)
            {
                this.DisplayRefreshTimer.Enabled = false;
                this.DisplayRefreshTimer.Stop();
            }
        }
        /// <summary>
        /// Starts the 60-second refresh countdown from zero.
        /// </summary>
        public void StartRefreshTimer()
        {
            if (DisplayRefreshTimer != null)
            {
                this.DisplayRefreshTimer.Enabled = true;
                this.DisplayRefreshTimer.Start();
            }
        }
        /// <summary>
        /// Stops and then starts the timer to reset the countdown, so the next tick comes a full
        /// interval after this call.
        /// </summary>
        private void RestartRefreshTimer()
        {
            if (DisplayRefreshTimer != null)
            {
                this.DisplayRefreshTimer.Enabled = false;
                this.DisplayRefreshTimer.Stop();
                this.DisplayRefreshTimer.Start();
            }
        }
        /// <summary>
        /// Change the controlmode
        /// </summary>
        /// <param name="Controlmode"></param>
        /// <returns></returns>
        private bool ChangeControlMode(int Controlmode)
        {
            // Writes the new control mode, waits 100 ms, then reads the mode back with the
            // read-only frame. Only a read-back other than ERR_IO is stored in corePump, so
            // corePump reflects what the pump reports, not what was requested. The result is true
            // only when both exchanges succeed.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";
            bool Success = false;
            string ErrorMessage = "";
            int Wirkungsgrad = 0;

            tbuDBRow = GetControlModeData(Controlmode, false);
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("53"), ref ErrorMessage);

            if (wert2 != (int)Errors.ERR_IO)
            {
                System.Threading.Thread.Sleep(100);

                tbuDBRow = GetControlModeData(Controlmode, true);
                // The value read back, not Controlmode, is passed to SetCorePumpRegelart.
                double wert1 = getData.GetPumpValue(tbuDBRow, 1, Localization.GetAppLocalString("53"), ref sCaptionText, 0x2041, ref Wirkungsgrad, 1);
                if (wert1 != (int)Errors.ERR_IO)
                {
                    SetCorePumpRegelart((int)wert1);
                    Success = true;
                }
                else
                {
                    Success = false;
                }
            }
            else
            {
                Success = false;
            }
            //update delay timer
            DoSendResetTimerEvent();
            return Success;
        }
        /// <summary>
        /// Get the coresponding dataset to set the PumpMember enable or disable
        /// </summary>
        /// <param name="ContextMenuValue"></param>
        /// <param name="BitsetValue"></param>
        /// <returns></returns>
        private bool PumpEnableMember(int ContextMenuValue, int BitsetValue)
        {
            // Reads the current member byte and changes one bit in it: BitsetValue 0 gives
            // selector 0 and any other value gives 1. A positive ContextMenuValue sets the bit,
            // and zero or less clears it. The whole byte is written back, and on success the
            // graphic is repainted.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";
            Byte Valuebyte = 0x00;

            int Memberstate = getData.GetPumpMemberValue();
            if (ContextMenuValue > 0)
            {
                Valuebyte = Globals.SetBit((byte)Memberstate, BitsetValue == 0 ? (Byte)0x00 : (Byte)0x01, true);
            }
            else
            {
                Valuebyte = Globals.SetBit((byte)Memberstate, BitsetValue == 0 ? (Byte)0x00 : (Byte)0x01, false);
            }

            tbuDBRow = GetPumpMemberData(Valuebyte);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, "Member enable", ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {
                this.InitialiseGenericPump();
                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                return true;
            }
        }
        /// <summary>
        /// Builds a frame only for IRFast: index 1 takes the infrared address and the DATABYTE slot
        /// the member byte. IRLow and other interfaces return an empty array; like every frame
        /// builder here, it also raises the host's standby signal.
        /// </summary>
        private Byte[] GetPumpMemberData(Byte MemberState)
        {
            Byte[] setValue = new byte[0];
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:
                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x23, 0x23, 0x00, 0x00, 0xEF };
                    Byte Address = (Byte)corePump.InfraRedAddress;

                    setValue[1] = Address;
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = (Byte)MemberState;
                    break;
                case CommunicationsInterfaces.IRLow:
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Builds either the write frame carrying the new mode or a shorter read-only frame. For
        /// IRFast the address goes to index 1 and the mode to DATABYTE. For IRLow the address byte
        /// comes from GetAdressbyteIRSlow, with the read-only flag only in the read frame, and the
        /// mode sits at LLTOKENLENGHTIRLOW - 2.
        /// </summary>
        private Byte[] GetControlModeData(int Controlmode, bool Readonly)
        {
            Byte[] setValue = new byte[0];
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:
                    if (!Readonly)
                    {
                        setValue = new byte[] { 0xE0, 0x01, 0x03, 0x20, 0x01, 0x00, 0x00, 0xEF };
                        setValue[1] = (Byte)corePump.InfraRedAddress;
                        setValue[(int)Globals.ProtocollBytes.DATABYTE] = (Byte)Controlmode;
                    }
                    else
                    { 
                        setValue = new byte[] { 0xE0, 0x01, 0x01, 0x20, 0x41, 0x00, 0xEF };
                        setValue[1] = (Byte)corePump.InfraRedAddress;
                    }
                        
                    break;
                case CommunicationsInterfaces.IRLow:
                    Byte Value = (Byte)Controlmode;
                    if (!Readonly)
                    {
                        setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x50, 0x01, 0x00, Globals.IRSlowEOF };
                        setValue[(int)Globals.ProtocollBytes.LLTOKENLENGHTIRLOW - 2] = Value;
                    }
                    else
                    {
                        setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(true), 0x50, 0x00, Globals.IRSlowEOF};
                    }
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Stores the confirmed mode in the field of the active interface: CANRegelart for IRFast,
        /// IrLowRegelart for IRLow. Other interfaces leave corePump unchanged.
        /// </summary>
        private void SetCorePumpRegelart(int Regelart)
        {
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:
                    corePump.CANRegelart = (CANRegelarten)Regelart;
                    break;
                case CommunicationsInterfaces.IRLow:
                    corePump.IrLowRegelart = (Regelarten)Regelart;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Change the SetValue
        /// </summary>
        /// <param name="SetValue"></param>
        /// <returns></returns>
        private bool ChangeSetValue(float SetValue)
        {
            // Sends one set-value frame and reports success for any reply except ERR_IO; reading
            // the value back is left to the caller.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";
            // Get the data bytes and sent them to the pump
            tbuDBRow = GetSetValueData(SetValue);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("52"), ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                return true;
            }
        }
        /// <summary>
        /// Encodes the set value per interface. IRFast sends the percentage of the maximum, times
        /// 100, as a signed 16-bit value with the high byte in DATABYTE and the low byte in
        /// COMMANDBYTE. IRLow sends the integer value high byte first at VALUETOKENADDRESSIRLOW.
        /// </summary>
        private Byte[] GetSetValueData(float SetValue)
        {
            Byte[] setValue = new byte[0];
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:
                    Byte HighByte = 0;
                    Byte LowByte = 0;
                    int Multiplier = 10;
                    if(corePump.CANRegelart == CANRegelarten.Steller)
                    {
                        Multiplier = 1;
                    }
                    // Example: SetValue 45 (4.5 on the knob, multiplied by 10 by the caller),
                    // MaximumValue 10 and Multiplier 10 give 45 / 100 * 100 = 45 percent. In
                    // Steller mode Multiplier is 1, so the value is divided by the maximum
                    // directly.
                    float Prozentwert = (float)((SetValue / (corePump.MaximumValue * Multiplier)) * 100);

                    // 45 percent becomes 4500 = 0x1194, giving HighByte 0x11 and LowByte 0x94; the
                    // short covers percentages up to 327.67.
                    short Wert = (short)(Prozentwert * 100);
                    HighByte = (byte)((Wert >> 8) & 0xFF);
                    LowByte = (byte)(Wert & 0xFF);

                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x20, 0x00, 0x00, 0x00, 0x00, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;					
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = HighByte;
                    setValue[(int)Globals.ProtocollBytes.COMMANDBYTE] = LowByte;
                    break;
                case CommunicationsInterfaces.IRLow:
                    HighByte = 0;
                    LowByte = 0;

                    // Chooses the IRLow target address by mode: SUPPLYSIGNAL in Steller mode,
                    // SETVALUE otherwise. The multiplier is 1 in both cases.
                    Byte Adrbyte = (byte)Globals.IRLowSetValueAdr.SETVALUE;
                    Multiplier = 1;
                    if (corePump.IrLowRegelart == Regelarten.Steller)
                    {
                        Multiplier = 1;
                        Adrbyte = (byte)Globals.IRLowSetValueAdr.SUPPLYSIGNAL;
                    }

                    // The cast truncates, so 45.7 becomes 45 and is sent as HighByte 0x00 and
                    // LowByte 0x2D.
                    Wert = (short)(SetValue * Multiplier);
                    HighByte = Convert.ToByte((Wert >> 8) & 0xFF);
                    LowByte = Convert.ToByte((byte)Wert & 0xFF);

                    setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x00, 0x02, 0x00, 0x00, Globals.IRSlowEOF };
                    // Index 1 already holds the address byte from the initializer and is assigned
                    // the same value again.
                    setValue[1] = GetAdressbyteIRSlow(false);
                    setValue[(int)Globals.ProtocollBytes.LLADDRESSIRLOW] = Adrbyte;
                    setValue[(int)Globals.ProtocollBytes.VALUETOKENADDRESSIRLOW] = HighByte;
                    setValue[(int)Globals.ProtocollBytes.VALUETOKENADDRESSIRLOW + 1] = LowByte;
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Change the motor state
        /// </summary>
        /// <param name="PumpState"></param>
        /// <returns></returns>
        private bool SetPumpState(bool PumpState)
        {
            // Sends the on/off frame; the result is true for any reply except ERR_IO.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";

            // Get the data bytes and sent them to the pump
            tbuDBRow = GetPumpStateData(PumpState);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("74"), ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                return true;
            }
        }
        /// <summary>
        /// Converts the flag to 0 or 1 and puts it in the DATABYTE slot for IRFast or at
        /// VALUETOKENADDRESSIRLOW + 1 for IRLow; other interfaces return an empty array.
        /// </summary>
        private Byte[] GetPumpStateData(bool PumpState)
        {
            Byte[] setValue = new byte[0];
            Byte Value = Convert.ToByte(PumpState);
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:

                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x20, 0x02, 0x00, 0x00, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = Value;
                    break;
                case CommunicationsInterfaces.IRLow:
                    setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x51, 0x02, 0x00, 0x00, Globals.IRSlowEOF };
                    setValue[1] = GetAdressbyteIRSlow(false);
                    setValue[(int)Globals.ProtocollBytes.VALUETOKENADDRESSIRLOW + 1] = Value;
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Enable/Disable the nightmode
        /// </summary>
        /// <param name="OperationState"></param>
        /// <returns></returns>
        private bool SetOperationState(bool OperationState)
        {
            // Follows the same pattern as SetPumpState for the auto-night flag: build, send, and
            // return false only on ERR_IO.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";

            // Get the data bytes and sent them to the pump
            tbuDBRow = GetOperationStateData(OperationState);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("73"), ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                return true;
            }
        }
        /// <summary>
        /// Uses the layout of GetPumpStateData; only the fixed command bytes differ, so the flag
        /// lands in the same slot for each interface.
        /// </summary>
        private Byte[] GetOperationStateData(bool OperationState)
        {
            Byte[] setValue = new byte[0];
            Byte Value = Convert.ToByte(OperationState);
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:

                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x22, 0x29, 0x00, 0x00, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = Value;
                    break;
                case CommunicationsInterfaces.IRLow:
                    setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x51, 0x02, 0x0A, 0x00, Globals.IRSlowEOF };
                    setValue[1] = GetAdressbyteIRSlow(false);
                    setValue[(int)Globals.ProtocollBytes.VALUETOKENADDRESSIRLOW + 1] = Value;
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }

        /// <summary>
        /// Enable/Disable the analog input 0-10V
        /// </summary>
        /// <param name="AnalogState"></param>
        /// <returns></returns>
        private bool SetAnalogState(int AnalogState)
        {
            // Sends the analog input setting; AnalogState is an int because the context menu
            // passes its ContextMenuValue through unchanged.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";

            // Get the data bytes and sent them to the pump
            tbuDBRow = GetAnalogStateData(AnalogState);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, "0-10V", ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                return true;
            }
        }
        /// <summary>
        /// Convert.ToByte throws OverflowException outside 0 to 255, so AnalogState must fit in a
        /// byte; the value's position follows GetPumpStateData.
        /// </summary>
        private Byte[] GetAnalogStateData(int AnalogState)
        {
            Byte[] setValue = new byte[0];
            Byte Value = Convert.ToByte(AnalogState);
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:

                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x22, 0x35, 0x00, 0x00, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = Value;
                    break;
                case CommunicationsInterfaces.IRLow:
                    setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x51, 0x02, 0x09, 0x00, Globals.IRSlowEOF };
                    setValue[1] = GetAdressbyteIRSlow(false);
                    setValue[(int)Globals.ProtocollBytes.VALUETOKENADDRESSIRLOW + 1] = Value;
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Enable/Disable the pumpkey lock
        /// </summary>
        /// <param name="KeyState"></param>
        /// <returns></returns>
        private bool SetKeyState(bool KeyState)
        {
            // Writes the key lock with the same success rule as the other setters: any reply
            // except ERR_IO counts as sent.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";

            // Get the data bytes and sent them to the pump
            tbuDBRow = GetKeyStateData(KeyState);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("72"), ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                return true;
            }
        }
        /// <summary>
        /// Uses the slot layout of GetPumpStateData, with the boolean sent as 0 or 1.
        /// </summary>
        private Byte[] GetKeyStateData(bool AnalogState)
        {
            Byte[] setValue = new byte[0];
            Byte Value = Convert.ToByte(AnalogState);
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:
                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x22, 0x5B, 0x00, 0x00, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = Value;
                    break;
                case CommunicationsInterfaces.IRLow:
                    setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x51, 0x02, 0x06, 0x00, Globals.IRSlowEOF };
                    setValue[1] = GetAdressbyteIRSlow(false);
                    setValue[(int)Globals.ProtocollBytes.VALUETOKENADDRESSIRLOW + 1] = Value;
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Enable/Disable the error detection mode
        /// </summary>
        /// <param name="ErrorDetectionState"></param>
        /// <returns></returns>
        private bool SetErrorDetectionState(bool ErrorDetectionState)
        {
            // Writes the error detection flag. With IRLow the frame is empty, because
            // GetErrorDetectionData builds one only for IRFast.
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";

            // Get the data bytes and sent them to the pump
            tbuDBRow = GetErrorDetectionData(ErrorDetectionState);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("75"), ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                return true;
            }
        }
        /// <summary>
        /// Only IRFast has a frame here; IRLow and other interfaces return an empty array.
        /// </summary>
        private Byte[] GetErrorDetectionData(bool ErrorDetectionState)
        {
            Byte[] setValue = new byte[0];
            Byte Value = Convert.ToByte(ErrorDetectionState);
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:

                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x22, 0x07, 0x00, 0x00, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = Value;
                    break;
                case CommunicationsInterfaces.IRLow:
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Reset the error
        /// Specif for IR
        /// </summary>
        /// <returns></returns>
        private bool SetErrorResetState()
        {
            // Sends the reset frame and acts on the reply. ERR_IO fails at once.
            // ERR_DATA_NOT_SETTABLE makes it read a counter, show it to the user when positive,
            // refresh the error state and graphic, and return false. Any other reply waits one
            // second, re-reads the error and returns true only if corePump no longer has an error.
            string MessageString = "";
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";
            int WertigkeitByte = 0;

            // Get the data bytes and sent them to the pump
            tbuDBRow = GetErrorresetData();

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("76"), ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {
                if (wert2 == (int)Errors.ERR_DATA_NOT_SETTABLE)
                {
                    //Show message that the error counter must be read out first!

                    double wert1 = 0;
                    switch (corePump.CommunicationInterface)
                    {
                        case CommunicationsInterfaces.IRFast:
                            // For IRFast, the sixth frame byte is 0x01 when the main unit has the
                            // error and 0x02 when only the slave has it. With neither flag set,
                            // wert1 stays 0 and no hint appears.
                            if (corePump.HasError)
                            {
                                wert1 = getData.GetPumpValue(new byte[] {0xE0,(byte)corePump.InfraRedAddress,0x01,0x20,0xC3,0x01,0xEF}, 1, 
                                    Localization.GetAppLocalString("77"), ref MessageString, 0x20C3, ref WertigkeitByte, 3);
                            }
                            else if (corePump.HasErrorSlave)
                            {
                                wert1 = getData.GetPumpValue(new byte[] {0xE0,(byte)corePump.InfraRedAddress,0x01,0x20,0xC3,0x02,0xEF}, 1, 
                                    Localization.GetAppLocalString("77"), ref MessageString, 0x20C3, ref WertigkeitByte, 3);
                            }
                            break;
                        case CommunicationsInterfaces.IRLow:
                            wert1 = getData.GetPumpValue(new byte[] {Globals.IRSlowSOF,GetAdressbyteIRSlow(false),0x74,0x00,Globals.IRSlowEOF}, 1, 
                                Localization.GetAppLocalString("77"), ref MessageString, 0x20C3, ref WertigkeitByte, 3);
                            // Multiplies the IRLow reading by 60 before it is shown, so a reading
                            // of 2 is shown as 120.
                            wert1 *= 60;
                            break;
                        default:
                            break;
                    }
                    

                    // Shows no hint for the ERR_IO sentinel or for readings of zero or less.
                    if (wert1 != (int)Errors.ERR_IO && wert1 > 0)
                    {
                        if (wert1 != 0)
                        {
                            //Errorcounter must be read out first!.
                            Globals.ShowHint2(Localization.GetAppLocalString("78") + " " + wert1 + " " + Localization.GetAppLocalString("37") + " " + Localization.GetAppLocalString("79"),
                                 Localization.GetAppLocalString("0"), "");
                        }
                        else
                        {
                            //ResetErrorCounter
                            double wert0 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("76"), ref ErrorMessage);
                        } 
                    }

                    // Refreshes the error state and graphic even after a refusal, so the display
                    // matches the pump.
                    getData.GetPumpErrorValue();
                    InitialiseGenericPump();
                    return false;
                }
                else
                {
                    // Waits one second between the accepted reset and the error read-back.
                    Thread.Sleep(1000);
                    getData.GetPumpErrorValue();
                    InitialiseGenericPump();
                    if (!corePump.HasError)
                    {

                        // Reset the standby timer in servicetool.cs
                        DoSendResetTimerEvent();
                        // Reloads the list only when the error history node is not the one shown.
                        if (treeNodeID.NodeId != (int)Globals.NodeId.Fehlerhistorie)
                        {
                            this.RefreshListViewItems();
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
        }
        /// <summary>
        /// Uses an 11-byte fixed frame for IRFast, with the address patched into index 1. The IRLow
        /// frame takes its address byte from GetAdressbyteIRSlow when it is built.
        /// </summary>
        private Byte[] GetErrorresetData()
        {
            Byte[] setValue = new byte[0];
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:

                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x20, 0xC0, 0x00, 0x21, 0x6B, 0x63, 0x61, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;
                    break;
                case CommunicationsInterfaces.IRLow:
                    setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x51, 0x02, 0x05, 0x01, Globals.IRSlowEOF };
                    break;
                default:
                    break;
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// Packs the read/write flag into the upper nibble and the infrared address into the lower
        /// nibble. Read-only with address 3 gives 0x04 &lt;&lt; 4 = 0x40, plus 3, which is 0x43; a
        /// write to address 3 gives 0x03. Addresses above 15 would spill into the upper nibble.
        /// </summary>
        private Byte GetAdressbyteIRSlow(bool Readonly)
        {
            Byte RW = 0x00;

            if (Readonly)
            {
                RW = 0x04; //Readonlycommunication
            }
            Byte Adrbyte = RW;
            Adrbyte = (byte)(Adrbyte << 4);
            Adrbyte = (byte)(Adrbyte + (byte)corePump.InfraRedAddress);

            return Adrbyte;
        }
        /// <summary>
        /// Changes the control mode end to end: ChangeControlMode writes and confirms it, the
        /// graphic is updated, and the values that depend on the mode are read again. The list is
        /// reloaded whether or not the change succeeded.
        /// </summary>
        private void PumpChangeControlMode(int Controlmode)
        {

            // 2.) change the controlmode of the dp
            if (ChangeControlMode(Controlmode))
            {
                gpGenericPump.SetRegelart();
                // Waits 150 ms between the mode change on the graphic and the next pump read.
                Thread.Sleep(150);
                // 4.) Change Autonight if required(DP two delta p values in autonight!!
                if (corePump.PumpenFamilie != PumpenFamilie.ILE && corePump.PumpenFamilie != PumpenFamilie.MVIE)
                {
                    if (getData.GetPumpAutoNightMode() == 0)
                    {
                        gpGenericPump.SetBetriebsart(corePump.AutoNight); ;
                    }
                }

                // With the analog input active, waits an extra 300 ms before the set value is read
                // back.
                if (corePump.AnalogEingangAn > 0)
                    Thread.Sleep(300);
                // 5.) check the new setvalue
                getData.GetPumpSollwertValue();
                // Repaints the whole graphic only if corePump reports no error after the set-value
                // read.
                if (!this.corePump.HasError)
                    this.InitialiseGenericPump();
            }

            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            this.RefreshListViewItems();
        }
        /// <summary>
        /// Calls GetPumpOnValue only after a successful write, because of the short-circuit
        /// &amp;&amp;; the graphic changes only when both calls succeed.
        /// </summary>
        private void PumpChangeState(bool PumpState)
        {
            // 2.) Change the pumpState


            if (SetPumpState(PumpState) && getData.GetPumpOnValue())
            {
                gpGenericPump.SetPumpeOnOff(corePump.PumpeAn); ;
            }

            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            this.RefreshListViewItems();

        }
        /// <summary>
        /// After a successful write, families other than MVIE and ILE wait 150 ms and update the
        /// operating mode on the graphic when GetPumpAutoNightMode returns 0. The list is reloaded
        /// in every case.
        /// </summary>
        private void PumpChangeAutoNight(bool OperationEnable)
        {
            // 2.) Change the AutoNight Enabled
            if (SetOperationState(OperationEnable))
            {
                if (corePump.PumpenFamilie != PumpenFamilie.MVIE && corePump.PumpenFamilie != PumpenFamilie.ILE)
                {
                    Thread.Sleep(150);
                    if (getData.GetPumpAutoNightMode() == 0)
                    {
                        gpGenericPump.SetBetriebsart(corePump.AutoNight); 
                    }
                }
                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
            }
            this.RefreshListViewItems();
        }
        /// <summary>
        /// Updates the graphic only when both the write and the read-back succeed. This method does
        /// not reload the list, so the 0x2207 menu case calls GetNodeData itself.
        /// </summary>
        private void PumpSetErrorDetectionMode(bool ACEnabled)
        {
            // 2.) Change the ErrorDetectionMode Enabled
            if (SetErrorDetectionState(ACEnabled) && getData.GetPumpErrorDetectionValue())
            {
                gpGenericPump.SetACMode(corePump.ErrorDetection);
            }
        }
        /// <summary>
        /// Updates the key symbol only after the key state has been read back, so the graphic shows
        /// the pump's value rather than the request.
        /// </summary>
        private void PumpChangeKeyState(bool KeyEnabled)
        {

            // 2.) Change Keystate Enabled
            if (SetKeyState(KeyEnabled))
            {
                if (getData.GetPumpKeyValue()) 
	            {
                    gpGenericPump.SetSchluessel(corePump.KeyAn); 
	            }

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
            }
            this.RefreshListViewItems();
        }
        /// <summary>
        /// Handles a value picked on the graphic's knob. It converts the value to metres for
        /// American units in pressure modes, rejects it if outside corePump's range, and refuses
        /// DpTemperatur mode. Otherwise it sends the value raw in Steller mode and times 10 in
        /// other modes. On success the set value is read back and drawn; on failure the knob
        /// returns to the previous set value.
        /// </summary>
        private void PumpChangeSetValueOnKnob(float Value)
        {
            //check US-Units
            if (Globals.ProgramUnits == Globals.ConversionUnits.American && 
                corePump.CANRegelart != CANRegelarten.PID && corePump.CANRegelart != CANRegelarten.Steller
                && corePump.IrLowRegelart != Regelarten.Steller)
            {
                // Converts before the range check, so MinimumValue and MaximumValue are compared
                // in metric units.
                Value = (float)UnitConversion.Feet2Meter(Value);
            }
                //Check if the value is between the ranges
            if (Value < corePump.MinimumValue || Value > corePump.MaximumValue)
                return;

            // In DpTemperatur mode the set value cannot be changed from here: a hint is shown and
            // the knob is reset to the previous set value.
            if (corePump.CANRegelart == CANRegelarten.DpTemperatur || corePump.IrLowRegelart == Regelarten.DpTemperatur)
            {
                // display this dp my-T is readonly
                string DpmT = string.Format(Localization.GetAppLocalString("80"), "Δp-T");
                Globals.ShowHint(DpmT, Localization.GetAppLocalString("0"), "");
                this.gpGenericPump.SetDisplayPreviousSollwert();
                return;
            }
            else
            {
               
                bool SetValueChanged = false;
                if (corePump.CANRegelart == CANRegelarten.Steller || corePump.IrLowRegelart == Regelarten.Steller)
                {
                    SetValueChanged = ChangeSetValue(Value);
                }
                else
                {
                    // no prozentdp and pressreten data!
                    if (Value < 1 && corePump.CANRegelart != CANRegelarten.PID && corePump.CANRegelart != CANRegelarten.DruckKonstant)
                        return;

                    // Example: 4.5 on the knob is sent as 45. Values below 1 were already dropped
                    // without a message, except in PID and DruckKonstant modes.
                    SetValueChanged = ChangeSetValue((float)(Value*10));
                }


                // Repaints the graphic only if reading back the set value also succeeds.
                if (SetValueChanged)
                {
                    if (this.getData.GetPumpSollwertValue())
                    {
                        this.InitialiseGenericPump();
                    }

                }
                else
                {
                    this.gpGenericPump.SetDisplayPreviousSollwert();
                }
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            this.RefreshListViewItems();
        }
        /// <summary>
        /// Reloads the current node only when one is selected, a progress bar has been stored and
        /// the node is not the error history.
        /// </summary>
        private void RefreshListViewItems()
        {
            if (treeNodeID.NodeId != -1 && this.progressBar != null && treeNodeID.NodeId != (int)Globals.NodeId.Fehlerhistorie)
            {
                this.GetNodeData(treeNodeID, progressBar);
            }
        }
        /// <summary>
        /// Draws the error code on the graphic when corePump has one; nothing is drawn when there
        /// is none.
        /// </summary>
        private void InitializeDisplayError()
        {
            // get the error value
            if (corePump.HasError)
            {
                this.gpGenericPump.SetDisplayError(corePump.ErrorCode);
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
        }
        /// <summary>
        /// After SetErrorResetState reports success, waits another second and re-reads the error. A
        /// remaining error is shown; otherwise the set value is read and the graphic repainted.
        /// </summary>
        private void PumpResetError()
        {
            if (SetErrorResetState())
            {
                Thread.Sleep(1000);
                // check the errorcode
                if (getData.GetPumpErrorValue())
                {
                    if (corePump.HasError)
                    {
                        this.gpGenericPump.SetDisplayError(corePump.ErrorCode);
                    }
                    else
                    {
                        // read out the sollwert
                        if (this.getData.GetPumpSollwertValue())
                        {
                            this.InitialiseGenericPump();
                        }
                    }
                }
            }
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
        }
        /// <summary>
        /// Switches double-pump operation. On success the operation value is read back so the
        /// graphic can show it, and then the list and graphic are refreshed.
        /// </summary>
        private bool PumpChangeDPOperation(bool Addition)
        {
            Byte[] tbuDBRow = new Byte[0];
            String sCaptionText = "";

            // Get the data bytes and sent them to the pump
            tbuDBRow = GetPumpDPOperationData(Addition);

            string ErrorMessage = "";
            double wert2 = getData.SetPumpValue(tbuDBRow, Localization.GetAppLocalString("81"), ref ErrorMessage);

            if (wert2 == (int)Errors.ERR_IO)
            {
                return false;
            }
            else
            {

                // update doublepump value so we can update the image
                getData.GetPumpDPOperationValue();

                // Reset the standby timer in servicetool.cs
                DoSendResetTimerEvent();
                this.RefreshListViewItems();
                this.InitialiseGenericPump();
                return true;
            }
        }
        /// <summary>
        /// Puts the boolean as 0 or 1 into DATABYTE for IRFast or at VALUETOKENADDRESSIRLOW + 1 for
        /// IRLow.
        /// </summary>
        private Byte[] GetPumpDPOperationData(bool Addition)
        {
            Byte[] setValue = new byte[0];
            Byte Value = Convert.ToByte(Addition);
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:

                    setValue = new byte[] { 0xE0, 0x01, 0x03, 0x23, 0x15, 0x00, 0x00, 0xEF };
                    setValue[1] = (Byte)corePump.InfraRedAddress;
                    setValue[(int)Globals.ProtocollBytes.DATABYTE] = Value;
                    break;
                case CommunicationsInterfaces.IRLow:
                    setValue = new byte[] { Globals.IRSlowSOF, GetAdressbyteIRSlow(false), 0x53, 0x02, 0x00, 0x00, Globals.IRSlowEOF };
                    setValue[1] = GetAdressbyteIRSlow(false);
                    setValue[(int)Globals.ProtocollBytes.VALUETOKENADDRESSIRLOW + 1] = Value;
                    break;
                default:
                    break;
            }

            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            return setValue;
        }
        /// <summary>
        /// After the write, reads the analog state back and draws it, then waits 400 ms before
        /// reading the set value. The graphic is repainted only if no error is present, and the
        /// list is reloaded in every case.
        /// </summary>
        private void PumpChangeAnalogState(int OperationEnable)
        {
            // 2.) Change the 0-10V Enabled
            int WertigkeitByte = 0;
            if (SetAnalogState(OperationEnable))
            {
                if (getData.GetPumpAnalogValue(ref WertigkeitByte))
                {
                    gpGenericPump.SetAnalog(corePump.AnalogEingangAn);
                    Thread.Sleep(400);
                    if (!corePump.HasError)
                    {
                        if (getData.GetPumpSollwertValue())
                        {
                            InitialiseGenericPump();
                        }
                    }
                }
            }

            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
            this.RefreshListViewItems();
        }
        /// <summary>
        /// Opens a new modal SetValueExplorer. Its FormClosing handler re-reads the set value and
        /// repaints while the dialog closes. After ShowDialog returns, any result except Retry
        /// reloads the current node unless it is the error history.
        /// </summary>
        private void SetValue()
        {

            if (this.isBusySetValue)
                return;

            try
            {
                this.isBusySetValue = true;
                this.setValueExplorer = new SetValueExplorer(corePump, getData);
                this.setValueExplorer.FormClosing += new FormClosingEventHandler(setValueExplorer_FormClosing);
                this.setValueExplorer.OnDataTransfered += new SetValueExplorer.DataTransfered(this.setValueExplorer_OnDataTransfered);

                if (this.setValueExplorer != null)
                {
                    DialogResult dr = this.setValueExplorer.ShowDialog();
                    if (dr != DialogResult.Retry)
                    {
                        // Refresh data field
                        if (progressBar != null && treeNodeID.NodeId != (int)Globals.NodeId.Fehlerhistorie)
                        {
                            this.GetNodeData(treeNodeID, progressBar);
                        }
                    }
                }

            }
            finally
            {
                this.isBusySetValue = false;
            }
        }
        // Signal to the main form (parent) for the reset delay timer
        private void DoSendResetTimerEvent()
        {
            // The null check lets the window run with no host subscribed; every status signal in
            // this class goes through here.
            if (OnDataTransfered != null)
            {
                this.OnDataTransfered();
            }
        }

        /// <summary>
        /// Passes the dialog's data signal on to the host.
        /// </summary>
        private void setValueExplorer_OnDataTransfered()
        {
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
        }
        /// <summary>
        /// Creates a new modal histogram dialog on each call; the field keeps only the last
        /// instance.
        /// </summary>
        private void vShowHistogram()
        {

            heHistogramExplorer = new HistogramExplorer(corePump, getData);
            heHistogramExplorer.ShowDialog();
        }
        /// <summary>
        /// Serves as FormClosing handler for both the set-value and CAN address dialogs: the set
        /// value is read once more, and the graphic is repainted only if that read succeeds.
        /// </summary>
        private void setValueExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.getData.GetPumpSollwertValue())
            {
                this.InitialiseGenericPump();
             }
        }
        private void OnLoad(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Passes the connect control's close on to the host when it has subscribed.
        /// </summary>
        private void connect_Close()
        {
            if (ConnectExplorerClosing != null)
                this.ConnectExplorerClosing();
        }
        private void connect_DataTransfered()
        {
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
        }
        /// <summary>
        /// Re-centres the graphic after a resize. A single pump is centred: a 1000-pixel panel and
        /// a 476-pixel graphic give 500 - 238 = 262. A double pump is placed around the first
        /// quarter: 250 - (int)(476 / 2.2) = 250 - 216 = 34, with the slave 500 pixels to the right
        /// at 534.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (DoCheckGenericObjectExisting(gpGenericPump))
            {
                if (corePump.CANPumptype == CANPumptype.SinglePumpe || corePump.Pumpentype == Pumptype.Singlepump)
                {
                    this.gpGenericPump.Left = (this.pnlProduct.Width / 2) - (this.gpGenericPump.Width / 2);
                }
                else if (corePump.CANPumptype == CANPumptype.Doublepump || corePump.Pumpentype == Pumptype.Doublepump)
                {
                    this.gpGenericPump.Left = (this.pnlProduct.Width / 4) - (int)(this.gpGenericPump.Width / 2.2);

                    if (DoCheckGenericObjectExisting(gpGenericPumpSlave))
                    {
                        this.gpGenericPumpSlave.Left = this.gpGenericPump.Left + 500;
                    }
                }

                this.pnlProduct.Invalidate();
            }
        }
        /// <summary>
        /// Empty handler; it and the next two are attached to the graphic's mouse events in
        /// ShowGenericControl and ShowGenericControlDoublePump.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            
        }
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            
        }
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            
        }
        /// <summary>
        /// While a graphic is shown, dragging the splitter beyond 385 pixels sets the product panel
        /// to 385 pixels high, then the panel is repainted.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (DoCheckGenericObjectExisting(gpGenericPump))
            {
                if (this.splitter1.SplitPosition > 385)
                {
                    this.pnlProduct.Height = 385;
                }

                this.pnlProduct.Invalidate();
            }
        }
        /// <summary>
        /// Repaints the panel on scroll so the graphic and its background are drawn at the new
        /// offset.
        /// </summary>
        private void pnlProduct_Scroll(object sender, ScrollEventArgs e)
        {
            if (DoCheckGenericObjectExisting(gpGenericPump))
            {
                this.pnlProduct.Invalidate();
            }
        }
        /// <summary>
        /// Shows a hand cursor over the list for nodes whose rows offer context menus, including
        /// node 23, and the default cursor for all other nodes.
        /// </summary>
        private void lvNodeData_MouseMove(object sender, MouseEventArgs e)
        {
            if (treeNodeID.NodeId == (int)Globals.NodeId.Einstellungen ||
                treeNodeID.NodeId == (int)Globals.NodeId.IFModul ||
                treeNodeID.NodeId == (int)Globals.NodeId.Motor ||
                treeNodeID.NodeId == (int)Globals.NodeId.Pumpe ||
                treeNodeID.NodeId == (int)Globals.NodeId.ProgrammBibliothek ||
                treeNodeID.NodeId == (int)Globals.NodeId.Hardware ||
                treeNodeID.NodeId == (int)Globals.NodeId.Software ||
                treeNodeID.NodeId == (int)Globals.NodeId.SoftwareSlave ||
                treeNodeID.NodeId == 23 ||
                treeNodeID.NodeId == (int)Globals.NodeId.SpeedAdjust ||
                treeNodeID.NodeId == (int)Globals.NodeId.EEPROM)
            {
                lvNodeData.Cursor = Cursors.Hand;
            }
            else
            {
                lvNodeData.Cursor = Cursors.Default;
            }

        }
        /// <summary>
        /// Does nothing while logging runs. The focused row must carry a Tag holding the packed
        /// parameter. Test rows start a pump test and then ask the host to raise this window; all
        /// other rows open the context menu at the click position.
        /// </summary>
        private void lvNodeData_MouseClick(object sender, MouseEventArgs e)
        {
            if (Globals.LogStarted)
                return;
            
            ListViewItemEx lvTemp = (ListViewItemEx)this.lvNodeData.FocusedItem;

            if (lvTemp == null || lvTemp.Tag == null) 
                return;

            //Check if this is a test item
            if (vCheckOnTestItem(lvTemp))
            {
                // Splits the packed Tag: 0x232301 >> 8 gives 0x2323, and 0x232301 & 0xFF gives
                // 0x01.
                this.StartePumpenTests((int)lvTemp.Tag >> 8, (int)lvTemp.Tag & 0xFF, lvTemp.SsmsbmStartvalue);

                if (ShowMeOnTop != null)
                {
                    ShowMeOnTop();
                }
            }
            else
            {
                Point p = e.Location;
                ShowMenu((int)lvTemp.Tag, p);
            }


        }
        /// <summary>
        /// A row is a test row when the parameter in its upper bits is PUMPE_SPERRZEITEN,
        /// PUMPE_LAUFZEITEN or SOFTWARE, whatever its subindex.
        /// </summary>
        private bool vCheckOnTestItem(ListViewItemEx lvi)
        {
            int icantest = (int)lvi.Tag;

            if (icantest >> 8 == (int)Globals.CanParameter.PUMPE_SPERRZEITEN    ||
                icantest >> 8 == (int)Globals.CanParameter.PUMPE_LAUFZEITEN     ||
                icantest >> 8 == (int)Globals.CanParameter.SOFTWARE)
            {
                return true;
            }

            return false;   
        }
        /// <summary>
        /// Runs a test through GetData; limits and current value start at Errors.RESET and are
        /// filled by reference. Run-time rows and the SOFTWARE starts counter write a result only
        /// when the data is not available, in red. All other tests always write a result, red for
        /// DATA_NOT_AVAILABLE and black otherwise.
        /// </summary>
        private void StartePumpenTests(int Parameter, int Subindex, int SSM_SBMValue)
        {
            int Minvalue = (int)Errors.RESET;
            int Maxvalue = (int)Errors.RESET;
            int akt_value = (int)Errors.RESET;
            string Messagestring = string.Empty;
            string ErrorMessage = string.Empty;
            Color ResultColor = Color.Black;

            // start the test
            int result = getData.DoStartePumpTest(Parameter, (byte)Subindex, (byte)SSM_SBMValue, ref Minvalue, ref Maxvalue, ref akt_value, ref Messagestring, ref ErrorMessage);

            #region Update ListView
            // iterate through our listitems for updating the result
            if (Parameter == (int)Globals.CanParameter.PUMPE_LAUFZEITEN ||
                (Parameter == (int)Globals.CanParameter.SOFTWARE && Subindex == (int)Globals.CanStatistics.STARTS))
            {
                if (result == (int)Errors.DATA_NOT_AVAILABLE)
                {
                    getData.AddListViewtestErgebnis(this.lvNodeData.FocusedItem,Minvalue, Maxvalue, akt_value, Messagestring, ErrorMessage, Color.Red);
                }
                else
                {
                    ListViewItem lvTemp = this.lvNodeData.FocusedItem;
                    if (lvTemp.SubItems.Count > 1 && (Parameter != (int)Globals.CanParameter.PUMPE_LAUFZEITEN && Parameter != (int)Globals.CanParameter.SOFTWARE && Subindex != (int)Globals.CanStatistics.STARTS))
                    {
                        // mark the item as performed and remove the old testresult

                        lvTemp.ForeColor = Color.Black;
                        lvTemp.SubItems.RemoveAt(1);
                    }
                }
            }
            else
            {
                if (result == (int)Errors.DATA_NOT_AVAILABLE)
                {
                    ResultColor = Color.Red;
                }
                getData.AddListViewtestErgebnis(this.lvNodeData.FocusedItem, Minvalue, Maxvalue, akt_value, Messagestring, ErrorMessage, ResultColor);
            }
            #endregion

        }
        /// <summary>
        /// Null check used before the timer, resize and scroll handlers touch a graphic.
        /// </summary>
        private bool DoCheckGenericObjectExisting(GenericPump genericPumpObject)
        {
            return genericPumpObject != null;
        }
        
        #endregion

        #region ContextMenu
        /// <summary>
        /// Builds a new menu on each call; for parameter 0xE20B, GetPumpMotorgroeßeValue is read
        /// before the entries are built.
        /// </summary>
        private void ShowMenu(int Parameter, Point MouseLocation)
        {
            this.cmMenu = new ContextMenuStrip();

            if (Parameter == 0xE20B)
                this.getData.GetPumpMotorgroeßeValue();

            cmMenu.Items.AddRange(this.GetContextMenuItems(Parameter));
            cmMenu.Show(this.lvNodeData, MouseLocation);
        }
        /// <summary>
        /// Turns the context parameters into menu items and pre-checks the entry that matches the
        /// row's current value. Each item keeps its Parameter, shows the localized XName or falls
        /// back to Klartext, and carries ContextMenuValue in Tag for the Check helpers. All items
        /// are disabled when the row is drawn in red, and an empty array is returned when no
        /// context data exists.
        /// </summary>
        private ToolStripItem[] GetContextMenuItems(int Parameter)
        {
            ToolStripItemEx[] mnu = new ToolStripItemEx[0];
            ListViewItemEx lvTemp = (ListViewItemEx)this.lvNodeData.FocusedItem;
            // Splits the packed tag again into parameter and low-byte subindex, and adds the row's
            // own bitset.
            Parameter[] cp = this.GetContextMenuData((Parameter >> 8), Parameter & 0xFF, lvTemp.ParameterBitset);
            
            // Catches the one-element null array that GetContextMenuData returns for nodes without
            // menus.
            if (cp.Length > 0 && cp[0] != null)
            {
                mnu = new ToolStripItemEx[cp.Length];

                int i = 0;
                foreach (Parameter item in cp)
                {
                    string value = "";
                    mnu[i] = new ToolStripItemEx();
                    mnu[i].canParameter = item;
                    // A failed localization throws here, and the plain text is used instead; an
                    // empty XName goes straight to Klartext.
                    if (!(item.XName.Equals(string.Empty)))
                    {
                        try
                        {
                            value = Localization.GetAppLocalString(item.XName);
                        }
                        catch
                        {
                            value = item.Klartext;
                        }
                    }
                    else
                    {
                        value = item.Klartext;
                    }
                    mnu[i].Text = value;
                    mnu[i].Tag = item.ContextMenuValue;
                    mnu[i].Click +=new EventHandler(this.OnContextMenuItemClick);
                    if (lvTemp.ForeColor == Color.Red)
                    {
                        mnu[i].Enabled = false;
                    }
                    else
                    {
                        mnu[i].Enabled = true;
                    }
                    i++;
                }
                // Switches on the full packed tag, so the case labels carry the subindex as their
                // low byte, for example 0x205201.
                switch (Parameter)
                {
                    case 0x204100:
                    case 0x5000: CheckInRegelart(mnu); break;

                    case 0x5100:
                    case 0x205201: this.CheckInMenuItem(mnu, corePump.PumpeAn); break;

                    case 0x5106:
                    case 0x225B00: this.CheckInMenuItem(mnu, corePump.KeyAn); break;

                    case 0x510A:
                    case 0x222900:
                        {
                            // Treats a Tag of -1 on the value column as off.
                            if((int)lvNodeData.FocusedItem.SubItems[1].Tag == -1)
                                this.CheckInMenuItem(mnu, false);
                            else
                                this.CheckInMenuItem(mnu, Convert.ToBoolean((int)lvNodeData.FocusedItem.SubItems[1].Tag));
                            break;
                        }

                    case 0x5109:
                    case 0x222700:
                    case 0x223500: this.CheckInIN2(mnu, (int)lvNodeData.FocusedItem.SubItems[1].Tag); break;

                    case 0x223700: this.CheckInIN1(mnu, (int)lvNodeData.FocusedItem.SubItems[1].Tag); break;

                    case 0x223800: this.CheckInPressureSensor(mnu, (int)lvNodeData.FocusedItem.SubItems[1].Tag); break;

                    case 0x223200:
                    case 0x223300: this.CheckInSSMSBM(mnu, (int)lvNodeData.FocusedItem.SubItems[1].Tag); break;

                    case 0x232300:
                    case 0x232301:
                        {
                            // Both bitset values use the same call; CheckInPumpMember branches on
                            // the bitset itself.
                            if (lvTemp.ParameterBitset == 1)
                            {
                                this.CheckInPumpMember(mnu, (int)lvNodeData.FocusedItem.SubItems[1].Tag, lvTemp.ParameterBitset);
                            }
                            else
                            {
                                this.CheckInPumpMember(mnu, (int)lvNodeData.FocusedItem.SubItems[1].Tag, lvTemp.ParameterBitset);
                            }
                            break;
                        }

                    // Disables the first entry unless the matching unit reports an error: the main
                    // unit for these two tags, the slave for 0x300102.
                    case 0x300001:
                    case 0x300101:
                        if (!corePump.HasError)
                            mnu[0].Enabled = false;
                        break;
                    case 0x300102:
                        if (!corePump.HasErrorSlave)
                            mnu[0].Enabled = false;
                        break;

                    // no item is preselected
                    case 0x5104:
                    // Tags listed here open their menu with no entry pre-checked.
                    case 0x9001:
                    case 0x9201:
                    case 0x9401:
                    case 0x9601:
                    case 0xE000:
                    case 0xE20B:
                    case 0xF500:
                    case 0x204800:
                    case 0x210100:
                    case 0x210301:
                    case 0x210302:
                    case 0x211001:
                    case 0x211002:
                    case 0x211101:
                    case 0x211102:
                    case 0x211201:
                    case 0x211202:
                    case 0x211801:
                    case 0x211802:
                    case 0x212F01:
                    case 0x220800:
                    case 0x220C00:
                    case 0x221100:
                    case 0x221200:
                    case 0x221300:
                    case 0x222800:
                    case 0x225000:
                    case 0x225100:
                    case 0x232200:
                    case 0x240000:
                    case 0x240300:
                    case 0x241801:
                    case 0x241B01:
                    case 0x241B02:
                    case 0x241B03:
                    case 0x241B04:
                    case 0x260201:
                    case 0x260202:
                    case 0x260400:
                    case 0x260501:
                    case 0x260502:
                    case 0x260503:
                    case 0x260504:
                    case 0x260505:
                    case 0x260506:
                    case 0x260600:
                    case 0x262D00:
                        break;
                                        
                    default: 
                        {
                            // Shifts the stored value right by the bitset and tests for non-zero.
                            // Value 4 with bitset 2 gives 1, so the item tagged 1 is checked;
                            // without a bitset the whole value decides.
                            if (lvTemp.ParameterBitset != -1)
                            {
                                this.CheckInMenuItem(mnu, Convert.ToBoolean((((int)lvNodeData.FocusedItem.SubItems[1].Tag) >> lvTemp.ParameterBitset)));
                            }
                            else
                            {
                                this.CheckInMenuItem(mnu, Convert.ToBoolean(lvNodeData.FocusedItem.SubItems[1].Tag));
                            }
                        }
                        break;
                }

            }

            return mnu;
        }
        /// <summary>
        /// Dispatches the chosen menu entry by parameter number: it sends a command or opens a
        /// dialog, then re-reads whatever the change affects.
        /// </summary>
        private void OnContextMenuItemClick(Object sender, EventArgs e)
        {
            int TableParameter = 0;
            int ServiceToolmode = 0;
            ToolStripItemEx cmsTemp = (ToolStripItemEx)sender;
            /* check the communication interface we have to set bits differently*/
            if (corePump.CommunicationInterface == CommunicationsInterfaces.IRLow)
            {
                // For IRLow the subindex is packed into the low byte so the same case labels
                // match: parameter 0x50 with subindex 0x00 gives 0x5000. 0x3000 stays unshifted,
                // and IRFast uses the parameter as it is, for example 0x2001.
                if (cmsTemp.canParameter.CanParameter != 0x3000)
                {
                    TableParameter = cmsTemp.canParameter.CanParameter;
                    TableParameter = TableParameter << 8;
                    TableParameter = TableParameter + cmsTemp.canParameter.Subindexnumber;
                }
                else
                {
                    TableParameter = cmsTemp.canParameter.CanParameter;
                }
            }
            else
            {
                TableParameter = cmsTemp.canParameter.CanParameter;
            }
            switch (TableParameter)
            {
                case 0x1000:
                case 0x1600:
                // These entries open the set-value dialog, which does its own read-back.
                case 0x2048: this.SetValue(); break;

                case 0x2001:
                case 0x5000: this.PumpChangeControlMode(cmsTemp.canParameter.ContextMenuValue); break;

                case 0x2002:
                case 0x5100: this.PumpChangeState(Convert.ToBoolean(cmsTemp.canParameter.ContextMenuValue)); break;

                case 0x2229:
                case 0x510A: this.PumpChangeAutoNight(Convert.ToBoolean(cmsTemp.canParameter.ContextMenuValue)); break;

                case 0x225B:
                case 0x5106: this.PumpChangeKeyState(Convert.ToBoolean(cmsTemp.canParameter.ContextMenuValue)); break;

                case 0x2235:
                case 0x5109: this.PumpChangeAnalogState(cmsTemp.canParameter.ContextMenuValue); break;

                case 0x2207:
                    {
                        this.PumpSetErrorDetectionMode(Convert.ToBoolean(cmsTemp.canParameter.ContextMenuValue));
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }
                case 0x2606:
                case 0x5104:
                    {
                        // After a generic write, waits 250 ms and re-reads every display value
                        // before the graphic and the list are refreshed.
                        this.SetValueOnContextMenu(cmsTemp);
                        System.Threading.Thread.Sleep(250);
                        this.getData.GetServiceToolMode();
                        this.getData.GetPumpAutoNightMode();
                        this.getData.GetPumpSollwertValue();
                        this.getData.GetPumpOnValue();
                        this.getData.GetPumpErrorDetectionValue();
                        this.getData.GetPumpAnalogValue(ref ServiceToolmode);
                        this.getData.GetPumpErrorValue();
                        this.getData.GetPumpKeyValue();
                        this.InitialiseGenericPump();
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }
                case 0x2221:
                    {
                        this.SetValueOnContextMenu(cmsTemp);
                        this.GetNodeData(treeNodeID, progressBar);
                        this.getData.GetPumpSollwertValue();
                        this.InitialiseGenericPump();
                        break;
                    }
                case 0x9600: 
                    {
                        // Resets the histogram on the pump straight away, with no dialog.
                        this.getData.bDoResetPumpHistogram(); 
                        break;
                    }
                case 0x212F:
                case 0x9601:
                    {
                        // Subindex 1 opens the histogram view; any other subindex resets the
                        // histogram.
                        if (cmsTemp.canParameter.Subindexnumber == 1)
                        {
                            vShowHistogram();
                        }
                        else
                        {
                            this.getData.bDoResetPumpHistogram();
                        }
                        break;
                    }

                //Reset Errors                
                case 0x3000:
                // Resets the error through the same path as the graphic's reset button, then
                // reloads the list.
                case 0x3001:
                    {
                        this.PumpResetError();
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }
                case 0x2208:
                case 0x2251:
                case 0x2322:
                case 0x2400:
                case 0x2403:
                case 0x2418:
                {
                    // Gives the CAN address dialog the packed parameter. Its FormClosing refreshes
                    // the set value and graphic, and the list is reloaded after it closes.
                    scaSetCanAddressForm = new SetCANAddress(corePump, getData);
                    scaSetCanAddressForm.CurrentParameter = TableParameter;
                    scaSetCanAddressForm.FormClosing += new FormClosingEventHandler(setValueExplorer_FormClosing);
                    scaSetCanAddressForm.OnDataTransfered += new SetCANAddress.DataTransfered(this.scaSetCanAddressForm_OnDataTransfered);
                    scaSetCanAddressForm.ShowDialog();
                    this.GetNodeData(treeNodeID, progressBar);
                    break;
                }
                case 0x241B:
                    {
                        // Gives the interface module dialog the parameter and subindex separately;
                        // the list is reloaded afterwards.
                        SetIFModuleValues sifmvSetIfModuleValues = new SetIFModuleValues(corePump, getData);
                        sifmvSetIfModuleValues.CurrentParameter = TableParameter;
                        sifmvSetIfModuleValues.CurrentParameterSubindex = cmsTemp.canParameter.Subindexnumber;
                        sifmvSetIfModuleValues.ShowDialog();
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }

                case 0x218C:
                case 0x218D:
                    {
                        SetPumpString sifmvSetIfModuleValues = new SetPumpString(corePump, getData);
                        sifmvSetIfModuleValues.CurrentParameter = TableParameter;
                        sifmvSetIfModuleValues.CurrentParameterSubindex = cmsTemp.canParameter.Subindexnumber;
                        sifmvSetIfModuleValues.ShowDialog();
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }

                case 0x220C:
                case 0x2228:
                    {
                        SetInterruptedOperation setInterruptedOperation = new SetInterruptedOperation(corePump, getData);
                        setInterruptedOperation.CurrentParameter = TableParameter;
                        setInterruptedOperation.ShowDialog();
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }

                case 0x2211:
                case 0x2212:
                case 0x2213:
                    {
                        SetPIDParameters setPIDParameters = new SetPIDParameters(corePump, getData);
                        setPIDParameters.CurrentParameter = TableParameter;
                        setPIDParameters.ShowDialog();
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }

                case 0x2604:
                    {
                        // Lets the subindex, not the menu value, pick the demo mode: a non-zero
                        // subindex switches it on.
                        this.getData.WritePumpDemoMode(Convert.ToBoolean(cmsTemp.canParameter.Subindexnumber));
                        break;
                    }

                //readonly read out new data and refresh display
                case 0x241A:
                    {
                        // Read-only entry; only the list is reloaded.
                        this.GetNodeData(treeNodeID, progressBar);
                        break;
                    }

                case 0x2605: //SPEED
                    {
                        this.SetValueOnContextMenu(cmsTemp);
                        // After the write for this parameter, waits one second before the error
                        // state is read and the graphic repainted.
                        System.Threading.Thread.Sleep(1000);
                        this.getData.GetPumpErrorValue();
                        this.InitialiseGenericPump();
                        break;
                    }
                case 0x2323:
                    {
                        // Changes member bits through PumpEnableMember, which writes the whole
                        // member byte; the list is reloaded whatever the outcome.
                        this.PumpEnableMember(cmsTemp.canParameter.ContextMenuValue, cmsTemp.canParameter.BitsetValue);
                        GetNodeData(treeNodeID, progressBar);
                        break;
                    }
                case 0x2315:
                case 0x5300:
                    {
                        this.PumpChangeDPOperation(Convert.ToBoolean(cmsTemp.canParameter.ContextMenuValue));
                        break;
                    }
                case 0x262D:
                    {
                        // Opens the EEPROM dialog modally; the list is not reloaded afterwards.
                        EEPROMExplorer ex = new EEPROMExplorer(this.getData, this.corePump);
                        ex.ShowDialog();
                        break;
                    }
                
                case 0x2602: 
                {
                    SetEquipmentNUmber sifmvSetIfModuleValues = new SetEquipmentNUmber(corePump, getData);
                    // Gives this dialog the raw CanParameter instead of the packed TableParameter.
                    sifmvSetIfModuleValues.CurrentParameter = cmsTemp.canParameter.CanParameter;
                    sifmvSetIfModuleValues.CurrentParameterSubindex = cmsTemp.canParameter.Subindexnumber;
                    sifmvSetIfModuleValues.ShowDialog();
                    this.GetNodeData(treeNodeID, progressBar);
                        break;
                }
                default:
                    {
                        // Writes any other entry directly from its data set row and reloads the
                        // list.
                        this.SetValueOnContextMenu(cmsTemp);
                        this.GetNodeData(treeNodeID, progressBar);
                    }
                    break;
            }

        }
        private void scaSetCanAddressForm_OnDataTransfered()
        {
            // Reset the standby timer in servicetool.cs
            DoSendResetTimerEvent();
        }
        /// <summary>
        /// Builds a write frame from a data set row. IRFast frames carry the parameter's high and
        /// low byte, the subindex and the value high byte first in 1, 2 or 4 bytes, chosen by
        /// VarType. IRLow frames carry one byte cast from ContextMenuCanParameter plus the value
        /// bytes. Unknown types or interfaces give an empty array.
        /// </summary>
        private Byte[] GetDataset(Parameter _parameter)
        {
            Byte[] tbuToSend = new Byte[0];
            switch (corePump.CommunicationInterface)
            {
                case CommunicationsInterfaces.IRFast:
                    switch (_parameter.VarType)
                    {
                        case (int)Globals.DataTypes.BOOLEAN:
                            tbuToSend = new byte[8];
                            tbuToSend[0] = 0xE0; //Sync Byte
                            tbuToSend[1] = (Byte)corePump.InfraRedAddress;//Adress Byte
                            tbuToSend[2] = _parameter.CMD; //Lenght Byte 
                            tbuToSend[3] = (Byte)(_parameter.CanParameter >> 8);//Parameter => Package ;
                            tbuToSend[4] = (Byte)(_parameter.CanParameter & 0xFF);
                            tbuToSend[5] = _parameter.Subindexnumber;
                            tbuToSend[6] = (Byte)_parameter.ContextMenuValue;
                            tbuToSend[7] = Globals.IREOF;
                            break;
                        case (int)Globals.DataTypes.UINT16:
                            tbuToSend = new byte[9];
                            tbuToSend[0] = 0xE0; //Sync Byte
                            tbuToSend[1] = (Byte)corePump.InfraRedAddress;//Adress Byte
                            tbuToSend[2] = _parameter.CMD; //Lenght Byte 
                            tbuToSend[3] = (Byte)(_parameter.CanParameter >> 8);//Parameter => Package ;
                            tbuToSend[4] = (Byte)(_parameter.CanParameter & 0xFF);
                            tbuToSend[5] = _parameter.Subindexnumber;
                            // Value 0x1234 puts 0x12 at index 6 and 0x34 at index 7.
                            tbuToSend[6] = (Byte)((_parameter.ContextMenuValue >> 8) & 0xFF);
                            tbuToSend[7] = (Byte)((_parameter.ContextMenuValue) & 0xFF);
                            tbuToSend[8] = Globals.IREOF;
                            break;
                        case (int)Globals.DataTypes.UINT32:
                            tbuToSend = new byte[11];
                            tbuToSend[0] = 0xE0; //Sync Byte
                            tbuToSend[1] = (Byte)corePump.InfraRedAddress;//Adress Byte
                            tbuToSend[2] = _parameter.CMD; //Lenght Byte 
                            tbuToSend[3] = (Byte)(_parameter.CanParameter >> 8);//Parameter => Package ;
                            tbuToSend[4] = (Byte)(_parameter.CanParameter & 0xFF);
                            tbuToSend[5] = _parameter.Subindexnumber;
                            // Value 300 = 0x0000012C is sent as 0x00, 0x00, 0x01, 0x2C.
                            tbuToSend[6] = (Byte)((_parameter.ContextMenuValue >> 24) & 0xFF);
                            tbuToSend[7] = (Byte)((_parameter.ContextMenuValue >> 16) & 0xFF);
                            tbuToSend[8] = (Byte)((_parameter.ContextMenuValue >> 8) & 0xFF);
                            tbuToSend[9] = (Byte)((_parameter.ContextMenuValue) & 0xFF);
                            tbuToSend[10] = Globals.IREOF;
                            break;
                    }
                    break;
                case CommunicationsInterfaces.IRLow:
                    // IRLow switches on Globals.Datatype, a different enum from the
                    // Globals.DataTypes used for IRFast.
                    switch (_parameter.VarType)
                    {
                        case (int)Globals.Datatype.FLAGS8:
                            tbuToSend = new byte[5];
                            tbuToSend[0] = Globals.IRSlowSOF;
                            tbuToSend[1] = GetAdressbyteIRSlow(false);
                            tbuToSend[2] = (Byte)_parameter.ContextMenuCanParameter;
                            tbuToSend[3] = (Byte)_parameter.ContextMenuValue;
                            tbuToSend[4] = Globals.IRSlowEOF;
                            break;
                        case (int)Globals.Datatype.ENUM8:
                        case (int)Globals.Datatype.UINT8:
                            tbuToSend = new byte[6];
                            tbuToSend[0] = Globals.IRSlowSOF;
                            tbuToSend[1] = GetAdressbyteIRSlow(false);
                            tbuToSend[2] = (Byte)_parameter.ContextMenuCanParameter;
                            tbuToSend[3] = 0x01;
                            tbuToSend[4] = (Byte)_parameter.ContextMenuValue;
                            tbuToSend[5] = Globals.IRSlowEOF;
                            break;
                        case (int)Globals.Datatype.FLAGS16:
                        case (int)Globals.Datatype.UINT16:
                            tbuToSend = new byte[7];
                            tbuToSend[0] = Globals.IRSlowSOF;
                            tbuToSend[1] = GetAdressbyteIRSlow(false);
                            tbuToSend[2] = (Byte)_parameter.ContextMenuCanParameter;
                            tbuToSend[3] = 0x02;
                            // For the 16-bit IRLow types, the subindex fills index 4 and only the
                            // low byte of the value goes to index 5.
                            tbuToSend[4] = _parameter.Subindexnumber;
                            tbuToSend[5] = (Byte)_parameter.ContextMenuValue;
                            tbuToSend[6] = Globals.IRSlowEOF;
                            break;
                        // Type code 10 sends three zero bytes in place of the menu value.
                        case 10:
                            tbuToSend = new byte[8];
                            tbuToSend[0] = Globals.IRSlowSOF;
                            tbuToSend[1] = GetAdressbyteIRSlow(false);
                            tbuToSend[2] = (Byte)_parameter.ContextMenuCanParameter;
                            tbuToSend[3] = 0x03;
                            tbuToSend[4] = 0x00;
                            tbuToSend[5] = 0x00;
                            tbuToSend[6] = 0x00;
                            tbuToSend[7] = Globals.IRSlowEOF;
                            break;
                        default:
                            break;
                    }
                    break;
            }
            return tbuToSend;
        }
        /// <summary>
        /// Sends the row's frame with its plain text as caption and returns true without inspecting
        /// the reply; callers re-read the pump afterwards.
        /// </summary>
        private bool SetValueOnContextMenu(ToolStripItemEx cmsTemp)
        {
            string ErrorMessage = "";
            getData.SetPumpValue(GetDataset(cmsTemp.canParameter), cmsTemp.canParameter.Klartext, ref ErrorMessage);

            return true;
        }
        /// <summary>
        /// Clears the check mark and sets image scaling to none on every item.
        /// </summary>
        private void UncheckMenuItem(ToolStripMenuItem[] mnuItem)
        {
            foreach (ToolStripMenuItem menu in mnuItem)
            {
                menu.Checked = false;
                menu.ImageScaling = ToolStripItemImageScaling.None;
            }
        }
        /// <summary>
        /// Checks the entry at position value, counting from 0 for PumpenFamilie.Stratos and from 1
        /// for other families; a non-Stratos value of 2 checks the second entry. A value past the
        /// end of the list leaves nothing checked.
        /// </summary>
        private void CheckInSSMSBM(ToolStripItem[] mnuItem, int value)
        {
            int i = 0;
            if (corePump.PumpenFamilie != PumpenFamilie.Stratos)
            {
                i = 1;
            }

            foreach (ToolStripItem item in mnuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item;
                if (i != value)
                {
                    i++;
                    continue;
                }
                else
                {

                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }
            }
        }
        /// <summary>
        /// Checks the entry whose Tag equals the current control mode. IRLow compares against
        /// IrLowRegelart, and its continue and break mean it never reaches the CANRegelart test
        /// below.
        /// </summary>
        private void CheckInRegelart(ToolStripItem[] mnuItem)
        {
            foreach (ToolStripItem item in mnuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item;
                if (corePump.CommunicationInterface == CommunicationsInterfaces.IRLow)
                {
                    if (corePump.IrLowRegelart != (Regelarten)tsmi.Tag)
                        continue;

                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }

                if (corePump.CANRegelart == (CANRegelarten)tsmi.Tag)
                {
                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }
            }
        }
        /// <summary>
        /// With bitset 0, values 1 or 3 (bit 0 set) check the item tagged 1; with bitset 1, values
        /// 2 or 3 (bit 1 set) check the item tagged 2. Otherwise the item tagged 0 is checked. The
        /// loop stops at the first match, so menu order decides which wins when both tags are
        /// present.
        /// </summary>
        private void CheckInPumpMember(ToolStripItem[] mnuItem, int value, int Bitset)
        {
            foreach (ToolStripItem item in mnuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item;
                if (Bitset == 0)
                {
                    if (value == 1 || value == 3)
                    {
                        if ((int)tsmi.Tag == 1)
                        {
                            tsmi.Checked = true;
                            tsmi.BackColor = System.Drawing.Color.Silver;
                            break;
                        }
                    }

                    if ((int)tsmi.Tag != 0)
                        continue;

                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }
                else
                {
                    if (value == 2 || value == 3)
                    {
                        if ((int)tsmi.Tag == 2)
                        {
                            tsmi.Checked = true;
                            tsmi.BackColor = System.Drawing.Color.Silver;
                            break;
                        }
                    }

                    if ((int)tsmi.Tag != 0)
                        continue;

                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }
            }
        }
        /// <summary>
        /// Checks the first item tagged 1 when check is true, or tagged 0 when false;
        /// Convert.ToInt32 reads the boxed Tag value.
        /// </summary>
        private void CheckInMenuItem(ToolStripItem[] mnuItem, bool check)
        {
            foreach (ToolStripItem item in mnuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item;
                if (check)
                {
                    if (Convert.ToInt32(tsmi.Tag) == 1)
                    {
                        tsmi.Checked = true;
                        tsmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                }
                else
                {
                    if (Convert.ToInt32(tsmi.Tag) == 0)
                    {
                        tsmi.Checked = true;
                        tsmi.BackColor = System.Drawing.Color.Silver;
                        break;
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Selects by position like CheckInIN2 but counts from 1, so value 1 checks the first
        /// entry.
        /// </summary>
        private void CheckInIN1(ToolStripItem[] mnuItem, int value)
        {
            int i = 1;
            foreach (ToolStripItem item in mnuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item;
                if (i != value)
                {
                    i++;
                    continue;
                }
                else
                {

                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }
            }
            return;
        }
        /// <summary>
        /// Steps through the items with i taking 6000, 10000, 16000 and 25000, checking the item
        /// where i equals value * 1000; value 16 skips two items and checks the third. After the
        /// fourth item i stays at 25000.
        /// </summary>
        private void CheckInPressureSensor(ToolStripItem[] mnuItem, int value)
        {

            int i = 6000; //Intialvalue
            foreach (ToolStripItem item in mnuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item;
                if (i != value * 1000)
                {
                    if (i == 6000)
                    {
                        i = 10000; //Next Value
                    }
                    else if (i == 10000)
                    {
                        i = 16000; //Next Value 
                    }
                    else if (i == 16000)
                    {
                        i = 25000; //Last Value 
                    }
                    continue;
                }
                else
                {
                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }
            }
            return;
        }

        /// <summary>
        /// Checks the entry at zero-based position value, so value 0 checks the first entry.
        /// </summary>
        private void CheckInIN2(ToolStripItem[] mnuItem, int value)
        {
            int i = 0;
            foreach (ToolStripItem item in mnuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)item;
                if (i != value)
                {
                    i++;
                    continue;
                }
                else
                {

                    tsmi.Checked = true;
                    tsmi.BackColor = System.Drawing.Color.Silver;
                    break;
                }
            }
            return;
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Paints column headers with a gradient, a border and bold text only for
        /// Globals.BrandTypes.Calmera; for other brands the handler draws nothing.
        /// </summary>
        private void LvNodeDataDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (Globals.BrandType == (int)Globals.BrandTypes.Calmera)
            {
                LinearGradientBrush h_gradient = new LinearGradientBrush(e.Bounds, Color.FromArgb(190, 179, 174), Color.FromArgb(209, 200, 196), 270F);
                e.Graphics.FillRectangle(h_gradient, e.Bounds);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(139, 122, 115)), 2), (e.Bounds.X + 1), (e.Bounds.Y + 1), e.Bounds.Width - 2, e.Bounds.Height - 2);

                e.Graphics.DrawString(e.Header.Text, 
              new Font("Verdana", 9, FontStyle.Bold), 
              new SolidBrush(Color.Black),
              e.Bounds);
            }
        }
        #endregion

        #region GenericPump
        /// <summary>
        /// This function will create a new GenericPump Control and sets it visible to the user
        /// </summary>
        public void ShowGenericControl()
        {
            // Replaces any earlier graphic, then sizes and centres it in the product panel. It
            // wires all command events, fills the graphic from corePump and finally captures it
            // for the reflection.
            if (gpGenericPump != null)
            {
                gpGenericPump.Dispose();
            }
            gpGenericPump = new GenericPump(corePump);

            this.gpGenericPump.BackColor = System.Drawing.Color.Transparent;
            this.gpGenericPump.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gpGenericPump.Location = new System.Drawing.Point(98, 20);
            this.gpGenericPump.Name = "gpGenericPump";
            this.gpGenericPump.Size = new System.Drawing.Size(476, 320);
            this.gpGenericPump.genericPump = this.corePump;
            this.gpGenericPump.TabIndex = 0;
            // A 1000-pixel panel places the 476-pixel graphic at 262.
            this.gpGenericPump.Left = (this.pnlProduct.Width / 2) - (this.gpGenericPump.Width / 2);

            // Panel height follows the graphic: 320 + 20 + 30 = 370 pixels.
            this.pnlProduct.Height = this.gpGenericPump.Height + this.gpGenericPump.Location.Y + 30;

            pnlProduct.Controls.Add(this.gpGenericPump);

            gpGenericPump.MouseUp += new MouseEventHandler(this.OnMouseUp);
            gpGenericPump.MouseMove += new MouseEventHandler(this.OnMouseMove);
            gpGenericPump.MouseDown += new MouseEventHandler(this.OnMouseDown);
            // Each graphic event is routed to one of the Pump command methods above.
            gpGenericPump.ChangeSetValue += new GenericPump.OnStratosChangeSetvalue(gpGenericPump_ChangeSetValue);
            gpGenericPump.ChangePumpState += new GenericPump.OnStratosChangePumpState(gpGenericPump_ChangePumpState);
            gpGenericPump.ChangeOperationState += new GenericPump.OnStratosChangeOPeration(gpGenericPump_ChangeOperationState);
            gpGenericPump.ChangeKeyState += new GenericPump.OnStratosChangeKey(gpGenericPump_ChangeKeyState);
            gpGenericPump.ChangeErrorDetectionMode += new GenericPump.OnStratosErrorDetectionModeChanged(gpGenericPump_ChangeErrorDetectionMode);
            gpGenericPump.ChangeDoublePumpOperational += new GenericPump.OnStratosChangeDPOperation(gpGenericPump_ChangeDoublePumpOperational);
            gpGenericPump.ChangeControlMode += new GenericPump.OnStratosChangeControlMode(gpGenericPump_ChangeControlMode);
            gpGenericPump.ChangeCANAddress += new GenericPump.OnStratosCANAddressChanged(gpGenericPump_ChangeCANAddress);
            gpGenericPump.ChangeAnalogState += new GenericPump.OnStratosChangeAnalog(gpGenericPump_ChangeAnalogState);
            gpGenericPump.ChangeSetValueOnKnob += new GenericPump.OnStratosChangeSetvalueOnKnob(gpGenericPump_ChangeSetValueOnKnob);
            gpGenericPump.ResetError +=new GenericPump.OnStratosErrorReset(gpGenericPump_ResetError);
            this.InitialiseGenericPump();

            // The reflection is made from a snapshot of the control, so it runs after
            // InitialiseGenericPump has drawn the current values.
            DrawShadow(this.gpGenericPump);
            this.pnlProduct.Invalidate();
        }
        /// <summary>
        /// This function will create two new GenericPump Control and sets it visible to the user
        /// </summary>
        public void ShowGenericControlDoublePump()
        {
            // Double-pump variant: both graphics share corePump, but only the main one receives
            // command events. The slave shows the fixed text SL and the slave software version.
            if (this.gpGenericPump != null)
            {
                this.gpGenericPump.Dispose();
            }
            if (gpGenericPumpSlave != null)
            {
                this.gpGenericPumpSlave.Dispose();
            }
            this.gpGenericPump = new GenericPump(corePump);
            this.gpGenericPumpSlave = new GenericPump(corePump);

            this.gpGenericPump.BackColor = this.gpGenericPumpSlave.BackColor = System.Drawing.Color.Transparent;
            this.gpGenericPump.BackgroundImageLayout = this.gpGenericPumpSlave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;

            this.gpGenericPump.Location = new System.Drawing.Point(50, 20);
            // The slave's initial X of 900 is replaced below by a position relative to the main
            // graphic.
            this.gpGenericPumpSlave.Location = new System.Drawing.Point(900, 20);

            this.gpGenericPump.Name = "gpGenericPump";
            this.gpGenericPumpSlave.Name = "gpGenericPumpSL";

            this.gpGenericPump.Size = new System.Drawing.Size(476, 320);
            this.gpGenericPumpSlave.Size = new System.Drawing.Size(476, 320);

            this.gpGenericPump.genericPump = gpGenericPumpSlave.genericPump = this.corePump;

            this.gpGenericPump.TabIndex = gpGenericPumpSlave.TabIndex = 0;

            // With a 1000-pixel panel the main graphic sits at 250 - 216 = 34 and the slave at
            // 534.
            this.gpGenericPump.Left = (this.pnlProduct.Width / 4) - (int)(this.gpGenericPump.Width / 2.2);
            this.gpGenericPumpSlave.Left = this.gpGenericPump.Left + 500;

            this.pnlProduct.Height = this.gpGenericPump.Height + this.gpGenericPump.Location.Y + 30;

            pnlProduct.Controls.Add(this.gpGenericPump);
            pnlProduct.Controls.Add(this.gpGenericPumpSlave);

            gpGenericPump.MouseUp += new MouseEventHandler(this.OnMouseUp);
            gpGenericPump.MouseMove += new MouseEventHandler(this.OnMouseMove);
            gpGenericPump.MouseDown += new MouseEventHandler(this.OnMouseDown);
            gpGenericPump.ChangeSetValue += new GenericPump.OnStratosChangeSetvalue(gpGenericPump_ChangeSetValue);
            gpGenericPump.ChangePumpState += new GenericPump.OnStratosChangePumpState(gpGenericPump_ChangePumpState);
            gpGenericPump.ChangeOperationState += new GenericPump.OnStratosChangeOPeration(gpGenericPump_ChangeOperationState);
            gpGenericPump.ChangeKeyState += new GenericPump.OnStratosChangeKey(gpGenericPump_ChangeKeyState);
            gpGenericPump.ChangeErrorDetectionMode += new GenericPump.OnStratosErrorDetectionModeChanged(gpGenericPump_ChangeErrorDetectionMode);
            gpGenericPump.ChangeDoublePumpOperational += new GenericPump.OnStratosChangeDPOperation(gpGenericPump_ChangeDoublePumpOperational);
            gpGenericPump.ChangeControlMode += new GenericPump.OnStratosChangeControlMode(gpGenericPump_ChangeControlMode);
            gpGenericPump.ChangeCANAddress += new GenericPump.OnStratosCANAddressChanged(gpGenericPump_ChangeCANAddress);
            gpGenericPump.ChangeAnalogState += new GenericPump.OnStratosChangeAnalog(gpGenericPump_ChangeAnalogState);
            gpGenericPump.ChangeSetValueOnKnob += new GenericPump.OnStratosChangeSetvalueOnKnob(gpGenericPump_ChangeSetValueOnKnob);
            gpGenericPump.ResetError += new GenericPump.OnStratosErrorReset(gpGenericPump_ResetError);
            this.InitialiseGenericPump();
            this.InitialiseGenericPumpSlave("SL");
            DrawShadow(gpGenericPump);
            DrawShadow(gpGenericPumpSlave);
            this.pnlProduct.Invalidate();
        }

        /// <summary>
        ///Draw a water mirror below generic pump picture
        /// </summary>
        /// <param name="gp"></param>
        private void DrawShadow(GenericPump gp)
        {
            // Store genericpump picture into a Bitmap object
            System.Drawing.Image myImage = ImageEffectsHelper.DrawReflection(PumpExplorer.takeScreenshot(gp), System.Drawing.Color.White, 125);

            // Draw and set resuting image in the genericpump object
            gp.BackgroundImage = myImage;

            // Render area of control including water mirror
            gp.Size = new System.Drawing.Size(625 + (myImage.Height - 625), gp.Width + 10);
        }

        /// <summary>
        /// Renders a control into a bitmap whose pixel format follows the primary screen depth: 8
        /// and 16 bit use RGB565, 24 bit uses RGB, and any other depth uses 32-bit ARGB. The bitmap
        /// has the control's size, but DrawToBitmap is asked for a fixed 625 by 420 area.
        /// </summary>
        public static System.Drawing.Image takeScreenshot(Control pControl)
        {
            Rectangle bounds = pControl.Bounds;
            int bitsPerPixel = Screen.PrimaryScreen.BitsPerPixel;

            System.Drawing.Imaging.PixelFormat format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
            switch (bitsPerPixel)
            {
                case 8:
                case 16:
                    format = System.Drawing.Imaging.PixelFormat.Format16bppRgb565;
                    break;
                case 24:
                    format = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                    break;
                case 32:
                    format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                    break;
            }

            Bitmap result = new Bitmap(bounds.Width, bounds.Height, format);
            // A new bitmap takes the screen's resolution on Windows; libgdiplus leaves it at 0.
            using (Graphics screen = pControl.CreateGraphics()) result.SetResolution(screen.DpiX, screen.DpiY);
            pControl.DrawToBitmap(result, Rectangle.FromLTRB(0, 0, 625, 420));

            return (System.Drawing.Image)result;
        }

        #region GenericPumpEventhandling
        /// <summary>
        /// Reset button on the graphic; uses the same path as the context menu reset.
        /// </summary>
        void gpGenericPump_ResetError()
        {
            this.PumpResetError();
        }
        private void gpGenericPump_ChangeSetValueOnKnob(float Value)
        {
            PumpChangeSetValueOnKnob(Value);
        }
        private void gpGenericPump_ChangeAnalogState(int OperationEnable)
        {
            PumpChangeAnalogState(OperationEnable);
        }
        /// <summary>
        /// Opens the CAN address dialog for the module address when PumpActivateIfModuleAddress is
        /// positive, otherwise for the pump address. The parameter is packed as parameter * 256
        /// plus a low byte, the same layout as the list row tags.
        /// </summary>
        private void gpGenericPump_ChangeCANAddress(float Address)
        {
            if (corePump.PumpActivateIfModuleAddress > 0 )
            {
                scaSetCanAddressForm = new SetCANAddress(corePump, getData);
                scaSetCanAddressForm.CurrentParameter = (int)Globals.CanParameter.CANADRESSE * 256 + (int)Globals.CanAdresse.ADRESSE_MODUL;
                scaSetCanAddressForm.FormClosing += new FormClosingEventHandler(setValueExplorer_FormClosing);
                scaSetCanAddressForm.OnDataTransfered += new SetCANAddress.DataTransfered(this.scaSetCanAddressForm_OnDataTransfered);
                scaSetCanAddressForm.ShowDialog();
            }
            else
            {
                scaSetCanAddressForm = new SetCANAddress(corePump, getData);
                scaSetCanAddressForm.CurrentParameter = (int)Globals.CanParameter.CANADRESSE * 256 + (int)Globals.CanAdresse.ADRESSE_PUMPE;
                scaSetCanAddressForm.FormClosing += new FormClosingEventHandler(setValueExplorer_FormClosing);
                scaSetCanAddressForm.OnDataTransfered += new SetCANAddress.DataTransfered(this.scaSetCanAddressForm_OnDataTransfered);
                scaSetCanAddressForm.ShowDialog();
            }
        }
        private void gpGenericPump_ChangeControlMode(int Controlmode)
        {
            PumpChangeControlMode(Controlmode);
        }
        private void gpGenericPump_ChangeDoublePumpOperational(bool OperationEnable)
        {
            this.PumpChangeDPOperation(OperationEnable);
        }
        private void gpGenericPump_ChangeErrorDetectionMode(bool ACEnabled)
        {
            this.PumpSetErrorDetectionMode(ACEnabled);
        }
        private void gpGenericPump_ChangeKeyState(bool KeyEnabled)
        {
            this.PumpChangeKeyState(KeyEnabled);
        }
        private void gpGenericPump_ChangeOperationState(bool OperationEnable)
        {
            this.PumpChangeAutoNight(OperationEnable);
        }
        private void gpGenericPump_ChangePumpState(bool PumpState)
        {
            this.PumpChangeState(PumpState);
        }
        private void gpGenericPump_ChangeSetValue(float Value)
        {
            this.SetValue();
        }

       
        #endregion

        /// <summary>
        /// Refreshes the values shown on the graphic and stops at the first failed read. A failed
        /// analog read is accepted when its status decodes as unknown datapoint, unknown function
        /// or data not available. Error detection is read only outside IRLow, and double-pump
        /// operation only when GetPumpAutoNightMode returns non-zero.
        /// </summary>
        public bool RefreshDisplayValue()
        {
            int ServiceToolMode = 0;
            if (!getData.GetServiceToolMode())
            {
                return false;
            }

            if (!getData.GetPumpAnalogValue(ref ServiceToolMode))
            {
                if (!ErrorDecoding.UnknownDatapoint(ServiceToolMode) && !ErrorDecoding.UnknownFunction(ServiceToolMode) && !ErrorDecoding.DataNotAvailable(ServiceToolMode))
                {
                    return false;
                } 
            }

            if (!getData.GetPumpKeyValue())
            {
                return false;
            }

            if (!getData.GetPumpOnValue())
            {
                return false;
            }
            if (corePump.CommunicationInterface != CommunicationsInterfaces.IRLow)
            {
                if (!getData.GetPumpErrorDetectionValue())
                {
                    return false;
                }
            }
            if (getData.GetPumpAutoNightMode() != 0)
            {
                if (!getData.GetPumpDPOperationValue())
                {
                    return false;
                }
            }
            if (!getData.GetPumpSollwertValue())
            {
                return false;
            }
            if (!getData.GetPumpErrorValue())
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Copies corePump into the main graphic: control mode, range, current set value, switches,
        /// interface module symbol, operating modes, double-pump state, software version and any
        /// error. It does nothing when the pump is not connected over the infrared interface or
        /// another repaint is running.
        /// </summary>
        public void InitialiseGenericPump()
        {
            if (this.corePump.ConnectedOverIRInterface)
            {
                if (!this.IsBusy)
                {
                    try
                    {
                        this.IsBusy = true;
                        this.gpGenericPump.SetRegelart();
                        this.gpGenericPump.MaximumValue = this.corePump.MaximumValue;
                        this.gpGenericPump.MinimumValue = this.corePump.MinimumValue;
                        this.gpGenericPump.CurrentValue = this.corePump.SetValue;
                        this.gpGenericPump.SetAnalog(this.corePump.AnalogEingangAn);
                        this.gpGenericPump.SetPumpeOnOff(this.corePump.PumpeAn);
                        this.gpGenericPump.SetSchluessel(this.corePump.KeyAn);
                        // Shows the module image for any interface module, but the CAN symbol only
                        // for a CAN module.
                        if (this.corePump.InterfaceModule != InterfaceModule.None)
                        {
                            this.gpGenericPump.SetInterfaceModulImage();

                            if (this.corePump.InterfaceModule == InterfaceModule.CAN)
                            {
                                this.gpGenericPump.ShowCANSymbol(true);
                            }
                            else {
                                this.gpGenericPump.ShowCANSymbol(false);
                            }
                        }
                        else
                        {
                            this.gpGenericPump.ResetInterfaceModulImage();
                            this.gpGenericPump.ShowCANSymbol(false);
                    
                        }
                        this.gpGenericPump.SetACMode(this.corePump.ErrorDetection);
                        this.gpGenericPump.SetBetriebsart(this.corePump.AutoNight);
                        if (this.corePump.Pumpentype == Pumptype.Doublepump || this.corePump.CANPumptype == CANPumptype.Doublepump)
                        {
                            this.gpGenericPump.SetDPBetrieb(this.corePump.DoublePumpOperation);
                        }

                        this.gpGenericPump.SetDisplaySollwert();
                        this.gpGenericPump.SetSoftwareVersion(this.corePump.SoftwareVersion);

                        // With an error present, its code is drawn after the set value display has
                        // been set.
                        if (this.corePump.HasError)
                        {
                            this.gpGenericPump.SetDisplayError(this.corePump.ErrorCode);
                        }
                    }
                    finally
                    {
                        this.IsBusy = false;
                    }
                }
            }
        }
        /// <summary>
        /// Updates the slave graphic's text and software version under the same busy guard; while
        /// the main graphic is being repainted, the call does nothing.
        /// </summary>
        public void InitialiseGenericPumpSlave(String value)
        {
            if (this.corePump.ConnectedOverIRInterface)
            {
                if (!this.IsBusy)
                {
                    try
                    {
                        this.IsBusy = true;
                        this.gpGenericPumpSlave.SetDisplayString(value);
                        this.gpGenericPumpSlave.SetSoftwareVersion(this.corePump.SoftwareVersionSlave);
                    }
                    finally
                    {
                        this.IsBusy = false;
                    }
                }
            }
        }
        #endregion

        #region DrawPictureBox

        /// <summary>
        /// Draws a black line between Single and Double Pump to connect both
        /// </summary>
        /// <param name="gr"></param>
        private void DrawConnectionLine(Graphics gr)
        {
            // Draws a 2-pixel black line at the graphic's Y + 150, from its right edge back to X +
            // 50. It then disposes both the pen and the Graphics passed in, so callers must not
            // use gr afterwards.
            Pen myPen = new Pen(Color.Black, 2);
            gr.DrawLine(myPen, this.gpGenericPump.Location.X + this.gpGenericPump.Width, this.gpGenericPump.Location.Y + 150, this.gpGenericPump.Location.X + 50, this.gpGenericPump.Location.Y + 150);
            myPen.Dispose();
            gr.Dispose();
            
        }
        #endregion
    }
}
