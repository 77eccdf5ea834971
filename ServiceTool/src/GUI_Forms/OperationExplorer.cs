/*
 * Hosts a dockable tool window whose tree lists the data pages for the connected pump and reports
 * which page the user picks. AddTreeNodes rebuilds the tree from corePump's pump type, interface
 * module and communication interface, plus the rights flags in Globals. It stores a TreeNodeData
 * with NodeId and DataBaseShowId in node Tags and the resource key in each node's Name. A left
 * click raises SwitchNode with that data and puts the window into the busy state; a right click
 * opens a help menu whose number comes from the node Name. The constructor runs neither SetGui nor
 * AddTreeNodes, and after a left click all clicks are ignored until SetIsBusy(false) is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using ServiceTool.Data.Helper;
using ServiceTool.Util;
using static ServiceTool.Util.Utils;
using ServiceTool.Core;

namespace ServiceTool.GUI_Forms
{
  /// <summary>
  /// HideOnClose is set in InitializeComponent, so closing the window only hides it and the built
  /// tree survives until AddTreeNodes clears it again.
  /// </summary>
  public class OperationExplorer : ToolWindow
  {
    #region Public Klassenvariablen
        /// <summary>
        /// Read throughout AddTreeNodes, so it must be assigned first; if it is null, the first
        /// read throws inside the try and the tree stays empty, with the message shown only in
        /// debug UI mode.
        /// </summary>
        public CorePump corePump;
        /// <summary>
        /// Gate for node clicks: while false, tvData_NodeMouseClick returns before any selection or
        /// help handling.
        /// </summary>
        public bool IsConnected;
    #endregion

    #region Delegaten

    /// <summary>
    /// Receives the clicked node's TreeNodeData and its display text; for the untagged root node
    /// the data is (-1, -1).
    /// </summary>
    public delegate void OnNodeChanging(TreeNodeData Nodeid, string NodeText);
    public event OnNodeChanging SwitchNode;
    public delegate void OnMouseRightClick();

    /// <summary>
    /// Raised after the interval-query menu item toggles Globals.ContinuesGetting, with no
    /// arguments; subscribers read the new flag state themselves.
    /// </summary>
    public event OnMouseRightClick RightMouse;
    #endregion

    #region Private Klassenvariablen

    /// <summary>
    /// Set to true by a left click through SetIsBusy and cleared only by SetIsBusy(false); while
    /// true, every click on the tree is ignored.
    /// </summary>
    private bool isBusy = false;
        TreeNode tnData;
    #endregion

    #region Methoden

    /// <summary>
    /// Konstruktor der TreeView
    /// </summary>
    public OperationExplorer()
    {
      // Creates the controls only; icons come from SetGui and nodes from AddTreeNodes, which must
      // be called separately.
      InitializeComponent();
    }
    #endregion
    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.tvData = new System.Windows.Forms.TreeView();
        this.ilTreeView = new System.Windows.Forms.ImageList(this.components);
        this.cmOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.wiederholendeAbfrageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.contextHelpStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cmOptions.SuspendLayout();
        this.contextHelpStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // tvData
        // 
        this.tvData.BackColor = System.Drawing.Color.FromArgb(217, 231, 240);
        this.tvData.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tvData.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tvData.ForeColor = System.Drawing.Color.Black;
        this.tvData.HideSelection = false;
        this.tvData.ImageIndex = 0;
        this.tvData.ImageList = this.ilTreeView;
        this.tvData.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.tvData.ItemHeight = 26;
        this.tvData.Location = new System.Drawing.Point(3, 1);
        this.tvData.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
        this.tvData.Name = "tvData";
        this.tvData.SelectedImageIndex = 0;
        this.tvData.ShowLines = false;
        this.tvData.ShowNodeToolTips = true;
        this.tvData.Size = new System.Drawing.Size(184, 309);
        this.tvData.TabIndex = 0;
        this.tvData.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvData_AfterSelect);
        this.tvData.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvData_NodeMouseClick);
        // 
        // ilTreeView
        // 
        this.ilTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.ilTreeView.ImageSize = new System.Drawing.Size(24, 24);
        this.ilTreeView.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // cmOptions
        // 
        this.cmOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wiederholendeAbfrageToolStripMenuItem});
        this.cmOptions.Name = "cmOptions";
        this.cmOptions.Size = new System.Drawing.Size(157, 26);
        this.cmOptions.Opening += new System.ComponentModel.CancelEventHandler(this.cmOptions_Opening);
        // 
        // wiederholendeAbfrageToolStripMenuItem
        // 
        this.wiederholendeAbfrageToolStripMenuItem.Name = "wiederholendeAbfrageToolStripMenuItem";
        this.wiederholendeAbfrageToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
        this.wiederholendeAbfrageToolStripMenuItem.Text = "Intervallabfrage";
        this.wiederholendeAbfrageToolStripMenuItem.Click += new System.EventHandler(this.wiederholendeAbfrageToolStripMenuItem_Click);
        // 
        // contextHelpStrip
        // 
        this.contextHelpStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hilfeToolStripMenuItem});
        this.contextHelpStrip.Name = "contextHelpStrip";
        this.contextHelpStrip.Size = new System.Drawing.Size(100, 26);
        // 
        // hilfeToolStripMenuItem
        // 
        this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
        this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
        this.hilfeToolStripMenuItem.Tag = "508";
        this.hilfeToolStripMenuItem.Text = "Hilfe";
        this.hilfeToolStripMenuItem.Click += new System.EventHandler(this.hilfeToolStripMenuItem_Click);
        // 
        // OperationExplorer
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.LightGray;
        this.ClientSize = new System.Drawing.Size(187, 311);
        this.Controls.Add(this.tvData);
        this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
        this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.HideOnClose = true;
        this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.Name = "OperationExplorer";
        this.Padding = new System.Windows.Forms.Padding(3, 1, 0, 1);
        this.TabText = "Data Explorer";
        this.Text = "Data Explorer";
        this.ToolTipText = "Data Explorer";
        this.Load += new System.EventHandler(this.OperationExplorer_Load);
        this.cmOptions.ResumeLayout(false);
        this.contextHelpStrip.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TreeView tvData;
    private System.Windows.Forms.ImageList ilTreeView;
    private System.Windows.Forms.ContextMenuStrip cmOptions;
    private System.Windows.Forms.ToolStripMenuItem wiederholendeAbfrageToolStripMenuItem;
    private System.Windows.Forms.ContextMenuStrip contextHelpStrip;
    private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;

    #endregion

    public void SetGui()
    {
      // The five images are added in this order, so the image indices 0 to 4 used in AddTreeNodes
      // refer to ShowData, Operate, Statistic, Service and Service.2 in turn; Image.FromFile
      // throws if a file is missing.
      ilTreeView.Images.Add(Image.FromFile(HelperMethods.GetImageDirectory() + @"Img.App.FrmDflt.ShowData.png"));
      ilTreeView.Images.Add(Image.FromFile(HelperMethods.GetImageDirectory() + @"Img.App.FrmDflt.Operate.png"));
      ilTreeView.Images.Add(Image.FromFile(HelperMethods.GetImageDirectory() + @"Img.App.FrmDflt.Statistic.png"));
      ilTreeView.Images.Add(Image.FromFile(HelperMethods.GetImageDirectory() + @"Img.App.FrmMain.Service.png"));
      ilTreeView.Images.Add(Image.FromFile(HelperMethods.GetImageDirectory() + @"Img.App.FrmMain.Service.2.png"));
      this.Icon = new Icon(HelperMethods.GetImageDirectory() + "Img.App.Icon.ico");

      // Only brand type 2 replaces the tree background colour set in InitializeComponent; other
      // values keep the default.
      if (Globals.BrandType == 2)
      {
        tvData.BackColor = Color.FromArgb(208, 199, 195);
      }
    }
    #region  Event Handlers
    /// <summary>
    /// Override des DockingFormEvents, wird das Fenster verschoben, dann ändert auch der Treeview
    /// seine RightToLeft Einstellung.
    /// </summary>
    /// <param name="e">Event Arguments</param>
    protected override void OnRightToLeftLayoutChanged(EventArgs e)
    {
      // Keeps the tree's mirroring in step with the window when docking changes the layout
      // direction.
      tvData.RightToLeftLayout = this.RightToLeftLayout;
    }
    #endregion
    /// <summary>
    /// Methode zur Ermittlung eines Wertes aus der Ressourcen-Datei
    /// </summary>
    /// <param name="value">Schlüsselwert, der Ressource</param>
    /// <returns>Wert der ermittelten Ressource</returns>
    private string GetResourceString(string value)
    {
      // Resource keys passed here are numeric strings, and AddTreeNodes reuses the same key as the
      // node Name so it can later serve as a help number.
      return Localization.GetAppLocalString(value);
    }
    

    /// <summary>
    /// Get node index for debug mode
    /// </summary>
    /// <param name="nodeid"></param>
    /// <returns></returns>
    private string ShowNodeIndexOnDebugMode(int nodeid)
    {
        // In debug UI mode the NodeId is appended to the node text, e.g. nodeid 4 gives " 4";
        // otherwise nothing is appended.
        if(Globals.DebugUiMode)
        {
            return " " + nodeid.ToString();
        }

        return "";
    }

    /// <summary>
    /// Methode zum hinzufügen der Hauptknoten und die Unternoten der TreeView.
    /// </summary>
    public void AddTreeNodes()
    {
        // Any exception aborts the rest of the build; nodes already added after the Clear remain,
        // so the tree can be left partly built.
        try
        {
            // Clear all Nodes before Initialisation
            tvData.Nodes.Clear();

            TreeNodeData tnData = new TreeNodeData();

            //Grundinformationen
            TreeNode tnBasic = new TreeNode(GetResourceString("13"), 0, 0);
            // The top root gets no Tag, which the click handler relies on to treat it as a group
            // header rather than a data page.
            tnBasic.Name = "13";

            TreeNode tnBasicShort = new TreeNode(GetResourceString("14") + ShowNodeIndexOnDebugMode(0), 0, 0); // Hauptinfo
            tnBasicShort.Name = "14";
            tnData.NodeId = 0;
            tnData.DataBaseShowId = 1;
            tnBasicShort.Tag = tnData;

            // Either pump-type property reporting a double pump adds the three per-pump children
            // (NodeIds 1 to 3) under the main info node.
            if (corePump.CANPumptype == PumpEnums.CANPumptype.Doublepump || corePump.Pumpentype == PumpEnums.Pumptype.Doublepump)
            {
                AddChildNodes(tnBasicShort, "10", 0, 1, 1, tnBasicShort.ForeColor);
                AddChildNodes(tnBasicShort, "11", 0, 2, 1, tnBasicShort.ForeColor);
                AddChildNodes(tnBasicShort, "15", 0, 3, 1, tnBasicShort.ForeColor);
            }

            tnBasic.Nodes.Add(tnBasicShort);

            TreeNode tnBasicDevice = new TreeNode(GetResourceString("16") + ShowNodeIndexOnDebugMode(4), 0, 0); // Gerätestatus
            tnBasicDevice.Name = "16";

            tnData.NodeId = 4;
            tnData.DataBaseShowId = 1;
            tnBasicDevice.Tag = tnData;
            tnBasic.Nodes.Add(tnBasicDevice);

            // On the IRLow interface this method drops many child nodes, here the device status
            // child with NodeId 5.
            if (corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
            {
                AddChildNodes(tnBasicDevice, "17", 0, 5, 1, tnBasicDevice.ForeColor);
            }


            TreeNode tnBasicInout = new TreeNode(GetResourceString("18") + ShowNodeIndexOnDebugMode(7), 0, 0); // Ein- und Ausgänge
            tnBasicInout.Name = "18";

            tnData.NodeId = 7;
            tnData.DataBaseShowId = 1;
            tnBasicInout.Tag = tnData;

            tnBasic.Nodes.Add(tnBasicInout);

            if (corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
            {
                AddChildNodes(tnBasicInout, "524", 0, 8, 1, tnBasicInout.ForeColor);
            }

            // The high speed counter node (NodeId 6) only appears for CAN, PLR, Modbus or BACnet
            // interface modules.
            if (corePump.InterfaceModule == PumpEnums.InterfaceModule.CAN || corePump.InterfaceModule == PumpEnums.InterfaceModule.PLR 
                || corePump.InterfaceModule == PumpEnums.InterfaceModule.Modbus || corePump.InterfaceModule == PumpEnums.InterfaceModule.BACnet)
            {
                TreeNode tnHSC = new TreeNode(GetResourceString("223") + ShowNodeIndexOnDebugMode(6), 0, 0); // High speed counter
                tnHSC.Name = "223";

                tnData.NodeId = 6;
                tnData.DataBaseShowId = 1;
                tnHSC.Tag = tnData;

                tnBasic.Nodes.Add(tnHSC);
            }
                
            tvData.Nodes.Add(tnBasic);

            // Alarm / Warnung
            TreeNode tnAlarm = new TreeNode(GetResourceString("19") + ShowNodeIndexOnDebugMode(10), 1, 1);  // Alarmmeldungen
            tnAlarm.Name = "19";

            tnData.NodeId = 10;
            tnData.DataBaseShowId = 2;
            tnAlarm.Tag = tnData;

            if (corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
            {
                AddChildNodes(tnAlarm, "20", 1, 11, 2, tnAlarm.ForeColor);

                // Unlike the check above, only the CAN pump type is tested here, so a double pump
                // known only through Pumpentype gets no NodeId 12 child.
                if (corePump.CANPumptype == PumpEnums.CANPumptype.Doublepump)
                {
                    AddChildNodes(tnAlarm, "519", 1, 12, 2, tnAlarm.ForeColor);
                }

                // PLR is absent from this list, so a PLR module shows the high speed counter node
                // but not the NodeId 29 alarm child.
                if (corePump.InterfaceModule == PumpEnums.InterfaceModule.BACnet || corePump.InterfaceModule == PumpEnums.InterfaceModule.CAN
                    || corePump.InterfaceModule == PumpEnums.InterfaceModule.Modbus)
                {
                    AddChildNodes(tnAlarm, "525", 1, 29, 2, tnAlarm.ForeColor);
                }
            }

            tvData.Nodes.Add(tnAlarm);

            // Funktionen
            TreeNode tnFunction = new TreeNode(GetResourceString("21") + ShowNodeIndexOnDebugMode(17), 2, 2); // Funktionen
            tnFunction.Name = "21";

            tnData.NodeId = 17;
            tnData.DataBaseShowId = 3;
            tnFunction.Tag = tnData;

            // Both conditions must hold, so either IRLow or a CAN single pump leaves the Functions
            // node without children.
            if (corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow && corePump.CANPumptype != PumpEnums.CANPumptype.SinglePumpe)
            {
                AddChildNodes(tnFunction, "110", 2, 18, 3, Color.Black);
                AddChildNodes(tnFunction, "111", 2, 19, 3, Color.Black);
            }

            tvData.Nodes.Add(tnFunction);

            // Settings
            TreeNode tnSetting = new TreeNode(GetResourceString("22") + ShowNodeIndexOnDebugMode(50), 3, 3); // Einstellungen
            tnSetting.Name = "22";

            tnData.NodeId = 50;
            tnData.DataBaseShowId = 3;
            tnSetting.Tag = tnData;

            AddChildNodes(tnSetting, "23", 3, 13, 4, tnSetting.ForeColor);
            
            // For anything other than a single pump, key 24 becomes its own sub-node (NodeId 15)
            // holding two children; otherwise it is added as a plain leaf with the same NodeId.
            if (corePump.CANPumptype != PumpEnums.CANPumptype.SinglePumpe && corePump.Pumpentype != PumpEnums.Pumptype.Singlepump)
            {
                TreeNode tnSettingDNH = new TreeNode(GetResourceString("24") + ShowNodeIndexOnDebugMode(15), 3, 3); // Development Netz Management
                tnSettingDNH.Name = "24";

                tnData.NodeId = 15;
                tnData.DataBaseShowId = 4;
                tnSettingDNH.Tag = tnData;

                AddChildNodes(tnSettingDNH, "527", 3, 16, 4, tnSettingDNH.ForeColor);
                AddChildNodes(tnSettingDNH, "528", 3, 14, 4, tnSettingDNH.ForeColor);
                tnSetting.Nodes.Add(tnSettingDNH);
            }
            else
            {
                AddChildNodes(tnSetting, "24", 3, 15, 4, tnSetting.ForeColor);
            }

            TreeNode tnSettingCommQuality = new TreeNode(GetResourceString("25") + ShowNodeIndexOnDebugMode(20), 3, 3); // Kommunikationsqualität anzeigen
            tnSettingCommQuality.Name = "25";

            tnData.NodeId = 20;
            tnData.DataBaseShowId = 4;
            tnSettingCommQuality.Tag = tnData;
            tnSetting.Nodes.Add(tnSettingCommQuality);

            if (corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
            {
                AddChildNodes(tnSettingCommQuality, "17", 3, 22, 4, tnSettingCommQuality.ForeColor);
            }

            AddChildNodes(tnSetting, "26", 3, 23, 4, tnSetting.ForeColor);

            tvData.Nodes.Add(tnSetting);

            //Wenn der IR Developer Schutz deaktiviert ist wird dieser Knoten ebenfalls nicht angezeigt.
            //Das ist wichtig für die Kundenschulung.
            if (Globals.InfraRedServiceRight || Globals.InfraRedDeveloperRight)
            {
                // Wizard menu (blue)
                TreeNode tnWizard = new TreeNode(GetResourceString("27") + ShowNodeIndexOnDebugMode(26), 4, 4); // Wizard
                tnWizard.Name = "27";

                tnData.NodeId = 26;
                tnData.DataBaseShowId = 10;
                tnWizard.Tag = tnData;
                // Setting the colour before AddChildNodes lets the children receive it through the
                // colour argument, so the whole wizard branch is blue.
                tnWizard.ForeColor = Color.Blue;

                AddChildNodes(tnWizard, "28", 4, 27, 10, tnWizard.ForeColor);
                AddChildNodes(tnWizard, "29", 4, 28, 10, tnWizard.ForeColor);

                if (corePump.CommunicationInterface != PumpEnums.CommunicationsInterfaces.IRLow)
                {
                    // Wizard entries NodeId 29 and 37 are hidden on IRLow; NodeIds 27 and 28
                    // always appear once the wizard is shown.
                    AddChildNodes(tnWizard, "30", 4, 29, 10, tnWizard.ForeColor);
                    AddChildNodes(tnWizard, "67", 4, 37, 10, tnWizard.ForeColor);
                }

                tvData.Nodes.Add(tnWizard);
            }
            // Wenn der InfraRed Developer Schutz deaktiviert ist wird dieser Knoten ebenfalls nicht angezeigt.
            // Das ist wichtig für die Kundenschulung.
            if (Globals.InfraRedDeveloperRight && corePump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRFast && Globals.Developer)
            {
                // Development menu (red)
                TreeNode tnDevelopment = new TreeNode(GetResourceString("523") + ShowNodeIndexOnDebugMode(35), 4, 4); // Development menu
                tnDevelopment.Name = "523";

                tnData.NodeId = 35;
                tnData.DataBaseShowId = 11;
                tnDevelopment.Tag = tnData;
                // The development branch requires the developer right and the Developer flag;
                // IRFast gets three children (NodeIds 40 to 42), while IRLow gets one only for the
                // Stratos family.
                tnDevelopment.ForeColor = Color.Red;

                AddChildNodes(tnDevelopment, "324", 4, 40, 11, tnDevelopment.ForeColor);
                AddChildNodes(tnDevelopment, "520", 4, 41, 11, tnDevelopment.ForeColor);
                AddChildNodes(tnDevelopment, "521", 4, 42, 11, tnDevelopment.ForeColor);

                tvData.Nodes.Add(tnDevelopment);
            }
            else if (Globals.InfraRedDeveloperRight && corePump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow && Globals.Developer &&
                corePump.PumpenFamilie == PumpEnums.PumpenFamilie.Stratos)
            {
                // Development menu (red)
                TreeNode tnDevelopment = new TreeNode(GetResourceString("523") + ShowNodeIndexOnDebugMode(35), 4, 4); // Development menu
                tnDevelopment.Name = "523";

                tnData.NodeId = 35;
                tnData.DataBaseShowId = 11;
                tnDevelopment.Tag = tnData;
                tnDevelopment.ForeColor = Color.Red;

                // Same NodeId 40 as the first IRFast child but a different resource key, so the
                // page chosen depends on NodeId while the text and help number differ.
                AddChildNodes(tnDevelopment, "522", 4, 40, 11, tnDevelopment.ForeColor);

                tvData.Nodes.Add(tnDevelopment);
            }
        }
        catch (Exception ex)
        {
            // Outside debug UI mode the failure is silent and the user just sees the incomplete
            // tree.
            if (Globals.DebugUiMode)
            {
                Globals.ShowHint(ex.Message, this.GetResourceString("0"), "");
            }
        }
    }

    /// <summary>
    /// Builds one leaf from a resource key: Text gives the caption and the Name, TagObject becomes
    /// NodeId, ShowDataObject becomes DataBaseShowId, and the colour argument is applied as
    /// ForeColor. E.g. ("10", 0, 1, 1) gives Name "10", image 0, NodeId 1, DataBaseShowId 1.
    /// </summary>
    private void AddChildNodes(TreeNode parentTn, string Text, int ImageIndex, int TagObject, int ShowDataObject, Color BackColor)
    {
        string tnName = this.GetResourceString(Text);

        // Mirrors ShowNodeIndexOnDebugMode so debug captions show the NodeId, e.g. "... 27".
        if (Globals.DebugUiMode)
        {
            tnName = tnName + " " + TagObject.ToString();
        }
        TreeNodeData nodeData = new TreeNodeData();

        TreeNode childTn = new TreeNode(tnName, ImageIndex, ImageIndex);
        nodeData.NodeId = TagObject;
        nodeData.DataBaseShowId = ShowDataObject;
        childTn.Tag = nodeData;
        childTn.ForeColor = BackColor;
        childTn.Name = Text;
        parentTn.Nodes.Add(childTn);
    }

    private void tvData_AfterSelect(object sender, TreeViewEventArgs e)
    {
    }

    /// <summary>
    /// Event falls im TreeView eine Node ausgewählt wird,
    /// prüfen welche Art Node, wenn diese nicht die 0 ist dann die NodeId und die DataBaseShowId zurückliefern
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e">Event Arguments</param>
    private void tvData_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        // Exceptions here, including a non-numeric node Name in the help conversion, are swallowed
        // and shown only in debug UI mode.
        try
        {
            if (!this.IsConnected)
                return;

            // While a log is running, clicks do nothing, so the current page cannot be switched.
            if (Globals.LogStarted)
                return;

            if (!this.isBusy)
            {
                // Prüfe ob der Click in der Region des Node war
                Rectangle rect = e.Node.Bounds;

                // Mauscursor auch deuten wenn das Icon davor angeklickt wird.
                rect.X = rect.X - 30;
                // Widening the node bounds 30 pixels to the left also counts clicks on the
                // 24-pixel icon; e.g. bounds X=50, Width=100 become X=20, Width=130, covering 20
                // to 150.
                rect.Width = rect.Width + 30;

                if (!rect.Contains(e.Location))
                {
                    return;
                }

                // Linker Mausbutton
                if (e.Button == MouseButtons.Left)
                {
                    // Busy is set before SwitchNode is raised and stays set, with the tree
                    // disabled, until SetIsBusy(false) is called.
                    SetIsBusy(true);

                    if (SwitchNode != null)
                    {
                        // Oberknoten wird angeklickt, dann sind keine Parameter vorhanden.
                        if (e.Node.Tag == null)
                        {
                            // Only the untagged root reaches this branch and sends (-1, -1); the
                            // cycle scan is not stopped for it.
                            this.SwitchNode(new TreeNodeData(-1, -1), e.Node.Text);
                        }
                        else
                        {
                            // Stopped before the switch is raised so the newly chosen page does
                            // not compete with a running cyclic scan.
                            ServiceToolForm.StopCycleScan();      //Analysefenster wird geschlossen

                            string TempNodeText;
                            TempNodeText = e.Node.TreeView.SelectedNode.Text;

                            // Unterknoten angeklickt; Nodeid und DataBaseShowId gequeryt
                            this.SwitchNode((TreeNodeData)e.Node.Tag, e.Node.Text);
                        }
                    }
                }

                // Rechter Mausbutton
                else if (e.Button == MouseButtons.Right)
                {
                    // Aufruf aus der Hilfe
                    if (e.Node.Tag != null || e.Node.Text == GetResourceString("13"))
                    {
                        if (e.Node.Tag != null)
                        {
                            TreeNodeData tnd = (TreeNodeData)e.Node.Tag;
                            // The help number is parsed from the selected node's Name, which holds
                            // the resource key, e.g. Name "19" gives help number 19.
                            Globals.ButtonHelpNumber = Convert.ToInt16(e.Node.TreeView.SelectedNode.Name);
                        }
                        else
                        {
                            // The untagged root carries no TreeNodeData, so its resource key 13 is
                            // used directly.
                            Globals.ButtonHelpNumber = 13;
                        }
                        // The bounds test is repeated on the selected node so the help menu only
                        // opens when the click falls on it, again including the icon area.
                        rect = e.Node.TreeView.SelectedNode.Bounds;

                        // Mauscursor auch deuten wenn das Icon davor angeklickt wird.
                        rect.X = rect.X - 30;
                        rect.Width = rect.Width + 30;

                        if (rect.Contains(e.Location))
                        {
                            // GetAppLocalString(508) == "Hilfe"
                            hilfeToolStripMenuItem.Text = Localization.GetAppLocalString("508");
                            // The menu shows at the click point in tree coordinates; choosing its
                            // item opens help with the stored ButtonHelpNumber.
                            this.contextHelpStrip.Show(this.tvData, e.Location, ToolStripDropDownDirection.Default);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            if (Globals.DebugUiMode)
            {
                Globals.ShowHint(ex.Message, this.GetResourceString("0"), "");
            }
        }
    }
    /// <summary>
    /// Anzeige ob die Daten kontinuelich angezeigt werden sollen.
    /// </summary>
    /// <param name="sender">Aufrufender Benutzer</param>
    /// <param name="e">Event Arguments</param>
    private void wiederholendeAbfrageToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Flips the shared continuous-query flag, so each click alternates between on and off.
      if (Globals.ContinuesGetting)
      {
        Globals.ContinuesGetting = false;
      }

      else
      {
        Globals.ContinuesGetting = true;
      }
      // Hier wird nun das CheckFeld der ToolStripMenuItem umgestellt.
      this.wiederholendeAbfrageToolStripMenuItem.Checked = Globals.ContinuesGetting;

      // Aufruf des Event RightMouse
      if (this.RightMouse != null)
      {
          // The selected node is stored before RightMouse is raised.
          tnData = this.tvData.SelectedNode;
          this.RightMouse();
      }
    }

    /// <summary>
    /// Öffnen des ContextMenu im Treeview
    /// </summary>
    /// <param name="sender">Aufrufender Benutzer</param>
    /// <param name="e">Event Arguments</param>
    private void cmOptions_Opening(object sender, CancelEventArgs e)
    {
      // Re-reads the shared flag whenever the menu opens, so the check mark shows its current
      // value rather than the state at the last toggle made here.
      this.wiederholendeAbfrageToolStripMenuItem.Checked = Globals.ContinuesGetting;
    }

    private void OperationExplorer_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Hilfe Aufruf
    /// </summary>
    /// <param name="sender">Aufrufender Benutzer</param>
    /// <param name="e">Event Arguments</param>
    private void hilfeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Uses the number stored by the last right click on a node; the cast turns the stored
        // value into the unsigned help number.
        lorrobex_help.OpenHelp((uint)Globals.ButtonHelpNumber);
    }

        public void SetIsBusy(bool value)
        {
            // SuspendLayout calls nest, so each SetIsBusy(true) needs one matching
            // SetIsBusy(false) before the tree lays out again; the left-click path only sets busy
            // when it is not already set.
            if (value)
            {
                this.tvData.Enabled = false;
                Globals.SetBusyCursor();
                this.tvData.SuspendLayout();
            }
            else
            {
                // Cursor and layout are restored before the tree is re-enabled, so no click can
                // arrive while layout is still suspended.
                Globals.ResetBusyCursor();
                this.tvData.ResumeLayout();
                this.tvData.Enabled = true;
            }

            this.isBusy = value;
        }
    }
}
