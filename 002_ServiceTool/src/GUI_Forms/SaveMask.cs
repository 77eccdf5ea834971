using System.Drawing;
using System.Windows.Forms;
using ServiceTool.Core;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// Asks for the order data that Save2File prints on readings and reports (order number,
    /// name, installation site, description) for the pump named by PumpName. OK stores them in
    /// Globals and lets the save go on.
    /// </summary>
    public class SaveMask : Form
    {
        private readonly TextBox tbAuftragsNummer = new TextBox();
        private readonly TextBox tbName = new TextBox();
        private readonly TextBox tbEinbaustelle = new TextBox();
        private readonly TextBox tbBeschreibung = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public string PumpName { get; set; }

        public SaveMask()
        {
            DialogLook.Apply(this);
            int y = 12;
            foreach (var field in new[] { new { Id = "447", Box = tbAuftragsNummer, Text = Globals.AuftragsNummer },
                new { Id = "64", Box = tbName, Text = Globals.Name }, new { Id = "66", Box = tbEinbaustelle, Text = Globals.Einbaustelle },
                new { Id = "12", Box = tbBeschreibung, Text = Globals.Beschreibung } })
            {
                Controls.Add(new Label { Text = Localization.GetAppLocalString(field.Id) + ":", Bounds = new Rectangle(12, y + 3, 130, 20) });
                field.Box.Bounds = new Rectangle(145, y, 220, 21);
                field.Box.Text = field.Text;
                Controls.Add(field.Box);
                y += 30;
            }
            btnOK.SetBounds(159, y + 8, 100, 26);
            btnCancel.SetBounds(265, y + 8, 100, 26);
            DialogLook.Buttons(btnOK, "39", "Img.App.FrmDflt.OK.png", btnCancel);
            btnOK.Click += (s, e) => Accept();
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(377, y + 44);
            Load += (s, e) => Text = Localization.GetAppLocalString("32") + ": " + PumpName;
        }

        private void Accept()
        {
            Globals.AuftragsNummer = tbAuftragsNummer.Text;
            Globals.Name = tbName.Text;
            Globals.Einbaustelle = tbEinbaustelle.Text;
            Globals.Beschreibung = tbBeschreibung.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
