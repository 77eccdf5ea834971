/*
 * Drives a serial device through request/reply frames: each public operation checks
 * Globals.DongleInserted, opens the port, sends a frame through LogTxData and, where a reply is
 * expected, polls BytesToRead, pulls the bytes through LogRxData and decodes them from fixed
 * offsets. Requests built from caller bytes are expanded so that every inner byte travels as two
 * nibbles. ReadTimeout and WriteTimeout, set at construction, are the port defaults that longer
 * exchanges raise and then restore. Results come back as byte counts or negative codes: -1002 no
 * dongle, -1000 port not open or I/O failure, -1001 no answer, -1 device-reported read error.
 */
using System;
using System.Text;
using ServiceTool.Core;
using ServiceTool.Data.Helper;
using System.IO.Ports;
using System.Threading;

namespace ServiceTool.SerialInterface
{
    public class FastIRSerial : SerialBase
    {
        /// <summary>
        /// Hands the port to the base class and also keeps it in rs232Port, then applies the
        /// defaults, so every instance starts with 250 ms reads and 100 ms writes.
        /// </summary>
        public FastIRSerial(SerialPort port):base(port)
        {
            rs232Port = port;
            SerialPortInitializingFast();
        }

        /// <summary>
        /// Stores the defaults and pushes them onto the port. Connect and both ReadPumpenString
        /// overloads put the port back to these values after changing it, and ReadValue, ReadValue2
        /// and WriteValue use ReadTimeout as the length of their polling window.
        /// </summary>
        public void SerialPortInitializingFast()
        {
            ReadTimeout = 250; //250
            WriteTimeout = 100;
            rs232Port.ReadTimeout = ReadTimeout;
            rs232Port.WriteTimeout = WriteTimeout;

        }

        /// <summary>
        /// Sends two fixed frames, pausing 300 ms after each, and reads no reply. Both buffers are
        /// then cleared so bytes left over from the switch are not taken for the next exchange's
        /// reply. Returns 0 on success, -1002 without the dongle, and -1000 if the port is closed
        /// or an IOException occurs.
        /// </summary>
        public int Switch2Fast()
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
            OpenPort();
            int count = 0;
	        try
	        {
                byte[] b = new byte[8] { 0xE1, 0x0F, 0x05, 0x00, 0x06, 0x00, 0x00, 0xEF };
		        if (rs232Port.IsOpen)
		        {
			        //logging
			        LogTxData(b, 0, b.Length);
		        }
		        else
		        {
			        return -1000;	//Errorcode for 'port not open'
		        }
                                  
                Thread.Sleep(300);

                byte[] a = new byte[12] { 0xE0, 0x0a, 0x0A, 0x01, 0x00, 0x02, 0x00, 0x04, 0x01, 0x00, 0x00, 0xEF };
                if (rs232Port.IsOpen)
                {
                    //logging
                    LogTxData(a, 0, a.Length);
                }
                else
                {
                    return -1000;	//Errorcode for 'port not open'
                }

                rs232Port.DiscardInBuffer();
		        rs232Port.DiscardOutBuffer();
                Thread.Sleep(300);
            }
	        catch (System.IO.IOException ex)
	        {
		        count = -1000;	//Errorcode for 'port not open'
	        }

            
            return count;
        }

        /// <summary>
        /// Sends the two-byte frame and waits about a second for a reply starting with 0xE0,
        /// checking every 300 ms. invalue is used as the receive buffer, and its second byte is
        /// copied to ergebnis. Returns the number of bytes read, -1001 if no such reply arrived, or
        /// the -1002/-1000 codes.
        /// </summary>
        public int Connect(ref byte[] invalue, ref int ergebnis)
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }

	        OpenPort();
            int count = 0;
	        try
	        {
                byte[] b = new byte[] { 0xF0, 0xEF };
		        if (rs232Port.IsOpen)
		        {
			        //logging
			        rs232Port.ReadTimeout = ConnectTimeout;
                    LogTxData(b, 0, b.Length);
		        }
		        else
		        {
			        return -1000;	//Errorcode for 'port not open'
		        }

		        DateTime strt = System.DateTime.Now;
		        bool answered = false;
		        do
		        {
                    Thread.Sleep(300);
                    // Bytes are taken only when something is waiting and it fits in the buffer, so
                    // a reply longer than invalue is never read and the call ends with -1001. Each
                    // read starts at index 0, so a reply not starting with 0xE0 is replaced by
                    // whatever the next poll reads.
                    if ((rs232Port.BytesToRead > 0) && (rs232Port.BytesToRead <= invalue.Length))
			        {
                        count = LogRxData(ref invalue, 0, rs232Port.BytesToRead);

                        if (invalue[0] == 0xE0)
				        {
					        //empfangene Fehlercode in zweites byte aus ergebnis
					        ergebnis = invalue[1];
					        answered = true;
					        break;
				        }
			        }
		        } while (System.DateTime.Now.Subtract(strt).TotalMilliseconds <= 1000);
		        if (!answered)
		        {
			        count = -1001;       //Errorcode for 'no answer'
		        }
                rs232Port.ReadTimeout = ReadTimeout;
                rs232Port.DiscardInBuffer();
	        }
	        catch (System.IO.IOException ex)
	        {
		        count = -1000;	//Errorcode for 'port not open'
	        }

            return count;
        }

        /// <summary>
        /// Sends the closing frame without waiting for a reply and clears both buffers. Returns 0,
        /// or -1002/-1000 on the usual failures.
        /// </summary>
        public int Terminate()
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
	        OpenPort();
            int count = 0;
	        try
	        {
                byte[] b = new byte[] { 0xF3, 0xEF };
		        if (rs232Port.IsOpen)
		        {
			        //logging
			        LogTxData(b, 0, b.Length);
		        }
		        else
		        {
			        return -1000;	//Errorcode for 'port not open'
		        }
		        rs232Port.DiscardInBuffer();
		        rs232Port.DiscardOutBuffer();
	        }
	        catch (System.IO.IOException ex)
	        {
		        count = -1000;	//Errorcode for 'port not open'
	        }

            return count;
        }

        /// <summary>
        /// Sends a request built from invalue and polls every 100 ms, for up to ReadTimeout ms, for
        /// a reply in outvalue. The decoded number goes to ergebnis. The return value is the count
        /// of bytes read, -1 for a device-reported error, or a negative failure code. Any exception
        /// other than IOException, such as an index beyond a short reply, is reported as -1001.
        /// </summary>
        public int ReadValue(byte[] invalue, ref byte[] outvalue, ref UInt32 ergebnis)
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }

            OpenPort();
            int count = 0;
            try
            {

                // Expands the frame: the first and last bytes are copied unchanged, and each byte
                // between them becomes two bytes, low nibble first, so n bytes become 2n-2.
                // Example: {0xE0, 0x3A, 0xEF} becomes {0xE0, 0x0A, 0x03, 0xEF}. invalue needs at
                // least two bytes.
                byte[] b = new byte[(invalue.Length * 2) - 2];
                b[0] = invalue[0];


                for (int i = 0; i < invalue.Length - 2; i++)
                {
                    b[2 * i + 1] = (byte)(((invalue[i + 1] & 0x0F)));
                    b[2 * i + 2] = (byte)(((invalue[i + 1] & 0xF0) >> 4));
                }


                b[b.Length - 1] = invalue[invalue.Length - 1];

                if (rs232Port.IsOpen)
                {
                    //logging
                    LogTxData(b, 0, b.Length);
                }
                else
                {
                    return -1000;	//Errorcode for 'port not open'
                }
                DateTime strt = System.DateTime.Now;
                bool answered = false;
                do
                {
                    Thread.Sleep(100);
                    if ((rs232Port.BytesToRead > 0) && (rs232Port.BytesToRead <= outvalue.Length))
                    {
                        count = LogRxData(ref outvalue, 0, rs232Port.BytesToRead);

                        if (outvalue[0] == 0xE0)
                        {

                            // A zero third byte marks a failed read. ergebnis then receives the
                            // byte at offset 6, and the method returns -1.
                            if (outvalue[2] == 0) // read error
                            {
                                count = -1;
                                ergebnis = outvalue[6];
                                answered = true;
                                break;
                            }

                            // count-8 is the number of value bytes, read big-endian from offset 6.
                            // Example: a 10-byte reply with 0x12 and 0x34 at offsets 6 and 7 takes
                            // case 2 and gives 0x1234 = 4660. The masks only keep bits already
                            // assembled and do not change the result. Lengths outside 1 to 4 give
                            // 0 but still count as answered.
                            switch (count- 8)
                            {
                                case 1: ergebnis = outvalue[6]; break;
                                case 2: ergebnis = outvalue[6];
                                    ergebnis = ergebnis << 8;
                                    ergebnis &= 0x0000FF00;
                                    ergebnis += outvalue[7];
                                    break;

                                case 3: ergebnis = outvalue[6];
                                        ergebnis = ergebnis << 8;
                                        ergebnis &= 0x0000FF00;
                                        ergebnis += outvalue[7];
                                        ergebnis = ergebnis << 8;
                                        ergebnis &= 0x00FFFF00;
                                        ergebnis += outvalue[8];
						                break;

                                case 4: ergebnis = outvalue[6];
                                        ergebnis = ergebnis << 8;
                                        ergebnis &= 0x0000FF00;
                                        ergebnis += outvalue[7];
                                        ergebnis = ergebnis << 8;
                                        ergebnis &= 0x00FFFF00;
                                        ergebnis += outvalue[8];
                                        ergebnis = ergebnis << 8;
                                        ergebnis &= 0xFFFFFF00;
                                        ergebnis += outvalue[9];
						                break;

                                default: ergebnis = 0; break;
                            }
                            answered = true;
                            break;
                        }
                        else if (outvalue[0] == 0xC1)
                        {
                            // A reply starting with 0xC1 carries a two-byte value at offsets 1 and
                            // 2, high byte first. One starting with 0xFD carries it at offsets 2
                            // and 3 (below). Any other first byte is ignored, and polling
                            // continues until the deadline.
                            ergebnis = outvalue[1];
					        ergebnis = ergebnis << 8;
					        ergebnis &= 0x0000FF00;
					        ergebnis += outvalue[2];
                            answered = true;
                            break;
                        }
                        else if (outvalue[0] == 0xFD) 
                        {
                            ergebnis = outvalue[2];
                            ergebnis = ergebnis << 8;
                            ergebnis &= 0x0000FF00;
                            ergebnis += outvalue[3];
                            answered = true;
                            break;
                        }

                    }
                } while (System.DateTime.Now.Subtract(strt).TotalMilliseconds <= ReadTimeout);

                if (!answered)
                {
                    count = -1001;       //Errorcode for 'no answer'
                }

                // Drops anything that arrived after the decoded reply, or an oversized reply that
                // was never read, so it is not taken as the answer to the next request.
                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException ex)
            {
                count = -1000;	//Errorcode for 'port not open'
            }
            catch (System.Exception ex)
            {
                count = -1001;       //Errorcode for 'no answer'
            }

            return count;
        }


        /// <summary>
        /// Runs the same exchange as ReadValue but decodes only a four-byte value: it becomes a
        /// signed 32-bit integer, and that times resolution goes into data. The returned float is
        /// the byte count or one of the negative codes. On a read error or any other payload
        /// length, data keeps its previous value.
        /// </summary>
        public float ReadValue2(byte[] invalue, ref byte[] outvalue, ref float data, float resolution)
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }

            OpenPort();
            int count = 0;
            Int32 ergebnis = 0;
            try
            {

                byte[] b = new byte[(invalue.Length * 2) - 2];
                b[0] = invalue[0];

                for (int i = 0; i < invalue.Length - 2; i++)
                {
                    b[2 * i + 1] = (byte)(((invalue[i + 1] & 0x0F)));
                    b[2 * i + 2] = (byte)(((invalue[i + 1] & 0xF0) >> 4));
                }
                b[b.Length - 1] = invalue[invalue.Length - 1];

                if (rs232Port.IsOpen)
                {
                    //logging
                    LogTxData(b, 0, b.Length);
                }
                else
                {
                    return -1000;	//Errorcode for 'port not open'
                }
                DateTime strt = System.DateTime.Now;
                bool answered = false;
                do
                {
                    Thread.Sleep(100);
                    if ((rs232Port.BytesToRead > 0) && (rs232Port.BytesToRead <= outvalue.Length))
                    {
                        count = LogRxData(ref outvalue, 0, rs232Port.BytesToRead);

                        if (outvalue[0] == 0xE0)
                        {

                            // Unlike in ReadValue, the error case falls through to the shared
                            // answered/break below, which still ends the loop with -1.
                            if (outvalue[2] == 0)
                            {
                                count = -1;
                                ergebnis = outvalue[6];
                            }
                            else
                            {

                                switch (count - 8)
                                {
                                    case 4:
                                        ergebnis = outvalue[6];
                                        ergebnis = ergebnis << 8;
                                        ergebnis &= 0x0000FF00;
                                        ergebnis += outvalue[7];
                                        ergebnis = ergebnis << 8;
                                        ergebnis &= 0x00FFFF00;
                                        ergebnis += outvalue[8];
                                        ergebnis = ergebnis << 8;
                                        // Example: bytes FF FF FF FE at offsets 6 to 9 give
                                        // 0x7FFFFFFE after this mask. The top bit of offset 6 then
                                        // makes the OR below set the whole top byte, producing
                                        // 0xFFFFFFFE = -2, so data = -2 × resolution. Bytes 00 00
                                        // 01 00 give 256.
                                        ergebnis &= 0x7FFFFF00;
                                        ergebnis += outvalue[9];

                                        //Vorzeichenbehandlung
                                        if ((outvalue[6] & 0x80) != 0) //negativer Messwert
                                        {
                                            ergebnis |= unchecked((int)0xFF000000);
                                        }
                                        data = (float)ergebnis * resolution;
                                        break;

                                    default: ergebnis = 0; break;
                                }
                            }
                            answered = true;
                            break;
                        }
                    }
                } while (System.DateTime.Now.Subtract(strt).TotalMilliseconds <= ReadTimeout);

                if (!answered)
                {
                    count = -1001;       //Errorcode for 'no answer'
                }

                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException ex)
            {
                count = -1000;	//Errorcode for 'port not open'
            }
            catch
            {
                count = -1001;       //Errorcode for 'no answer'

            }

            return count;
        }

        /// <summary>
        /// Sends a request expanded as in ReadValue and waits up to ReadTimeout ms for a 0xE0
        /// reply. ergebnis receives the third byte when it is nonzero. When that byte is zero,
        /// ergebnis gets the byte at offset 6 and the method returns -1. Replies with another first
        /// byte are ignored.
        /// </summary>
        public int WriteValue(byte[] invalue,ref byte[] outvalue, ref UInt32 ergebnis)
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
	        OpenPort();
            int count = 0;
	        try
	        {
                byte[] b = new byte[invalue.Length * 2 - 2];
		        b[0] = invalue[0];
		        for (int i = 0; i < invalue.Length - 2; i++)
		        {
			        b[2 * i + 1] = ((byte)((invalue[i + 1] & 0x0F)));
			        b[2 * i + 2] = ((byte)((invalue[i + 1] & 0xF0) >> 4));
		        }

		        b[b.Length - 1] = invalue[invalue.Length - 1];

		        if (rs232Port.IsOpen)
		        {
			        //logging
			        LogTxData(b, 0, b.Length);
		        }
		        else
		        {
			        return -1000;	//Errorcode for 'port not open'
		        }
		        DateTime strt = System.DateTime.Now;
		        bool answered = false;
		        do {
                    Thread.Sleep(100);
                    if ((rs232Port.BytesToRead > 0) && (rs232Port.BytesToRead <= outvalue.Length))
			        {
                        count = LogRxData(ref outvalue, 0, rs232Port.BytesToRead);

                        if (outvalue[0] ==  0xE0)
				        {

					        if (outvalue[2] == 0)
					        {
						        count = -1;
						        ergebnis = outvalue[6];
						        answered = true;
						        break;
					        }

					        ergebnis = outvalue[2];
					        answered = true;
					        break;

				        }
			        }
                } while (System.DateTime.Now.Subtract(strt).TotalMilliseconds <= ReadTimeout);

		        if (!answered)
		        {
			        count = -1001;       //Errorcode for 'no answer'
		        }
            }
	        catch (System.IO.IOException ex)
	        {
		        count = -1000;	//Errorcode for 'port not open'
	        }
	        catch 
	        {
		        count = -1001;       //Errorcode for 'no answer'

	        }

            return count;
        }
        
        /// <summary>
        /// Fetches a text using value as the second byte of a fixed seven-byte request, which is
        /// expanded like the other requests into twelve bytes. Port timeouts are raised to 800 ms,
        /// and the reply is polled every 500 ms for up to 2000 ms before the defaults are restored.
        /// </summary>
        public int ReadPumpenString(
          byte value
        , ref byte[] outvalue
        , ref UInt32 ergebnis
        , ref string Pumpenname
        )
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }
	        OpenPort();
	        int count = 0;
	        try
	        {
		        byte[] invalue = new byte[]{0xE0, 0x00, 0x02, 0x21, 0x8b, 0x00, 0xEF};
		        invalue[1] = value;
		        byte[] b = new byte[invalue.Length * 2 - 2];
		        b[0] = invalue[0];
		        for (int i = 0; i < invalue.Length - 2; i++)
		        {
			        b[2 * i + 1] = ((byte)((invalue[i + 1] & 0x0F)));
			        b[2 * i + 2] = ((byte)((invalue[i + 1] & 0xF0) >> 4));
		        }

		        b[b.Length - 1] = invalue[invalue.Length - 1];

		        if (rs232Port.IsOpen)
		        {
			        rs232Port.ReadTimeout = 800;
			        rs232Port.WriteTimeout = 800;

			        //logging
                    LogTxData(b, 0, b.Length);
		        }
		        else
		        {
                    return -1000;	//Errorcode for 'port not open'
		        }
		        DateTime strt = System.DateTime.Now;
		        bool answered = false;
		        do
		        {
			        Thread.Sleep(500);
			        if ((rs232Port.BytesToRead > 0) && (rs232Port.BytesToRead <= outvalue.Length))
			        {
                        count = LogRxData(ref outvalue, 0, rs232Port.BytesToRead);
				        if (outvalue[0] == 0xE0)
				        {
					        // An error reply sets -1 and ergebnis but neither marks the exchange
					        // answered nor leaves the loop. Unless a valid reply follows within
					        // the window, the result becomes -1001, with ergebnis still holding
					        // the error byte.
					        if (outvalue[2] == 0)
					        {
						        //esfehlermeldung bei falscher Adresse  { 0xE0, 0x01, 0x00, 0x05, 0x01, 0x81, 0xEF };
                                count = -1;
						        ergebnis = outvalue[6];
					        }
					        else
					        {
						        // The text is decoded as UTF-16 from offset 6 over count-9 bytes,
						        // leaving out the last three bytes read. A 21-byte reply, for
						        // example, yields 12 bytes, or six characters.
						        Pumpenname = System.Text.Encoding.Unicode.GetString(outvalue, 6, count - 9);
						        answered = true;
						        break;
					        }

				        }
			        }
		        } while (System.DateTime.Now.Subtract(strt).TotalMilliseconds <= 2000);

		        if (!answered)
		        {
			        count = -1001;       //Errorcode for 'no answer'
		        }
		        // Restores the default timeouts on every path that reaches this point. The early
		        // -1000 return happens before they are changed.
		        rs232Port.WriteTimeout = WriteTimeout;
		        rs232Port.ReadTimeout = ReadTimeout;
		        rs232Port.DiscardInBuffer();
	        }
	        catch (System.IO.IOException ex)
	        {
		        count = -1000;	//Errorcode for 'port not open'
	        }

            return count;
        }
        /// <summary>
        /// Runs the same exchange as the overload above, but the caller supplies the whole
        /// unexpanded request. The name bytes are decoded with the encoding that
        /// HelperMethods.DetectUnicodeInByteSample returns, falling back to UTF-16 when it returns
        /// null.
        /// </summary>
        public int ReadPumpenString(
          byte[] invalue
        , ref byte[] outvalue
        , ref UInt32 ergebnis
        , ref string Pumpenname
        )
        {
            if (!Globals.DongleInserted)
            {
                return -1002;
            }

            OpenPort();
            int count = 0;
            try
            {
                byte[] b = new byte[(invalue.Length * 2) - 2];
                b[0] = invalue[0];


                for (int i = 0; i < invalue.Length - 2; i++)
                {
                    b[2 * i + 1] = (byte)(((invalue[i + 1] & 0x0F)));
                    b[2 * i + 2] = (byte)(((invalue[i + 1] & 0xF0) >> 4));
                }


                b[b.Length - 1] = invalue[invalue.Length - 1];

                if (rs232Port.IsOpen)
                {
                    rs232Port.ReadTimeout = 800;
                    rs232Port.WriteTimeout = 800;

                    //logging
                    LogTxData(b, 0, b.Length);
                }
                else
                {
                    return -1000;	//Errorcode for 'port not open'
                }
                DateTime strt = System.DateTime.Now;
                bool answered = false;
                do
                {
                    Thread.Sleep(500);
                    if ((rs232Port.BytesToRead > 0) && (rs232Port.BytesToRead <= outvalue.Length))
                    {
                        count = LogRxData(ref outvalue, 0, rs232Port.BytesToRead);
                        if (outvalue[0] == 0xE0)
                        {
                            if (outvalue[2] == 0)
                            {
                                //esfehlermeldung bei falscher Adresse  { 0xE0, 0x01, 0x00, 0x05, 0x01, 0x81, 0xEF };
                                count = -1;
                                ergebnis = outvalue[6];
                            }
                            else
                            {
				                // Copies out just the count-9 name bytes, so the detection sees
				                // only the text and not the bytes around it.
				                byte[] Name = new byte[count - 9];
					            Buffer.BlockCopy(outvalue, 6, Name, 0, count - 9);
					            Encoding enc;
					            enc = HelperMethods.DetectUnicodeInByteSample(Name);
					            if(enc != null) Pumpenname = enc.GetString(Name);
					            else Pumpenname = System.Text.Encoding.Unicode.GetString(outvalue, 6, count - 9); 
                                answered = true;
                                break;
                            }

                        }
                    }
                } while (System.DateTime.Now.Subtract(strt).TotalMilliseconds <= 2000);

                if (!answered)
                {
                    count = -1001;       //Errorcode for 'no answer'
                }
                rs232Port.WriteTimeout = WriteTimeout;
                rs232Port.ReadTimeout = ReadTimeout;
                rs232Port.DiscardInBuffer();
            }
            catch (System.IO.IOException ex)
            {
                count = -1000;	//Errorcode for 'port not open'
            }

            return count;
        }

        /// <summary>
        /// Every transmit passes through here: the bytes are written to the port first, then handed
        /// to the file log, which records them only when the developer flag is set.
        /// </summary>
        public void LogTxData(byte[] _buffer, int _offset, int _count)
        {
            rs232Port.Write(_buffer, _offset, _count);
            lorrobex_log.WriteDataToLog(_buffer, _offset, _count, false);
        }
        /// <summary>
        /// Reads up to _count bytes into _buffer and returns how many Read actually delivered.
        /// Callers size the decoded payload from that number, not from BytesToRead.
        /// </summary>
        public int LogRxData(ref byte[] _buffer, int _offset, int _count)
        {
	        int count = rs232Port.Read(_buffer , _offset , _count);
            lorrobex_log.WriteDataToLog(_buffer, _offset, _count, true);
	        return count;
        }

    }
}
