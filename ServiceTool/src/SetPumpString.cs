/*
 * A fixed dialog that edits one pump text chosen by CurrentParameter, using a single localized
 * string for both the window title and the label. On load it builds a command 02 frame with an
 * empty payload, passes it to GetPumpString and shows the text returned. OK encodes the box text
 * as UTF-16 and sends it in a command 03 frame through Write. The text box accepts at most
 * MaxLength characters.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.Data.Helper;

namespace ServiceTool
{
    /// <summary>
    /// Edits the pump function (0x218C) or location (0x218D) text: read with command 02, written
    /// as UTF-16 (little endian), the encoding the pump sends it in.
    /// </summary>
    public class SetPumpString : ParameterEditor
    {
        /// <summary>At most this many characters fit the stick's 64-byte reply.</summary>
        public const int MaxLength = 24;

        private GroupBox groupBox1;
        private Label lblParameter;
        private TextBox tbValue;
        private Button btnOK;
        private Button btnCancel;

        public SetPumpString(CorePump corepump, GetData getdata)
        {
            this.InitializeComponent();
            this.corePump = corepump;
            this.getData = getdata;
            this.btnCancel.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.Delete.png");
            this.btnOK.Image = Image.FromFile(HelperMethods.GetImageDirectory() + "Img.App.FrmDflt.OK.png");
        }

        private void UpdateGUI()
        {
            this.btnCancel.Text = Localization.GetAppLocalString("40");
            this.btnOK.Text = Localization.GetAppLocalString("39");
            // Any parameter other than 0x218C takes the location string.
            this.Text = this.lblParameter.Text = Localization.GetAppLocalString(this.CurrentParameter == 0x218C ? "389" : "390");
        }

        private void SetPumpString_Load(object sender, EventArgs e)
        {
            // The texts name the parameter, which is set only after the constructor.
            this.UpdateGUI();
            // The empty payload makes this a plain read request for the current parameter.
            this.tbValue.Text = this.getData.GetPumpString(this.Frame(0x02, new byte[0]), false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Encoding.Unicode gives two bytes per character, so 24 characters become 48 payload
            // bytes and an empty box sends an empty payload.
            this.Write(this.Frame(0x03, Encoding.Unicode.GetBytes(this.tbValue.Text)));
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lblParameter = new Label();
            this.tbValue = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.groupBox1.Controls.Add(this.lblParameter);
            this.groupBox1.Controls.Add(this.tbValue);
            this.groupBox1.Location = new Point(5, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(253, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.lblParameter.Location = new Point(16, 30);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new Size(217, 23);
            this.lblParameter.TabIndex = 1;
            this.tbValue.Location = new Point(19, 58);
            this.tbValue.MaxLength = MaxLength;
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new Size(214, 21);
            this.tbValue.TabIndex = 0;
            this.btnOK.ImageAlign = ContentAlignment.TopLeft;
            this.btnOK.Location = new Point(52, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.ImageAlign = ContentAlignment.TopLeft;
            this.btnCancel.Location = new Point(158, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(263, 152);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPumpString";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.SetPumpString_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
