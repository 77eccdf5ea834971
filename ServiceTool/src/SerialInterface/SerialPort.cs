/*
 * Extends System.IO.Ports.SerialPort so that Open swallows any exception, which leaves the port
 * closed without notice; callers should check IsOpen. After a successful open, the base stream's
 * finalization is suppressed. Dispose re-registers that stream for finalization before the base
 * disposal runs.
 */
using System;
using System.IO.Ports;

namespace ServiceTool.SerialInterface
{
    public class SerialPort : System.IO.Ports.SerialPort
    {
        private System.ComponentModel.IContainer components;

        public new void Open()
        {
            try
            {
                base.Open();
                GC.SuppressFinalize(this.BaseStream);
            }
            catch { }
        }

        public new void Dispose()
        {
            Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try { GC.ReRegisterForFinalize(this.BaseStream); }
            catch { }
            base.Dispose(disposing);
        }
    }
}
