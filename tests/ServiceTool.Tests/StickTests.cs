/*
 * Covers the stick's firmware update check and the detector that reports serial ports arriving and
 * leaving. CheckAnswerButtons opens the update dialog on a PumpLine and clicks its check button.
 * Meanwhile a timer answers the message box that follows and records how many buttons it had. The
 * USB test hands WndProc a hand-built device broadcast held in unmanaged memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ServiceTool.Data.Helper;
using ServiceTool.GUI_Forms;
using ServiceTool.SerialInterface;
using Xunit;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class StickTests
    {
        /// <summary>Runs the update dialog's check on the stick stand-in; returns the buttons of the message it answers with.</summary>
        private static int CheckAnswerButtons()
        {
            int buttons = 0;
            using (var line = new PumpLine().Open())
            using (var update = new SoftwareUpdate { serFlash = new SerialFlash(line.Port) })
            using (var answer = new Timer { Interval = 100 })
            {
                // A WinForms timer, so Tick runs on the UI thread inside the message box's modal
                // loop. ToList copies the open forms before the loop changes them.
                answer.Tick += (s, e) =>
                {
                    foreach (Form message in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        buttons = message.Controls.OfType<Button>().Count();
                        // Setting DialogResult closes the modal message, which lets the click
                        // return.
                        message.DialogResult = DialogResult.Cancel;
                    }
                };
                update.Show();
                answer.Start();
                ((Button)update.Controls.Find("btnCheck", true).Single()).PerformClick();
            }
            return buttons;
        }

        [Fact]
        public void TheShippedImagePassesTheUpdateCheckAndAChangedCopyFailsIt()
        {
            Localization.LoadDescriptionFile();
            HelperMethods.GetSettingsDirectory(); // the window makes the settings folder at start; the check writes its working copy there
            string image = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataIn", "Flash", "IR-Stick.Flash.2.0.1.bin");
            byte[] shipped = File.ReadAllBytes(image);

            // The untouched image is answered with a two-button message. The same check on the
            // changed image below is answered with a single button.
            Assert.Equal(2, CheckAnswerButtons());

            byte[] changed = (byte[])shipped.Clone();
            // Flips the lowest bit of byte 100, so the file differs from the shipped image by
            // exactly one bit.
            changed[100] ^= 0x01;
            File.WriteAllBytes(image, changed);
            try
            {
                Assert.Equal(1, CheckAnswerButtons());
            }
            finally
            {
                // Restored in finally, so later runs see the shipped image even when the assertion
                // fails.
                File.WriteAllBytes(image, shipped);
            }
        }

        [Fact]
        public void APortArrivalAndRemovalRaiseTheirEventsWithThePortsName()
        {
            var detector = new USBDetector();
            string arrived = null, removed = null;
            detector.DeviceArrived += (s, e) => arrived = e.Port;
            detector.DeviceRemoved += (s, e) => removed = e.Port;
            // The terminating zero is part of the name bytes. "COM7\0" is 5 UTF-16 characters, or
            // 10 bytes, so the whole block is 12 + 10 = 22 bytes.
            byte[] name = Encoding.Unicode.GetBytes("COM7\0");
            IntPtr broadcast = Marshal.AllocHGlobal(12 + name.Length);
            try
            {
                // The block holds its total size at offset 0, a type field at 4, a zero field at
                // 8, and the name from offset 12.
                Marshal.WriteInt32(broadcast, 0, 12 + name.Length);
                Marshal.WriteInt32(broadcast, 4, 3);
                Marshal.WriteInt32(broadcast, 8, 0);
                Marshal.Copy(name, 0, broadcast + 12, name.Length);

                Message arrival = Message.Create(IntPtr.Zero, 0x0219, (IntPtr)0x8000, broadcast);
                // The same broadcast is passed first with the arrival wParam, then with the
                // removal one. Each should raise its event with the name read from offset 12.
                detector.WndProc(ref arrival);
                Message removal = Message.Create(IntPtr.Zero, 0x0219, (IntPtr)0x8004, broadcast);
                detector.WndProc(ref removal);
            }
            finally
            {
                // Freed only after both messages, because the detector reads the name from this
                // memory during WndProc.
                Marshal.FreeHGlobal(broadcast);
            }

            Assert.Equal("COM7", arrived);
            Assert.Equal("COM7", removed);
        }
    }
}
