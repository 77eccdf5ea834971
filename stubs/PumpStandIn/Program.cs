// Stand-in for the IR USB stick and the pumps behind it (stubs/, see README). It sits on the
// device end of a socat pseudo-terminal pair, registers the other end where the stick's USB-serial
// driver registers its port, and answers the stick's own commands and, behind them, one pump on
// the fast IR link and one on the slow IR link, from parameter memories that writes change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace PumpStandIn
{
    public class StandIn
    {
        private const string DeviceKey = @"SYSTEM\CurrentControlSet\Enum\FTDIBUS\VID_0403+PID_6001+STANDIN1A";
        private const byte FastAddress = 0, SlowAddress = 0;

        /// <summary>Fast pump memory: (id, sub) to (width in bytes or 0 for text, value).</summary>
        private readonly Dictionary<(int, int), (int Width, long Value, string Text)> fast = new Dictionary<(int, int), (int, long, string)>();
        /// <summary>Slow pump memory: (param, item or -1) to (width or 0 for text, value).</summary>
        private readonly Dictionary<(int, int), (int Width, long Value, string Text)> slow = new Dictionary<(int, int), (int, long, string)>();
        /// <summary>Writing a fast parameter shows under another id (setpoint, mode, on/off, local operation).</summary>
        private static readonly Dictionary<int, int> ShownAs = new Dictionary<int, int> { { 0x2000, 0x2048 }, { 0x2001, 0x2041 }, { 0x2002, 0x2042 }, { 0x2030, 0x2056 } };
        /// <summary>Reading these shows another cell: the error status holds the current error.</summary>
        private static readonly Dictionary<(int, int), (int, int)> SameAs = new Dictionary<(int, int), (int, int)> { { (0x20C2, 1), (0x20C1, 0) } };
        private readonly byte[] eeprom = new byte[0x10000];
        private int eepromAddress;
        private Stream line;
        private Thread worker;

        public StandIn(string memoryFolder)
        {
            Load(Path.Combine(memoryFolder, "fast-pump.txt"), fast, 10);
            Load(Path.Combine(memoryFolder, "slow-pump.txt"), slow, 16);
            for (int i = 0; i < eeprom.Length; i++) eeprom[i] = (byte)(i * 7 + 3);
        }

        /// <summary>Reads "key sub width value" lines; sub is written in the given radix, "-" for none; width s is a text, x a record in hex.</summary>
        private static void Load(string file, Dictionary<(int, int), (int, long, string)> memory, int subRadix)
        {
            foreach (string raw in File.ReadAllLines(file))
            {
                if (raw.StartsWith("#") || raw.Trim().Length == 0) continue;
                string[] f = raw.Split(new[] { ' ' }, 4);
                int key = Convert.ToInt32(f[0], 16);
                int sub = f[1] == "-" ? -1 : Convert.ToInt32(f[1], subRadix);
                memory[(key, sub)] = f[2] == "s" ? (0, 0L, f[3]) : f[2] == "x" ? (-1, 0L, f[3]) : (int.Parse(f[2]), long.Parse(f[3], CultureInfo.InvariantCulture), null);
            }
        }

        /// <summary>Registers the tool's end of the line as the stick's port, as its driver does.</summary>
        public static void Register(string toolPort)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DeviceKey + @"\0000\Device Parameters"))
            {
                key.SetValue("PortName", toolPort);
            }
        }

        public static void Unregister()
        {
            Registry.LocalMachine.DeleteSubKeyTree(DeviceKey, false);
        }

        public void Start(string devicePath)
        {
            line = new FileStream(devicePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public void Stop()
        {
            try { line.Dispose(); } catch (Exception) { }
        }

        private void Serve()
        {
            var pending = new List<byte>();
            byte[] chunk = new byte[256];
            try
            {
                int n;
                while ((n = line.Read(chunk, 0, chunk.Length)) > 0)
                {
                    pending.AddRange(chunk.Take(n));
                    byte[] frame;
                    while ((frame = NextFrame(pending)) != null)
                    {
                        byte[] reply = Answer(frame);
                        if (reply != null)
                        {
                            line.Write(reply, 0, reply.Length);
                            line.Flush();
                        }
                    }
                }
            }
            catch (Exception) when (line != null)
            {
            }
        }

        /// <summary>
        /// Takes the next whole frame off the stream: E0 or E1 up to EF, or a two-byte stick
        /// command (F0, F3, C1, C2 then EF). Bytes that start no frame are dropped.
        /// </summary>
        private static byte[] NextFrame(List<byte> pending)
        {
            while (pending.Count > 0)
            {
                byte first = pending[0];
                if (first == 0xE0 || first == 0xE1 || first == 0xF0 || first == 0xF3 || first == 0xC1 || first == 0xC2)
                {
                    int end = pending.IndexOf(0xEF, 1);
                    if (end < 0) return null;
                    byte[] frame = pending.Take(end + 1).ToArray();
                    pending.RemoveRange(0, end + 1);
                    return frame;
                }
                pending.RemoveAt(0);
            }
            return null;
        }

        /// <summary>The payload between start byte and EF, nibble-decoded (low nibble first) when it is sent that way.</summary>
        private static byte[] Payload(byte[] frame)
        {
            byte[] payload = frame.Skip(1).Take(frame.Length - 2).ToArray();
            if (payload.Length % 2 != 0 || payload.Any(b => b > 0x0F)) return payload;
            byte[] decoded = new byte[payload.Length / 2];
            for (int i = 0; i < decoded.Length; i++) decoded[i] = (byte)(payload[2 * i] | (payload[2 * i + 1] << 4));
            return decoded;
        }

        /// <summary>The reply to a frame, or null where the stick and pumps stay silent.</summary>
        public byte[] Answer(byte[] frame)
        {
            switch (frame[0])
            {
                case 0xF0: return new byte[] { 0xE0, 0x01, 0xEF };        // one pump on the fast link
                case 0xC1: return new byte[] { 0xC1, 0x02, 0x00 };        // stick software 2.0
                case 0xE0: return AnswerFast(Payload(frame));
                case 0xE1: return AnswerSlow(Payload(frame));
                default: return null;                                    // terminate, reset
            }
        }

        private static byte[] Bytes(long value, int width)
        {
            byte[] b = new byte[width];
            for (int i = 0; i < width; i++) b[i] = (byte)(value >> (8 * (width - 1 - i)));
            return b;
        }

        private static long Number(byte[] data)
        {
            long value = 0;
            foreach (byte b in data) value = (value << 8) | b;
            return value;
        }

        /// <summary>{addr, cmd, idHi, idLo, sub, data...}: 01 read, 02 read text, 03 write, 11/12 service access, 13 production data.</summary>
        private byte[] AnswerFast(byte[] p)
        {
            if (p.Length < 5) return null;
            byte addr = p[0], cmd = p[1], sub = p[4];
            int id = (p[2] << 8) | p[3];
            byte[] data = p.Skip(5).ToArray();
            Func<byte, byte[], byte[]> reply = (count, body) =>
                new byte[] { 0xE0, addr, count, p[2], p[3], sub }.Concat(body).Concat(new byte[] { 0x00, 0xEF }).ToArray();
            byte[] refuse(byte reason) => reply(0, new[] { reason });

            if (addr == 0xFF && cmd == 0x13) return reply(4, Bytes(fast.TryGetValue((id, sub), out var pd) ? pd.Value : 0, 4));
            if (addr != FastAddress) return null;
            switch (cmd)
            {
                case 0x01:
                    if (id == 0x262D) return reply(2, new[] { eeprom[eepromAddress], eeprom[(eepromAddress + 1) & 0xFFFF] });
                    if (!fast.TryGetValue(SameAs.TryGetValue((id, sub), out var same) ? same : (id, sub), out var cell) || cell.Width == 0) return refuse(1);
                    return reply((byte)cell.Width, Bytes(cell.Value, cell.Width));
                case 0x02:
                    if (!fast.TryGetValue((id, sub), out var text) || text.Width != 0) return refuse(1);
                    byte[] utf16 = Encoding.Unicode.GetBytes(text.Text);
                    return reply((byte)utf16.Length, utf16.Concat(new byte[] { 0x00 }).ToArray());
                case 0x03:
                    return Write(id, sub, data) ? reply((byte)Math.Max(1, data.Length), new byte[0]) : refuse(17);
                case 0x11:
                case 0x12:
                    return reply(1, new byte[0]);
                default:
                    return refuse(1);
            }
        }

        private bool Write(int id, byte sub, byte[] data)
        {
            if (id == 0x262D && data.Length == 2) { eepromAddress = (int)Number(data); return true; }
            if (id == 0x20C0) { fast[(0x20C1, 0)] = (2, 0, null); return true; }             // acknowledge the error
            int shown = ShownAs.TryGetValue(id, out int other) ? other : id;
            if (fast.TryGetValue((shown, sub), out var cell) && cell.Width == 0)
            {
                fast[(shown, sub)] = (0, 0, Encoding.Unicode.GetString(data).TrimEnd('\0'));
                return true;
            }
            if (!fast.TryGetValue((shown, sub), out cell) || data.Length == 0) return false;
            fast[(shown, sub)] = (cell.Width, Number(data), null);
            if (id == 0x2002)                                                                // on/off is bit 1 of the operating state
            {
                var state = fast[(0x2052, 0)];
                fast[(0x2052, 0)] = (state.Width, (state.Value & ~2L) | ((Number(data) & 1) << 1), null);
            }
            return true;
        }

        /// <summary>
        /// {addrByte, param, len, data...}: addrByte 0x40|addr reads, addr writes; the tables 0x51,
        /// 0x52, 0x53 and 0xE2 name an item in their first data byte. E1 F1 scans the slow link.
        /// </summary>
        private byte[] AnswerSlow(byte[] p)
        {
            if (p.Length == 1 && p[0] == 0xF1) return new byte[] { 0xF1, 0x01, 0xEF };    // one pump on the slow link
            if (p.Length < 2 || (p[0] & 0x0F) != SlowAddress || (p[0] & 0xB0) != 0) return null;
            bool read = (p[0] & 0x40) != 0;
            byte param = p[1];
            byte[] data = p.Skip(3).ToArray();
            bool table = param == 0x51 || param == 0x52 || param == 0x53 || param == 0xE2;
            int item = table && data.Length > 0 ? data[0] : -1;
            byte[] value = table ? data.Skip(1).ToArray() : data;
            Func<byte, byte[], byte[]> reply = (status, body) =>
                new byte[] { 0xE1, p[0], status, (byte)body.Length }.Concat(body).Concat(new byte[] { 0xEF }).ToArray();

            if (!read)
            {
                if (!slow.TryGetValue((param, item), out var cell) || value.Length == 0) return reply(1, new byte[] { 0x03 });
                slow[(param, item)] = cell.Width == 0 ? (0, 0L, Encoding.ASCII.GetString(value))
                    : cell.Width < 0 ? (-1, 0L, BitConverter.ToString(value).Replace("-", "")) : (cell.Width, Number(value), null);
                return reply(0, cell.Width <= 0 ? value : Bytes(Number(value), cell.Width));
            }
            if (!slow.TryGetValue((param, item), out var known)) return reply(1, new byte[] { 0x03 });   // value not present
            if (known.Width == -1) return reply(0, Enumerable.Range(0, known.Text.Length / 2).Select(i => Convert.ToByte(known.Text.Substring(2 * i, 2), 16)).ToArray());
            return known.Width == 0 ? reply(0, Encoding.ASCII.GetBytes(known.Text)) : reply(0, Bytes(known.Value, known.Width));
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: PumpStandIn.exe <device end of the line> <tool end of the line>");
                return 2;
            }
            var standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { while (Console.In.Read() >= 0) { } stop.Set(); }) { IsBackground = true }.Start();
            Register(args[1]);
            try
            {
                standIn.Start(args[0]);
                Console.WriteLine("IR stick on " + args[1] + ": one fast pump, one slow pump. Ctrl+C or the end of input ends.");
                stop.WaitOne();
            }
            finally
            {
                Unregister();
                standIn.Stop();
            }
            return 0;
        }
    }
}
