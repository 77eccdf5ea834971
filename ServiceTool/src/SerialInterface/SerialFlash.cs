/*
 * Drives a flash bootloader over the port inherited from SerialBase. InitFlashSetting must run
 * first, because it reopens the port at 57600 baud. After that, EnterFlashMode sends a sync byte,
 * and each other method sends a single command byte. Every call then polls until data arrives or a
 * fixed window expires, and returns the first reply byte, or 0 when nothing arrives, so a real
 * 0x00 reply cannot be told apart from a timeout. Most commands purge both driver buffers before
 * and after, so stale or surplus bytes do not leak into the next result.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace ServiceTool.SerialInterface
{
    public class SerialFlash : SerialBase
    {
        #region constructor

            public SerialFlash(SerialPort port) : base(port)
            {
                rs232Port = port; 
            }

        #endregion

        #region public methods

            /// <summary>
            /// Initializes the serial port to communicate with 
            /// the flash bootloader
            /// </summary>
            public void InitFlashSetting()
            {
                // Closes and reopens around the new settings; ReadTimeout, WriteTimeout, DTR and
                // RTS keep the values set by the base constructor, since they are not assigned
                // here.
                rs232Port.Close();
 
                rs232Port.BaudRate = 57600;
                rs232Port.DataBits = 8;
                rs232Port.Parity = Parity.None;
                rs232Port.StopBits = StopBits.One;

                rs232Port.Open();
            }


            /// <summary>
            /// Sends a sync sequence to a device which will run 
            /// the flash bootloader to the entry mode.
            /// </summary>
            /// <returns>entry mode value, normal 0x55, EraseMode or Timeout with 0x00</returns>
            public byte EnterFlashMode()
            {
                byte Ergebnis = 0;                       
                byte[] Response = new byte[36];
                TimeSpan Diff;

                // First sync attempt: one byte is sent, then the port is polled every 50 ms for
                // about 500 ms.
                rs232Port.Write(new byte[] {0x0D}, 0, 1);

                DateTime timestamp = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(50);

                    if ( rs232Port.BytesToRead > 0)
                    {
                        // Math.Min caps the read at the 36-byte buffer, so a longer burst cannot
                        // overrun it; the surplus stays in the driver until the Purge at the end.
                        rs232Port.Read(Response, 0, Math.Min(rs232Port.BytesToRead, Response.Length));

                        // Only the first byte counts as the result, whatever else arrived with it.
                        Ergebnis = Response[0];

                        goto end;              
                    }
                    Diff = DateTime.Now.Subtract(timestamp);

                } while (Diff.TotalMilliseconds <= 500);

                // Second sync attempt, reached only after the first window passes with no data.
                rs232Port.Write(new byte[] {0x0D}, 0, 1);
                do
                {
                    System.Threading.Thread.Sleep(50);

                    if ( rs232Port.BytesToRead > 0)
                    {
                        rs232Port.Read(Response, 0, Math.Min(rs232Port.BytesToRead, Response.Length));

                        Ergebnis = Response[0];

                        goto end;
                    }
                    Diff = DateTime.Now.Subtract(timestamp);

                } while (Diff.TotalMilliseconds <= 500);


                // Neither attempt got a reply, so this method returns 0.
                Ergebnis = 0;
            end: ;
                // Runs on both the reply path and the timeout path, discarding any bytes beyond
                // the one returned.
                Purge();
                return Ergebnis;
               
            }


            /// <summary>
            /// Sends a blank check commando for all user blocks to the device. 
            /// </summary>
            /// <returns>0x01, success; 0x02 failure</returns>
            public byte BlanckCheckUserBlocks()
            {
                // Purged first so that a stale byte from earlier traffic cannot be taken as this
                // command's reply.
                Purge(true, true);

                byte Ergebnis = 0;                 
                byte[] Response = new byte[36]; 
                TimeSpan Diff;

                rs232Port.Write(new byte[] {0x31}, 0, 1);

                DateTime timestamp = DateTime.Now;
                do
                {
                    // Polls at 100 ms within a 500 ms window, which gives about five checks before
                    // falling back to 0.
                    System.Threading.Thread.Sleep(100);

                    if ( rs232Port.BytesToRead > 0)
                    {
                        rs232Port.Read(Response, 0, Math.Min(rs232Port.BytesToRead, Response.Length));

                        Ergebnis = Response[0];

                        goto end;              
                    }
                    Diff = DateTime.Now.Subtract(timestamp);

                } while (Diff.TotalMilliseconds <= 500);
                Ergebnis = 0;


            end: ;
                // Clears the rest of the reply so the next command starts with empty buffers.
                Purge(true, true);

                return Ergebnis;
            }


            /// <summary>
            /// Sends the Get Bootloader Software Version commando
            /// </summary>
            /// <returns>Value of bootloader software version, 0x00 failure</returns>
            public byte GetBootloaderSoftwareVersion()
            {
                // Same pattern as the blank check: purge, send one byte, take the first reply byte
                // or 0 after about 500 ms.
                Purge(true, true);

                byte Ergebnis = 0;                
                byte[] Response = new byte[36]; 
                TimeSpan Diff;

                rs232Port.Write(new byte[] {0x36}, 0, 1);

                DateTime timestamp = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(100);

                    if ( rs232Port.BytesToRead > 0)
                    {
                        rs232Port.Read(Response, 0, Math.Min(rs232Port.BytesToRead, Response.Length));

                        Ergebnis = Response[0];

                        goto end;              
                    }
                    Diff = DateTime.Now.Subtract(timestamp);

                } while (Diff.TotalMilliseconds <= 500);


                Ergebnis = 0;

            end: ;
                // Leftover reply bytes are discarded before returning.
                Purge(true, true);

                return Ergebnis;
            }


            /// <summary>
            /// Sends the CMD to the device to start the user program flash
            /// </summary>
            /// <returns>0x01, success; 0x02 failure</returns>
            public byte StartUserProgramm()
            {
                // The result byte is the device's acknowledgement, per the summary above; a
                // timeout returns 0, which is neither listed value.
                Purge(true, true);

                byte Ergebnis = 0;                
                byte[] Response = new byte[36]; 
                TimeSpan Diff;

                rs232Port.Write(new byte[] {0x35}, 0, 1);

                DateTime timestamp = DateTime.Now;
                do
                {
                    System.Threading.Thread.Sleep(100);

                    if ( rs232Port.BytesToRead > 0)
                    {
                        rs232Port.Read(Response, 0, Math.Min(rs232Port.BytesToRead, Response.Length));

                        Ergebnis = Response[0];

                        goto end;              
                    }
                    Diff = DateTime.Now.Subtract(timestamp);

                } while (Diff.TotalMilliseconds <= 500);

                Ergebnis = 0;

            end: ;
                Purge(true, true);
              
                return Ergebnis;
            }


            /// <summary>
            /// Erases the whole flash memory for the user program.
            /// </summary>
            /// <returns>0x01, success; 0x02 failure</returns>
            public byte EraseAllUserBlocks()
            {
                // Erasing follows the same request pattern, but only purges before sending.
                Purge(true, true);

                byte Ergebnis = 0;                    
                byte[] Response = new byte[36];
                TimeSpan Diff;

                rs232Port.Write(new byte[] {0x32}, 0, 1);

                DateTime timestamp = DateTime.Now;
                do
                {
                    // The 3000 ms window is six times that of the other commands, which gives
                    // about thirty polls at 100 ms.
                    System.Threading.Thread.Sleep(100);

                    if ( rs232Port.BytesToRead > 0)
                    {
                        rs232Port.Read(Response, 0, Math.Min(rs232Port.BytesToRead, Response.Length));

                        Ergebnis = Response[0];

                        goto end;              
                    }
                    Diff = DateTime.Now.Subtract(timestamp);

                } while (Diff.TotalMilliseconds <= 3000);
                Ergebnis = 0;

            end: ;
                // Returns without purging, so any reply bytes past the first stay in the driver
                // buffer until a later Purge.
                return Ergebnis;
            }
            

        #endregion
    }
}
