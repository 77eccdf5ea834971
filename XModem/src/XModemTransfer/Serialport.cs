/*
 * Sends a file over a serial port with the XModem protocol, as a subclass of SerialPort. SendFile
 * runs the whole transfer: it waits for the receiver's NAK or 'C', cuts the file into 128-byte
 * blocks, passes each to SendPacket, and uses WaitACK to read the one-byte reply before it moves
 * on or resends. The fields m_Cancel, m_BlockNumber and m_TransferStarted carry state between
 * these calls, and CancelTransfer sets m_Cancel so that later writes are skipped. XTransferStatus
 * stores each status change and raises TransferStatusChanged.
 */
using XModem.My;
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Threading;

namespace XModem.XModemTransfer
{
    /// <summary>
    /// Adds XModem sending on top of SerialPort, so the caller opens and configures the port
    /// through the base class before calling SendFile.
    /// </summary>
    [CLSCompliant(false)]
    public class Serialport : System.IO.Ports.SerialPort
    {
        public delegate void TransferStatusChangedEventHandler(object Sender, EventArgs e);
        /// <summary>
        /// Handlers get null EventArgs and must read the TransferStatus property to learn the new
        /// status.
        /// </summary>
        public event TransferStatusChangedEventHandler TransferStatusChanged;

        /// <summary>
        /// Negative members are failures, zero is waiting, and positive members are progress or
        /// success.
        /// </summary>
        public enum FileTransferStatus
        {
            CANCELLED = -300,
            ERROR_COUNT_EXCEEDED = -400,
            FILENAME_NOT_FOUND = -500,
            NO_FILENAME = -200,
            NO_START = -100,
            PACKET_RECEIVED = 300,
            PACKET_SENT = 200,
            TRANSFER_STARTED = 100,
            TRANSFER_SUCCEEDED = 1000,
            USER_PROGRAMM_START_READY = 1001,
            WAITING = 0
        }

        /// <summary>
        /// ACK, CAN, EOT, NAK and SOH hold the standard ASCII control byte values, CRCSTART is the
        /// character 'C', and CTRLZ is the default padding byte.
        /// </summary>
        private const short ACK = 6;
        /// <summary>
        /// These ...RECEIVED codes are what WaitACK returns for each reply byte. A return of 0, the
        /// default, means the timeout ran out.
        /// </summary>
        private const short ACKRECEIVED = 1;
        private const short CAN = 24;
        private const short CANRECEIVED = -2;
        private const short CRCSTART = 67;
        private const short CRECEIVED = -3;
        private const short CTRLZ = 26;
        private const short EOT = 4;

        /// <summary>
        /// Block counter in the packet header. As a byte it wraps from 255 to 0.
        /// </summary>
        private byte m_BlockNumber;
        private int m_BytesTransfered;
        /// <summary>
        /// Set by CancelTransfer and checked before every Write and between transfer steps.
        /// </summary>
        private bool m_Cancel;
        private bool m_EnableCancel;
        private short m_MaxErrorCount;
        private byte m_PackCharacter;
        /// <summary>
        /// Kept in milliseconds, although the PacketTimeout property takes and returns seconds.
        /// </summary>
        private int m_PacketTimeout;
        private byte m_ReceiveBlockNumber;
        private string m_ReceiveFilename;
        private string m_SendFileName;
        private int m_StartTime;
        private bool m_TransferStarted;
        private FileTransferStatus m_TransferStatus;
        private bool m_UseCRC;
        private short mCommEvent;
        private const short NAK = 21;
        private const short NAKRECEIVED = -1;
        private const short SOH = 1;
        private TransferStatusChangedEventHandler TransferStatusChangeEvent;

        private long m_FlashFileSize;

        private int m_CommPort;

        public Serialport()
        {
            // 10000 ms, which PacketTimeout reports as 10 seconds. m_MaxErrorCount is set to 2
            // directly here, below the minimum of 5 that the MaxErrorCount setter enforces.
            m_PacketTimeout = 10000;
            m_PackCharacter = (byte)CTRLZ;
            m_MaxErrorCount = 2;
        }

        public void ClosePort()
        {
            try
            {
                // Exceptions from Close are swallowed, so calling this on a port that is closed or
                // faulted does not throw.
                Close();
            }
            catch (Exception)
            {
            }
        }

        public void CancelTransfer()
        {
            // SendFile polls this flag between steps. If a transfer is running, CANCELLED is
            // raised at once, and SendFile may raise it again when it notices the flag.
            m_Cancel = true;
            if (m_TransferStarted)
            {
                XTransferStatus(FileTransferStatus.CANCELLED);
                m_TransferStarted = false;
            }
        }

        /// <summary>
        /// CRC-16 with polynomial 0x1021 and a zero start value. Length is the last index, not a
        /// count, so bytes 0 through Length are hashed. Example: the single byte 0x01 gives 0x0100,
        /// and after eight shifts it becomes 0x1021.
        /// </summary>
        private int CRCcalc2(ref byte[] Buffer, ref int Length)
        {
            int CRCcalc;

            short j;

            CRCcalc = 0;

            //16bit CRC calculation
            //using the CCITT polynomial
            //x^16 + x^12 + x^5 + x^0
            for (int index = 0; index <= Length; index++)
            {
                //shift to high byte
                CRCcalc ^= Buffer[index] * 256;
                j = 0;
                do
                {
                    // When the top bit is set, a left shift would push it out, so the polynomial
                    // is XORed in and the result is masked back to 16 bits.
                    if ((CRCcalc & 0x8000) > 0)
                        CRCcalc = ((CRCcalc * 2) ^ 0x1021) & 0xFFFF;
                    else
                        CRCcalc = (CRCcalc * 2) & 0xFFFF;
                    j++;
                } while (j <= 7);
            }
            return CRCcalc;
        }

        /// <summary>
        /// Busy-waits for Wait seconds, rounded to whole milliseconds. For example, Delay(2) spins
        /// for 2000 ms and yields with Sleep(0). Zero or negative values return at once.
        /// </summary>
        private void Delay(float Wait)
        {
            int start;

            if (Wait > 0.0f)
            {
                start = Environment.TickCount;
                while (Environment.TickCount - start < (int)Math.Round(Wait * 1000.0f))
                    Thread.Sleep(0);
            }

        }

        /// <summary>
        /// Clears the run state after any ending, so FlashFileSize reads 0 once SendFile has
        /// returned.
        /// </summary>
        private void ResetMode()
        {
            m_TransferStarted = false;
            m_FlashFileSize = 0L;
            m_Cancel = false;
        }

        /// <summary>
        /// Returns true once every block has been ACKed and EOT has been sent. Every early exit
        /// raises a failure status and returns false.
        /// </summary>
        public bool SendFile()
        {
            bool SendFile = false;
            bool LastPacket = false;
            bool Resend = false;
            System.IO.FileStream TheFile = null;
            System.IO.BinaryReader ThisFile;
            int ErrorCount = 0, Position = 0, SendError = 0;
            byte[] Packet = new byte[1];
            System.IO.FileInfo MyFile;

            try
            {
                if (System.IO.File.Exists(SendFilename) == false)
                {
                    XTransferStatus(FileTransferStatus.FILENAME_NOT_FOUND);
                    return false;
                }
                long ByteCount;
                byte[] PacketData;

                Position = 0;
                m_TransferStarted = true;
                // Clears stale bytes so that the first WaitACK only sees the receiver's reply to
                // this transfer.
                DiscardInBuffer();
                DiscardOutBuffer();

                // Writes the single character '4' to the port before the handshake.
                Packet[0] = (byte)'4';
                if (m_Cancel == false)
                    Write(Packet, 0, 1);
                // A cancel requested before this point is cleared here, after the write check, so
                // it does not stop the transfer.
                m_Cancel = false;
                m_StartTime = 0;

                MyFile = new System.IO.FileInfo(SendFilename);
                m_FlashFileSize = MyFile.Length;

                TheFile = MyFile.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read);
                XTransferStatus(FileTransferStatus.WAITING);
                // Waits for the receiver to start. Each WaitACK call counts as one try, and only
                // NAK or 'C' ends the wait. ACK, CAN or a timeout use up a try.
                while (!(ErrorCount >= m_MaxErrorCount | m_Cancel))
                {
                    ErrorCount += 1;

                    short RecValue = WaitACK();

                    // Either start byte is accepted. Whether a checksum or a CRC follows depends
                    // only on UseCRC, not on which byte came back.
                    if (RecValue == -1 | RecValue == -3)
                    {
                        break;
                    }
                }

                if (m_Cancel)
                {
                    XTransferStatus(FileTransferStatus.CANCELLED);
                    ResetMode();
                    return false;
                }
                else if (ErrorCount >= m_MaxErrorCount)//wenn der Benutzer-Code nicht anspricht
                {
                    XTransferStatus(FileTransferStatus.NO_START);
                    ResetMode();
                    return false;
                }


                XTransferStatus(FileTransferStatus.TRANSFER_STARTED);

                m_BlockNumber = 0;
                ThisFile = new System.IO.BinaryReader(TheFile);
                //Hier kommt die Transfererei
                ThisFile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                while (!(LastPacket == true))
                {
                    ByteCount = 127;// 128 - 1;
                    // Example with a 300-byte file: Position 0 and 128 are below 172, so they get
                    // full blocks. At Position 256 the else branch makes a 44-byte last block with
                    // ByteCount 43. A file of 128 bytes or less is sent as one last block.
                    if (Position < MyFile.Length - 128)
                    {
                        PacketData = new byte[128];
                    }
                    else
                    {
                        PacketData = new byte[(int)MyFile.Length - Position - 1 + 1 - 1 + 1];
                        ByteCount = (int)MyFile.Length - Position - 1;
                        LastPacket = true;
                    }

                    // Advanced before sending, so BytesTransfered counts in whole blocks. It reads
                    // 384 after the last ACK of a 300-byte file.
                    Position += 128;
                    //Datenpaket aus Datei lesen
                    for (long i = 0; i <= ByteCount; i++)
                    {
                        PacketData[(int)i] = ThisFile.ReadByte();
                    }
                    if (m_Cancel)
                    {
                        //Close File
                        if (ThisFile != null)
                            ThisFile.Close();
                        TheFile.Flush();
                        TheFile.Close();

                        Packet[0] = (byte)CAN;
                        Delay(2);
                        if (m_Cancel == false)
                            Write(Packet, 0, Packet.Length);
                        ResetMode();
                        return false;
                    }
                    //Versenden
                    SendError = 0;
                    // Allows up to m_MaxErrorCount + 1 attempts. The first attempt moves on to the
                    // next block number, and later ones resend the same number. A NAK or a timeout
                    // just loops again.
                    while (!(SendError > m_MaxErrorCount | m_Cancel))
                    {
                        SendError += 1;
                        if (SendError == 1)
                        {
                            Resend = false;
                            SendPacket(ref PacketData, ByteCount, ref Resend);
                        }
                        else
                        {
                            Resend = true;
                            SendPacket(ref PacketData, ByteCount, ref Resend);
                        }

                        short RecValue = WaitACK();
                        if (RecValue == 1)
                        {
                            m_BytesTransfered = Position;
                            // Reset to 0 so the checks below do not treat an acknowledged block as
                            // an error.
                            SendError = 0;
                            if (LastPacket == true)
                                XTransferStatus(FileTransferStatus.TRANSFER_SUCCEEDED);
                            break;
                        }
                        else if (RecValue == -2)//if ACK GOT CANCEL Symbol
                        {
                            XTransferStatus(FileTransferStatus.CANCELLED);
                            ResetMode();
                            return false;
                        }
                    }

                    // When every attempt fails, SendError ends at m_MaxErrorCount + 1, which meets
                    // this test.
                    if (SendError >= m_MaxErrorCount)
                    {
                        XTransferStatus(FileTransferStatus.ERROR_COUNT_EXCEEDED);
                        ResetMode();
                        return false;
                    }
                    else if (m_Cancel)
                    {
                        XTransferStatus(FileTransferStatus.CANCELLED);
                        ResetMode();
                        return false;
                    }

                    if (SendError >= m_MaxErrorCount)
                    {
                        XTransferStatus(FileTransferStatus.ERROR_COUNT_EXCEEDED);
                        ResetMode();
                        return false;
                    }
                    else if (m_Cancel)
                    {
                        XTransferStatus(FileTransferStatus.CANCELLED);
                        ResetMode();
                        return false;
                    }
                }

                //Send EOT

                Delay(0.5f);
                Packet[0] = (byte)EOT;
                if (m_Cancel == false)
                    Write(Packet, 0, 1);
                // ErrorCount still holds the handshake count, so this loop waits for the EOT ACK
                // at most 6 minus that count times. Success is reported whether or not EOT is
                // acknowledged.
                while (ErrorCount < 6)
                {
                    ErrorCount += 1;
                    if (WaitACK() == 1)
                        break;
                    if (m_Cancel == false)
                        Write(Packet, 0, 1);
                }

                m_TransferStarted = false;
                SendFile = true;
                if (TheFile != null)
                {
                    TheFile.Flush();
                    TheFile.Close();
                }
                ResetMode();
            }
            catch (Exception)
            {
                // A cancelled run is reported as CANCELLED. Any other exception returns false
                // without raising a status.
                if (m_Cancel)
                {
                    XTransferStatus(FileTransferStatus.CANCELLED);
                    ResetMode();
                }
                if (TheFile != null)
                {
                    TheFile.Flush();
                    TheFile.Close();
                }
                return false;
            }
            finally
            {
                if (TheFile != null)
                    TheFile.Close();
            }

            // Reached only on the success path, because every failure returns earlier from inside
            // the try.
            XTransferStatus(FileTransferStatus.USER_PROGRAMM_START_READY);
            return SendFile;
        }

        /// <summary>
        /// Writes a 3-byte header, a 128-byte payload and then a checksum or CRC. SendBuffer is
        /// passed by ref and may be replaced by a padded copy, which changes the caller's
        /// PacketData.
        /// </summary>
        private void SendPacket(ref byte[] SendBuffer, long ByteCount, ref bool Resend)
        {
            byte[] Packet, CRCPacket;

            byte[] TmpBuffer = new byte[0];

            Packet = new byte[3];
            Packet[0] = (byte)SOH;
            if (Resend == false)
            {
                // A fresh packet advances the block number, so the first block is 1, with
                // complement 254. A resend keeps the number so the receiver can see the repeat.
                m_BlockNumber++;
                Packet[1] = (byte)m_BlockNumber;
                byte CompByte = (byte)(255 - m_BlockNumber);
                Packet[2] = CompByte;
            }
            else
            {
                Packet[1] = (byte)m_BlockNumber;
                byte CompByte = (byte)(255 - m_BlockNumber);
                Packet[2] = CompByte;
            }
            if (m_Cancel == false)
                Write(Packet, 0, Packet.Length);

            // UBound below 127 means fewer than 128 bytes, so the data is copied into a new
            // 128-byte buffer before padding.
            if (Information.UBound(SendBuffer, 1) < 127)
            {
                TmpBuffer = new byte[128];

                Array.Copy(SendBuffer, TmpBuffer, SendBuffer.Length);
            }

            if ((TmpBuffer != null) && TmpBuffer.Length > 0)
                SendBuffer = TmpBuffer;

            //fill buffer to 128 Byte
            for (int x = (int)ByteCount + 1; x <= 127; x++)
            {
                SendBuffer[x] = m_PackCharacter;
            }

            if (m_Cancel == false)
                Write(SendBuffer, 0, SendBuffer.Length);
            if (!m_UseCRC)
            {
                // Without CRC, the trailer is one byte: the sum of all 128 bytes modulo 256.
                int Checksum = 0;
                for (int i = 0; i <= Information.UBound(SendBuffer, 1); i++)
                    Checksum = (Checksum + SendBuffer[i]) & 255;
                CRCPacket = new byte[] { (byte)Checksum };
            }
            else
            {
                int CRCPack;
                int LastIndex = Information.UBound(SendBuffer, 1);

                CRCPack = CRCcalc2(ref SendBuffer, ref LastIndex);
                // The CRC is sent high byte first, then low byte.
                CRCPacket = new byte[] { (byte)(CRCPack / 256), (byte)(CRCPack % 256) };

            }

            if (m_Cancel == false)
                Write(CRCPacket, 0, CRCPacket.Length);
            // Raised even when the writes were skipped because of a cancel.
            XTransferStatus(FileTransferStatus.PACKET_SENT);

        }

        /// <summary>
        /// Polls the port until a recognised reply byte arrives or m_PacketTimeout milliseconds
        /// pass. Only the first byte of each read is checked, and a chunk that starts with any
        /// other byte is dropped.
        /// </summary>
        private short WaitACK()
        {
            byte[] RecString = new byte[0];
            int start = Environment.TickCount;
            short result = default(short);

            while (Environment.TickCount - start < m_PacketTimeout)
            {
                if (BytesToRead > 0)
                {
                    // The buffer is one byte longer than the bytes to read, so after any read it
                    // has at least two elements.
                    RecString = new byte[BytesToRead - 1 + 1 + 1];

                    Read(RecString, 0, BytesToRead);

                    if (RecString != null && RecString.Length >= 1)
                    {
                        if (RecString[0] == ACK)
                        {
                            result = ACKRECEIVED;

                            break;
                        }
                        else if (RecString[0] == NAK)
                        {
                            result = NAKRECEIVED;
                            break;
                        }
                        else if (RecString[0] == CAN)
                        {
                            result = CANRECEIVED;

                            break;
                        }
                        else if (RecString[0] == CRCSTART)
                        {
                            result = CRECEIVED;

                            break;
                        }
                    }
                }
            }
            if (RecString != null)
            {
                try
                {
                    // After a timeout, a CAN found in the second byte of the last read chunk also
                    // counts as a cancel.
                    if (Environment.TickCount - start >= m_PacketTimeout && RecString.Length >= 1 && RecString[1] == CAN)
                    {
                        result = CANRECEIVED;
                    }

                }
                catch (Exception)
                {
                    // An exception here is treated as a NAK and also sets the cancel flag for the
                    // running transfer.
                    result = NAKRECEIVED;
                    m_Cancel = true;
                }
            }
            return result;
        }

        private void XTransferStatus(FileTransferStatus Status)
        {
            m_TransferStatus = Status;
            // The handler is copied to a local first, so unsubscribing during the null check
            // cannot cause a null call.
            TransferStatusChangedEventHandler tmpEvent = TransferStatusChanged;
            if (tmpEvent != null)
                tmpEvent(this, null);
        }

        /// <summary>
        /// Writes Value and then always listens for about 101 ms. Each new read replaces the
        /// earlier one, so only the last chunk is returned, with one extra zero byte at the end. If
        /// nothing arrives, the result is an empty array.
        /// </summary>
        public byte[] WriteByte(byte[] Value)
        {

            byte[] result = new byte[0];

            if (m_Cancel == false)
                Write(Value, 0, Value.Length);

            int start = Environment.TickCount;
            while (Environment.TickCount - start < 101)
            {
                if (BytesToRead > 0)
                {
                    result = new byte[BytesToRead - 1 + 1 + 1];
                    Read(result, 0, BytesToRead);
                }
            }

            return result;
        }

        public int FlashFileSize
        {
            get
            {
                // Narrowed from long, and set to 0 by ResetMode after every ending.
                return (int)m_FlashFileSize;
            }
        }


        public int BytesTransfered
        {
            get
            {
                return m_BytesTransfered;
            }
        }


        public short MaxErrorCount
        {
            get
            {
                return m_MaxErrorCount;
            }
            set
            {
                // Values below 5 are raised to 5. For example, setting 3 stores 5.
                if (value < 5)
                {
                    m_MaxErrorCount = 5;
                }
                else
                {
                    m_MaxErrorCount = value;
                }
            }
        }

        public byte PackCharacter
        {
            get
            {
                return m_PackCharacter;
            }
            set
            {
                m_PackCharacter = value;
            }
        }


        public int PacketTimeout
        {
            get
            {
                return (int)Math.Round(m_PacketTimeout / 1000.0d);
            }
            set
            {
                // Takes seconds and stores milliseconds. Results below 1000 ms are clamped to 1000
                // with a beep. For example, setting 0 stores 1000, and the getter then returns 1.
                m_PacketTimeout = value * 1000;
                if (m_PacketTimeout < 1000)
                {
                    m_PacketTimeout = 1000;
                    Interaction.Beep();
                }
            }
        }


        public string SendFilename
        {
            get
            {
                return m_SendFileName;
            }
            set
            {
                // SendFile checks this path exists before opening it; if it does not,
                // FILENAME_NOT_FOUND is raised.
                m_SendFileName = value;
            }
        }

        public bool TransferStarted
        {
            get
            {
                return m_TransferStarted;
            }
        }


        public FileTransferStatus TransferStatus
        {
            get
            {
                return m_TransferStatus;
            }
        }

        public bool UseCRC
        {
            get
            {
                return m_UseCRC;
            }
            // Only the caller sets this. It chooses between the two-byte CRC and the one-byte
            // checksum that SendPacket appends.
            set
            {
                m_UseCRC = value;
            }
        }

        public int PortNumber
        {
            get
            {
                return m_CommPort;
            }
            set
            {
                m_CommPort = value;
            }
        }
    }

}
