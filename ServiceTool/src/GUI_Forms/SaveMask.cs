/*
 * A modal dialog for the order data kept in Globals. The constructor fills the boxes from Globals
 * so the last entries reappear, and the Load handler builds the title from PumpName. Only
 * btnOK_Click writes the boxes back, so closing with Cancel leaves Globals as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// Asks for the order data that Save2File prints on readings and reports (order number,
    /// name, installation site, description) for the pump named by PumpName. OK stores them in
    /// Globals and lets the save go on.
    /// </summary>
    public class SaveMask : Form
    {
        private Label lblAuftragsNummer;
        private Label lblName;
        private Label lblEinbaustelle;
        private Label lblBeschreibung;
        private TextBox tbAuftragsNummer;
        private TextBox tbName;
        private TextBox tbEinbaustelle;
        private TextBox tbBeschreibung;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Read only in SaveMask_Load, so it must be set before the form is shown; if it is null,
        /// the title simply ends after the colon.
        /// </summary>
        public string PumpName { get; set; }

        public SaveMask()
        {
            this.InitializeComponent();
            this.UpdateGUI();
            this.tbAuftragsNummer.Text = Globals.AuftragsNummer;
            this.tbName.Text = Globals.Name;
            this.tbEinbaustelle.Text = Globals.Einbaustelle;
            this.tbBeschreibung.Text = Globals.Beschreibung;
            // Image.FromFile throws if either image is missing from the image directory, so the
            // dialog cannot be built without them.
            this.btnCancel.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Delete.png");
            this.btnOK.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.OK.png");
        }

        private void UpdateGUI()
        {
            this.lblAuftragsNummer.Text = Localization.GetAppLocalString("447") + ":";
            this.lblName.Text = Localization.GetAppLocalString("64") + ":";
            this.lblEinbaustelle.Text = Localization.GetAppLocalString("66") + ":";
            this.lblBeschreibung.Text = Localization.GetAppLocalString("12") + ":";
            this.btnOK.Text = Localization.GetAppLocalString("39");
            this.btnCancel.Text = Localization.GetAppLocalString("40");
        }

        private void SaveMask_Load(object sender, EventArgs e)
        {
            // Replaces the fixed title set in InitializeComponent.
            this.Text = Localization.GetAppLocalString("32") + ": " + this.PumpName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Globals.AuftragsNummer = this.tbAuftragsNummer.Text;
            Globals.Name = this.tbName.Text;
            Globals.Einbaustelle = this.tbEinbaustelle.Text;
            Globals.Beschreibung = this.tbBeschreibung.Text;
            // The caller sees OK from ShowDialog only on this path.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// AcceptButton and CancelButton make Enter run btnOK_Click and Escape run btnCancel_Click;
        /// the button texts set here are replaced by UpdateGUI.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAuftragsNummer = new Label();
            this.lblName = new Label();
            this.lblEinbaustelle = new Label();
            this.lblBeschreibung = new Label();
            this.tbAuftragsNummer = new TextBox();
            this.tbName = new TextBox();
            this.tbEinbaustelle = new TextBox();
            this.tbBeschreibung = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblAuftragsNummer.Location = new Point(12, 15);
            this.lblAuftragsNummer.Name = "lblAuftragsNummer";
            this.lblAuftragsNummer.Size = new Size(130, 20);
            this.lblAuftragsNummer.TabIndex = 0;
            this.tbAuftragsNummer.Location = new Point(145, 12);
            this.tbAuftragsNummer.Name = "tbAuftragsNummer";
            this.tbAuftragsNummer.Size = new Size(220, 21);
            this.tbAuftragsNummer.TabIndex = 1;
            this.lblName.Location = new Point(12, 45);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(130, 20);
            this.lblName.TabIndex = 2;
            this.tbName.Location = new Point(145, 42);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(220, 21);
            this.tbName.TabIndex = 3;
            this.lblEinbaustelle.Location = new Point(12, 75);
            this.lblEinbaustelle.Name = "lblEinbaustelle";
            this.lblEinbaustelle.Size = new Size(130, 20);
            this.lblEinbaustelle.TabIndex = 4;
            this.tbEinbaustelle.Location = new Point(145, 72);
            this.tbEinbaustelle.Name = "tbEinbaustelle";
            this.tbEinbaustelle.Size = new Size(220, 21);
            this.tbEinbaustelle.TabIndex = 5;
            this.lblBeschreibung.Location = new Point(12, 105);
            this.lblBeschreibung.Name = "lblBeschreibung";
            this.lblBeschreibung.Size = new Size(130, 20);
            this.lblBeschreibung.TabIndex = 6;
            this.tbBeschreibung.Location = new Point(145, 102);
            this.tbBeschreibung.Name = "tbBeschreibung";
            this.tbBeschreibung.Size = new Size(220, 21);
            this.tbBeschreibung.TabIndex = 7;
            this.btnOK.ImageAlign = ContentAlignment.TopLeft;
            this.btnOK.Location = new Point(159, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 26);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.ImageAlign = ContentAlignment.TopLeft;
            this.btnCancel.Location = new Point(265, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 26);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.BackColor = Color.LightGray;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(377, 176);
            this.Controls.Add(this.lblAuftragsNummer);
            this.Controls.Add(this.tbAuftragsNummer);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblEinbaustelle);
            this.Controls.Add(this.tbEinbaustelle);
            this.Controls.Add(this.lblBeschreibung);
            this.Controls.Add(this.tbBeschreibung);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveMask";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Speichern";
            this.Load += new EventHandler(this.SaveMask_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
