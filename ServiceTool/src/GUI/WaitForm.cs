/*
 * Shows a borderless countdown dialog with a spinning progress ring that closes itself after a set
 * time or when its cancel link is clicked. The caller sets _visibleTime in milliseconds,
 * optionally FormSize, and then calls ShowWaitModule. That call starts a timer for the whole wait
 * and a one-second timer that rewrites the remaining-seconds text. When the long timer fires, both
 * timers stop and the dialog closes through CloseWaitForm with OK; the link does the same with
 * Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ServiceTool.GUI_Forms;

namespace ServiceTool.GUI
{
    /// <summary>
    /// Zeigt einen Infodialog mit der verbleibenden Wartezeit an.
    /// </summary>
    public class WaitForm : DialogShadowTopForm
    {
        #region class Members

        private System.ComponentModel.IContainer components = null;
        private LORROBEX.IndustrialCtrls.Progress.LBProgress lbProgress1;
        private System.Windows.Forms.Label lblWaitForm;
        private System.Windows.Forms.LinkLabel linkLabel1;

        /// <summary>
        /// Total wait in milliseconds, used both as the closing timer's interval and as the base of
        /// the countdown. It must be at least 1 before ShowWaitModule, or setting Interval throws.
        /// </summary>
        public int _visibleTime;
        private Timer _waitTimer;
        private Timer _betriebsTimer;
        public Size FormSize = new Size(int.MaxValue, int.MaxValue);

        /// <summary>
        /// Milliseconds already counted down. It grows by 1000 per second tick and is not reset by
        /// ShowWaitModule.
        /// </summary>
        private int _betriebsZaeler = 0;
        #endregion // class Members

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

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWaitForm = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lbProgress1 = new LORROBEX.IndustrialCtrls.Progress.LBProgress();
            this.SuspendLayout();
            // 
            // lblWaitForm
            // 
            this.lblWaitForm.AutoEllipsis = true;
            this.lblWaitForm.BackColor = System.Drawing.Color.Black;
            this.lblWaitForm.Font = new System.Drawing.Font(
                "Verdana", 9.0F, System.Drawing.FontStyle.Bold, 
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaitForm.ForeColor = System.Drawing.Color.White;
            this.lblWaitForm.Location = new System.Drawing.Point(4, 170);
            this.lblWaitForm.Name = "lblWaitForm";
            this.lblWaitForm.Size = new System.Drawing.Size(148, 28);
            this.lblWaitForm.TabIndex = 1;
            this.lblWaitForm.Text = "Test";
            this.lblWaitForm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.White;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Black;
            this.linkLabel1.DisabledLinkColor = System.Drawing.Color.White;
            this.linkLabel1.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.ForeColor = System.Drawing.Color.White;
            this.linkLabel1.LinkColor = System.Drawing.Color.White;
            this.linkLabel1.Location = new System.Drawing.Point(84, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(73, 13);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Abbrechen [x]";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.White;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lbProgress1
            // 
            this.lbProgress1.BackColor = System.Drawing.Color.Transparent;
            this.lbProgress1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(156)))), ((int)(((byte)(129)))));
            this.lbProgress1.Interval = 100;
            this.lbProgress1.Location = new System.Drawing.Point(2, 14);
            this.lbProgress1.Name = "lbProgress1";
            this.lbProgress1.NumberOfArcs = 12;
            this.lbProgress1.NumberOfTail = 10;
            this.lbProgress1.ProgressText = null;
            this.lbProgress1.RingColor = System.Drawing.Color.White;
            this.lbProgress1.RingThickness = 55;
            this.lbProgress1.Rotate = true;
            this.lbProgress1.SeparatorWidth = 2;
            this.lbProgress1.Size = new System.Drawing.Size(150, 153);
            this.lbProgress1.TabIndex = 0;
            this.lbProgress1.WaitValue = 0;
            // 
            // WaitForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(156, 202);
            this.ControlBox = false;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblWaitForm);
            this.Controls.Add(this.lbProgress1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bitte Warten...";
            this.TransparencyKey = System.Drawing.Color.Black;
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion // Windows Forms Designer generated code

        public WaitForm()
        {
            InitializeComponent();

            // Both timers are created here but only started by ShowWaitModule.
            _waitTimer = new Timer();
            _waitTimer.Tick += new EventHandler(_waitTimer_Tick);
            _betriebsTimer = new Timer();
            _betriebsTimer.Tick += new EventHandler(_betriebsTimer_Tick);
            linkLabel1.Text = Localization.GetAppLocalString("40") + " [x]";
        }

        private void _betriebsTimer_Tick(object sender, EventArgs e)
        {
            // The text is built before the counter grows and uses integer division, so 5000 ms
            // shows 5, then 4, 3 and so on.
            this.lblWaitForm.Text = Localization.GetAppLocalString("82") + " " + Localization.GetAppLocalString("307") + " " +(_visibleTime - _betriebsZaeler) / 1000 + " " + Localization.GetAppLocalString("37");
            lblWaitForm.Update();
            _betriebsZaeler += 1000;
        }

        private void _waitTimer_Tick(object sender, EventArgs e)
        {
            // Both timers stop first, so neither fires again on the closed form.
            _waitTimer.Enabled = false;
            _betriebsTimer.Enabled = false;
            CloseWaitForm(DialogResult.OK);
        }

        /// <summary>
        /// Beendet das Wartefenster und schließt die Klasse.
        /// 
        /// <param name="zustand">Für DialogResult.Cancel oder DialogResult.OK</param>
        /// </summary>
        private DialogResult CloseWaitForm(DialogResult zustand)
        {
            // Disposes the ring, removes the shadow, closes the form, then records and returns the
            // given result.
            lbProgress1.Dispose();
            CloseShadow();
            Close();
            DialogResult = zustand;
            return DialogResult;
        }

        public void ShowWaitModule()
        {
            // The first text uses the full time, e.g. 3000 ms shows 3, before any second tick.
            this.lblWaitForm.Text = Localization.GetAppLocalString("82") + " " + Localization.GetAppLocalString("307") + " " + _visibleTime/1000 +" "+ Localization.GetAppLocalString("37");
            _waitTimer.Interval = _visibleTime;
            _waitTimer.Enabled = true;
            _betriebsTimer.Interval = 1000;
            _betriebsTimer.Enabled = true;
            TopMost = false;
            ShadowSize = FormSize;
            this.ShowShadow();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _waitTimer.Enabled = false;
            _betriebsTimer.Enabled = false;
            CloseWaitForm(DialogResult.Cancel);
        }
    }
}
