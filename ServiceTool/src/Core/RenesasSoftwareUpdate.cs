/*
 * Flashes a firmware image to a device over a serial port. CheckSoftwareVersion checks the source
 * image's 4-byte header and reads a 2-byte version and a 16-byte hash from its last 18 bytes.
 * CutSoftwareMD5Off writes a copy of the image without those 18 bytes to the application-data
 * path, and CreateMD5Chechsum hashes that copy. UpdateFlash puts the device into flash mode
 * through CFSerial, blank-checks and erases its user blocks, then sends the copy with an XModem
 * transfer. Progress goes out as a growing text log through FlashState, with FlashStateInt
 * reporting 0 on success or -1 on failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ServiceTool.SerialInterface;
using System.IO;
using System.Threading;

namespace ServiceTool.Core
{


     class RenesasSoftwareUpdate
    {
        #region EVENTS

        /// <summary>
        /// FlashState always carries the whole log built so far in StrBuildermain, not only the
        /// newest line.
        /// </summary>
        public delegate void FlashStateChanged(string Data);
        public delegate void BootloaderSoftwareReaded(string Data);
        /// <summary>
        /// UpdateFlash raises FlashStateInt with 0 after a successful send and with -1 on every
        /// failure path it reports.
        /// </summary>
        public delegate void FlashStateIntChanged(int Data);
        /// <summary>
        /// PacketSend is only raised from xmodem_TransferStatusChanged, and always with false.
        /// </summary>
        public delegate void XModemPacketSend(bool end);
        public event FlashStateChanged FlashState;
        public event BootloaderSoftwareReaded SoftwareReaded;
        public event XModemPacketSend PacketSend;
        public event FlashStateIntChanged FlashStateInt;  

        #endregion

        #region Properties and veriables

        /// <summary>
        /// Set once by the constructor to the length of the copy at FlashFilePath; it stays 0 if no
        /// copy exists at construction time.
        /// </summary>
        public long FlashFileSize;
        /// <summary>
        /// Working copy without the 18-byte trailer. CutSoftwareMD5Off writes it, UpdateFlash sends
        /// it, and DeleteFlashCopy and CheckSoftwareVersion delete it.
        /// </summary>
        static string FlashFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\LORROBEX SE\LORROBEX Service Tool\IR-Stick.bin";
        /// <summary>
        /// Source image that includes the 18-byte trailer; it is only read, never written.
        /// </summary>
        static string FlashFilePath2 = Globals.ApplicationPath + @"\DataIn\Flash\IR-Stick.Flash.2.0.1.bin";
        /// <summary>
        /// Must be assigned before UpdateFlash runs. It sends the bootloader commands and is
        /// reinitialized and reopened after every run when a port name is set.
        /// </summary>
        internal SerialInterface.SerialFlash CFSerial;
        /// <summary>
        /// Shared log. UpdateFlash clears it at the start, and both UpdateFlash and the XModem
        /// status handler append to it.
        /// </summary>
        private StringBuilder StrBuildermain = new StringBuilder(1024);

        #endregion

        public RenesasSoftwareUpdate()
        {
            
                if (File.Exists(FlashFilePath))
                {
                    FileInfo f1 = new FileInfo(FlashFilePath);
                    FlashFileSize = f1.Length;
                }
            
        }
        #region Public Funktions

        /// <summary>
        /// Runs the whole flash sequence. FlashState, SoftwareReaded and FlashStateInt are raised
        /// directly, so they need subscribers before this is called. Whatever path is taken, the
        /// finally block deletes the copy, restores the cursor and reopens CFSerial's port.
        /// </summary>
        public void UpdateFlash()
        {

            // Holds each bootloader reply byte in turn; every command overwrites it.
            byte tmp = 0;

            try
            {
                // Clears the log so lines from an earlier run are not sent again.
                StrBuildermain.Remove(0, StrBuildermain.Length);
                // If the copy is missing, message 395 is logged and the method returns. The
                // finally block still runs and reopens CFSerial's port.
                if (!File.Exists(FlashFilePath))
                {
                    StrBuildermain.Append("> " + Localization.GetAppLocalString("395") + "!\r\n");
                    FlashState(StrBuildermain.ToString());
                    return;
                }

                // The log is empty at this point, so listeners receive an empty string.
                FlashState(StrBuildermain.ToString());
                FileInfo f1 = new FileInfo(FlashFilePath);
                tmp = CFSerial.EnterFlashMode();
                tmp = CFSerial.GetBootloaderSoftwareVersion();
                // The bootloader version byte goes out as its decimal text, for example 5 becomes
                // "5".
                SoftwareReaded(tmp.ToString());
                StrBuildermain.Append("> " + Localization.GetAppLocalString("402") + "!\r\n");
                FlashState(StrBuildermain.ToString());
                tmp = CFSerial.BlanckCheckUserBlocks();

                // Only the blank-check codes 0x82 and 0x83 lead to erasing; any other code takes
                // the failure branch below.
                if (tmp == 0x82 || tmp == 0x83)
                {
                    StrBuildermain.Append("< " + Localization.GetAppLocalString("403") + "!\r\n");
                    FlashState(StrBuildermain.ToString());
                    StrBuildermain.Append("> " + Localization.GetAppLocalString("404") + "!\r\n");
                    FlashState(StrBuildermain.ToString());
                    tmp = CFSerial.EraseAllUserBlocks();
                    // An erase result of 0x6f goes on to the transfer and 0x70 reports failure.
                    // Any other value matches no case, so no FlashStateInt is raised and only the
                    // finally cleanup runs.
                    switch (tmp)
                    {
                        case 0x6f:
                            StrBuildermain.Append("< " + Localization.GetAppLocalString("405") + "!\r\n");
                            FlashState(StrBuildermain.ToString());
                            // CFSerial's port is closed before the XModem object opens
                            // Globals.ComPortName. The finally block reopens it.
                            CFSerial.ClosePort();
                           
                            // A new XModem object is created on each run, and its status handler
                            // appends to the same log.
                            xmodem = new XModem.XModemTransfer.Serialport();
                            xmodem.TransferStatusChanged += new XModem.XModemTransfer.Serialport.TransferStatusChangedEventHandler(xmodem_TransferStatusChanged);
                            // With an empty port name only message 401 is logged. The code still
                            // calls SendFile, without InitPortSettingsXmodem having opened a port.
                            if (!Globals.ComPortName.Equals(""))
                            {
                                InitPortSettingsXmodem(Globals.ComPortName);
                            }
                            else
                            {
                                StrBuildermain.Append("< " + Localization.GetAppLocalString("401") + "!\r\n");
                                FlashState(StrBuildermain.ToString());
                               
                            }
                            StrBuildermain.Append("> " + Localization.GetAppLocalString("400") + ": " + FlashFilePath + "\r\n");
                            FlashState(StrBuildermain.ToString());
                            StrBuildermain.Append("> " + Localization.GetAppLocalString("406") + ": " + f1.Length.ToString() + " Bytes.\r\n");
                            FlashState(StrBuildermain.ToString());
                            // The wait cursor is reset to the default in the finally block.
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                            // start file transmission
                            xmodem.SendFilename = FlashFilePath;
                            bool ok = xmodem.SendFile();
                            if (ok)
                            {
                                Thread.Sleep(100);
                                // After a successful send, the byte 0x35 is written twice 100 ms
                                // later, with a 200 ms pause before the port is closed.
                                xmodem.WriteByte(new byte[] { 0x35 });
                                xmodem.WriteByte(new byte[] { 0x35 });
                                Thread.Sleep(200);
                                xmodem.Close();
                                xmodem.CancelTransfer();
                                xmodem.ClosePort();
                            }
                            else
                            {
                                if (xmodem != null)
                                {
                                    xmodem.Close();
                                    xmodem.CancelTransfer();
                                    xmodem.ClosePort();
                                }
                                FlashStateInt(-1);
                            }
                            // The field still refers to this disposed object, so the finally block
                            // calls Close, CancelTransfer, ClosePort and Dispose on it again.
                            if ( xmodem != null)
                            xmodem.Dispose();
                            // Success logs message 399, with no line break, and raises
                            // FlashStateInt(0).
                            if (ok)
                            {
                                StrBuildermain.Append("> " + Localization.GetAppLocalString("399") + ".");
                                FlashState(StrBuildermain.ToString());
                                FlashStateInt(0);
                            }
                            break;

                        case 0x70:
                            StrBuildermain.Append("< " + Localization.GetAppLocalString("407") + "!\r\n");
                            FlashState(StrBuildermain.ToString());
                            FlashStateInt(-1);
                            break;
                    }
                    
                }
                else
                {
                    // The cleanup below matches the finally block, which runs after it. On this
                    // path CFSerial's port is therefore reinitialized and reopened twice.
                    StrBuildermain.Append("< " + Localization.GetAppLocalString("407") + "!\r\n");
                    FlashState(StrBuildermain.ToString());
                    StrBuildermain.Append("< " + Localization.GetAppLocalString("401") + "!\r\n");
                    FlashState(StrBuildermain.ToString());
                    FlashStateInt(-1);
                    // At this point xmodem can only be an object left from an earlier call, since
                    // this run has not created one.
                    if (xmodem != null)
                    {
                        xmodem.Close();
                        xmodem.CancelTransfer();
                        xmodem.ClosePort();
                        xmodem.Dispose();
                    }
                    DeleteFlashCopy();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    // If the port is open it is closed first, so SerialPortInitializing always
                    // runs on a closed port before OpenPort.
                    if (!Globals.ComPortName.Equals(""))
                    {
                        if (!CFSerial.IsOpenPort())
                        {
                            CFSerial.SerialPortInitializing();
                            
                        }
                        else
                        {
                            CFSerial.ClosePort();
                            CFSerial.SerialPortInitializing();
                            
                        }
                        CFSerial.OpenPort();
                    }
                }
                
            }
            catch (Exception)
            {
                // Any exception is discarded and reported only as FlashStateInt(-1).
                FlashStateInt(-1);
                
            }
            finally
            {
                // Runs on every path, including the early return when the copy is missing.
                if (xmodem !=null)
                {
                    xmodem.Close();
                    xmodem.CancelTransfer();
                    xmodem.ClosePort();
                    xmodem.Dispose();
                }
                DeleteFlashCopy();
                // Set the cursor as default arrow.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                if (!Globals.ComPortName.Equals(""))
                {
                    if (!CFSerial.IsOpenPort())
                    {
                        CFSerial.SerialPortInitializing();

                    }
                    else
                    {
                        CFSerial.ClosePort();
                        CFSerial.SerialPortInitializing();

                    }
                    CFSerial.OpenPort();
                }
            }
        }
        #endregion

        #region Private Funktions
        /// <summary>
        /// Kept between calls; UpdateFlash replaces it only in the erase-success case.
        /// </summary>
        private XModem.XModemTransfer.Serialport xmodem;
        /// <summary>
        /// Configures 57600 baud, 8 data bits, no parity, one stop bit, no handshake, DTR on and
        /// RTS off. PacketTimeout is set only after Open. xmodem must already exist.
        /// </summary>
        void InitPortSettingsXmodem(string PortName)
        {
            xmodem.BaudRate = 57600;
            xmodem.DataBits = 8;
            xmodem.PortName = PortName;
            xmodem.Handshake = System.IO.Ports.Handshake.None;
            xmodem.Parity = System.IO.Ports.Parity.None;
            xmodem.StopBits = System.IO.Ports.StopBits.One;
            xmodem.ReadTimeout = 200;
            xmodem.DtrEnable = true;
            xmodem.RtsEnable = false;
            xmodem.Open();
            xmodem.PacketTimeout = 10;
        }
        /// <summary>
        /// Turns XModem status changes into log lines. The error statuses reset the cursor;
        /// CANCELLED is ignored.
        /// </summary>
        void xmodem_TransferStatusChanged(object sender, EventArgs e)
        {
            
                if (xmodem != null)
                {
                    switch (xmodem.TransferStatus)
                    {
                        // This message is fixed English text, while the others come from
                        // Localization.
                        case XModem.XModemTransfer.Serialport.FileTransferStatus.ERROR_COUNT_EXCEEDED:
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            StrBuildermain.Append("< Too many errors.\r\n");
                            FlashState(StrBuildermain.ToString());
                            break;
                        case XModem.XModemTransfer.Serialport.FileTransferStatus.CANCELLED:
                            break;
                        case XModem.XModemTransfer.Serialport.FileTransferStatus.NO_START:
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            StrBuildermain.Append("< " + Localization.GetAppLocalString("408") + ".\r\n");
                            FlashState(StrBuildermain.ToString());
                            break;
                        case XModem.XModemTransfer.Serialport.FileTransferStatus.PACKET_SENT:
                            // No progress is reported before 256 bytes have gone out. After that,
                            // every PACKET_SENT status raises PacketSend(false).
                            if (xmodem.BytesTransfered >= 256)
                                PacketSend(false);
                            break;
                    }
                }
            
        }

        /// <summary>
        /// Does nothing if the copy does not exist.
        /// </summary>
        static public void DeleteFlashCopy()
        {
            if (File.Exists(FlashFilePath))
            {
                File.Delete(FlashFilePath);
            }
        }
        /// <summary>
        /// Compares the arrays element by element over buffer1's length only. With buffer1 {1,2}
        /// and buffer2 {1,2,9} it returns true. An empty buffer1 returns true, and a buffer2
        /// shorter than buffer1 throws IndexOutOfRangeException.
        /// </summary>
        static public bool CheckMD5Hash(byte[] buffer1, byte[] buffer2)
        {
            for (int i = 0; i < buffer1.Length; i++)
            {
                if (buffer1[i] != buffer2[i])
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Returns 0 on success, -1 for an unknown header, -2 on any exception and -3 if the source
        /// image is missing. It deletes any old copy first, and the ref arguments are only written
        /// on the success path.
        /// </summary>
        static public int CheckSoftwareVersion(
        ref byte[] md5hash
        , ref short sv_version
        )
        {
            try
            {
                if (File.Exists(FlashFilePath))
                {
                    File.Delete(FlashFilePath);
                }
                if (!File.Exists(FlashFilePath2))
                {
                    return -3;
                }
                FileInfo SourceFileInfo = new FileInfo(FlashFilePath2);
                FileStream fileRd = SourceFileInfo.Open(FileMode.Open, FileAccess.Read);
                BinaryReader brRd = new BinaryReader(fileRd);
                brRd.BaseStream.Seek(0, SeekOrigin.Begin);
                // A file shorter than 4 bytes gives a shorter array, so CheckFileHeader throws and
                // the result is -2.
                byte[] header = brRd.ReadBytes(4);
                if (CheckFileHeader(header) == -1)
                {
                    return -1;
                }
                // The trailer is the last 18 bytes: 2 version bytes, then 16 hash bytes.
                brRd.BaseStream.Seek(-18, SeekOrigin.End);
                // The first byte is the high byte; trailer bytes 0x02, 0x01 give (2 << 8) + 1 =
                // 513.
                sv_version = brRd.ReadByte();
                sv_version <<= 8;
                sv_version += brRd.ReadByte();
                // These 16 bytes have the length of the MD5 hash from CreateMD5Chechsum, so the
                // two can be passed to CheckMD5Hash.
                md5hash = brRd.ReadBytes(16);

                brRd.Close();
                fileRd.Close();
            }
            catch
            {
                return -2;
            }

            return 0;
        }
        /// <summary>
        /// Copies the source image to FlashFilePath without its 18-byte trailer, replacing any
        /// existing copy; a 1042-byte source yields a 1024-byte copy. It throws if the source is
        /// missing.
        /// </summary>
        static public void CutSoftwareMD5Off()
        {
            FileInfo SourceFileInfo = new FileInfo(FlashFilePath);
            FileStream fileWr = SourceFileInfo.Open(FileMode.Create, FileAccess.Write);
            BinaryWriter brWr = new BinaryWriter(fileWr);

            FileInfo SourceFileInfo1 = new FileInfo(FlashFilePath2);
            FileStream fileRd = SourceFileInfo1.Open(FileMode.Open, FileAccess.Read);
            BinaryReader brRd = new BinaryReader(fileRd);
            brRd.BaseStream.Seek(0, SeekOrigin.Begin);
            for (int i = 0; i < SourceFileInfo1.Length - 18; i++)
            {
                byte data = brRd.ReadByte();
                brWr.Write(data);
            }
            brRd.Close();
            fileWr.Close();
            brWr.Close();
            fileRd.Close();

        }
        /// <summary>
        /// Accepts two 4-byte headers that differ only in the first byte (0xC2 or 0xC4); returns 0
        /// for a match and -1 otherwise.
        /// </summary>
        static private int CheckFileHeader(byte[] Header)
        {
            if ((Header[0] == 0xC2 && Header[1] == 0x41 && Header[2] == 15 && Header[3] == 00) ||
                (Header[0] == 0xC4 && Header[1] == 0x41 && Header[2] == 15 && Header[3] == 00))
            {
                return 0;
            }
            else
                return -1;
        }

        /// <summary>
        /// Returns the 16-byte MD5 of the whole copy at FlashFilePath; it throws if the copy does
        /// not exist.
        /// </summary>
        static public byte[] CreateMD5Chechsum()
        {

            FileStream fileWr = new FileStream(FlashFilePath, FileMode.Open, FileAccess.Read);
            System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] hash = x.ComputeHash(fileWr);
            fileWr.Close();
            return hash;

        }
        #endregion
    }
}
