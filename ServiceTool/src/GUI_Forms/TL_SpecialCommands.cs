/*
 * Loads a list of named raw commands from a text file and sends the chosen one as a byte frame
 * over the slow IR serial link, logging each request and reply. The import helper fills the
 * Hashtable, the combo box and the list view in one call. A list selection is copied to the combo
 * box by index, so both controls must hold the entries in the same order. The creator must set
 * corePump and irSlow before the first send.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.SerialInterface;

namespace ServiceTool.GUI_Forms
{
    /// <summary>
    /// TL special commands (factory right): imports a command list of "name#COMMAND" lines, where
    /// COMMAND is the frame in hex bytes, e.g. "E1 40 60 00 EF", and sends the chosen command over
    /// the slow IR link. Each sent command counts as a data transfer.
    /// </summary>
    public class TL_SpecialCommands : Form
    {
        public delegate void DataTransfered();
        /// <summary>
        /// Raised after every send, whether the link returned an error or not.
        /// </summary>
        public event DataTransfered OnDataTransfered;

        public CorePump corePump;
        public SlowIRSerial irSlow;

        private readonly Hashtable commands = new Hashtable();
        private Button btnImport;
        private ComboBox cbCommand;
        private Button btnSend;
        private ListView lvCommands;
        private TextBox tbAnswer;

        public TL_SpecialCommands()
        {
            this.InitializeComponent();
            this.UpdateGUI();
        }

        private void UpdateGUI()
        {
            this.Text = Localization.GetAppLocalString("510");
            this.btnImport.Text = Localization.GetAppLocalString("71");
            this.btnSend.Text = Localization.GetAppLocalString("105");
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "*.txt|*.txt|*.*|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    TL_SpecialCommandHelper.LeseDateiEin(dialog.FileName, this.commands, this.cbCommand, this.lvCommands);
                    // Selects the first entry after an import, so Send has a command without a
                    // further click.
                    if (this.cbCommand.SelectedIndex < 0 && this.cbCommand.Items.Count > 0) this.cbCommand.SelectedIndex = 0;
                }
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (this.cbCommand.SelectedItem == null) return;
            // The selected combo item is the frame text. "E1 40 60 00 EF" splits into five tokens
            // and parses to the bytes 0xE1, 0x40, 0x60, 0x00 and 0xEF. A token that is not hex, or
            // is above FF, throws.
            string[] hex = ((string)this.cbCommand.SelectedItem).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] frame = new byte[hex.Length];
            for (int i = 0; i < hex.Length; i++)
            {
                frame[i] = byte.Parse(hex[i], NumberStyles.HexNumber);
            }
            byte[] answer = new byte[36];
            uint result = 0;
            // A negative return code is logged as error text built from the code and result;
            // otherwise result is logged as an unsigned decimal.
            int code = this.irSlow.ReadValue(frame, ref answer, ref result, this.corePump.IrLowRegelart);
            this.tbAnswer.AppendText("> " + this.cbCommand.SelectedItem + "\r\n< " +
                (code < 0 ? ErrorDecoding.GetCommunicationErrors(code, (int)result) : result.ToString()) + "\r\n");
            if (this.OnDataTransfered != null)
                this.OnDataTransfered();
        }

        private void lvCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvCommands.SelectedIndices.Count > 0)
                this.cbCommand.SelectedIndex = this.lvCommands.SelectedIndices[0];
        }

        private void InitializeComponent()
        {
            this.btnImport = new Button();
            this.cbCommand = new ComboBox();
            this.btnSend = new Button();
            this.lvCommands = new ListView();
            this.tbAnswer = new TextBox();
            this.SuspendLayout();
            this.btnImport.Location = new Point(12, 12);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(120, 26);
            this.btnImport.TabIndex = 0;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            this.cbCommand.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCommand.Location = new Point(138, 14);
            this.cbCommand.Name = "cbCommand";
            this.cbCommand.Size = new Size(250, 21);
            this.cbCommand.TabIndex = 1;
            this.btnSend.Location = new Point(394, 12);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(100, 26);
            this.btnSend.TabIndex = 2;
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.lvCommands.Location = new Point(12, 46);
            this.lvCommands.Name = "lvCommands";
            this.lvCommands.Size = new Size(482, 120);
            this.lvCommands.TabIndex = 3;
            this.lvCommands.View = View.List;
            this.lvCommands.SelectedIndexChanged += new EventHandler(this.lvCommands_SelectedIndexChanged);
            this.tbAnswer.Location = new Point(12, 174);
            this.tbAnswer.Multiline = true;
            this.tbAnswer.Name = "tbAnswer";
            this.tbAnswer.ReadOnly = true;
            this.tbAnswer.ScrollBars = ScrollBars.Vertical;
            this.tbAnswer.Size = new Size(482, 100);
            this.tbAnswer.TabIndex = 4;
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(506, 286);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.cbCommand);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lvCommands);
            this.Controls.Add(this.tbAnswer);
            this.Font = new Font("Arial", 9f, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TL_SpecialCommands";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TL";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
