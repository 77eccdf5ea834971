/*
 * Drives a pump controller over an IR link on a serial port, writing byte frames and polling for
 * the reply. Each protocol method first checks the port and Globals.DongleInserted, opens the port
 * on demand and writes one frame. The reading methods then poll every 100 or 300 ms until a reply
 * whose first byte matches an expected flag arrives or a deadline passes. Frames built by callers
 * for ReadValue, ReadDatenfeldValue, ReadHistogramValue and ReadErrorHistory go out nibble-split,
 * while the fixed frames are sent unchanged. Results come back through ref parameters. The int
 * return is usually the byte count of the last read, or a negative code: -1002 for a null port or
 * no dongle, -1000 for a closed port or IOException, -1001 for a timeout or other exception, and
 * -1 for an error reported by the pump.
 */
using System;
using System.Text;
using System.IO.Ports;
using ServiceTool.Core;
using ServiceTool.Util;

namespace ServiceTool.SerialInterface
{
    /// <summary>
    /// Implements the SlowIRDataConnection. For Communication with Pump Control over IR on the old Board (Version 1).
    /// </summary>
    public class SlowIRSerial
    {
        /// <summary>
        /// This value is the reply deadline in most polling loops and the port's normal
        /// ReadTimeout. With 100 ms sleeps and a strict greater-than test, a loop checks at about
        /// 100, 200, 300, 400 and 500 ms and gives up at the fifth check. Switch2Slow also waits
        /// this long after each frame.
        /// </summary>
        private const int ReadTimeout = 405;
        /// <summary>
        /// SerialPort.Write throws TimeoutException when a frame cannot be handed off within this
        /// time. Where a try surrounds the write, the general catch turns that into -1001.
        /// SetServiceMode and ServiceModeOff have no try, so the exception reaches their caller.
        /// </summary>
        private const int WriteTimeout = 100;
        private const int BaudRate = 19200;
        /// <summary>
        /// This is the deadline for Connect's reply loop. Connect also puts it on the port's
        /// ReadTimeout while it waits and then writes ReadTimeout back.
        /// </summary>
        private const int ConnectTimeout = 3500;
        private const int DataBits = 8;
        private const int IdleTaskTime = 100;
        /// <summary>
        /// Connect sends this as the second byte of its frame and accepts a reply only when the
        /// reply's first byte equals it (0xF1).
        /// </summary>
        private const int ConnectFlagSlow = 0b11110001;
        /// <summary>
        /// Most outgoing frames start with this byte, and most reading methods parse a reply only
        /// when its first byte matches it. Its hex value 0xE1 is the literal that
        /// ReadDatenfeldValue compares against.
        /// </summary>
        private const int MessageFlagSlow = 0b11100001;

        /// <summary>
        /// Every method writes to and reads from this one port, and Connect temporarily changes its
        /// ReadTimeout.
        /// </summary>
        private SerialPort rs232Port;
        /// <summary>
        /// Stores the port and applies the line settings but does not open it. Opening happens
        /// later in each protocol method through OpenPort.
        /// </summary>
        public SlowIRSerial(SerialPort port)
        {
            rs232Port = port;
            SerialPortInitializing();
        }
        /// <summary>
        /// Opens the port only when it is closed, so every protocol method can call it on each use.
        /// Exceptions from Open are not caught here. In ReadErrorHistory they land in that method's
        /// catch blocks; in every other method they reach the caller.
        /// </summary>
        private void OpenPort()
        {
            if (!rs232Port.IsOpen)
            {
                rs232Port.Open();
            }
        }
        /// <summary>
        /// Because the method is public, callers can also invoke it after construction to apply the
        /// settings again. That also returns ReadTimeout to 405 ms.
        /// </summary>
        public void SerialPortInitializing()
        {
            // Set the port parameters and the read/write timeouts.
            rs232Port.BaudRate = BaudRate;
            rs232Port.DataBits = DataBits;      //8 Datenbits
            rs232Port.Parity = Parity.None;
            rs232Port.StopBits = StopBits.One;
            // Connect replaces this with ConnectTimeout while it waits for its reply.
            rs232Port.ReadTimeout = ReadTimeout;
            rs232Port.WriteTimeout = WriteTimeout;
        }

        /// <summary>
        /// Sends two fixed frames with a pause after each and reads no reply, so 0 only means both
        /// writes and the buffer discards finished without an exception. A closed port gives -1000,
        /// an IOException -1000 and any other exception -1001. Exceptions from OpenPort are outside
        /// the try and reach the caller.
        /// </summary>
        public int Switch2Slow()
        {
            if (rs232Port == null)
            {
                return -1002;
            }
            // When no dongle is reported, nothing is written and the same -1002 as for a null port
            // comes back.
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            int returnCode = 0;
            try
            {
                // Step 1.
                // datenarray 1
                byte[] outvalue1 = new byte[] { 0xE0, 0x0A, 0x0A, 0x01, 0x00, 0x02, 0x00, 0x04, 0x01, 0x00, 0x00, 0xEF };
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvalue1, 0, outvalue1.Length);
                }
                else
                {
                    return -1000;
                }
                // Blocks for the full 405 ms before the second frame, whatever arrives in the
                // meantime.
                System.Threading.Thread.Sleep(ReadTimeout);

                // Step 2
                // datenarray 2
                byte[] outvalue2 = new byte[] { MessageFlagSlow, 0x0F, 0x05, 0x00, 0x06, 0x00, 0x00, 0xEF };
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvalue2, 0, outvalue2.Length);
                }
                else
                {
                    return -1000;
                }
                // After the second pause, both the received bytes and any still-queued output are
                // dropped, so a later read starts with an empty input buffer.
                System.Threading.Thread.Sleep(ReadTimeout);
                rs232Port.DiscardInBuffer();
                rs232Port.DiscardOutBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;
        }

        /// <summary>
        /// Sends the fixed frame unsplit and waits for a reply that starts with MessageFlagSlow. It
        /// returns 1 when that reply's byte 2 is 250, 0 for any other flagged reply, -1001 when
        /// nothing matches within ReadTimeout, and -1000 if the port is not open. With no try
        /// block, exceptions from writing or reading reach the caller.
        /// </summary>
        public int SetServiceMode()
        {
            // Put the Pump in Test Mode
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            // Holds the reply. A read happens only while 1 to 20 bytes are waiting; with more
            // bytes queued, nothing is read and the loop ends at the deadline.
            byte[] invalue = new byte[20];
            int ergebnis = 0;

            // datenarray 1
            byte[] outvalue = new byte[] { MessageFlagSlow, 0x00, 0x03, 0x0A, 0x0F, 0x01, 0x00, 0x01, 0x00, 0xEF };
            if (rs232Port.IsOpen)
            {
                rs232Port.Write(outvalue, 0, outvalue.Length);
            }
            else
            {
                return -1000;
            }
            // The deadline is measured from after the write returns.
            DateTime starttime = DateTime.Now;
            do
            {
                System.Threading.Thread.Sleep(100);
                // Takes everything buffered in one read; the checks below look only at bytes 0 and
                // 2.
                if (rs232Port.BytesToRead > 0 && rs232Port.BytesToRead <= invalue.Length)
                {
                    // The byte count stored here is always overwritten by one of the outcomes
                    // below, so it is never returned.
                    ergebnis = rs232Port.Read(invalue, 0, rs232Port.BytesToRead);
                    if (invalue[0] == MessageFlagSlow)
                    {
                        // 230 + 20 is 250 (0xFA), and only that value in byte 2 counts as success.
                        if (invalue[2] == 230 + 20)
                        {
                            ergebnis = 1;
                            break;
                        }
                        ergebnis = 0;
                        break;
                    }
                }
                // Checked after each sleep, so with 405 ms the check at about 500 ms is the first
                // to exceed the deadline.
                if (DateTime.Now.Subtract(starttime).TotalMilliseconds > ReadTimeout)
                {
                    ergebnis = -1001;
                    break;
                }
            } while (true);
            // Drops any leftover bytes of this reply so the next call does not parse them.
            rs232Port.DiscardInBuffer();
            return ergebnis;
        }
        /// <summary>
        /// Sends the same frame as SetServiceMode except that byte 7 is 0x00 instead of 0x01. It
        /// reads no reply and returns 0 once the write returns; with no try block, write errors
        /// propagate to the caller.
        /// </summary>
        public int ServiceModeOff()
        {
            // Leave the Pump´s Service Mode
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            int returnCode = 0;
            byte[] outvalue = new byte[] { MessageFlagSlow, 0x00, 0x03, 0x0A, 0x0F, 0x01, 0x00, 0x00, 0x00, 0xEF };
            if (rs232Port.IsOpen)
            {
                rs232Port.Write(outvalue, 0, outvalue.Length);
            }
            else
            {
                return -1000;
            }
            return returnCode;
        }
        /// <summary>
        /// Sends the 3-byte frame unsplit and polls for up to 3500 ms for a reply whose first byte
        /// is ConnectFlagSlow, then stores byte 1 of that reply in ergebnis. The caller allocates
        /// invalue, and its length caps how many buffered bytes are taken per read. The method
        /// returns the byte count of the accepting read, -1001 on timeout or a non-IO exception,
        /// and -1000 for a closed port or IOException.
        /// </summary>
        public int Connect(ref byte[] invalue, ref int ergebnis)
        {
            // Initializes Communication with the Pump in SlowIR Mode
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            int returnCode = 0;
            try
            {
                // Datenarray 1
                byte[] outvalue = new byte[] { MessageFlagSlow, ConnectFlagSlow, 0xEF };
                if (rs232Port.IsOpen)
                {
                    // For Connect Process the Read Timeout is set to 3500.
                    rs232Port.ReadTimeout = ConnectTimeout;
                    rs232Port.Write(outvalue, 0, outvalue.Length);
                }
                else
                {
                    return -1000;
                }
                // Timing starts after the write, so the 3500 ms covers only the wait for the
                // reply.
                DateTime starttime = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    if (rs232Port.BytesToRead > 0 && rs232Port.BytesToRead <= invalue.Length)
                    {
                        returnCode = rs232Port.Read(invalue, 0, rs232Port.BytesToRead);
                        // Replies that do not match are consumed and ignored, and polling
                        // continues until one matches or the deadline passes.
                        if (invalue[0] == ConnectFlagSlow)
                        {
                            ergebnis = invalue[1];
                            break;
                        }
                    }
                    if (DateTime.Now.Subtract(starttime).TotalMilliseconds > ConnectTimeout)
                    {
                        returnCode = -1001;
                        break;
                    }
                } while (true);
                // Puts back the normal 405 ms once the loop has ended, before the input buffer is
                // cleared.
                rs232Port.ReadTimeout = ReadTimeout;
                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;
        }
        /// <summary>
        /// Sends a 3-byte frame with 0xF2 in the middle and reads no reply. 0 means the write and
        /// the discards raised no exception, and a closed port gives -1000.
        /// </summary>
        public int Terminate()
        {
            // Terminates the Communication
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            int returnCode = 0;
            try
            {
                // Datenarray 1
                byte[] outvalue = new byte[] { MessageFlagSlow, 0xF2, 0xEF };
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvalue, 0, outvalue.Length);
                }
                else
                {
                    return -1000;
                }
                // Both buffers are cleared right after the write, without the pause that
                // Switch2Slow uses.
                rs232Port.DiscardInBuffer();
                rs232Port.DiscardOutBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;
        }

        /// <summary>
        /// Sends the caller's frame nibble-split, waits up to ReadTimeout for a reply flagged
        /// MessageFlagSlow, and decodes a big-endian unsigned value into ergebnis, using byte 3 as
        /// the reply length. It returns the byte count of the last read, -1 with the pump's code in
        /// ergebnis when byte 2 is 1, -1001 on timeout or a non-IO exception, and -1000 for a
        /// closed port or IOException. Regelart matters only for 12-byte replies.
        /// </summary>
        public int ReadValue(byte[] outvalue, ref byte[] invalue, ref uint ergebnis, PumpEnums.Regelarten Regelart)
        {
            // Read Data from Pump over Serial Port
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            // Set when one of the two remapped request codes is sent; for 8-byte replies it later
            // selects the first 4-byte field.
            bool backendInsert = false;
            int returnCode = 0;
            try
            {
                // Rewrites byte 2 in the caller's own array, so after the call the caller sees
                // 0x3D or 0x84 there. The remapped code is the one sent. Neither new value matches
                // the other test, so at most one remap applies.
                if (outvalue[2] == 0x20)
                {
                    backendInsert = true;
                    outvalue[2] = 0x3D;
                }
                if (outvalue[2] == 0x8C)
                {
                    backendInsert = true;
                    outvalue[2] = 0x84;
                }
                // Create array with double the size of outvalue (one data byte is split into two half bytes to reduce the chance of faulting the new flag e.g. 0b11100001)
                byte[] outvaluefast = new byte[outvalue.Length * 2 - 2];
                // The first and last bytes are copied whole, and each of the Length - 2 inner
                // bytes becomes two bytes. For example, {0xE1, 0x12, 0x34, 0xEF} becomes {0xE1,
                // 0x02, 0x01, 0x04, 0x03, 0xEF}, which is 4 * 2 - 2 = 6 bytes. A 1-byte frame
                // gives an empty array; indexing it throws, and the exception ends as -1001.
                outvaluefast[0] = outvalue[0];
                // Split the Bytes into halfbytes in the new array
                for (int i = 0; i < outvalue.Length - 2; i++)
                {
                    // The low nibble goes to the odd index and the high nibble to the next index,
                    // so every sent inner byte lies between 0x00 and 0x0F.
                    outvaluefast[(i * 2) + 1] = (byte)(outvalue[i + 1] & 0x0F);
                    outvaluefast[(i * 2) + 2] = (byte)((outvalue[i + 1] >> 4) & 0x0F);

                }
                outvaluefast[outvaluefast.Length - 1] = outvalue[outvalue.Length - 1];
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvaluefast, 0, outvaluefast.Length);
                }
                else
                {
                    return -1000;
                }
                DateTime starttime = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    // Reads only when 1 to invalue.Length bytes are waiting. If more are queued,
                    // they stay unread until the deadline ends the loop.
                    if (rs232Port.BytesToRead > 0 && rs232Port.BytesToRead <= invalue.Length)
                    {
                        // Holds this read's byte count, which stays the return value when decoding
                        // succeeds.
                        returnCode = rs232Port.Read(invalue, 0, rs232Port.BytesToRead);
                        if (invalue[0] == MessageFlagSlow)
                        {
                            // Check if Pump answers with Error
                            if (invalue[2] == 1)
                            {
                                // The pump's error code is at index 4.
                                returnCode = -1;
                                ergebnis = invalue[4];
                                break;
                            }
                            // Byte 3 gives the data length, and each case assembles its bytes
                            // big-endian from index 4 onward. For example, length 2 with 0x01,
                            // 0x2C gives 0x012C = 300, and length 4 with 0x00, 0x01, 0x86, 0xA0
                            // gives 100000.
                            switch (invalue[3])
                            {
                                case 1: // 1 Byte Data
                                    ergebnis = invalue[4];
                                    break;
                                case 2: // 2 Byte Data
                                    ergebnis = invalue[4];
                                    ergebnis = ergebnis << 8;
                                    ergebnis = ergebnis & 0xFF00;
                                    ergebnis = ergebnis + invalue[5];
                                    break;
                                case 3: // 3 Byte Data
                                    ergebnis = invalue[4];
                                    ergebnis = ergebnis << 8;
                                    ergebnis = ergebnis & 0xFF00;
                                    ergebnis = ergebnis + invalue[5];
                                    ergebnis = ergebnis << 8;
                                    ergebnis = ergebnis & 0xFFFF00;
                                    ergebnis = ergebnis + invalue[6];
                                    break;
                                case 4: // 4 Byte Data
                                    ergebnis = invalue[4];
                                    ergebnis = ergebnis << 8;
                                    ergebnis = ergebnis & 0xFF00;
                                    ergebnis = ergebnis + invalue[5];
                                    ergebnis = ergebnis << 8;
                                    ergebnis = ergebnis & 0xFFFF00;
                                    ergebnis = ergebnis + invalue[6];
                                    ergebnis = ergebnis << 8;
                                    ergebnis = ergebnis & 0xFFFFFF00;
                                    ergebnis = ergebnis + invalue[7];
                                    break;
                                // An 8-byte reply carries two 4-byte fields: bytes 4–7 are used
                                // when backendInsert is set, otherwise bytes 8–11.
                                case 8:
                                    if (backendInsert)
                                    {
                                        ergebnis = invalue[4];
                                        ergebnis = ergebnis << 8;
                                        ergebnis = ergebnis & 0xFF00;
                                        ergebnis = ergebnis + invalue[5];
                                        ergebnis = ergebnis << 8;
                                        ergebnis = ergebnis & 0xFFFF00;
                                        ergebnis = ergebnis + invalue[6];
                                        ergebnis = ergebnis << 8;
                                        ergebnis = ergebnis & 0xFFFFFF00;
                                        ergebnis = ergebnis + invalue[7];
                                    }
                                    else
                                    {
                                        ergebnis = invalue[8];
                                        ergebnis = ergebnis << 8;
                                        ergebnis = ergebnis & 0xFF00;
                                        ergebnis = ergebnis + invalue[9];
                                        ergebnis = ergebnis << 8;
                                        ergebnis = ergebnis & 0xFFFF00;
                                        ergebnis = ergebnis + invalue[10];
                                        ergebnis = ergebnis << 8;
                                        ergebnis = ergebnis & 0xFFFFFF00;
                                        ergebnis = ergebnis + invalue[11];
                                    }
                                    break;
                                // A 12-byte reply carries three 4-byte fields. The control mode
                                // picks one: bytes 4–7 for DpKonstant and DpTemperatur, 8–11 for
                                // DpVariabel, and 12–15 for Steller, which needs invalue to hold
                                // at least 16 bytes.
                                case 12:
                                    switch (Regelart)
                                    {
                                        case PumpEnums.Regelarten.DpKonstant:
                                        case PumpEnums.Regelarten.DpTemperatur:
                                            ergebnis = invalue[4];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFF00;
                                            ergebnis = ergebnis + invalue[5];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFFFF00;
                                            ergebnis = ergebnis + invalue[6];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFFFFFF00;
                                            ergebnis = ergebnis + invalue[7];
                                            break;
                                        case PumpEnums.Regelarten.DpVariabel:
                                            ergebnis = invalue[8];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFF00;
                                            ergebnis = ergebnis + invalue[9];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFFFF00;
                                            ergebnis = ergebnis + invalue[10];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFFFFFF00;
                                            ergebnis = ergebnis + invalue[11];
                                            break;
                                        case PumpEnums.Regelarten.Steller:
                                            ergebnis = invalue[12];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFF00;
                                            ergebnis = ergebnis + invalue[13];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFFFF00;
                                            ergebnis = ergebnis + invalue[14];
                                            ergebnis = ergebnis << 8;
                                            ergebnis = ergebnis & 0xFFFFFF00;
                                            ergebnis = ergebnis + invalue[15];
                                            break;
                                        // For any other control mode, ergebnis keeps whatever
                                        // value the caller passed in.
                                        default:
                                            break;
                                    }
                                    break;
                                // Lengths not listed here (0, 5–7, 9–11 and above 12) give 0,
                                // while the return code still holds the byte count.
                                default:
                                    ergebnis = 0x0000;
                                    break;
                            }
                            // Any reply flagged MessageFlagSlow ends the loop, whether or not its
                            // length was decoded.
                            break;
                        }
                    }
                    if (DateTime.Now.Subtract(starttime).TotalMilliseconds > ReadTimeout)
                    {
                        returnCode = -1001;
                        break;
                    }
                } while (true);
                // Skipped when an exception jumps to a catch, so leftover bytes then remain in the
                // buffer.
                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;
        }
        /// <summary>
        /// Here invalue is the request and outvalue receives the reply. The request goes out
        /// nibble-split. A flagged reply with length 11 yields four measurements: three signed
        /// 24-bit fields in a, b and c, and an unsigned 16-bit field in q. The loop stops only once
        /// ergebnis is nonzero and otherwise polls until ReadTimeout. The method returns the byte
        /// count, -1 for a pump error, -1001 on timeout or a non-IO exception, or -1000.
        /// </summary>
        public int ReadDatenfeldValue(byte[] invalue, ref byte[] outvalue, ref uint ergebnis, ref float a, ref float b, ref float c, ref float q)
        {
            // Read array with raw data from the pump
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();

            // Scales q: 0.1 by default, 1 when request byte 2 is 0x6E or 0x6F, so a raw 500 gives
            // about 50 or 500. This test sits before the try, so a request shorter than 3 bytes
            // throws to the caller.
            float ifactor = 0.1F;
            if ((invalue[2] == 0x6E) || (invalue[2] == 0x6f))
            {
                ifactor = 1F;
            }
            int returnCode = 0;
            try
            {
                // Create array with double the size of outvalue (one data byte is split into two half bytes to reduce the chance of faulting the new flag e.g. 0b11100001)
                byte[] outvaluefast = new byte[invalue.Length * 2 - 2];
                // Same nibble expansion as in ReadValue, built from invalue.
                outvaluefast[0] = invalue[0];
                // Split the Bytes into halfbytes in the new array
                for (int i = 0; i < invalue.Length - 2; i++)
                {
                    outvaluefast[(i * 2) + 1] = (byte)(invalue[i + 1] & 0x0F);
                    outvaluefast[(i * 2) + 2] = (byte)((invalue[i + 1] >> 4) & 0x0F);

                }
                outvaluefast[outvaluefast.Length - 1] = invalue[invalue.Length - 1];
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvaluefast, 0, outvaluefast.Length);
                }
                else
                {
                    return -1000;
                }
                DateTime starttime = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    // The reply buffer outvalue limits how many waiting bytes are read at once.
                    if (rs232Port.BytesToRead > 0 && rs232Port.BytesToRead <= outvalue.Length)
                    {
                        returnCode = rs232Port.Read(outvalue, 0, rs232Port.BytesToRead);
                        // 0xE1 is the same value as MessageFlagSlow.
                        if (outvalue[0] == 0xE1)
                        {
                            // Pump answers with error
                            if (outvalue[2] == 1)
                            {
                                // The error code goes to ergebnis. The loop breaks below only when
                                // that code is nonzero; otherwise polling continues and later
                                // reads can overwrite returnCode.
                                returnCode = -1;
                                ergebnis = outvalue[4];
                            }
                            else if (outvalue[3] == 11)
                            {
                                // Calculate the input current
                                Int32 temp = outvalue[4];
                                temp <<= 8;
                                temp &= 0xFF00;
                                temp += outvalue[5];
                                temp <<= 8;
                                temp &= 0xFFFF00;
                                temp += outvalue[6];
                                // Bytes 4–6 form a 24-bit two's-complement value. When bit 7 of
                                // byte 4 is set, the top byte is filled with ones, so 0xFF 0xFF
                                // 0xFF becomes -1 rather than 16777215.
                                if ((outvalue[4] & 0x80) != 0)
                                    temp |= unchecked((Int32)0xFF000000);
                                // Raw 0x002710 (10000) gives a of about 0.1.
                                a = temp * 0.00001f;
                                // Calculate the DC link voltage
                                temp = outvalue[7];
                                temp <<= 8;
                                temp &= 0xFF00;
                                temp += outvalue[8];
                                temp <<= 8;
                                temp &= 0xFFFF00;
                                temp += outvalue[9];
                                // Same sign extension, applied to bytes 7–9.
                                if ((outvalue[7] & 0x80) != 0)
                                    temp |= unchecked((Int32)0xFF000000);
                                b = temp * 0.00001f;

                                // Calculate the Temperatur of the electronics
                                temp = outvalue[10];
                                temp <<= 8;
                                temp &= 0xFF00;
                                temp += outvalue[11];
                                temp <<= 8;
                                temp &= 0xFFFF00;
                                temp += outvalue[12];
                                if ((outvalue[10] & 0x80) != 0)
                                    temp |= unchecked((Int32)0xFF000000);
                                // Bytes 10–12 are scaled by 0.001, so a raw 25000 gives about 25.
                                c = temp * 0.001f;
                                // Calculate the actualk speed
                                temp = outvalue[13];
                                temp <<= 8;
                                temp &= 0xFF00;
                                temp += outvalue[14];
                                // Bytes 13–14 are not sign-extended, so q ranges from 0 to 65535
                                // times ifactor; for example, 0x01F4 with 0.1 gives about 50.
                                q = temp * ifactor;
                                // The byte count is at least 1 after a read that got data, so the
                                // check below ends the loop.
                                ergebnis = (uint)returnCode;
                            }
                            else
                            {
                                // Other lengths leave ergebnis at 0, so polling continues until a
                                // length-11 reply or the deadline.
                                ergebnis = 0x0000;
                            }
                            if (ergebnis != 0x0000)
                            {
                                break;
                            }
                        }
                    }
                    if (DateTime.Now.Subtract(starttime).TotalMilliseconds > ReadTimeout)
                    {
                        returnCode = -1001;
                        break;
                    }
                } while (true);
                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;

        }
        /// <summary>
        /// Here invalue is the request and outvalue receives the reply, with the request sent
        /// nibble-split. A flagged reply with length 7 yields five raw bytes in a to e and a 16-bit
        /// value scaled into q. Any flagged reply ends the loop. On success ergebnis is left
        /// unchanged and the byte count is returned; byte 2 equal to 1 gives -1 with the pump's
        /// code in ergebnis.
        /// </summary>
        public int ReadHistogramValue(byte[] invalue, ref byte[] outvalue, ref uint ergebnis, ref int a, ref int b, ref int c, ref int d, ref int e, ref double q)
        {
            // Read array with histogram data
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            // The factor is fixed at 0.1 here, so a raw 0x0064 (100) gives q of about 10.
            float ifactor = 0.1F;
            int returnCode = 0;
            try
            {
                // Create array with double the size of outvalue (one data byte is split into two half bytes to reduce the chance of faulting the new flag e.g. 0b11100001)
                byte[] outvaluefast = new byte[invalue.Length * 2 - 2];
                outvaluefast[0] = invalue[0];
                // Split the Bytes into halfbytes in the new array
                for (int i = 0; i < invalue.Length - 2; i++)
                {
                    outvaluefast[(i * 2) + 1] = (byte)(invalue[i + 1] & 0x0F);
                    outvaluefast[(i * 2) + 2] = (byte)((invalue[i + 1] >> 4) & 0x0F);
                }
                outvaluefast[outvaluefast.Length - 1] = invalue[invalue.Length - 1];
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvaluefast, 0, outvaluefast.Length);
                }
                else
                {
                    return -1000;
                }
                DateTime starttime = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    if (rs232Port.BytesToRead > 0 && rs232Port.BytesToRead <= outvalue.Length)
                    {
                        returnCode = rs232Port.Read(outvalue, 0, rs232Port.BytesToRead);
                        if (outvalue[0] == MessageFlagSlow)
                        {
                            if (outvalue[2] == 1)
                            {
                                returnCode = -1;
                                ergebnis = outvalue[4];
                            }
                            else if (outvalue[3] == 7)
                            {
                                // Read the Histogram
                                a = outvalue[4];
                                b = outvalue[5];
                                c = outvalue[6];
                                d = outvalue[7];
                                e = outvalue[8];
                                // Bytes 9–10 form an unsigned big-endian value with no sign
                                // extension.
                                Int32 temp = outvalue[9];
                                temp <<= 8;
                                temp &= 0xFF00;
                                temp += outvalue[10];
                                q = temp * ifactor;
                            }
                            else
                            {
                                // Other lengths set ergebnis to 0 and still end the loop through
                                // the break below.
                                ergebnis = 0x0000;
                            }
                            break;
                        }
                    }
                    if (DateTime.Now.Subtract(starttime).TotalMilliseconds > ReadTimeout)
                    {
                        returnCode = -1001;
                        break;
                    }
                } while (true);
                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;
        }
        /// <summary>
        /// Sends a fixed 6-byte frame unsplit, with byte 1 replaced by value. A flagged reply with
        /// nonzero byte 1 carries the name: invalue[3] ASCII bytes starting at index 4. The method
        /// returns the byte count on success, and -1001 on timeout or a non-IO exception.
        /// </summary>
        public int ReadPumpenString(byte value, ref byte[] invalue, ref uint ergebnis, ref string Pumpenname)
        {
            // Read Pump Name from Pump
            if (rs232Port == null)
            {
                return -1002;
            }
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            int returnCode = 0;
            try
            {
                byte[] outvalue = new byte[6] { MessageFlagSlow, 0x00, 0x04, 0x02, 0x06, 0xEF };
                // Insert the accessadress of the Pump´s-Name in the array for sending
                outvalue[1] = value;
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvalue, 0, outvalue.Length);
                }
                else
                {
                    return -1000;
                }
                DateTime starttime = DateTime.Now;
                do
                {

                    // With 300 ms sleeps and an 810 ms deadline, the checks fall at about 300, 600
                    // and 900 ms, so there are at most three reads.
                    System.Threading.Thread.Sleep(300);
                    if (rs232Port.BytesToRead > 0 && rs232Port.BytesToRead <= invalue.Length)
                    {
                        returnCode = rs232Port.Read(invalue, 0, rs232Port.BytesToRead);
                        if (invalue[0] == MessageFlagSlow)
                        {
                            if (invalue[1] == 00)
                            {
                                // The loop does not stop here. A later name reply can still
                                // succeed; otherwise the deadline replaces -1 with -1001, while
                                // ergebnis keeps the pump's code.
                                returnCode = -1;
                                ergebnis = invalue[4];
                            }
                            else
                            {
                                // invalue must hold at least 4 + invalue[3] bytes, or GetString
                                // throws and the general catch returns -1001. Encoding.ASCII turns
                                // bytes above 0x7F into '?'.
                                Pumpenname = System.Text.Encoding.ASCII.GetString(invalue, 4, invalue[3]);
                                break;
                            }
                        }
                    }
                    // The deadline is twice ReadTimeout, which is 810 ms.
                    if (DateTime.Now.Subtract(starttime).TotalMilliseconds > ReadTimeout * 2)
                    {
                        returnCode = -1001;
                        break;
                    }
                } while (true);

                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;
        }
        /// <summary>
        /// The request in outvalue is nibble-split like the other reads. Reply bytes from index 4,
        /// as many as the length given by byte 3, are copied into data from position
        /// 0. data therefore needs at least invalue[3] entries.
        /// </summary>
        public int ReadErrorHistory(ref byte[] invalue, byte[] outvalue, ref uint ergebnis, ref byte[] data)
        {
            int returnCode = 0;
            try
            {
                // Unlike the other methods, these checks and OpenPort sit inside the try, so a
                // failure while opening becomes -1000 or -1001 instead of propagating.
                if (rs232Port == null)
                {
                    return -1002;
                }
                if (!Globals.DongleInserted)
                {
                    return -1002;
                }
                OpenPort();
                // outvalue is the request and is expanded exactly as in ReadValue; the reply lands
                // in invalue.
                byte[] outvalue3 = new byte[outvalue.Length * 2 - 2];
                outvalue3[0] = outvalue[0];
                // Split the Bytes into halfbytes in the new array
                for (int i = 0; i < outvalue.Length - 2; i++)
                {
                    outvalue3[(i * 2) + 1] = (byte)(outvalue[i + 1] & 0x0F);
                    outvalue3[(i * 2) + 2] = (byte)((outvalue[i + 1] >> 4) & 0x0F);
                }
                outvalue3[outvalue3.Length - 1] = outvalue[outvalue.Length - 1];
                if (rs232Port.IsOpen)
                {
                    rs232Port.Write(outvalue3, 0, outvalue3.Length);
                }
                else
                {
                    return -1000;
                }
                DateTime starttime = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    if (rs232Port.BytesToRead > 0 && rs232Port.BytesToRead <= invalue.Length)
                    {
                        returnCode = rs232Port.Read(invalue, 0, rs232Port.BytesToRead);
                        if (invalue[0] == MessageFlagSlow)
                        {
                            // A flagged reply with byte 1 equal to 0 or 1 counts as an error.
                            // Polling goes on, so a later good reply can still succeed; otherwise
                            // the deadline turns -1 into -1001, while ergebnis keeps the pump's
                            // code.
                            if (invalue[1] == 00 || invalue[1] == 01)
                            {
                                returnCode = -1;
                                ergebnis = invalue[4];
                            }
                            else
                            {
                                // Copies invalue[3] bytes; for example, length 5 moves
                                // invalue[4..8] into data[0..4]. An index past either array throws
                                // and ends as -1001, and on success returnCode stays the byte
                                // count.
                                for (int i = 4; i < invalue[3] + 4; i++)
                                {
                                    data[i - 4] = invalue[i];
                                }

                                break;
                            }
                        }
                    }
                    // The deadline here is ReadTimeout, counted from after the request was
                    // written.
                    if (DateTime.Now.Subtract(starttime).TotalMilliseconds > ReadTimeout)
                    {
                        returnCode = -1001;
                        break;
                    }
                } while (true);
                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException)
            {
                returnCode = -1000;
            }
            catch
            {
                returnCode = -1001;
            }
            return returnCode;
        }
    }
}
