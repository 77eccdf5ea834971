/*
 * Shows a pump's operating histogram as five bars of percentages spread over the flow range, with
 * a mirrored reflection of the chart underneath, and lets the user export pump data together with
 * a chart image. The constructor builds the controls and stores the pump and data reader, then
 * LoadHistogramData reads five area values and one flow value and either draws bars or, for a flow
 * of 0 or 65535, a watermark. Both drawing paths end in DrawShadow, which copies the finished
 * chart into the picture box. UpdateGUI then swaps in localized texts. The save button renders the
 * pane to JPEG, builds comma-separated text lines and writes both to a file if the save dialog is
 * confirmed.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.GUI;
using ServiceTool.Util;
using ZedGraph;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// Holds the values read from the pump in fields shared by loading, drawing and saving, so the
    /// chart and the export show the same reading.
    /// </summary>
    public class HistogramExplorer : Form
    {
        #region private

        private IContainer components;
        private Button btnCancel;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbSaveData;
        private TableLayoutPanel tableLayoutPanel1;
        private PanelEx panelEx1;
        private PictureBox pictureBox1;
        private ZedGraphControl zgcSollwert;
        private CorePump cpCorePump;
        private GetData gdGetData;
        private GraphPane _gpHistogramPane;
        /// <summary>
        /// The five area fields hold the bar heights, drawn on a y axis fixed at 0 to 100 and
        /// clamped to zero or more after loading.
        /// </summary>
        private int _iArea1;
        private int _iArea2;
        private int _iArea3;
        private int _iArea4;
        private int _iArea5;
        /// <summary>
        /// Flow at the right end of the x axis, in m³/h or, with American units, in US GPM once
        /// LoadHistogramData has run.
        /// </summary>
        private double _fFlow;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form's minimum and maximum size are the same, so it cannot be resized. The designer
        /// wires the close button, the save button and the Load event here.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new Button();
            toolStrip1 = new ToolStrip();
            tsbSaveData = new ToolStripButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            panelEx1 = new PanelEx();
            pictureBox1 = new PictureBox();
            zgcSollwert = new ZedGraphControl();
            toolStrip1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.FlatAppearance.BorderColor = Color.White;
            btnCancel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(510, 12);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 26);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Schließen";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(OnButtonCancel);
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] {
            tsbSaveData});
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(613, 55);
            toolStrip1.TabIndex = 3;
            toolStrip1.Text = "toolStrip1";
            // 
            // tsbSaveData
            // 
            tsbSaveData.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSaveData.Image = ServiceTool.Properties.Resources.placeholder48x48;
            tsbSaveData.ImageScaling = ToolStripItemImageScaling.None;
            tsbSaveData.ImageTransparentColor = Color.Magenta;
            tsbSaveData.Name = "tsbSaveData";
            tsbSaveData.Size = new Size(52, 52);
            tsbSaveData.Text = "toolStripButton1";
            tsbSaveData.ToolTipText = "Speichern...";
            tsbSaveData.Click += new EventHandler(ToolStripButton1Click);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 161F));
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(0, 502);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new Size(613, 41);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // panelEx1
            // 
            panelEx1.BackgroundColor1 = Color.LightGray;
            panelEx1.BackgroundColor2 = Color.Silver;
            panelEx1.Controls.Add(pictureBox1);
            panelEx1.Controls.Add(zgcSollwert);
            panelEx1.Dock = DockStyle.Top;
            panelEx1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            panelEx1.Location = new Point(0, 55);
            panelEx1.Name = "panelEx1";
            panelEx1.Size = new Size(613, 447);
            panelEx1.TabIndex = 21;
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImageLayout = ImageLayout.None;
            pictureBox1.Location = new Point(43, 378);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(525, 66);
            pictureBox1.TabIndex = 20;
            pictureBox1.TabStop = false;
            // 
            // zgcSollwert
            // 
            zgcSollwert.BackgroundImageLayout = ImageLayout.Stretch;
            zgcSollwert.EditButtons = MouseButtons.Left;
            zgcSollwert.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            zgcSollwert.Location = new Point(43, 17);
            zgcSollwert.Margin = new Padding(4);
            zgcSollwert.Name = "zgcSollwert";
            zgcSollwert.Padding = new Padding(3);
            zgcSollwert.PanModifierKeys = Keys.Shift;
            zgcSollwert.ScrollGrace = 0D;
            zgcSollwert.ScrollMaxX = 0D;
            zgcSollwert.ScrollMaxY = 0D;
            zgcSollwert.ScrollMaxY2 = 0D;
            zgcSollwert.ScrollMinX = 0D;
            zgcSollwert.ScrollMinY = 0D;
            zgcSollwert.ScrollMinY2 = 0D;
            zgcSollwert.Size = new Size(525, 358);
            zgcSollwert.TabIndex = 19;
            // 
            // HistogramExplorer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.LightGray;
            ClientSize = new Size(613, 553);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(panelEx1);
            Controls.Add(toolStrip1);
            MaximizeBox = false;
            MaximumSize = new Size(621, 580);
            MinimizeBox = false;
            MinimumSize = new Size(621, 580);
            Name = "HistogramExplorer";
            Padding = new Padding(0, 0, 0, 40);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Histogram...";
            Load += new EventHandler(HistogramExplorerLoad);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        /// <summary>
        /// Axis title parts; _strFlowUnit is replaced with "US GPM" when the program uses American
        /// units.
        /// </summary>
        private string strPercent = "%";
        private string strFlow = "Q";
        private string _strFlowUnit = "m³/h";
        private string strUnitSeparator = "/ ";

        #endregion

        #region public

        /// <summary>
        /// InitializeComponent must run before LoadHistogramData, which draws into zgcSollwert.
        /// cpCorePump and gdGetData must be set before the load, because it reads both.
        /// </summary>
        public HistogramExplorer(CorePump cP, GetData gD)
        {
            InitializeComponent();
            Icon = new Icon(HelperMethods.GetImageDirectory() + "Img.App.Icon.ico");

            ResetMembers();
            cpCorePump = cP;
            gdGetData = gD;

            vSetGUISetting();

            // Histogramdaten laden
            LoadHistogramData();

            // Hooked after the first draw; runs each time ZedGraph builds its right-click menu.
            zgcSollwert.ContextMenuBuilder += zgcSollwert_ContextMenuBuilder;
            // Zuerst die GUI aktualisieren...
            UpdateGUI();
        }

        #endregion

        #region private

        /// <summary>
        /// Zeichnet ein Reflection und zeigt es im pictureBox1 an.
        /// </summary>
        private void DrawShadow()
        {
            // The picture box sits just below the graph control, so the screenshot's reflection
            // looks like a mirror image of the chart. The panel is invalidated so its gradient
            // background repaints around the new image.
            var bmpReflection = ImageEffectsHelper.DrawOnlyReflection(PumpExplorer.takeScreenshot(zgcSollwert), Color.White, 125);
            pictureBox1.BackgroundImage = bmpReflection;
            panelEx1.Invalidate();
        }

        private void zgcSollwert_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt,
ZedGraphControl.ContextMenuObjectState objState)
        {
            // Matches ZedGraph's standard menu entries by Tag, gives them localized captions and
            // disables unzoom; entries with other tags keep their text.
            foreach (ToolStripMenuItem meItem in menuStrip.Items)
            {
                if ((string)meItem.Tag == "save_as")
                    meItem.Text = Localization.GetAppLocalString("332") + "...";
                if ((string)meItem.Tag == "copy")
                    meItem.Text = Localization.GetAppLocalString("333");
                if ((string)meItem.Tag == "page_setup")
                    meItem.Text = Localization.GetAppLocalString("334");
                if ((string)meItem.Tag == "print")
                    meItem.Text = Localization.GetAppLocalString("335");
                if ((string)meItem.Tag == "set_default")
                    meItem.Text = Localization.GetAppLocalString("144");
                if ((string)meItem.Tag == "show_val")
                    meItem.Text = Localization.GetAppLocalString("336");
                if ((string)meItem.Tag == "undo_all")
                    meItem.Text = Localization.GetAppLocalString("337");
                if ((string)meItem.Tag == "unzoom")
                    meItem.Enabled = false;
            }
        }
        private void ResetMembers()
        {
            // Zeroing first means that any value a read leaves unset is 0 rather than a value from
            // an earlier call.
            _iArea1 = _iArea2 = _iArea3 = _iArea4 = _iArea5 = 0;
            _fFlow = 0.0;
        }
        /// <summary>
        /// GUI an die Einstellungen anpassen.
        /// </summary>
        private void vSetGUISetting()
        {
        }

        /// <summary>
        /// Puts 4 in the high nibble and adds the infrared address; for address 3, 0x04 &lt;&lt; 4
        /// = 0x40 and 0x40 + 3 = 0x43. Addresses above 15 add into the upper nibble.
        /// </summary>
        private byte GetAddressByteIrSlow()
        {
            byte bAddressByte = 0x04;

            bAddressByte <<= 4;
            bAddressByte += (byte)cpCorePump.InfraRedAddress;

            return bAddressByte;
        }
        /// <summary>
        /// Zieht die Daten aus der Pumpe und initialisiert das Zeichnen der Kurve.
        /// </summary>
        private void LoadHistogramData()
        {
            // These locals only receive ref outputs; fHelper 1 is passed as a fixed argument to
            // the histogram request.
            string strTemp = "";
            uint pDwValue = 0;
            float fHelper = 1;
            float fMultiplier = 0;
            int iError = 0;

            ResetMembers();
            // fix in V1.0.3.2, IR Slow
            if (cpCorePump.CommunicationInterface == PumpEnums.CommunicationsInterfaces.IRLow)
            {
                // fMax
                gdGetData.GetPumpHistogramValue(new byte[] { 0xE1, GetAddressByteIrSlow(), 0x96, 0x00, 0xEF },
                        ref pDwValue, ref _iArea1, ref _iArea2, ref _iArea3, ref _iArea4, ref _iArea5, ref _fFlow, "max. Kennlinie", ref fMultiplier, fHelper);
            }
            else
            {
                // The five area requests differ only in the byte before 0xEF (0x01 to 0x05). Each
                // result is divided by 100 with integer division, so a raw 4567 becomes 45.
                _iArea1 = (int)gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0x2F, 0x01, 0xEF }, 1d, "Histogram Bereich 1", ref strTemp, 8495, ref iError, 3);
                _iArea1 = _iArea1 / 100;
                _iArea2 = (int)gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0x2F, 0x02, 0xEF }, 1d, "Histogram Bereich 2", ref strTemp, 8495, ref iError, 3);
                _iArea2 = _iArea2 / 100;
                _iArea3 = (int)gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0x2F, 0x03, 0xEF }, 1d, "Histogram Bereich 3", ref strTemp, 8495, ref iError, 3);
                _iArea3 = _iArea3 / 100;
                _iArea4 = (int)gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0x2F, 0x04, 0xEF }, 1d, "Histogram Bereich 4", ref strTemp, 8495, ref iError, 3);
                _iArea4 = _iArea4 / 100;
                _iArea5 = (int)gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0x2F, 0x05, 0xEF }, 1d, "Histogram Bereich 5", ref strTemp, 8495, ref iError, 3);
                _iArea5 = _iArea5 / 100;
                // Flow uses a different request byte (0xA7) and a factor of 0.1 instead of 1.
                _fFlow = gdGetData.GetPumpValue(new byte[] { 0xE0, (byte)cpCorePump.InfraRedAddress, 0x01, 0x21, 0xA7, 0x00, 0xEF }, 0.10000000149011612, "Durchfluss", ref strTemp, 8615, ref iError, 3);
            }
            // Werte prüfen, falls ungültig dann Null...
            _iArea1 = CheckHistogramData(_iArea1);
            // Negative readings become 0 so no bar is drawn below the axis.
            _iArea2 = CheckHistogramData(_iArea2);
            _iArea3 = CheckHistogramData(_iArea3);
            _iArea4 = CheckHistogramData(_iArea4);
            _iArea5 = CheckHistogramData(_iArea5);

            // The title is cleared so the chart area is not reduced by an empty heading.
            _gpHistogramPane = zgcSollwert.GraphPane;
            _gpHistogramPane.Title.Text = "";

            // Flow is converted before the axis titles, the validity check and the bar layout, so
            // all of them use the displayed unit.
            if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.American)
            {
                _strFlowUnit = "US GPM";
                _fFlow = UnitConversion.m3ph2USgpm(_fFlow);
            }
            // Builds an axis title such as "Q/ m³/h".
            _gpHistogramPane.XAxis.Title.Text = strFlow + strUnitSeparator + _strFlowUnit;
            _gpHistogramPane.YAxis.Title.Text = strPercent;

            // A flow of exactly 0 or 65535 shows the watermark instead of bars; the check uses the
            // value after any unit conversion.
            if ((_fFlow != ushort.MaxValue) && _fFlow != 0)
                DrawHistogram();
            else
                AddWatermark();

            // Forces the control to repaint with whichever content was just added.
            zgcSollwert.Refresh();
        }
        /// <summary>
        /// Prüft auf gültigen Wert, falls negativ dann 0 return.
        /// </summary>
        /// <param name="value">zu prüfender Wert</param>
        /// <returns>gültiger Wert</returns>
        private int CheckHistogramData(int value)
        {
            // Zero counts as valid and is returned unchanged.
            if (value >= 0)
                return value;

            return 0;
        }
        /// <summary>
        /// zeichnet die Werte in das Diagramm
        /// </summary>
        private void DrawHistogram()
        {
            // X positions are the centres of five equal bands from 0 to the flow. For a flow of 50
            // the bands are 10 wide and the centres are 5, 15, 25, 35 and 45.
            double[] fAreaData = { _iArea1, _iArea2, _iArea3, _iArea4, _iArea5 };
            double[] xData = { _fFlow / 5 / 2, (_fFlow * 2 / 5) - _fFlow / 5 / 2, (_fFlow * 3 / 5) - _fFlow / 5 / 2, (_fFlow * 4 / 5) - _fFlow / 5 / 2, _fFlow - _fFlow / 5 / 2 };

            var list = new PointPairList();
            list.Add(xData, fAreaData);

            // The bar series is labelled with the same localized text used for the window title.
            var barring = _gpHistogramPane.AddBar(Localization.GetAppLocalString("50"), xData, fAreaData, Color.Red);
            barring.Bar.Fill = new Fill(Color.Red, Color.White, Color.Red);

            // Fixing y at 100 and x at 0 to flow keeps the chart scale the same regardless of the
            // values read.
            _gpHistogramPane.YAxis.Scale.Max = 100;
            _gpHistogramPane.XAxis.Scale.Min = 0;
            _gpHistogramPane.XAxis.Scale.Max = _fFlow;
            // Sets the bar cluster width in x-axis units; a flow of 50 gives 20.
            _gpHistogramPane.BarSettings.ClusterScaleWidth = (_fFlow / 5) * 2;
            _gpHistogramPane.XAxis.Type = AxisType.Linear;

            _gpHistogramPane.Chart.Fill = new Fill(Color.White,Color.LightGoldenrodYellow,45f);
            _gpHistogramPane.Fill = new Fill(Color.LightGray,Color.Silver,90f);

            // Scales are recalculated before DrawShadow so the screenshot shows the final layout.
            _gpHistogramPane.AxisChange();

            DrawShadow();
        }
        /// <summary>
        /// Zeichnet das grosse Wasserzeichen in das Diagramm.
        /// </summary>
        private void AddWatermark()
        {
            // The text is placed at the centre of the pane using fractions of the pane size,
            // rotated 30 degrees, drawn large in front of everything and added to the master pane.
            MasterPane molpPane = zgcSollwert.MasterPane;
            molpPane.Title.IsVisible = true;
            var roText = new TextObj(Localization.GetAppLocalString("409"), 0.5, 0.5);
            roText.Location.CoordinateFrame = CoordType.PaneFraction;

            roText.FontSpec.Angle = 30;
            roText.FontSpec.FontColor = Color.FromArgb(255, 255, 100, 100);
            roText.FontSpec.IsBold = true;
            roText.FontSpec.Size = 100;
            roText.FontSpec.Border.IsVisible = false;
            roText.FontSpec.Fill.IsVisible = false;
            roText.Location.AlignH = AlignH.Center;
            roText.Location.AlignV = AlignV.Center;
            roText.ZOrder = ZOrder.A_InFront;

            molpPane.GraphObjList.Add(roText);
            // Recalculates axes before DrawShadow takes its screenshot, as in DrawHistogram.
            zgcSollwert.AxisChange();
            DrawShadow();
        }

        private void OnButtonCancel(object sender, System.EventArgs e)
        {
            Close();
        }

        #region GUI-Updates
        /// <summary>
        /// Aktualisiert die GUI
        /// </summary>
        private void UpdateGUI()
        {
            // Replaces the designer texts and the save icon; it runs after loading, so the chart
            // itself is unaffected.
            Text = Localization.GetAppLocalString("50"); // "Histogram";
            btnCancel.Text = Localization.GetAppLocalString("51"); //"Cancel";
            tsbSaveData.ToolTipText = Localization.GetAppLocalString("32") + "..."; //Save...
            tsbSaveData.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Save.png");
        }
        #endregion

        /// <summary>
        /// Diagramm und Pumpendaten in eine Excel-Datei speichern.
        /// </summary>
        private void ToolStripButton1Click(object sender, System.EventArgs e)
        {
            // The chart is rendered to JPEG before the dialog opens; the stream is closed after
            // the dialog whether or not the user saves.
            MemoryStream msJpeg = new MemoryStream();
            _gpHistogramPane.GetImage().Save(msJpeg, ImageFormat.Jpeg);

            StringBuilder sbCSVLog = new StringBuilder();
            // Commas in values are replaced with periods so each value stays in a single
            // comma-separated field; for example, "12,5" becomes "12.5". The setpoint unit is RPM
            // for Steller mode, % for CAN PID, and otherwise feet, converted from metres, or
            // metres, depending on the program units.
            sbCSVLog.Append(cpCorePump.PumpName.Replace(",", ".") + ",\r\n");
            if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.Steller || cpCorePump.IrLowRegelart == PumpEnums.Regelarten.Steller)
                sbCSVLog.Append(Localization.GetAppLocalString("52") + "," + cpCorePump.SetValue + " RPM\r\n");
            else if (cpCorePump.CANRegelart == PumpEnums.CANRegelarten.PID)
                sbCSVLog.Append(Localization.GetAppLocalString("52") + "," + cpCorePump.SetValue.ToString().Replace(",", ".") + " %\r\n");
            else if (ServiceTool.Core.Globals.ProgramUnits == ServiceTool.Core.Globals.ConversionUnits.American)
                sbCSVLog.Append(Localization.GetAppLocalString("52") + "," + UnitConversion.Meter2Feet(cpCorePump.SetValue).ToString().Replace(",", ".") + " ft\r\n");
            else
                sbCSVLog.Append(Localization.GetAppLocalString("52") + "," + cpCorePump.SetValue.ToString().Replace(",", ".") + " m\r\n");

            // The second line holds the control mode as plain text.
            sbCSVLog.Append(Localization.GetAppLocalString("53") + "," + VisibleUnits.GetUnitKlartext(VisibleUnits.TextUnits.Regelung, 0, 0, cpCorePump) + "\r\n");

            SaveMask smSaveMask = new SaveMask();
            smSaveMask.PumpName = cpCorePump.PumpName;
            // The file is written only when the user confirms with OK; its name comes from the
            // equipment number with a .xls extension.
            if (smSaveMask.ShowDialog() == DialogResult.OK) //Save data in .xls file
                Save2File.Write2ExelFile(sbCSVLog, Globals.GenerateFilename(Globals.EquipmentNumber, ".xls"), msJpeg);

            msJpeg.Close();
            msJpeg.Dispose();
        }

        private void HistogramExplorerLoad(object sender, System.EventArgs e)
        {
            // Brand type 2 recolours the panel, toolbar and form background; other brands keep the
            // designer colours.
            if (ServiceTool.Core.Globals.BrandType == 2) // change theme for alternate brand
            {
                panelEx1.BackColor = Color.FromArgb(243, 240, 238);
                panelEx1.BackgroundColor2 = Color.FromArgb(185, 172, 168);
                panelEx1.BackgroundColor1 = Color.FromArgb(219, 212, 210);
                toolStrip1.BackColor = Color.FromArgb(208, 199, 195);
                BackColor = Color.FromArgb(208, 199, 195);
            }
        }
        #endregion
    }
}
