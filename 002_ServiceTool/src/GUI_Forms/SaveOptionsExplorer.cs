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
        private readonly ComboBox cbLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cbUnits = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox tbSaveFilePath = new TextBox();
        private readonly CheckBox cbShowParameterNumber = new CheckBox();
        private readonly TextBox[] tbFirm = new TextBox[7];
        private readonly Label lblStickVersion = new Label();
        private readonly Button btnSave = new Button();
        private readonly Button btnCancel = new Button();
        private int y = 12;

        public SaveOptionsExplorer(CorePump pump)
        {
            DialogLook.Apply(this);
            Text = Localization.GetAppLocalString("22");
            cbLanguage.Items.AddRange(Localization.Language.ToArray());
            cbUnits.Items.AddRange(new object[] { Localization.GetAppLocalString("168"), Localization.GetAppLocalString("169") });
            AddRow(Localization.GetAppLocalString("33"), cbLanguage);
            AddRow(Localization.GetAppLocalString("34"), cbUnits);
            AddRow(Localization.GetAppLocalString("32"), tbSaveFilePath);
            AddRow(Localization.GetAppLocalString("35"), cbShowParameterNumber);
            string[] firmLabels = { "36", "38", "41", "42", "43", "44", "45" };
            for (int i = 0; i < tbFirm.Length; i++)
            {
                tbFirm[i] = new TextBox();
                AddRow(Localization.GetAppLocalString(firmLabels[i]), tbFirm[i]);
            }
            AddRow(Localization.GetAppLocalString("46"), lblStickVersion);
            btnSave.SetBounds(176, y + 8, 100, 26);
            btnCancel.SetBounds(282, y + 8, 100, 26);
            DialogLook.Buttons(btnSave, "513", "Img.App.FrmDflt.Save.png", btnCancel);
            btnSave.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; Close(); };
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ClientSize = new Size(394, y + 44);
            ShowSettings();
        }

        private void AddRow(string label, Control control)
        {
            Controls.Add(new Label { Text = label + ":", Bounds = new Rectangle(12, y + 3, 140, 20) });
            control.Bounds = new Rectangle(155, y, 227, 21);
            Controls.Add(control);
            y += 28;
        }

        private void ShowSettings()
        {
            if (cbLanguage.Items.Count > 0)
                cbLanguage.SelectedIndex = Math.Min(Settings.Default.lang, cbLanguage.Items.Count - 1);
            cbUnits.SelectedIndex = (int)Globals.ProgramUnits;
            tbSaveFilePath.Text = Settings.Default.SaveFilePath;
            cbShowParameterNumber.Checked = Settings.Default.ShowParameterNumber;
            string[] firm = { HelperMethods.Firma, HelperMethods.Strasse, HelperMethods.HausNummer, HelperMethods.Plz,
                HelperMethods.Ort, HelperMethods.Land, HelperMethods.Web };
            for (int i = 0; i < tbFirm.Length; i++) tbFirm[i].Text = firm[i];
            lblStickVersion.Text = Globals.StickSoftwareVersion > 0 ? "SW. " + (Globals.StickSoftwareVersion >> 8) + "." + (Globals.StickSoftwareVersion & 0xFF).ToString("00") : Localization.GetAppLocalString("2");
        }

        /// <summary>Stores what the dialog shows and reloads the texts in the chosen language.</summary>
        public void Save()
        {
            if (cbLanguage.SelectedIndex >= 0)
                Settings.Default.lang = cbLanguage.SelectedIndex;
            Settings.Default.Units = cbUnits.SelectedIndex;
            Settings.Default.SaveFilePath = tbSaveFilePath.Text;
            Settings.Default.ShowParameterNumber = cbShowParameterNumber.Checked;
            Settings.Default.Save();
            Globals.ProgramUnits = (Globals.ConversionUnits)Settings.Default.Units;
            Globals.SaveFilePath = Settings.Default.SaveFilePath;

            HelperMethods.Firma = tbFirm[0].Text;
            HelperMethods.Strasse = tbFirm[1].Text;
            HelperMethods.HausNummer = tbFirm[2].Text;
            HelperMethods.Plz = tbFirm[3].Text;
            HelperMethods.Ort = tbFirm[4].Text;
            HelperMethods.Land = tbFirm[5].Text;
            HelperMethods.Web = tbFirm[6].Text;
            SaveOptionsExplorerHelper.SerializeFirmInfo(HelperMethods.GetFirmInfoPath());

            Localization.LoadDescriptionFile();
        }
    }
}
