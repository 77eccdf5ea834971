using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.SerialInterface;
using ServiceTool.Data.Helper;
using ServiceTool.GUI_Forms;
using ServiceTool.Properties;
using ServiceTool.Util;

namespace ServiceTool.GUI
{
    /// <summary>
    ///     Connection Control
    /// </summary>
    public sealed partial class ConnectControl
    {
        #region designer fields

        private IContainer components;
        private ImageList ilPumps;
        private ToolStrip tsCommuniaktion;
        private ToolStripButton tsBtnTerminate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsBtnBack;
        private StatusStrip sStripCommunikation;
        private ListView lvConnect;
        private ToolStripStatusLabel lblConnected;
        private ToolStripProgressBar tsProgress;
        private ToolStripStatusLabel tsWaitText;
        private ToolStripStatusLabel lblHint;
        private ContextMenuStrip contextHelpStrip;
        private ToolStripMenuItem hilfeToolStripMenuItem;
        private ToolStripButton tsBtnCommunicationText;
        private ToolStripSplitButton tsBtnConnect;
        private ToolStripMenuItem tsMiAutoMode;
        private ToolStripMenuItem tsMiIr455;
        private ToolStripMenuItem tsMiIr33;

        #endregion

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region designer methods

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (ConnectControl));
            ilPumps = new ImageList(components);
            tsCommuniaktion = new ToolStrip();
            tsBtnConnect = new ToolStripSplitButton();
            tsMiAutoMode = new ToolStripMenuItem();
            tsMiIr455 = new ToolStripMenuItem();
            tsMiIr33 = new ToolStripMenuItem();
            tsBtnTerminate = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsBtnBack = new ToolStripButton();
            tsBtnCommunicationText = new ToolStripButton();
            sStripCommunikation = new StatusStrip();
            lblConnected = new ToolStripStatusLabel();
            tsWaitText = new ToolStripStatusLabel();
            tsProgress = new ToolStripProgressBar();
            lblHint = new ToolStripStatusLabel();
            lvConnect = new ListView();
            contextHelpStrip = new ContextMenuStrip(components);
            hilfeToolStripMenuItem = new ToolStripMenuItem();
            tsCommuniaktion.SuspendLayout();
            sStripCommunikation.SuspendLayout();
            contextHelpStrip.SuspendLayout();
            SuspendLayout();
            //
            // ilPumps
            //
            ilPumps.ColorDepth = ColorDepth.Depth24Bit;
            ilPumps.ImageSize = new Size(128, 128);
            ilPumps.TransparentColor = Color.Transparent;
            //
            // tsCommuniaktion
            //
            tsCommuniaktion.BackColor = SystemColors.ControlLight;
            tsCommuniaktion.Items.AddRange(new ToolStripItem[]
            {
                tsBtnConnect, tsBtnTerminate, toolStripSeparator1, tsBtnBack, tsBtnCommunicationText
            });
            tsCommuniaktion.Location = new Point(3, 3);
            tsCommuniaktion.Name = "tsCommuniaktion";
            tsCommuniaktion.Padding = new Padding(3, 0, 3, 0);
            tsCommuniaktion.Size = new Size(447, 68);
            tsCommuniaktion.TabIndex = 3;
            tsCommuniaktion.Text = "toolStrip1";
            //
            // tsBtnConnect
            //
            tsBtnConnect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsBtnConnect.DropDownItems.AddRange(new ToolStripItem[]
            {
                tsMiAutoMode, tsMiIr455, tsMiIr33
            });
            tsBtnConnect.Image = Resources.placeholder48x48;
            tsBtnConnect.ImageScaling = ToolStripItemImageScaling.None;
            tsBtnConnect.ImageTransparentColor = Color.Magenta;
            tsBtnConnect.Name = "tsBtnConnect";
            tsBtnConnect.Size = new Size(64, 65);
            tsBtnConnect.Tag = "83";
            tsBtnConnect.Text = "Verbinden";
            tsBtnConnect.ToolTipText = "Baut eine Verbindung zu den Pumpen auf.";
            tsBtnConnect.ButtonClick += OnBtnConnect;
            tsBtnConnect.MouseUp += ContextHelpStripMouseUp;
            //
            // tsMiAutoMode
            //
            tsMiAutoMode.Checked = true;
            tsMiAutoMode.CheckState = CheckState.Checked;
            tsMiAutoMode.Name = "tsMiAutoMode";
            tsMiAutoMode.Size = new Size(210, 22);
            tsMiAutoMode.Text = "Automatic Mode 529";
            tsMiAutoMode.Click += OnConnectMenuItemClick;
            //
            // tsMiIr455
            //
            tsMiIr455.Name = "tsMiIr455";
            tsMiIr455.Size = new Size(210, 22);
            tsMiIr455.Text = "IR455 (Extended Mode) 531";
            tsMiIr455.Click += OnConnectMenuItemClick;
            //
            // tsMiIr33
            //
            tsMiIr33.Name = "tsMiIr33";
            tsMiIr33.Size = new Size(210, 22);
            tsMiIr33.Text = "IR33 (Basic Mode) 530";
            tsMiIr33.Click += OnConnectMenuItemClick;
            //
            // tsBtnTerminate
            //
            tsBtnTerminate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsBtnTerminate.Image = Resources.placeholder48x48;
            tsBtnTerminate.ImageScaling = ToolStripItemImageScaling.None;
            tsBtnTerminate.ImageTransparentColor = Color.Magenta;
            tsBtnTerminate.Name = "tsBtnTerminate";
            tsBtnTerminate.Size = new Size(52, 65);
            tsBtnTerminate.Tag = "84";
            tsBtnTerminate.Text = "Trennen";
            tsBtnTerminate.TextImageRelation = TextImageRelation.ImageAboveText;
            tsBtnTerminate.ToolTipText = "Baut eine vorhandene Verbindung ab.";
            tsBtnTerminate.Click += OnBtnTerminateClick;
            tsBtnTerminate.MouseUp += ContextHelpStripMouseUp;
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 68);
            //
            // tsBtnBack
            //
            tsBtnBack.Alignment = ToolStripItemAlignment.Right;
            tsBtnBack.AutoSize = false;
            tsBtnBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsBtnBack.Image = Resources.placeholder48x48;
            tsBtnBack.ImageScaling = ToolStripItemImageScaling.None;
            tsBtnBack.ImageTransparentColor = Color.Magenta;
            tsBtnBack.Name = "tsBtnBack";
            tsBtnBack.Size = new Size(52, 65);
            tsBtnBack.Tag = "51";
            tsBtnBack.Text = "Zurück";
            tsBtnBack.TextDirection = ToolStripTextDirection.Horizontal;
            tsBtnBack.TextImageRelation = TextImageRelation.ImageAboveText;
            tsBtnBack.ToolTipText = "Schließt das Formular.";
            tsBtnBack.Click += OnBtnCloseClick;
            //
            // tsBtnCommunicationText
            //
            tsBtnCommunicationText.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsBtnCommunicationText.Enabled = false;
            tsBtnCommunicationText.Font = new Font("Tahoma", 10F);
            tsBtnCommunicationText.Image = (Image) resources.GetObject("tsBtnCommunicationText.Image");
            tsBtnCommunicationText.ImageTransparentColor = Color.Magenta;
            tsBtnCommunicationText.Name = "tsBtnCommunicationText";
            tsBtnCommunicationText.Size = new Size(107, 65);
            tsBtnCommunicationText.Text = "Kommunikation";
            //
            // sStripCommunikation
            //
            sStripCommunikation.Items.AddRange(new ToolStripItem[]
            {
                lblConnected, tsWaitText, tsProgress, lblHint
            });
            sStripCommunikation.Location = new Point(3, 470);
            sStripCommunikation.Name = "sStripCommunikation";
            sStripCommunikation.Size = new Size(447, 22);
            sStripCommunikation.TabIndex = 4;
            sStripCommunikation.Text = "statusStrip1";
            //
            // lblConnected
            //
            lblConnected.BorderSides = ToolStripStatusLabelBorderSides.Right;
            lblConnected.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblConnected.Name = "lblConnected";
            lblConnected.Size = new Size(4, 17);
            lblConnected.TextAlign = ContentAlignment.MiddleLeft;
            //
            // tsWaitText
            //
            tsWaitText.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tsWaitText.Name = "tsWaitText";
            tsWaitText.Size = new Size(91, 17);
            tsWaitText.Text = "Bitte Warten...";
            tsWaitText.Visible = false;
            //
            // tsProgress
            //
            tsProgress.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tsProgress.ForeColor = Color.Green;
            tsProgress.Name = "tsProgress";
            tsProgress.Size = new Size(100, 16);
            tsProgress.Visible = false;
            //
            // lblHint
            //
            lblHint.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHint.ForeColor = Color.Red;
            lblHint.Name = "lblHint";
            lblHint.Size = new Size(158, 17);
            lblHint.Text = "Kommunikationsstörung";
            lblHint.Visible = false;
            //
            // lvConnect
            //
            lvConnect.Dock = DockStyle.Fill;
            lvConnect.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lvConnect.LargeImageList = ilPumps;
            lvConnect.Location = new Point(3, 71);
            lvConnect.Name = "lvConnect";
            lvConnect.Size = new Size(447, 399);
            lvConnect.TabIndex = 5;
            lvConnect.UseCompatibleStateImageBehavior = false;
            lvConnect.MouseClick += LvConnectMouseClick;
            lvConnect.MouseDoubleClick += LvConnectMouseDoubleClick;
            //
            // contextHelpStrip
            //
            contextHelpStrip.Items.AddRange(new ToolStripItem[]
            {
                hilfeToolStripMenuItem
            });
            contextHelpStrip.Name = "contextHelpStrip";
            contextHelpStrip.Size = new Size(100, 26);
            contextHelpStrip.MouseUp += ContextHelpStripMouseUp;
            //
            // hilfeToolStripMenuItem
            //
            hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            hilfeToolStripMenuItem.Size = new Size(99, 22);
            hilfeToolStripMenuItem.Tag = "508";
            hilfeToolStripMenuItem.Text = "Hilfe";
            hilfeToolStripMenuItem.Click += HilfeToolStripMenuItemClick;
            //
            // ConnectControl
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLight;
            Controls.Add(lvConnect);
            Controls.Add(sStripCommunikation);
            Controls.Add(tsCommuniaktion);
            Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4);
            Name = "ConnectControl";
            Padding = new Padding(3, 3, 3, 1);
            Size = new Size(453, 493);
            tsCommuniaktion.ResumeLayout(false);
            tsCommuniaktion.PerformLayout();
            sStripCommunikation.ResumeLayout(false);
            sStripCommunikation.PerformLayout();
            contextHelpStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
