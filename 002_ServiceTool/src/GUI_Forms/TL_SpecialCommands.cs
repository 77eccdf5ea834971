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
        public event DataTransfered OnDataTransfered;

        public CorePump corePump;
        public SlowIRSerial irSlow;

        private readonly Hashtable commands = new Hashtable();
        private readonly ComboBox cbCommand = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ListView lvCommands = new ListView { View = View.List };
        private readonly TextBox tbAnswer = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button btnImport = new Button();
        private readonly Button btnSend = new Button();

        public TL_SpecialCommands()
        {
            DialogLook.Apply(this);
            Text = Localization.GetAppLocalString("510");
            btnImport.Text = Localization.GetAppLocalString("71");
            btnSend.Text = Localization.GetAppLocalString("105");
            btnImport.SetBounds(12, 12, 120, 26);
            cbCommand.SetBounds(138, 14, 250, 21);
            btnSend.SetBounds(394, 12, 100, 26);
            lvCommands.SetBounds(12, 46, 482, 120);
            tbAnswer.SetBounds(12, 174, 482, 100);
            btnImport.Click += (s, e) => Import();
            btnSend.Click += (s, e) => Send();
            lvCommands.SelectedIndexChanged += (s, e) => { if (lvCommands.SelectedIndices.Count > 0) cbCommand.SelectedIndex = lvCommands.SelectedIndices[0]; };
            Controls.AddRange(new Control[] { btnImport, cbCommand, btnSend, lvCommands, tbAnswer });
            ClientSize = new Size(506, 286);
        }

        private void Import()
        {
            using (var dialog = new OpenFileDialog { Filter = "*.txt|*.txt|*.*|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ImportFile(dialog.FileName);
                }
            }
        }

        /// <summary>Adds the commands of a list file to the table and both lists.</summary>
        public bool ImportFile(string fileName)
        {
            bool read = TL_SpecialCommandHelper.LeseDateiEin(fileName, commands, cbCommand, lvCommands);
            if (cbCommand.SelectedIndex < 0 && cbCommand.Items.Count > 0) cbCommand.SelectedIndex = 0;
            return read;
        }

        /// <summary>Sends the chosen command and shows the pump's answer, or why there is none.</summary>
        public void Send()
        {
            if (cbCommand.SelectedItem == null) return;
            string[] hex = ((string)cbCommand.SelectedItem).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] frame = new byte[hex.Length];
            for (int i = 0; i < hex.Length; i++)
            {
                frame[i] = byte.Parse(hex[i], NumberStyles.HexNumber);
            }
            byte[] answer = new byte[36];
            uint result = 0;
            int code = irSlow.ReadValue(frame, ref answer, ref result, corePump.IrLowRegelart);
            tbAnswer.AppendText("> " + cbCommand.SelectedItem + "\r\n< " +
                (code < 0 ? ErrorDecoding.GetCommunicationErrors(code, (int)result) : result.ToString()) + "\r\n");
            OnDataTransfered?.Invoke();
        }
    }
}
