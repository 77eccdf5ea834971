/*
 * Tests Serialport's XModem upload. With a missing file, SendFile fails with one status event.
 * Otherwise a background thread plays the receiving bootloader on the device end of a PumpLine
 * while the tool end sends a 300-byte image. Blocks the receiver accepts are collected and checked
 * against the image and its padding.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using XModem.XModemTransfer;
using Xunit;

namespace ServiceTool.Tests
{
    public class XModemTests
    {
        [Fact]
        public void SendFileWithoutTheFileReportsFilenameNotFound()
        {
            // The file does not exist, and the port is never opened, so the failure must come
            // before any serial traffic.
            var port = new Serialport { SendFilename = "/nonexistent/stick.mot" };
            int events = 0;
            port.TransferStatusChanged += (s, e) => events++;

            Assert.False(port.SendFile());
            Assert.Equal(Serialport.FileTransferStatus.FILENAME_NOT_FOUND, port.TransferStatus);
            // Exactly one status change is raised for the failure.
            Assert.Equal(1, events);
        }

        /// <summary>
        /// The receiving side of the stick's bootloader: after the '4' command it asks with NAK,
        /// takes 128-byte blocks with their sum, acknowledges each good one and the final EOT.
        /// </summary>
        private static List<byte> Receive(Stream line)
        {
            var data = new List<byte>();
            // Whole chunks are read: Mono's FileStream writes a one-byte read back out with the next write.
            var pending = new Queue<byte>();
            byte[] chunk = new byte[256];
            // Refills the queue from whole reads and throws EndOfStreamException when a read
            // returns nothing, so the thread ends instead of spinning.
            int ReadByte()
            {
                while (pending.Count == 0)
                {
                    int n = line.Read(chunk, 0, chunk.Length);
                    if (n < 1) throw new EndOfStreamException();
                    foreach (byte b in chunk.Take(n)) pending.Enqueue(b);
                }
                return pending.Dequeue();
            }
            void WriteByte(byte b) { line.Write(new[] { b }, 0, 1); line.Flush(); }
            // Skips every byte until the '4' command arrives.
            while (ReadByte() != '4') { }
            WriteByte(0x15);
            // Each block starts with a header byte, and 0x04 (EOT) ends the transfer.
            for (int head = ReadByte(); head != 0x04; head = ReadByte())
            {
                // The 131 bytes are the block number, its complement, 128 data bytes and a
                // one-byte sum.
                byte[] block = new byte[131];
                for (int i = 0; i < block.Length; i++) block[i] = (byte)ReadByte();
                // Example: data bytes summing to 300 need a checksum byte of 44.
                bool good = head == 0x01 && block[0] == (byte)~block[1] && block.Skip(2).Take(128).Sum(b => b) % 256 == block[130];
                if (good) data.AddRange(block.Skip(2).Take(128));
                // 0x06 accepts the block and 0x15 asks for it again.
                WriteByte(good ? (byte)0x06 : (byte)0x15);
            }
            WriteByte(0x06);
            return data;
        }

        [Fact]
        public void SendFileDeliversTheImageInChecksummedBlocks()
        {
            string image = Path.GetTempFileName();
            // 300 bytes fill two blocks and 44 bytes of a third, which is padded with 84 bytes of
            // 0x1A, giving 384 bytes.
            byte[] content = Enumerable.Range(0, 300).Select(i => (byte)(i * 13)).ToArray();
            File.WriteAllBytes(image, content);
            using (var line = new PumpLine(withStandIn: false))
            using (var device = new FileStream(line.DeviceEnd, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                List<byte> received = null;
                // A background thread cannot keep the test process alive if the receiver blocks,
                // and Join(5000) bounds the wait for it.
                var receiver = new Thread(() => received = Receive(device)) { IsBackground = true };
                receiver.Start();
                var port = new Serialport { PortName = line.ToolEnd, BaudRate = 57600, PacketTimeout = 2, SendFilename = image };
                port.Open();

                Assert.True(port.SendFile());
                Assert.True(receiver.Join(5000));
                Assert.Equal(Serialport.FileTransferStatus.USER_PROGRAMM_START_READY, port.TransferStatus);
                Assert.Equal(384, received.Count);
                Assert.Equal(content, received.Take(300).ToArray());
                Assert.All(received.Skip(300), b => Assert.Equal(0x1A, b));
                port.ClosePort();
            }
            File.Delete(image);
        }
    }
}
