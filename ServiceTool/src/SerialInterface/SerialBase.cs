/*
 * Wraps one SerialPort shared with the flash subclass. The constructor applies fixed 19200-baud
 * 8N1 settings plus the timeout fields. The request methods send short byte sequences through
 * LogTxData, which writes to the port and then logs the same bytes. Get_SW_Version polls for a
 * reply of at least three bytes, stores the combined version in Globals.StickSoftwareVersion, and
 * returns either the byte count or a negative error code. The port must be opened with OpenPort
 * before any request, since a closed port yields -1000 at once.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

using ServiceTool.Core;

namespace ServiceTool.SerialInterface
{
    public class SerialBase
    {
        #region const

            /// <summary>
            /// Rate for normal operation only; the flash subclass reconfigures the same port to a
            /// different rate.
            /// </summary>
            private const int BaudRate = 19200;
            private const int DataBits = 8;

            public const int ConnectTimeout = 1000;
            public const int IdleTaskTime = 100;

            public const int ConnectFlagFast = 0xF0;
            public const int MessageFlagFast = 0xE0;
            public const int MessageFlagSoftwareVersion = 0xc1;

        #endregion

        #region member variables

            /// <summary>
            /// Public and shared with the subclass, so every method in both classes reads and
            /// writes this one instance and sees its open state and driver buffers.
            /// </summary>
            public SerialPort rs232Port;
       
            /// <summary>
            /// Serves both as the port's read timeout, applied once in SerialPortInitializing, and
            /// as the polling window of Get_SW_Version; changing it after construction affects only
            /// the polling loop unless SerialPortInitializing runs again.
            /// </summary>
            public int ReadTimeout  = 205;
            public int WriteTimeout = 100;

        #endregion

        #region public methods

            public SerialBase(SerialPort port)
            {

                rs232Port = port;

                // Field initializers have already run at this point, so the port receives
                // ReadTimeout 205 and WriteTimeout 100.
                SerialPortInitializing();
            }

            /// <summary>
            /// Initializes the serial port 
            /// </summary>
            public void SerialPortInitializing()
            {
                // initialize port
                rs232Port.BaudRate = BaudRate;
                rs232Port.DataBits = DataBits;
                rs232Port.Parity = Parity.None;
                rs232Port.StopBits = StopBits.One;
                rs232Port.ReadTimeout = ReadTimeout;
                rs232Port.WriteTimeout = WriteTimeout;

                // Both control lines are driven inactive, and nothing else in these classes
                // changes them, so they stay off after InitFlashSetting too.
                rs232Port.DtrEnable = false;
                rs232Port.RtsEnable = false;
            }

            /// <summary>
            /// The caller must pass an ergebnis2 buffer large enough for everything the device
            /// sends, because reads append at the running offset; a too-short buffer makes Read
            /// throw, which ends in -1000. On success ergebnis holds the version and the return
            /// value is the number of bytes collected, at least 3.
            /// </summary>
            public int Get_SW_Version(ref uint ergebnis, ref byte[] ergebnis2)
            {
                int ret_val = 0;
     
                byte[] buffer;
                int received = 0;

                DateTime timestamp;
                TimeSpan Diff;

                try
                {
                    if( rs232Port.IsOpen )
                    {
                        // The request starts with the software version flag, and only a reply
                        // whose first byte is the same flag is accepted below.
                        buffer = new byte[] {(byte)MessageFlagSoftwareVersion, 0xEF};

                        LogTxData(buffer, 0, buffer.Length);
                    }
                    else
                    {
                        ret_val = -1000;//"SERIAÖ FEHLER"
                        goto  end;
                    }

                    timestamp = DateTime.Now;
                    // Sleeps IdleTaskTime before each poll and stops once elapsed time exceeds
                    // ReadTimeout; with 100 and 205 that gives about three polls, near 100, 200
                    // and 300 ms, before the timeout code is set.
                    do
                    {
                        System.Threading.Thread.Sleep(IdleTaskTime);

                        if ( rs232Port.BytesToRead > 0)
                        {
                            // Appends whatever has arrived after the bytes already collected, so a
                            // reply split across several polls is reassembled in order.
                            received += rs232Port.Read(ergebnis2, received, rs232Port.BytesToRead);
                            ret_val = received;
                            // A reply not starting with the flag is dropped by restarting the
                            // count, so the next read overwrites the buffer from index 0.
                            if (ergebnis2[0] != MessageFlagSoftwareVersion)
                            {
                                received = 0;
                            }

                            if (received >= 3 && ergebnis2[0] == MessageFlagSoftwareVersion)
                            {
                                // Bytes 1 and 2 form a big-endian 16-bit value: with 0x02 and 0x15
                                // the shift gives 0x0200, the mask keeps bits 8 to 15, and adding
                                // 0x15 gives 0x0215, which is 533.
                                ergebnis = ergebnis2[1];
                                ergebnis = ergebnis <<8;
                                ergebnis = ergebnis & 0x0000FF00;
                                ergebnis = ergebnis + ergebnis2[2];

                                Globals.StickSoftwareVersion=(int)ergebnis;

                                goto end;                       
                            }
                        }
                        Diff = DateTime.Now.Subtract(timestamp);

                    } while (Diff.TotalMilliseconds <= ReadTimeout);

                    // Reached only when the whole window passes without a flagged reply of three
                    // or more bytes.
                    ret_val = -1001;//"SERIAL TIMEOUT SW VERSION";
                }
                catch
                {
                    // Any exception from writing or reading maps to the same code as a closed
                    // port.
                    ret_val = -1000;//"SERIAÖ FEHLER"
                }

            end: ;
                return ret_val;
            }


                
            /// <summary>
            /// Reset a device manually
            /// </summary>
            /// <returns></returns>
            public int Reset_Renesas()
            {
                int ret_val = 0;

                byte[] msgBytes;

                // Exceptions are swallowed here, so a failed write still returns 0; only a closed
                // port gives -1000.
                try
                {
                    if( rs232Port.IsOpen )
                    {
                        msgBytes = new byte[] { 0xC2, 0xEF };
                        LogTxData(msgBytes, 0, msgBytes.Length); 

                        // Blocks the caller for 800 ms after sending, and no reply is read.
                        System.Threading.Thread.Sleep(800);
                    }
                    else
                    {
                        ret_val = -1000;//"SERIAÖ FEHLER"
                        goto end;
                    }
                }
                catch
                {
                }
            end: ;
                return ret_val;
            }


            /// <summary>
            /// Purges data in the driver's transmit 
            /// and receive buffers.
            /// </summary>
            public void Purge()
            {
                // Drops unread received bytes and unsent bytes held by the driver, so the next
                // exchange starts empty.
                rs232Port.DiscardInBuffer();
                rs232Port.DiscardOutBuffer(); 
                
            }


            /// <summary>
            /// Purges data in the driver's transmit 
            /// and/ or receive buffers.
            /// </summary>
            /// <param name="input">discard the input buffer (true|false)</param>
            /// <param name="output">discard the output buffer (true|false)</param>
            public void Purge(bool input, bool output)
            {
                if (input)
                {
                    rs232Port.DiscardInBuffer(); 
                }
            
                if (output)
                {
                    rs232Port.DiscardOutBuffer(); 
                }
            }

            /// <summary>
            /// Validates whether the serial port is open
            /// </summary>
            /// <returns>true|false</returns>
            public bool IsOpenPort()
            {
                return rs232Port.IsOpen;
            }


            /// <summary>
            /// Trys to open the serial port if its not open yet
            /// </summary>
            public void OpenPort()
            {
                // Guarded because SerialPort.Open throws when the port is already open.
                if (!rs232Port.IsOpen)
                {
                    rs232Port.Open();
                }
            }


            /// <summary>
            /// Trys to close the serial port if the port is open
            /// </summary>
            public void ClosePort()
            {
                rs232Port.Close(); 
            }


        /// <summary>
        /// Writes message into logfile
        /// </summary>
        /// <param name="_buffer"></param>
        /// <param name="_offset"></param>
        /// <param name="_count"></param>
        private void LogTxData(byte[] _buffer, int _offset, int _count)
        {
            // The port write comes first, so if it throws, nothing is logged and the exception
            // reaches the caller's catch block.
            rs232Port.Write(_buffer, _offset, _count);

            lorrobex_log.WriteDataToLog(_buffer, _offset, _count, false);
        }

        #endregion

    }
}
