using ServiceTool.GUI;
using ServiceTool.GroupBoxEx;

namespace ServiceTool.GUI_Forms
{
    partial class SetValueExplorer
    {
        /// <summary>
        ///  Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung.
        ///  Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSaveData1 = new System.Windows.Forms.ToolStripButton();
            this.btnSaveData = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSet = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider3 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider4 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox2 = new global::ServiceTool.GroupBoxEx.GroupBoxEx();
            this.lblTminnumericUpDown = new System.Windows.Forms.Label();
            this.lblTmaxnumericUpDown = new System.Windows.Forms.Label();
            this.lblPminnumericUpDown = new System.Windows.Forms.Label();
            this.lblPmaxnumericUpDown = new System.Windows.Forms.Label();
            this.lblHint = new System.Windows.Forms.Label();
            this.lblnup1 = new System.Windows.Forms.Label();
            this.TminnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblTmin = new System.Windows.Forms.Label();
            this.nup1 = new System.Windows.Forms.NumericUpDown();
            this.lblTmax = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblUnitTemp2 = new System.Windows.Forms.Label();
            this.lblSollwertUnit = new System.Windows.Forms.Label();
            this.TmaxnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PminnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblPmin = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblUnitTemp1 = new System.Windows.Forms.Label();
            this.lblSollwert = new System.Windows.Forms.Label();
            this.lblPmax = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUnitm2 = new System.Windows.Forms.Label();
            this.PmaxnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblUnitm1 = new System.Windows.Forms.Label();
            this.panelEx1 = new PanelEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.zgcSollwert = new ZedGraph.ZedGraphControl();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider4)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TminnumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup1)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TmaxnumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PminnumericUpDown)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PmaxnumericUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCancel.Location = new System.Drawing.Point(541, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Schließen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnButtonCancel);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveData1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
            this.toolStrip1.Size = new System.Drawing.Size(644, 65);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSaveData1
            // 
            this.btnSaveData1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveData1.Image = global::ServiceTool.Properties.Resources.placeholder48x48;
            this.btnSaveData1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveData1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveData1.Name = "btnSaveData1";
            this.btnSaveData1.Size = new System.Drawing.Size(52, 52);
            this.btnSaveData1.Text = "toolStripButton1";
            this.btnSaveData1.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // btnSaveData
            // 
            this.btnSaveData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Size = new System.Drawing.Size(52, 52);
            this.btnSaveData.Text = "toolStripButton1";
            this.btnSaveData.ToolTipText = "Speichern...";
            this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel2.Controls.Add(this.btnSet, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 661);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(644, 40);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // btnSet
            // 
            this.btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSet.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSet.Location = new System.Drawing.Point(426, 11);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(109, 26);
            this.btnSet.TabIndex = 3;
            this.btnSet.Text = "Einstellen";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.OnButtonSetValue);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // errorProvider2
            // 
            this.errorProvider2.ContainerControl = this;
            // 
            // errorProvider3
            // 
            this.errorProvider3.ContainerControl = this;
            // 
            // errorProvider4
            // 
            this.errorProvider4.ContainerControl = this;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.LightGray;
            this.groupBox2.BorderColor = System.Drawing.Color.Black;
            this.groupBox2.Controls.Add(this.lblTminnumericUpDown);
            this.groupBox2.Controls.Add(this.lblTmaxnumericUpDown);
            this.groupBox2.Controls.Add(this.lblPminnumericUpDown);
            this.groupBox2.Controls.Add(this.lblPmaxnumericUpDown);
            this.groupBox2.Controls.Add(this.lblHint);
            this.groupBox2.Controls.Add(this.lblnup1);
            this.groupBox2.Controls.Add(this.TminnumericUpDown);
            this.groupBox2.Controls.Add(this.lblTmin);
            this.groupBox2.Controls.Add(this.nup1);
            this.groupBox2.Controls.Add(this.lblTmax);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Controls.Add(this.lblSollwertUnit);
            this.groupBox2.Controls.Add(this.TmaxnumericUpDown);
            this.groupBox2.Controls.Add(this.PminnumericUpDown);
            this.groupBox2.Controls.Add(this.lblPmin);
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Controls.Add(this.lblSollwert);
            this.groupBox2.Controls.Add(this.lblPmax);
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.PmaxnumericUpDown);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(0, 512);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox2.Size = new System.Drawing.Size(644, 149);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // lblTminnumericUpDown
            // 
            this.lblTminnumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.lblTminnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTminnumericUpDown.Location = new System.Drawing.Point(460, 118);
            this.lblTminnumericUpDown.Name = "lblTminnumericUpDown";
            this.lblTminnumericUpDown.Size = new System.Drawing.Size(54, 15);
            this.lblTminnumericUpDown.TabIndex = 67;
            this.lblTminnumericUpDown.Text = "0";
            this.lblTminnumericUpDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTminnumericUpDown.Visible = false;
            // 
            // lblTmaxnumericUpDown
            // 
            this.lblTmaxnumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.lblTmaxnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTmaxnumericUpDown.Location = new System.Drawing.Point(460, 91);
            this.lblTmaxnumericUpDown.Name = "lblTmaxnumericUpDown";
            this.lblTmaxnumericUpDown.Size = new System.Drawing.Size(54, 15);
            this.lblTmaxnumericUpDown.TabIndex = 66;
            this.lblTmaxnumericUpDown.Text = "0";
            this.lblTmaxnumericUpDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTmaxnumericUpDown.Visible = false;
            // 
            // lblPminnumericUpDown
            // 
            this.lblPminnumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.lblPminnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPminnumericUpDown.Location = new System.Drawing.Point(460, 63);
            this.lblPminnumericUpDown.Name = "lblPminnumericUpDown";
            this.lblPminnumericUpDown.Size = new System.Drawing.Size(54, 15);
            this.lblPminnumericUpDown.TabIndex = 65;
            this.lblPminnumericUpDown.Text = "0";
            this.lblPminnumericUpDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPminnumericUpDown.Visible = false;
            // 
            // lblPmaxnumericUpDown
            // 
            this.lblPmaxnumericUpDown.BackColor = System.Drawing.SystemColors.Window;
            this.lblPmaxnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPmaxnumericUpDown.Location = new System.Drawing.Point(460, 36);
            this.lblPmaxnumericUpDown.Name = "lblPmaxnumericUpDown";
            this.lblPmaxnumericUpDown.Size = new System.Drawing.Size(54, 15);
            this.lblPmaxnumericUpDown.TabIndex = 64;
            this.lblPmaxnumericUpDown.Text = "0";
            this.lblPmaxnumericUpDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPmaxnumericUpDown.Visible = false;
            // 
            // lblHint
            // 
            this.lblHint.Location = new System.Drawing.Point(114, 73);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(161, 59);
            this.lblHint.TabIndex = 63;
            // 
            // lblnup1
            // 
            this.lblnup1.BackColor = System.Drawing.Color.White;
            this.lblnup1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnup1.Location = new System.Drawing.Point(120, 38);
            this.lblnup1.Name = "lblnup1";
            this.lblnup1.Size = new System.Drawing.Size(135, 17);
            this.lblnup1.TabIndex = 62;
            this.lblnup1.Text = "0";
            this.lblnup1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblnup1.Visible = false;
            // 
            // TminnumericUpDown
            // 
            this.TminnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.TminnumericUpDown.Location = new System.Drawing.Point(418, 115);
            this.TminnumericUpDown.Name = "TminnumericUpDown";
            this.TminnumericUpDown.Size = new System.Drawing.Size(116, 21);
            this.TminnumericUpDown.TabIndex = 46;
            this.TminnumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TminnumericUpDown.ValueChanged += new System.EventHandler(this.TminnumericUpDown_ValueChanged);
            // 
            // lblTmin
            // 
            this.lblTmin.AutoSize = true;
            this.lblTmin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblTmin.Location = new System.Drawing.Point(371, 117);
            this.lblTmin.Name = "lblTmin";
            this.lblTmin.Size = new System.Drawing.Size(41, 15);
            this.lblTmin.TabIndex = 55;
            this.lblTmin.Text = "T min:";
            this.lblTmin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nup1
            // 
            this.nup1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.nup1.Location = new System.Drawing.Point(118, 36);
            this.nup1.Name = "nup1";
            this.nup1.Size = new System.Drawing.Size(157, 21);
            this.nup1.TabIndex = 0;
            this.nup1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup1.ValueChanged += new System.EventHandler(this.nup1_ValueChanged);
            // 
            // lblTmax
            // 
            this.lblTmax.AutoSize = true;
            this.lblTmax.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblTmax.Location = new System.Drawing.Point(367, 91);
            this.lblTmax.Name = "lblTmax";
            this.lblTmax.Size = new System.Drawing.Size(45, 15);
            this.lblTmax.TabIndex = 54;
            this.lblTmax.Text = "T max:";
            this.lblTmax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblUnitTemp2);
            this.panel4.Location = new System.Drawing.Point(546, 115);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(72, 21);
            this.panel4.TabIndex = 61;
            // 
            // lblUnitTemp2
            // 
            this.lblUnitTemp2.AutoSize = true;
            this.lblUnitTemp2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblUnitTemp2.Location = new System.Drawing.Point(3, 2);
            this.lblUnitTemp2.Name = "lblUnitTemp2";
            this.lblUnitTemp2.Size = new System.Drawing.Size(20, 15);
            this.lblUnitTemp2.TabIndex = 50;
            this.lblUnitTemp2.Text = "°C";
            this.lblUnitTemp2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSollwertUnit
            // 
            this.lblSollwertUnit.AutoSize = true;
            this.lblSollwertUnit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblSollwertUnit.Location = new System.Drawing.Point(281, 39);
            this.lblSollwertUnit.Name = "lblSollwertUnit";
            this.lblSollwertUnit.Size = new System.Drawing.Size(18, 15);
            this.lblSollwertUnit.TabIndex = 2;
            this.lblSollwertUnit.Text = "m";
            this.lblSollwertUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TmaxnumericUpDown
            // 
            this.TmaxnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.TmaxnumericUpDown.Location = new System.Drawing.Point(418, 88);
            this.TmaxnumericUpDown.Name = "TmaxnumericUpDown";
            this.TmaxnumericUpDown.Size = new System.Drawing.Size(116, 21);
            this.TmaxnumericUpDown.TabIndex = 47;
            this.TmaxnumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TmaxnumericUpDown.ValueChanged += new System.EventHandler(this.TmaxnumericUpDown_ValueChanged);
            // 
            // PminnumericUpDown
            // 
            this.PminnumericUpDown.DecimalPlaces = 1;
            this.PminnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PminnumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.PminnumericUpDown.Location = new System.Drawing.Point(418, 60);
            this.PminnumericUpDown.Name = "PminnumericUpDown";
            this.PminnumericUpDown.Size = new System.Drawing.Size(116, 21);
            this.PminnumericUpDown.TabIndex = 45;
            this.PminnumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PminnumericUpDown.ValueChanged += new System.EventHandler(this.PminnumericUpDown_ValueChanged);
            // 
            // lblPmin
            // 
            this.lblPmin.AutoSize = true;
            this.lblPmin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblPmin.Location = new System.Drawing.Point(370, 63);
            this.lblPmin.Name = "lblPmin";
            this.lblPmin.Size = new System.Drawing.Size(42, 15);
            this.lblPmin.TabIndex = 53;
            this.lblPmin.Text = "P min:";
            this.lblPmin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblUnitTemp1);
            this.panel3.Location = new System.Drawing.Point(546, 88);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(72, 21);
            this.panel3.TabIndex = 60;
            // 
            // lblUnitTemp1
            // 
            this.lblUnitTemp1.AutoSize = true;
            this.lblUnitTemp1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblUnitTemp1.Location = new System.Drawing.Point(3, 3);
            this.lblUnitTemp1.Name = "lblUnitTemp1";
            this.lblUnitTemp1.Size = new System.Drawing.Size(20, 15);
            this.lblUnitTemp1.TabIndex = 51;
            this.lblUnitTemp1.Text = "°C";
            this.lblUnitTemp1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSollwert
            // 
            this.lblSollwert.AutoSize = true;
            this.lblSollwert.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblSollwert.Location = new System.Drawing.Point(55, 39);
            this.lblSollwert.Name = "lblSollwert";
            this.lblSollwert.Size = new System.Drawing.Size(57, 15);
            this.lblSollwert.TabIndex = 1;
            this.lblSollwert.Text = "Sollwert:";
            this.lblSollwert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPmax
            // 
            this.lblPmax.AutoSize = true;
            this.lblPmax.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblPmax.Location = new System.Drawing.Point(366, 36);
            this.lblPmax.Name = "lblPmax";
            this.lblPmax.Size = new System.Drawing.Size(46, 15);
            this.lblPmax.TabIndex = 52;
            this.lblPmax.Text = "P max:";
            this.lblPmax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblUnitm2);
            this.panel2.Location = new System.Drawing.Point(546, 61);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(72, 21);
            this.panel2.TabIndex = 59;
            // 
            // lblUnitm2
            // 
            this.lblUnitm2.AutoSize = true;
            this.lblUnitm2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblUnitm2.Location = new System.Drawing.Point(3, 2);
            this.lblUnitm2.Name = "lblUnitm2";
            this.lblUnitm2.Size = new System.Drawing.Size(18, 15);
            this.lblUnitm2.TabIndex = 49;
            this.lblUnitm2.Text = "m";
            this.lblUnitm2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PmaxnumericUpDown
            // 
            this.PmaxnumericUpDown.DecimalPlaces = 1;
            this.PmaxnumericUpDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.PmaxnumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.PmaxnumericUpDown.Location = new System.Drawing.Point(418, 32);
            this.PmaxnumericUpDown.Name = "PmaxnumericUpDown";
            this.PmaxnumericUpDown.Size = new System.Drawing.Size(116, 21);
            this.PmaxnumericUpDown.TabIndex = 44;
            this.PmaxnumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PmaxnumericUpDown.ValueChanged += new System.EventHandler(this.PmaxnumericUpDown_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblUnitm1);
            this.panel1.Location = new System.Drawing.Point(546, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(72, 19);
            this.panel1.TabIndex = 58;
            // 
            // lblUnitm1
            // 
            this.lblUnitm1.AutoSize = true;
            this.lblUnitm1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblUnitm1.Location = new System.Drawing.Point(3, 2);
            this.lblUnitm1.Name = "lblUnitm1";
            this.lblUnitm1.Size = new System.Drawing.Size(18, 15);
            this.lblUnitm1.TabIndex = 48;
            this.lblUnitm1.Text = "m";
            this.lblUnitm1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundColor1 = System.Drawing.Color.LightGray;
            this.panelEx1.BackgroundColor2 = System.Drawing.Color.Silver;
            this.panelEx1.Controls.Add(this.pictureBox1);
            this.panelEx1.Controls.Add(this.zgcSollwert);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelEx1.Location = new System.Drawing.Point(0, 65);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(644, 447);
            this.panelEx1.TabIndex = 20;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Location = new System.Drawing.Point(43, 378);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(525, 66);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // zgcSollwert
            // 
            this.zgcSollwert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.zgcSollwert.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zgcSollwert.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zgcSollwert.Location = new System.Drawing.Point(43, 17);
            this.zgcSollwert.Margin = new System.Windows.Forms.Padding(4);
            this.zgcSollwert.Name = "zgcSollwert";
            this.zgcSollwert.Padding = new System.Windows.Forms.Padding(3);
            this.zgcSollwert.PanModifierKeys = System.Windows.Forms.Keys.Shift;
            this.zgcSollwert.ScrollGrace = 0D;
            this.zgcSollwert.ScrollMaxX = 0D;
            this.zgcSollwert.ScrollMaxY = 0D;
            this.zgcSollwert.ScrollMaxY2 = 0D;
            this.zgcSollwert.ScrollMinX = 0D;
            this.zgcSollwert.ScrollMinY = 0D;
            this.zgcSollwert.ScrollMinY2 = 0D;
            this.zgcSollwert.Size = new System.Drawing.Size(525, 358);
            this.zgcSollwert.TabIndex = 19;
            // 
            // SetValueExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(644, 703);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(650, 731);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 731);
            this.Name = "SetValueExplorer";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 40);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sollwert einstellen...";
            this.Load += new System.EventHandler(this.SetValueExplorer_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider4)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TminnumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TmaxnumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PminnumericUpDown)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PmaxnumericUpDown)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private global::ServiceTool.GroupBoxEx.GroupBoxEx groupBox2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Label lblSollwert;
        private System.Windows.Forms.NumericUpDown nup1;
        private ZedGraph.ZedGraphControl zgcSollwert;
        private System.Windows.Forms.Label lblSollwertUnit;
        private System.Windows.Forms.Label lblTmin;
        private System.Windows.Forms.Label lblTmax;
        private System.Windows.Forms.Label lblPmin;
        private System.Windows.Forms.NumericUpDown PmaxnumericUpDown;
        private System.Windows.Forms.Label lblPmax;
        private System.Windows.Forms.NumericUpDown PminnumericUpDown;
        private System.Windows.Forms.Label lblUnitTemp1;
        private System.Windows.Forms.NumericUpDown TminnumericUpDown;
        private System.Windows.Forms.Label lblUnitTemp2;
        private System.Windows.Forms.NumericUpDown TmaxnumericUpDown;
        private System.Windows.Forms.Label lblUnitm2;
        private System.Windows.Forms.Label lblUnitm1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSaveData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        private System.Windows.Forms.ErrorProvider errorProvider3;
        private System.Windows.Forms.ErrorProvider errorProvider4;
        private PanelEx panelEx1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripButton btnSaveData1;
        private System.Windows.Forms.Label lblnup1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Label lblTminnumericUpDown;
        private System.Windows.Forms.Label lblTmaxnumericUpDown;
        private System.Windows.Forms.Label lblPminnumericUpDown;
        private System.Windows.Forms.Label lblPmaxnumericUpDown;
    }
}
