using System.Drawing;
using System.Windows.Forms;

namespace ServiceTool
{
    partial class Wizard
    {
        private System.ComponentModel.IContainer components = null;

        private ToolStrip toolStrip1;
        private ToolStripButton btnOpen, btnSave, btnReload, btnSend;
        private ContextMenuStrip contextHelpStrip;
        private ToolStripMenuItem hilfeToolStripMenuItem;
        private TabControl tcMain;
        private TabPage tpAllgemein, tpBus, tpDP, tpSonstiges, tpError, tpTemp, tpAnalogIN, tpPID;
        private GroupBox gbAllgemein, gbPumpState, gbBus, gbDP, gbSonstiges, gbAutonacht, gbDisplayOrientation,
            gbDruckwertkorrektur, gbError, gbErrorDetection, gbTemp, gbAnalogIn, gbPID;
        private Label label1, label2, label3, label5, label6, label8, label11, label12, label13, label15, label16, label17, label18,
            lbl2235, lbl2237, lbl2238, lblHint, lblInterruptedValue, lblSBMMode, lblSSMMode, lblSaveState, lblUnit, lblUnitD, lblUnitI,
            lblUnitTemp1, lblUnitTemp2, lblUnitm1, lblUnitm2, lblValueD, lblValueI, lblValueP;
        private ComboBox cbControlMode, cbExtPressure, cbExtPressureMax, cbExtSetvalue, cbSBM, cbSBMMode, cbSSM, cbSSMMode;
        private CheckBox cbLocaloperation;
        private NumericUpDown nupAutoresetTime, nupCAN, nupD, nupEmergencyOperation, nupI, nupP, nupPumpentausch, nupPumpkickhours,
            nupSetpoint, PmaxnumericUpDown, PminnumericUpDown, TmaxnumericUpDown, TminnumericUpDown;
        private RadioButton rbAddition, rbAirCondition, rbAutoNightfree, rbAutonightLocked, rbDisplayHorizontal, rbDisplayVertikal,
            rbHaupt, rbHeating, rbKeyInaktiv, rbKeyaktiv, rbKorrekturfrei, rbKorrekturgesperrt, rbMasterfrei, rbMastergesperrt,
            rbOff, rbOn, rbSlaveFrei, rbSlaveGesperrt;
        private Button btnLeft, btnRight;
        private ProgressBar pbProgress;
        private ErrorProvider errorProvider1, errorProvider2, errorProvider3, errorProvider4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Puts a control of the given name on a parent at x, y with width w.</summary>
        private static T Place<T>(Control parent, T control, string name, int x, int y, int w) where T : Control
        {
            control.Name = name;
            control.SetBounds(x, y, w, control is GroupBox || control is Panel ? 44 : 21);
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>Two radio buttons side by side in their own box, so that each pair switches alone.</summary>
        private T Pair<T>(Control parent, T box, string name, int y, out RadioButton first, string firstName, out RadioButton second, string secondName) where T : Control
        {
            Place(parent, box, name, 200, y - 14, 260);
            first = Place(box, new RadioButton(), firstName, 8, 16, 120);
            second = Place(box, new RadioButton(), secondName, 132, 16, 120);
            first.CheckedChanged += rbOff_CheckedChanged;
            second.CheckedChanged += rbOff_CheckedChanged;
            return box;
        }

        private GroupBox Page(out TabPage page, string name, string text, out GroupBox box, string boxName)
        {
            page = new TabPage { Name = name, Text = text, Tag = 0, BackColor = Color.LightGray };
            tcMain.TabPages.Add(page);
            box = new GroupBox { Name = boxName, Dock = DockStyle.Fill, Enabled = false };
            page.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            errorProvider1 = new ErrorProvider(components);
            errorProvider2 = new ErrorProvider(components);
            errorProvider3 = new ErrorProvider(components);
            errorProvider4 = new ErrorProvider(components);
            SuspendLayout();
            Font = new Font("Arial", 9F, FontStyle.Bold);

            btnOpen = new ToolStripButton { Name = "btnOpen", Tag = "512" };
            btnSave = new ToolStripButton { Name = "btnSave", Tag = "513" };
            btnReload = new ToolStripButton { Name = "btnReload", Tag = "515" };
            btnSend = new ToolStripButton { Name = "btnSend", Tag = "514" };
            toolStrip1 = new ToolStrip(btnOpen, btnSave, btnReload, btnSend) { Name = "toolStrip1" };
            btnOpen.Click += btnOpen_Click;
            btnSave.Click += btnSave_Click;
            btnReload.Click += btnReload_Click;
            btnSend.Click += btnSend_Click;
            foreach (ToolStripItem item in toolStrip1.Items) item.MouseUp += contextHelpStrip_MouseUp;
            hilfeToolStripMenuItem = new ToolStripMenuItem { Name = "hilfeToolStripMenuItem" };
            hilfeToolStripMenuItem.Click += hilfeToolStripMenuItem_Click;
            contextHelpStrip = new ContextMenuStrip(components) { Name = "contextHelpStrip" };
            contextHelpStrip.Items.Add(hilfeToolStripMenuItem);

            tcMain = new TabControl { Name = "tcMain", DrawMode = TabDrawMode.OwnerDrawFixed };
            tcMain.SetBounds(5, 30, 490, 300);
            tcMain.DrawItem += tcMain_DrawItem;

            // General: control mode, setpoint, pump on/off.
            GroupBox box = Page(out tpAllgemein, "tpAllgemein", Localization.GetAppLocalString("31"), out gbAllgemein, "gbAllgemein");
            label1 = Place(box, new Label(), "label1", 10, 30, 180);
            cbControlMode = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbControlMode", 200, 27, 150);
            cbControlMode.SelectedIndexChanged += cbControlMode_SelectedIndexChanged;
            cbControlMode.KeyPress += cbControlMode_KeyPress;
            label2 = Place(box, new Label(), "label2", 10, 65, 180);
            nupSetpoint = Place(box, new NumericUpDown { DecimalPlaces = 1 }, "nupSetpoint", 200, 62, 100);
            nupSetpoint.ValueChanged += nupSetpoint_ValueChanged;
            lblUnit = Place(box, new Label(), "lblUnit", 305, 65, 60);
            label3 = Place(box, new Label(), "label3", 10, 110, 180);
            gbPumpState = Pair(box, new GroupBox(), "gbPumpState", 110, out rbOn, "rbOn", out rbOff, "rbOff");

            // Bus: CAN address and local operation.
            box = Page(out tpBus, "tpBus", Localization.GetAppLocalString("309"), out gbBus, "gbBus");
            label5 = Place(box, new Label(), "label5", 10, 30, 180);
            nupCAN = Place(box, new NumericUpDown(), "nupCAN", 200, 27, 100);
            nupCAN.ValueChanged += nupCAN_ValueChanged;
            cbLocaloperation = Place(box, new CheckBox(), "cbLocaloperation", 10, 65, 300);

            // Twin pump: operation, swap interval, members, SSM/SBM modes, emergency speed.
            box = Page(out tpDP, "tpDP", Localization.GetAppLocalString("311"), out gbDP, "gbDP");
            label6 = Place(box, new Label(), "label6", 10, 30, 180);
            Pair(box, new Panel(), "pnlOperation", 30, out rbHaupt, "rbHaupt", out rbAddition, "rbAddition");
            label8 = Place(box, new Label(), "label8", 10, 65, 180);
            nupPumpentausch = Place(box, new NumericUpDown { Maximum = 255 }, "nupPumpentausch", 200, 62, 100);
            nupPumpentausch.ValueChanged += nupPumpentausch_ValueChanged;
            Place(box, new Label { Text = "Master" }, "lblMaster", 10, 100, 180);
            Pair(box, new Panel(), "pnlMaster", 100, out rbMasterfrei, "rbMasterfrei", out rbMastergesperrt, "rbMastergesperrt");
            Place(box, new Label { Text = "Slave" }, "lblSlave", 10, 135, 180);
            Pair(box, new Panel(), "pnlSlave", 135, out rbSlaveFrei, "rbSlaveFrei", out rbSlaveGesperrt, "rbSlaveGesperrt");
            lblSSMMode = Place(box, new Label(), "lblSSMMode", 10, 170, 180);
            cbSSMMode = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbSSMMode", 200, 167, 150);
            cbSSMMode.SelectedIndexChanged += cbSSMMode_SelectedIndexChanged;
            lblSBMMode = Place(box, new Label(), "lblSBMMode", 10, 200, 180);
            cbSBMMode = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbSBMMode", 200, 197, 150);
            cbSBMMode.SelectedIndexChanged += cbSBMMode_SelectedIndexChanged;
            label18 = Place(box, new Label(), "label18", 10, 230, 180);
            nupEmergencyOperation = Place(box, new NumericUpDown { Maximum = 10000 }, "nupEmergencyOperation", 200, 227, 100);
            nupEmergencyOperation.ValueChanged += nupEmergencyOperation_ValueChanged;
            nupEmergencyOperation.Leave += nupEmergencyOperation_Leave;
            lblInterruptedValue = Place(box, new Label(), "lblInterruptedValue", 305, 230, 100);

            // Other settings: auto night, display, pump kick, key, pressure correction, SBM, SSM.
            box = Page(out tpSonstiges, "tpSonstiges", Localization.GetAppLocalString("308"), out gbSonstiges, "gbSonstiges");
            label15 = Place(box, new Label(), "label15", 10, 25, 180);
            gbAutonacht = Pair(box, new GroupBox(), "gbAutonacht", 25, out rbAutoNightfree, "rbAutoNightfree", out rbAutonightLocked, "rbAutonightLocked");
            label12 = Place(box, new Label(), "label12", 10, 60, 180);
            gbDisplayOrientation = Pair(box, new GroupBox(), "gbDisplayOrientation", 60, out rbDisplayHorizontal, "rbDisplayHorizontal", out rbDisplayVertikal, "rbDisplayVertikal");
            label13 = Place(box, new Label(), "label13", 10, 95, 180);
            nupPumpkickhours = Place(box, new NumericUpDown { Maximum = 255 }, "nupPumpkickhours", 200, 92, 100);
            nupPumpkickhours.ValueChanged += nupPumpkickhours_ValueChanged;
            label16 = Place(box, new Label(), "label16", 10, 130, 180);
            Pair(box, new Panel(), "pnlKey", 130, out rbKeyaktiv, "rbKeyaktiv", out rbKeyInaktiv, "rbKeyInaktiv");
            label11 = Place(box, new Label(), "label11", 10, 165, 180);
            gbDruckwertkorrektur = Pair(box, new GroupBox(), "gbDruckwertkorrektur", 165, out rbKorrekturfrei, "rbKorrekturfrei", out rbKorrekturgesperrt, "rbKorrekturgesperrt");
            Place(box, new Label { Text = "SBM" }, "lblSBM", 10, 205, 180);
            cbSBM = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbSBM", 200, 202, 150);
            cbSBM.SelectedIndexChanged += cbSBM_SelectedIndexChanged;
            Place(box, new Label { Text = "SSM" }, "lblSSM", 10, 235, 180);
            cbSSM = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbSSM", 200, 232, 150);
            cbSSM.SelectedIndexChanged += cbSSM_SelectedIndexChanged;

            // Error: error detection and auto reset time.
            box = Page(out tpError, "tpError", Localization.GetAppLocalString("23"), out gbError, "gbError");
            label17 = Place(box, new Label(), "label17", 10, 30, 180);
            gbErrorDetection = Pair(box, new GroupBox(), "gbErrorDetection", 30, out rbHeating, "rbHeating", out rbAirCondition, "rbAirCondition");
            Place(box, new Label { Text = "Reset [s]" }, "lblAutoreset", 10, 70, 180);
            nupAutoresetTime = Place(box, new NumericUpDown { Maximum = 65535 }, "nupAutoresetTime", 200, 67, 100);
            nupAutoresetTime.ValueChanged += nupAutoresetTime_ValueChanged;

            // Temperature curve of Δp-T: pressure and temperature limits.
            box = Page(out tpTemp, "tpTemp", dpTemp, out gbTemp, "gbTemp");
            PminnumericUpDown = Place(box, new NumericUpDown { DecimalPlaces = 1 }, "PminnumericUpDown", 200, 27, 100);
            PminnumericUpDown.ValueChanged += PminnumericUpDown_ValueChanged;
            lblUnitm1 = Place(box, new Label { Text = "m" }, "lblUnitm1", 305, 30, 40);
            PmaxnumericUpDown = Place(box, new NumericUpDown { DecimalPlaces = 1 }, "PmaxnumericUpDown", 200, 62, 100);
            PmaxnumericUpDown.ValueChanged += PmaxnumericUpDown_ValueChanged;
            lblUnitm2 = Place(box, new Label { Text = "m" }, "lblUnitm2", 305, 65, 40);
            TminnumericUpDown = Place(box, new NumericUpDown { Minimum = -20, Maximum = 110 }, "TminnumericUpDown", 200, 97, 100);
            TminnumericUpDown.ValueChanged += TminnumericUpDown_ValueChanged;
            lblUnitTemp1 = Place(box, new Label { Text = "°C" }, "lblUnitTemp1", 305, 100, 40);
            TmaxnumericUpDown = Place(box, new NumericUpDown { Minimum = -20, Maximum = 110 }, "TmaxnumericUpDown", 200, 132, 100);
            TmaxnumericUpDown.ValueChanged += TmaxnumericUpDown_ValueChanged;
            lblUnitTemp2 = Place(box, new Label { Text = "°C" }, "lblUnitTemp2", 305, 135, 40);
            Place(box, new Label { Text = "H min / H max" }, "lblPressure", 10, 45, 180);
            Place(box, new Label { Text = "T min / T max" }, "lblTemperature", 10, 115, 180);

            // Analog input: setpoint signal, pressure signal, pressure sensor maximum.
            box = Page(out tpAnalogIN, "tpAnalogIN", "0-10 V", out gbAnalogIn, "gbAnalogIn");
            lbl2235 = Place(box, new Label(), "lbl2235", 10, 30, 180);
            cbExtSetvalue = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbExtSetvalue", 200, 27, 150);
            cbExtSetvalue.SelectedIndexChanged += cbExtSetvalue_SelectedIndexChanged;
            lbl2237 = Place(box, new Label(), "lbl2237", 10, 65, 180);
            cbExtPressure = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbExtPressure", 200, 62, 150);
            cbExtPressure.SelectedIndexChanged += cbExtPressure_SelectedIndexChanged;
            lbl2238 = Place(box, new Label(), "lbl2238", 10, 100, 180);
            cbExtPressureMax = Place(box, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cbExtPressureMax", 200, 97, 150);
            cbExtPressureMax.SelectedIndexChanged += cbExtPressureMax_SelectedIndexChanged;
            cbExtSetvalue.Items.AddRange(extsetvaluesensor);
            cbExtPressure.Items.AddRange(extpressuresensor);
            cbExtPressureMax.Items.AddRange(extpressuresensormax);

            // PID: Kp, Ti, Td.
            box = Page(out tpPID, "tpPID", "PID", out gbPID, "gbPID");
            Place(box, new Label { Text = "Kp" }, "lblP", 10, 30, 180);
            nupP = Place(box, new NumericUpDown(), "nupP", 200, 27, 100);
            nupP.ValueChanged += nupP_ValueChanged;
            lblValueP = Place(box, new Label(), "lblValueP", 305, 30, 80);
            Place(box, new Label { Text = "Ti" }, "lblI", 10, 65, 180);
            nupI = Place(box, new NumericUpDown(), "nupI", 200, 62, 100);
            nupI.ValueChanged += nupI_ValueChanged;
            lblValueI = Place(box, new Label(), "lblValueI", 305, 65, 80);
            lblUnitI = Place(box, new Label(), "lblUnitI", 390, 65, 40);
            Place(box, new Label { Text = "Td" }, "lblD", 10, 100, 180);
            nupD = Place(box, new NumericUpDown(), "nupD", 200, 97, 100);
            nupD.ValueChanged += nupD_ValueChanged;
            lblValueD = Place(box, new Label(), "lblValueD", 305, 100, 80);
            lblUnitD = Place(box, new Label(), "lblUnitD", 390, 100, 40);
            tpAllgemein.Tag = 1;

            btnLeft = Place(this, new Button(), "btnLeft", 5, 338, 40);
            btnLeft.Click += btnLeft_Click;
            btnRight = Place(this, new Button(), "btnRight", 455, 338, 40);
            btnRight.Click += btnRight_Click;
            pbProgress = Place(this, new ProgressBar { Visible = false }, "pbProgress", 55, 340, 390);
            lblSaveState = Place(this, new Label { Visible = false }, "lblSaveState", 55, 365, 390);
            lblHint = Place(this, new Label { ForeColor = Color.Red }, "lblHint", 55, 385, 390);

            Controls.Add(tcMain);
            Controls.Add(toolStrip1);
            ClientSize = new Size(500, 410);
            BackColor = Color.LightGray;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "Wizard";
            Text = "Wizard";
            Load += Wizard_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
