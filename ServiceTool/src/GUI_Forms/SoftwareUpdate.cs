/*
 * Dialog that checks whether the IR stick needs newer firmware and shows the progress of flashing
 * it. The Check button does nothing unless Globals.DongleInserted is set. Otherwise it validates
 * the firmware file through RenesasSoftwareUpdate by reading its version and comparing MD5 sums.
 * It then compares the file's boot version with Globals.StickSoftwareVersion and, if the user
 * agrees, only sets Globals.StartSoftwareUpdate and a hint. Flashing itself runs in
 * StartUpdateFlash, which needs serFlash assigned. That method wires a new updater's events to the
 * progress bar, status box and version label, and blocks both buttons until UpdateFlash returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Data.Helper;
using ServiceTool.SerialInterface;
using ServiceTool.Core;


namespace ServiceTool.GUI_Forms
{
    public class SoftwareUpdate : Form
    {
        #region Globals

        /// <summary>
        /// Serial link to the stick. It is never assigned in this class, so the owner must set it
        /// before Check or StartUpdateFlash, since both call it.
        /// </summary>
        public SerialFlash serFlash;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbSW;
        private System.Windows.Forms.TextBox tbHinweis;
        private System.Windows.Forms.ProgressBar pbFortschritt;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbProgress;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblSWBootloader;

        #endregion

        public SoftwareUpdate()
        {
            InitializeComponent();

            Icon = new Icon(HelperMethods.GetImageDirectory() + "Img.App.Icon.ico");

            btnCancel.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Delete.png");
            btnCheck.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Check.png");

            // lokalisieren der Texte
            InitTexte();
        }

        /// <summary>
        /// Replaces the designer texts with localized ones. The progress label starts empty, even
        /// though the designer shows 100%.
        /// </summary>
        private void InitTexte()
        {
            lblProgress.Text = "";
            btnCancel.Text = Localization.GetAppLocalString("40");
            btnCheck.Text = Localization.GetAppLocalString("318");

            Text = Localization.GetAppLocalString("319");
            gbSW.Text = Localization.GetAppLocalString("319") + " IR-Stick";
            gbProgress.Text = Localization.GetAppLocalString("319") + ":";
        }

        #region EventHandlers

        /// <summary>
        /// Closes with DialogResult.Cancel. During flashing this button is disabled and its handler
        /// detached.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            CheckOnSoftwareUpdate();
        }

        private void SoftwareUpdate_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region Methoden

        /// <summary>
        /// SW. Version der Datei überprüfen und SW. Version des USB-Sticks überprüfen, wenn Datei-SW-Version größer als Stick SW-Version ist, wird der Benutzer gefragt, ob der Stick sie updaten möchte. Sollte das nicht der Fall sein, müssen die temporär kopierten Dateien gelöscht werden.
        /// </summary>
        private void CheckOnSoftwareUpdate()
        {
            // Buffers filled by CheckSoftwareVersion: swVers feeds the MD5 comparison and bootVers
            // the version comparison.
            byte[] swVers = new byte[16];
            short bootVers = 0;
            // checke nur die Software wenn der Stick auch verfügbar ist
            if (Globals.DongleInserted)
            {
                // A return value of 0 means the file version was read. Any other value shows the
                // same error hint as an MD5 mismatch.
                if (RenesasSoftwareUpdate.CheckSoftwareVersion(ref swVers, ref bootVers) == 0)  // lese die SW-Version aus der hex-Datei
                {
                    // Zerstückelung der Datei in MD5 und softVers 
                    RenesasSoftwareUpdate.CutSoftwareMD5Off();
                    // Checksumme des Restes erstellen
                    byte[] md5 = RenesasSoftwareUpdate.CreateMD5Chechsum();
                    // Checksumme vergleichen
                    if (!RenesasSoftwareUpdate.CheckMD5Hash(swVers, md5))
                    {
                        Globals.ShowHint(Localization.GetAppLocalString("395"), Localization.GetAppLocalString("0"), "");
                        return;
                    }
                    // prüfe, ob die Version der Datei größer als die im Renesas ist
                    byte[] rcpVers = new byte[18];
                    uint irStatus = 0;
                    serFlash.Get_SW_Version(ref irStatus, ref rcpVers);
                    // Only a stick version strictly below the file's boot version offers an
                    // update. An equal or higher version counts as current, and the temporary
                    // flash copy is deleted.
                    if (Globals.StickSoftwareVersion < bootVers)
                    {
                        DialogResult dr = Globals.ShowHint2(Localization.GetAppLocalString("396") + ". " + Localization.GetAppLocalString("397") + " ?", Localization.GetAppLocalString("0"), ""); //Softwareversion veraltet. Update starten ?
                        // Any answer other than OK ends the check with no further action.
                        if (dr == DialogResult.OK)
                        {
                            tbHinweis.Visible = true;
                            StartUpdate();
                        }
                    }
                    else
                    {
                        Globals.ShowHint(Localization.GetAppLocalString("398"), Localization.GetAppLocalString("0"), ""); //Softwareversion ist auf dem neuesten Stand.
                        RenesasSoftwareUpdate.DeleteFlashCopy();
                    }
                }
                else
                {
                    Globals.ShowHint(Localization.GetAppLocalString("395"), Localization.GetAppLocalString("0"), "");
                }
            }
        }

        /// <summary>
        /// Does not flash. It only raises Globals.StartSoftwareUpdate and shows a hint, leaving the
        /// flashing to a later StartUpdateFlash call.
        /// </summary>
        private void StartUpdate()
        {
            Globals.StartSoftwareUpdate = true;
            tbHinweis.WordWrap = true;
            tbHinweis.Text = Localization.GetAppLocalString("399") +".";
        }

        /// <summary>
        /// Startet das Flashen; Aufruf vom Hauptprogramm
        /// </summary>
        /// <param name="ResetRenesas">Reset ausführen ?</param>
        public void StartUpdateFlash(bool ResetRenesas)
        {
            // Buttons sperren
            this.btnCancel.Enabled = false;
            // Both buttons stay disabled and their Click handlers detached until UpdateFlash
            // returns. Removing with a new delegate instance works because delegates compare equal
            // by target and method.
            this.btnCheck.Enabled = false;
            this.pbFortschritt.Value = 0;

            this.tbHinweis.Visible = true;
            this.tbHinweis.WordWrap = false;
            // Eventhandler ausschalten für diese beiden Buttons
            this.btnCheck.Click -= new System.EventHandler(this.btnCheck_Click);
            this.btnCancel.Click -= new System.EventHandler(this.btnCancel_Click);
            // Instanziieren der Klasse und Setzen der Werte
            RenesasSoftwareUpdate sv_update = new RenesasSoftwareUpdate();
            // A new updater is created for each call, so these four handlers are attached once per
            // flash and drive the controls updated below.
            sv_update.FlashState += new RenesasSoftwareUpdate.FlashStateChanged(sv_update_FlashState);
            sv_update.PacketSend += new RenesasSoftwareUpdate.XModemPacketSend(sv_update_PacketSend);
            sv_update.FlashStateInt += new RenesasSoftwareUpdate.FlashStateIntChanged(sv_update_FlashStateInt);
            sv_update.SoftwareReaded += new RenesasSoftwareUpdate.BootloaderSoftwareReaded(sv_update_SoftwareReaded);
            // Reset IR-Stick, wenn gewünscht
            if (ResetRenesas)
                this.serFlash.Reset_Renesas();
            // The optional reset comes before InitFlashSetting. The serial object is handed over
            // before FlashFileSize sets the bar's maximum and before UpdateFlash starts.
            this.serFlash.InitFlashSetting();
            sv_update.CFSerial = this.serFlash;
            //Auswerten der Länge des Dateiinhaltes für Maximalwert der ProgressBar
            this.pbFortschritt.Maximum = (int)(sv_update.FlashFileSize);
            //Starten des Flashvorganges
            sv_update.UpdateFlash();
            //jetzt aber EventHandler wieder abhaken
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // The handlers are reattached once after being removed above, so each click still runs
            // its handler a single time.
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enabled = true;
            this.btnCheck.Enabled = true;
        }
        #endregion

        #region EventHandler zur Aktualisierung der Oberfläche

        private void sv_update_SoftwareReaded(string Data)
        {
            // An empty string shows "SW. 1.00"; any other value gets ".00" appended, so "2"
            // becomes "SW. 2.00".
            if (Data.Equals(string.Empty))
            {
                this.lblSWBootloader.Text = "SW. 1.00";
            }
            else
            {
                this.lblSWBootloader.Text = "SW. " + Data + ".00";  
            }
            this.lblSWBootloader.Update();
        }

        private void sv_update_FlashStateInt(int Data)
        {
            // 0 means success: the bar is filled, the hint shown and Globals.StartSoftwareUpdate
            // cleared. Any other value resets the bar and label and reports failure.
            if (Data == 0)
            {
                this.pbFortschritt.Value = this.pbFortschritt.Maximum;
                this.lblProgress.Text = "100 %";
                Globals.ShowHint(Localization.GetAppLocalString("400") + ": OK.\r\n" + Localization.GetAppLocalString("399") + ".", Localization.GetAppLocalString("0"), "");
                Globals.StartSoftwareUpdate = false;
                // nach Update den Fokus direkt auf den Cancel Button; ansonsten bei F10-Flashzugriff, ist der nutzer immer im Firmwaremodus
                this.btnCancel.Focus();
             }
            else
            {
                this.pbFortschritt.Value = 0;
                this.lblProgress.Text = "";
                Cursor.Current = Cursors.Default;
                Globals.ShowHint("Programmieren nicht erfolgreich", Localization.GetAppLocalString("0"), "");
            }
        }

        private void EnableButton()
        {
            this.btnCancel.Enabled = true;
            this.btnCheck.Enabled = true;
        }

        private void sv_update_FlashState(string Data)
        {
           // Status text from the updater replaces the box content. Update repaints it at once
           // instead of waiting for the next paint message.
           this.tbHinweis.Text = Data;
           tbHinweis.Update();
        }

        private void sv_update_PacketSend(bool end)
        {
            // Each packet advances the bar by 127 while that still fits below Maximum; otherwise
            // the bar jumps to Maximum, so Value never exceeds it. With Maximum 1000, 0 becomes
            // 127 and shows 12.70 %. Later 889 is not below 873, so the bar is set to 1000 and
            // shows 100 %.
            if (pbFortschritt.Value < (pbFortschritt.Maximum - 127))
            {
                this.pbFortschritt.Value += 127;
                // "f2" formats with the current culture, so the decimal separator follows the
                // system settings.
                this.lblProgress.Text = (((float)pbFortschritt.Value / (float)pbFortschritt.Maximum) * 100).ToString("f2") + " %";
                lblProgress.Update();
            }
            else
            {
                this.pbFortschritt.Value = this.pbFortschritt.Maximum;
                this.lblProgress.Text = "100 %";
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base Form disposes the child
            // controls.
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
            this.gbSW = new System.Windows.Forms.GroupBox();
            this.gbProgress = new System.Windows.Forms.GroupBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pbFortschritt = new System.Windows.Forms.ProgressBar();
            this.tbHinweis = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lblSWBootloader = new System.Windows.Forms.Label();
            this.gbSW.SuspendLayout();
            this.gbProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSW
            // 
            this.gbSW.Controls.Add(this.gbProgress);
            this.gbSW.Controls.Add(this.tbHinweis);
            this.gbSW.Location = new System.Drawing.Point(12, 12);
            this.gbSW.Name = "gbSW";
            this.gbSW.Size = new System.Drawing.Size(296, 208);
            this.gbSW.TabIndex = 0;
            this.gbSW.TabStop = false;
            this.gbSW.Text = "Software Update IR-Stick";
            // 
            // gbProgress
            // 
            this.gbProgress.Controls.Add(this.lblProgress);
            this.gbProgress.Controls.Add(this.pbFortschritt);
            this.gbProgress.Location = new System.Drawing.Point(6, 19);
            this.gbProgress.Name = "gbProgress";
            this.gbProgress.Size = new System.Drawing.Size(284, 48);
            this.gbProgress.TabIndex = 5;
            this.gbProgress.TabStop = false;
            this.gbProgress.Text = "Progress:";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new System.Drawing.Point(225, 22);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(39, 15);
            this.lblProgress.TabIndex = 4;
            this.lblProgress.Text = "100%";
            // 
            // pbFortschritt
            // 
            this.pbFortschritt.ForeColor = System.Drawing.Color.Green;
            this.pbFortschritt.Location = new System.Drawing.Point(6, 19);
            this.pbFortschritt.Name = "pbFortschritt";
            this.pbFortschritt.Size = new System.Drawing.Size(214, 23);
            this.pbFortschritt.TabIndex = 3;
            // 
            // tbHinweis
            // 
            this.tbHinweis.Location = new System.Drawing.Point(6, 73);
            this.tbHinweis.Multiline = true;
            this.tbHinweis.Name = "tbHinweis";
            this.tbHinweis.ReadOnly = true;
            this.tbHinweis.Size = new System.Drawing.Size(284, 129);
            this.tbHinweis.TabIndex = 4;
            this.tbHinweis.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(221, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheck.Location = new System.Drawing.Point(129, 238);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(86, 23);
            this.btnCheck.TabIndex = 2;
            this.btnCheck.Text = "Prüfe";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lblSWBootloader
            // 
            this.lblSWBootloader.AutoSize = true;
            this.lblSWBootloader.Location = new System.Drawing.Point(21, 243);
            this.lblSWBootloader.Name = "lblSWBootloader";
            this.lblSWBootloader.Size = new System.Drawing.Size(0, 13);
            this.lblSWBootloader.TabIndex = 3;
            // 
            // SoftwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 262);
            this.Controls.Add(this.lblSWBootloader);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbSW);
            this.Controls.Add(this.btnCheck);
            this.MaximumSize = new System.Drawing.Size(328, 300);
            this.MinimumSize = new System.Drawing.Size(328, 300);
            this.Name = "SoftwareUpdate";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Software Update";
            this.Load += new System.EventHandler(this.SoftwareUpdate_Load);
            this.gbSW.ResumeLayout(false);
            this.gbSW.PerformLayout();
            this.gbProgress.ResumeLayout(false);
            this.gbProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // Windows Forms Designer generated code
    }
}
