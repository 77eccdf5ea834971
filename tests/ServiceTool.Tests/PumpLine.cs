using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ServiceTool.Core;
using ServiceTool.SerialInterface;
using ServiceTool.Util;

namespace ServiceTool.Tests
{
    /// <summary>
    /// A socat pseudo-terminal pair: the program's serial port on one end and, unless the test
    /// wants the other end for itself, the pump and IR-stick stand-in on the other.
    /// </summary>
    public sealed class PumpLine : IDisposable
    {
        /// <summary>
        /// A random folder name keeps the lines of separate tests apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "st-line-" + Path.GetRandomFileName());
        private readonly Process socat;
        private readonly PumpStandIn.StandIn standIn;

        public string ToolEnd { get { return Path.Combine(dir, "ttyTOOL"); } }
        public string DeviceEnd { get { return Path.Combine(dir, "ttyDEV"); } }
        public PumpStandIn.StandIn StandIn { get { return standIn; } }
        public SerialInterface.SerialPort Port { get; private set; }
        public CorePump Pump { get; private set; }
        public FastIRSerial Fast { get; private set; }
        public SlowIRSerial Slow { get; private set; }
        public GetData Data { get; private set; }

        public PumpLine(bool withStandIn = true)
        {
            Directory.CreateDirectory(dir);
            // rawer puts both pseudo-terminals in raw mode, so frame bytes pass through unchanged.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,rawer,link=" + ToolEnd + " pty,rawer,link=" + DeviceEnd) { UseShellExecute = false });
            // socat creates the links asynchronously. This waits at most 50 × 100 ms = 5 s for the
            // device end to appear.
            for (int i = 0; i < 50 && !File.Exists(DeviceEnd); i++) Thread.Sleep(100);
            if (withStandIn)
            {
                // Started only when withStandIn is true. Otherwise nothing answers on the device
                // end.
                standIn = new PumpStandIn.StandIn(AppDomain.CurrentDomain.BaseDirectory);
                standIn.Start(DeviceEnd);
            }
        }

        /// <summary>Opens the program's side as ServiceToolForm.OnLoad does and builds its IR objects.</summary>
        public PumpLine Open()
        {
            Globals.DongleInserted = true;
            Port = new SerialInterface.SerialPort { PortName = ToolEnd };
            Port.Open();
            Pump = new CorePump { CommunicationInterface = PumpEnums.CommunicationsInterfaces.IRFast };
            // Both IR objects share the one port.
            Slow = new SlowIRSerial(Port);
            Fast = new FastIRSerial(Port);
            Data = new GetData(Fast, Slow, Pump, new SerialCAN());
            // Returns this so a test can write new PumpLine().Open() inside a using.
            return this;
        }

        public void Dispose()
        {
            // Port is null when Open was never called.
            Port?.Close();
            standIn?.Stop();
            // socat is killed only if it is still running, then awaited before the folder holding
            // its links is deleted.
            if (!socat.HasExited) socat.Kill();
            socat.WaitForExit();
            Directory.Delete(dir, true);
            Globals.DongleInserted = false;
        }
    }
}
