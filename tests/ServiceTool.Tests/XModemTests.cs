using XModem.XModemTransfer;
using Xunit;

namespace ServiceTool.Tests
{
    public class XModemTests
    {
        [Fact]
        public void SendFileWithoutTheFileReportsFilenameNotFound()
        {
            var port = new Serialport { SendFilename = "/nonexistent/stick.mot" };
            int events = 0;
            port.TransferStatusChanged += (s, e) => events++;

            Assert.False(port.SendFile());
            Assert.Equal(Serialport.FileTransferStatus.FILENAME_NOT_FOUND, port.TransferStatus);
            Assert.Equal(1, events);
        }
    }
}
