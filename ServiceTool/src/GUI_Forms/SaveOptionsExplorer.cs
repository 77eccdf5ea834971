/*
 * Lets the user edit the program settings and the firm address fields, then stores them. The
 * constructor fills the captions and combo lists first, then copies the current values from
 * Settings.Default, Globals and the HelperMethods statics into the controls. Save copies them back
 * the other way. It saves the user settings, refreshes the matching Globals, writes the firm data
 * to the HelperMethods.GetFirmInfoPath file and reloads the descriptions, then closes with OK.
 * Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using ServiceTool.Properties;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// The program settings: language, units, save folder, whether parameter numbers are shown,
    /// and the firm data printed on reports. It also shows the IR stick's software version, read
    /// just before it opens. Save writes the settings and FirmInfo.xml and reloads the texts.
    /// </summary>
    public class SaveOptionsExplorer : Form
    {
        private Label lblLanguage;
        private ComboBox cbLanguage;
        private Label lblUnits;
        private ComboBox cbUnits;
        private Label lblSaveFilePath;
        private TextBox tbSaveFilePath;
        private Label lblShowParameterNumber;
        private CheckBox cbShowParameterNumber;
        private Label lblFirma;
        private TextBox tbFirma;
        private Label lblStrasse;
        private TextBox tbStrasse;
        private Label lblHausNummer;
        private TextBox tbHausNummer;
        private Label lblPlz;
        private TextBox tbPlz;
        private Label lblOrt;
        private TextBox tbOrt;
        private Label lblLand;
        private TextBox tbLand;
        private Label lblWeb;
        private TextBox tbWeb;
        private Label lblStickVersionText;
        private Label lblStickVersion;
        private Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// UpdateGUI must run before ShowSettings, because ShowSettings selects indexes in the two
        /// combo boxes, which stay empty until UpdateGUI fills them. Image.FromFile throws if a
        /// button image is missing from the image directory.
        /// </summary>
        public SaveOptionsExplorer(CorePump pump)
        {
            this.InitializeComponent();
            this.UpdateGUI();
            this.btnCancel.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Delete.png");
            this.btnSave.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Save.png");
            this.ShowSettings();
        }

        private void UpdateGUI()
        {
            this.Text = Localization.GetAppLocalString("22");
            this.lblLanguage.Text = Localization.GetAppLocalString("33") + ":";
            this.lblUnits.Text = Localization.GetAppLocalString("34") + ":";
            this.lblSaveFilePath.Text = Localization.GetAppLocalString("32") + ":";
            this.lblShowParameterNumber.Text = Localization.GetAppLocalString("35") + ":";
            this.lblFirma.Text = Localization.GetAppLocalString("36") + ":";
            this.lblStrasse.Text = Localization.GetAppLocalString("38") + ":";
            this.lblHausNummer.Text = Localization.GetAppLocalString("41") + ":";
            this.lblPlz.Text = Localization.GetAppLocalString("42") + ":";
            this.lblOrt.Text = Localization.GetAppLocalString("43") + ":";
            this.lblLand.Text = Localization.GetAppLocalString("44") + ":";
            this.lblWeb.Text = Localization.GetAppLocalString("45") + ":";
            this.lblStickVersionText.Text = Localization.GetAppLocalString("46") + ":";
            // The items are appended, not replaced, so this method runs only once, from the
            // constructor. Their order is what the index in Settings.Default.lang refers to.
            this.cbLanguage.Items.AddRange(Localization.Language.ToArray());
            this.cbUnits.Items.AddRange(new object[] { Localization.GetAppLocalString("168"), Localization.GetAppLocalString("169") });
            this.btnSave.Text = Localization.GetAppLocalString("513");
            this.btnCancel.Text = Localization.GetAppLocalString("40");
        }

        private void ShowSettings()
        {
            if (this.cbLanguage.Items.Count > 0)
                this.cbLanguage.SelectedIndex = Math.Min(Settings.Default.lang, this.cbLanguage.Items.Count - 1);
            // ProgramUnits must cast to 0 or 1, the only two items in cbUnits; setting any other
            // index throws.
            this.cbUnits.SelectedIndex = (int)Globals.ProgramUnits;
            this.tbSaveFilePath.Text = Settings.Default.SaveFilePath;
            this.cbShowParameterNumber.Checked = Settings.Default.ShowParameterNumber;
            this.tbFirma.Text = HelperMethods.Firma;
            this.tbStrasse.Text = HelperMethods.Strasse;
            this.tbHausNummer.Text = HelperMethods.HausNummer;
            this.tbPlz.Text = HelperMethods.Plz;
            this.tbOrt.Text = HelperMethods.Ort;
            this.tbLand.Text = HelperMethods.Land;
            this.tbWeb.Text = HelperMethods.Web;
            // The high byte is shown as the major number and the low byte as two digits, so 0x0105
            // gives "SW. 1.05". Zero or a negative value shows the text for key "2" instead.
            this.lblStickVersion.Text = Globals.StickSoftwareVersion > 0 ? "SW. " + (Globals.StickSoftwareVersion >> 8) + "." + (Globals.StickSoftwareVersion & 0xFF).ToString("00") : Localization.GetAppLocalString("2");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no language selected (index -1) the stored value is kept rather than
            // overwritten with -1.
            if (this.cbLanguage.SelectedIndex >= 0)
                Settings.Default.lang = this.cbLanguage.SelectedIndex;
            Settings.Default.Units = this.cbUnits.SelectedIndex;
            Settings.Default.SaveFilePath = this.tbSaveFilePath.Text;
            Settings.Default.ShowParameterNumber = this.cbShowParameterNumber.Checked;
            // The settings are saved first and the Globals are then set from the stored values, so
            // the running program uses exactly what was saved.
            Settings.Default.Save();
            Globals.ProgramUnits = (Globals.ConversionUnits)Settings.Default.Units;
            Globals.SaveFilePath = Settings.Default.SaveFilePath;

            HelperMethods.Firma = this.tbFirma.Text;
            HelperMethods.Strasse = this.tbStrasse.Text;
            HelperMethods.HausNummer = this.tbHausNummer.Text;
            HelperMethods.Plz = this.tbPlz.Text;
            HelperMethods.Ort = this.tbOrt.Text;
            HelperMethods.Land = this.tbLand.Text;
            HelperMethods.Web = this.tbWeb.Text;
            SaveOptionsExplorerHelper.SerializeFirmInfo(HelperMethods.GetFirmInfoPath());

            // Reloading the descriptions lets the new language choice take effect, and the OK
            // result tells the caller that the settings were saved.
            Localization.LoadDescriptionFile();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written, so all edits are lost with the form. Escape also ends up here,
            // because btnCancel is the form's CancelButton.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Lays out a fixed two-column grid, with captions at x 12, inputs at x 205 and rows 28
        /// pixels apart. The Text set here is replaced by UpdateGUI.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLanguage = new Label();
            this.cbLanguage = new ComboBox();
            this.lblUnits = new Label();
            this.cbUnits = new ComboBox();
            this.lblSaveFilePath = new Label();
            this.tbSaveFilePath = new TextBox();
            this.lblShowParameterNumber = new Label();
            this.cbShowParameterNumber = new CheckBox();
            this.lblFirma = new Label();
            this.tbFirma = new TextBox();
            this.lblStrasse = new Label();
            this.tbStrasse = new TextBox();
            this.lblHausNummer = new Label();
            this.tbHausNummer = new TextBox();
            this.lblPlz = new Label();
            this.tbPlz = new TextBox();
            this.lblOrt = new Label();
            this.tbOrt = new TextBox();
            this.lblLand = new Label();
            this.tbLand = new TextBox();
            this.lblWeb = new Label();
            this.tbWeb = new TextBox();
            this.lblStickVersionText = new Label();
            this.lblStickVersion = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblLanguage.Location = new Point(12, 15);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new Size(190, 20);
            this.lblLanguage.TabIndex = 0;
            this.cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLanguage.Location = new Point(205, 12);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new Size(227, 21);
            this.cbLanguage.TabIndex = 1;
            this.lblUnits.Location = new Point(12, 43);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new Size(190, 20);
            this.lblUnits.TabIndex = 2;
            this.cbUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUnits.Location = new Point(205, 40);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new Size(227, 21);
            this.cbUnits.TabIndex = 3;
            this.lblSaveFilePath.Location = new Point(12, 71);
            this.lblSaveFilePath.Name = "lblSaveFilePath";
            this.lblSaveFilePath.Size = new Size(190, 20);
            this.lblSaveFilePath.TabIndex = 4;
            this.tbSaveFilePath.Location = new Point(205, 68);
            this.tbSaveFilePath.Name = "tbSaveFilePath";
            this.tbSaveFilePath.Size = new Size(227, 21);
            this.tbSaveFilePath.TabIndex = 5;
            this.lblShowParameterNumber.Location = new Point(12, 99);
            this.lblShowParameterNumber.Name = "lblShowParameterNumber";
            this.lblShowParameterNumber.Size = new Size(190, 20);
            this.lblShowParameterNumber.TabIndex = 6;
            this.cbShowParameterNumber.Location = new Point(205, 96);
            this.cbShowParameterNumber.Name = "cbShowParameterNumber";
            this.cbShowParameterNumber.Size = new Size(227, 21);
            this.cbShowParameterNumber.TabIndex = 7;
            this.lblFirma.Location = new Point(12, 127);
            this.lblFirma.Name = "lblFirma";
            this.lblFirma.Size = new Size(190, 20);
            this.lblFirma.TabIndex = 8;
            this.tbFirma.Location = new Point(205, 124);
            this.tbFirma.Name = "tbFirma";
            this.tbFirma.Size = new Size(227, 21);
            this.tbFirma.TabIndex = 9;
            this.lblStrasse.Location = new Point(12, 155);
            this.lblStrasse.Name = "lblStrasse";
            this.lblStrasse.Size = new Size(190, 20);
            this.lblStrasse.TabIndex = 10;
            this.tbStrasse.Location = new Point(205, 152);
            this.tbStrasse.Name = "tbStrasse";
            this.tbStrasse.Size = new Size(227, 21);
            this.tbStrasse.TabIndex = 11;
            this.lblHausNummer.Location = new Point(12, 183);
            this.lblHausNummer.Name = "lblHausNummer";
            this.lblHausNummer.Size = new Size(190, 20);
            this.lblHausNummer.TabIndex = 12;
            this.tbHausNummer.Location = new Point(205, 180);
            this.tbHausNummer.Name = "tbHausNummer";
            this.tbHausNummer.Size = new Size(227, 21);
            this.tbHausNummer.TabIndex = 13;
            this.lblPlz.Location = new Point(12, 211);
            this.lblPlz.Name = "lblPlz";
            this.lblPlz.Size = new Size(190, 20);
            this.lblPlz.TabIndex = 14;
            this.tbPlz.Location = new Point(205, 208);
            this.tbPlz.Name = "tbPlz";
            this.tbPlz.Size = new Size(227, 21);
            this.tbPlz.TabIndex = 15;
            this.lblOrt.Location = new Point(12, 239);
            this.lblOrt.Name = "lblOrt";
            this.lblOrt.Size = new Size(190, 20);
            this.lblOrt.TabIndex = 16;
            this.tbOrt.Location = new Point(205, 236);
            this.tbOrt.Name = "tbOrt";
            this.tbOrt.Size = new Size(227, 21);
            this.tbOrt.TabIndex = 17;
            this.lblLand.Location = new Point(12, 267);
            this.lblLand.Name = "lblLand";
            this.lblLand.Size = new Size(190, 20);
            this.lblLand.TabIndex = 18;
            this.tbLand.Location = new Point(205, 264);
            this.tbLand.Name = "tbLand";
            this.tbLand.Size = new Size(227, 21);
            this.tbLand.TabIndex = 19;
            this.lblWeb.Location = new Point(12, 295);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new Size(190, 20);
            this.lblWeb.TabIndex = 20;
            this.tbWeb.Location = new Point(205, 292);
            this.tbWeb.Name = "tbWeb";
            this.tbWeb.Size = new Size(227, 21);
            this.tbWeb.TabIndex = 21;
            this.lblStickVersionText.Location = new Point(12, 323);
            this.lblStickVersionText.Name = "lblStickVersionText";
            this.lblStickVersionText.Size = new Size(190, 20);
            this.lblStickVersionText.TabIndex = 22;
            this.lblStickVersion.Location = new Point(205, 320);
            this.lblStickVersion.Name = "lblStickVersion";
            this.lblStickVersion.Size = new Size(227, 21);
            this.lblStickVersion.TabIndex = 23;
            this.btnSave.ImageAlign = ContentAlignment.TopLeft;
            this.btnSave.Location = new Point(226, 356);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(100, 26);
            this.btnSave.TabIndex = 24;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.ImageAlign = ContentAlignment.TopLeft;
            this.btnCancel.Location = new Point(332, 356);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 26);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.BackColor = Color.LightGray;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(444, 392);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.cbUnits);
            this.Controls.Add(this.lblSaveFilePath);
            this.Controls.Add(this.tbSaveFilePath);
            this.Controls.Add(this.lblShowParameterNumber);
            this.Controls.Add(this.cbShowParameterNumber);
            this.Controls.Add(this.lblFirma);
            this.Controls.Add(this.tbFirma);
            this.Controls.Add(this.lblStrasse);
            this.Controls.Add(this.tbStrasse);
            this.Controls.Add(this.lblHausNummer);
            this.Controls.Add(this.tbHausNummer);
            this.Controls.Add(this.lblPlz);
            this.Controls.Add(this.tbPlz);
            this.Controls.Add(this.lblOrt);
            this.Controls.Add(this.tbOrt);
            this.Controls.Add(this.lblLand);
            this.Controls.Add(this.tbLand);
            this.Controls.Add(this.lblWeb);
            this.Controls.Add(this.tbWeb);
            this.Controls.Add(this.lblStickVersionText);
            this.Controls.Add(this.lblStickVersion);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveOptionsExplorer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Einstellungen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
