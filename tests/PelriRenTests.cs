/*
 * Tests the serial codecs for three network versions, Ethernet transfers against a local device
 * server, parsing of device broadcast datagrams, connection status text and colour, and the
 * mapping from device type numbers to descriptors. Codec tests either loop a codec's own OutBuffer
 * into its InBuffer or load fixed reply bytes, then check DecodeAll and the decoded Tokens. One
 * static device server and one static Network are shared by every Ethernet test, and the tests use
 * different block numbers and file names. The proxy tests check that a connection that cannot
 * complete ends with false within a time limit instead of hanging.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GalbeTo;
using GalbeTo.ElanEvents;
using PelriRen;
using Xunit;

namespace Tests
{
    public class PelriRenTests
    {
        // P1: the codecs as BrivelorCommObject joins them (the serial port itself cannot run under Mono)

        // device replies on the serial line: VNet1 CCMD16 (flash version report, 7), CCMD32 (page CRC 0x1234),
        // VNet2 acknowledgement from 5 with four data tokens (version 1.2.3.4)
        static readonly byte[] vnet1Version = { 0xBF, 0xAC, 0x01, 0x5E, 0x01, 0xE0 };
        static readonly byte[] vnet1PageCrc = { 0xBF, 0xC6, 0x01, 0x5E, 0x0D, 0x94, 0x05, 0x54 };
        static readonly byte[] vnet2Version = { 0x5B, 0x0A, 0x73, 0x00, 0xA1, 0x02, 0xF1, 0x04, 0xC1, 0x06, 0x51, 0x08 };

        /// <summary>
        /// Collects the VnData of each decoded token in order; every token must be a VnMessage or
        /// the cast throws.
        /// </summary>
        static byte[] Data(IVnetCodec codec) => codec.Tokens.Cast<VnMessage>().Select(t => t.VnData).ToArray();

        [Fact]
        public void VNet0CommandGoesOutAsWrittenAndReplyComesBackWhole()
        {
            var codec = new BrivelorCommCodec0();
            codec.OutBuffer.AddRange(Encoding.ASCII.GetBytes(SerialDefines0.VN0_S12_CMD_VERSION_1));
            // With these arguments the VNet0 codec leaves the ASCII command already placed in
            // OutBuffer unchanged.
            Assert.True(codec.CtknMessageEncode2(0, 0xFFFF, 0xFFFF, -1, -1));
            Assert.Equal(SerialDefines0.VN0_S12_CMD_VERSION_1, Encoding.ASCII.GetString(codec.OutBuffer.Cast<byte>().ToArray()));
            codec.InBuffer.AddRange(Encoding.ASCII.GetBytes("S12,VER,1,2.05\r"));
            // A reply ending in a carriage return decodes into one token that keeps the whole
            // line, the \r included.
            Assert.True(codec.DecodeAll(new VnMessage()));
            Assert.Equal("S12,VER,1,2.05\r", Encoding.ASCII.GetString(((VnMessage)codec.Tokens[0]).DataExchangeBuffer.Cast<byte>().ToArray()));
        }

        [Fact]
        public void VNet1FlashVersionPollAndReply()
        {
            var codec = new BrivelorCommCodec();
            Assert.True(codec.Ext1Encode(SerialDefines.VN_ADDRESS_DRCT, SerialDefines.VN_CMD1_FLASH_VERSION_REPORT, 0, 0, 0));
            var sent = new VnMessage();
            // Feeds the codec's own encoded poll back in, so the decode checks are run on what the
            // encoder produced.
            codec.InBuffer.AddRange(codec.OutBuffer);
            // Offset 0 reads the header word for type, address and command, and offset 2 reads the
            // following word, whose data is the polled command.
            Assert.True(codec.MessageDecodeDetect(0, sent));
            Assert.Equal(new[] { SerialDefines.VN_TYPE_CTKN, SerialDefines.VN_ADDRESS_DRCT, SerialDefines.VN_CCMD8 }, new[] { sent.VnType, sent.VnAddress, sent.VnCommand });
            Assert.True(codec.MessageDecodeDetect(2, sent));
            Assert.Equal(SerialDefines.VN_CMD1_FLASH_VERSION_REPORT, sent.VnData);

            // the header tells how many bytes follow, and the data words are not read as another header
            bool header = true;
            Assert.Equal(4, codec.DecodeHeader(vnet1Version.Take(2).ToArray(), ref header));
            Assert.False(header);
            codec.InBuffer.Clear();
            codec.InBuffer.AddRange(vnet1Version);
            Assert.True(codec.DecodeAll(new VnMessage()));
            Assert.Equal(new byte[] { SerialDefines.VN_RSP2_FLASH_VERSION_REPORT, 7 }, Data(codec));
            Assert.Equal(5, ((VnMessage)codec.Tokens[0]).VnCommand);
        }

        [Fact]
        public void VNet1PageCrcReplyKeepsItsThreeDataWords()
        {
            var codec = new BrivelorCommCodec();
            codec.InBuffer.AddRange(vnet1PageCrc);
            codec.DecodeAll(new VnMessage());
            // The assertion shows the CRC data word arriving low byte first, 0x34 then 0x12.
            Assert.Equal(new byte[] { SerialDefines.VN_RSP3_FLASH_PAGE_CRC, 0x34, 0x12 }, Data(codec));
            var bytes = new byte[] { 0xAA, 0xBB, 1, 2, 3, 4 };
            // Both GetCRC overloads, byte array and ArrayList, cover the same four bytes from
            // offset 2 and must agree.
            Assert.Equal(new[] { 0x0D03, 0x0D03 }, new int[] { BrivelorCommCodec.GetCRC(bytes, 2, 4), BrivelorCommCodec.GetCRC(new ArrayList(bytes), 2, 4) });
        }

        [Fact]
        public void VNet1HeaderWordWithAPhaseErrorFailsTheFrame()
        {
            var codec = new BrivelorCommCodec();
            var message = new VnMessage();
            codec.InBuffer.AddRange(vnet1Version);
            // The first good frame decodes; the same message object is then given a frame with a
            // bad header word.
            Assert.True(codec.DecodeAll(message));
            codec.InBuffer.Clear();
            codec.InBuffer.AddRange(vnet1PageCrc);
            codec.InBuffer[1] = (byte)0xC7; // bit 0 of the header word set: a phase error
            Assert.False(codec.DecodeAll(message));
            // A fresh message fails on the same corrupted bytes too, so the failure comes from the
            // frame and not from state left in the first message.
            Assert.False(codec.DecodeAll(new VnMessage()));
        }

        [Fact]
        public void VNet1LongFrameComesBackWholeAndACutOneFails()
        {
            var codec = new BrivelorCommCodec();
            // The three data bytes are staged first and ExtMEncode then frames them with a count
            // of 3.
            codec.EncodeByteBuffer(new List<byte> { 1, 2, 3 });
            Assert.True(codec.ExtMEncode(SerialDefines.VN_ADDRESS_DRCT, 1, 0, 3, 0));
            codec.InBuffer.AddRange(codec.OutBuffer);
            Assert.True(codec.DecodeAll(new VnMessage()));
            Assert.Equal(new byte[] { 1, 2, 3 }, Data(codec));
            codec.InBuffer.RemoveRange(codec.InBuffer.Count - 4, 4); // the CRC words never came
            Assert.False(codec.DecodeAll(new VnMessage()));
        }

        [Fact]
        public void VNet1FlashPageOfBlockSizeIsAccepted()
        {
            // A page one byte longer than VN_BLOCK_SIZE_MAX still passes the length check.
            var page = new ArrayList(Enumerable.Repeat((byte)0x5A, SerialDefines.VN_BLOCK_SIZE_MAX + 1).ToArray());
            Assert.True(new BrivelorCommCodec().EncodeFlashPage(page));
        }

        [Fact]
        public void VNet2FlashVersionPollAndReply()
        {
            var codec = new BrivelorCommCodec2();
            Assert.True(codec.CtknMessageEncode2(5, 4, 0xFFFF, -1, -1));
            var sent = new VnMessage();
            codec.InBuffer.AddRange(codec.OutBuffer);
            // Decoding the VNet2 encoder's own output gives type 1 and address 5, and the next
            // word carries the data 4.
            Assert.True(codec.MessageDecodeDetect2(0, sent));
            Assert.Equal(new byte[] { 1, 5 }, new[] { sent.VnType, sent.VnAddress });
            Assert.True(codec.MessageDecodeDetect2(2, sent));
            Assert.Equal(4, sent.VnData);

            bool header = true;
            // The VNet2 header spans two two-byte pieces: the first reports 2 more bytes, the
            // second 8, after which the header flag is cleared.
            Assert.Equal(2, codec.DecodeHeader(vnet2Version.Take(2).ToArray(), ref header));
            Assert.Equal(8, codec.DecodeHeader(vnet2Version.Skip(2).Take(2).ToArray(), ref header));
            Assert.False(header);
            codec.InBuffer.Clear();
            codec.InBuffer.AddRange(vnet2Version);
            Assert.True(codec.DecodeAll(new VnMessage()));
            Assert.Equal(128, ((VnMessage)codec.Tokens[1]).VnCommand);
            // The version data comes from the tokens after the first two.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, Data(codec).Skip(2));
        }

        [Fact]
        public void VNet2LongReplyKeepsAllItsDataAndACutOneFails()
        {
            // control token from 5, count code 7 with the 24-bit count 3, then three data tokens
            var codec = new BrivelorCommCodec2();
            codec.CtknMessageEncode2(5, 0xE0, 3, 0, 0);
            codec.InBuffer.AddRange(codec.OutBuffer);
            codec.CtknMessageEncode2(5, 0x11, 0x22, 0x33, 0xFFFF);
            // GetRange(2, 6) skips the second encoding's first two-byte token and keeps its three
            // data tokens, 3 × 2 = 6 bytes, after the control token from the first encoding.
            codec.InBuffer.AddRange(codec.OutBuffer.GetRange(2, 6));
            var message = new VnMessage();
            Assert.True(codec.DecodeAll(message));
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33 }, message.DataExchangeBuffer.Cast<byte>());
            // Dropping the last two bytes removes the third data token, so only two arrive where
            // the count promised three and the decode fails.
            codec.InBuffer.RemoveRange(codec.InBuffer.Count - 2, 2);
            Assert.False(codec.DecodeAll(new VnMessage()));
        }

        // P2: Ethernet transfers against the device stand-in (stubs/DeviceServer)

        const string Ip = "127.0.0.1";
        /// <summary>
        /// Static, so the server and Network are created once and shared by every test in this
        /// class.
        /// </summary>
        static readonly Stubs.DeviceServer device = new Stubs.DeviceServer();
        static readonly Network network = Network.Create();

        static string TempFile()
        {
            string path = Path.GetTempFileName();
            // 10000 bytes where each byte is its index modulo 256.
            File.WriteAllBytes(path, Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray());
            return path;
        }

        [Fact]
        public void SendCommandIsAnsweredWithTheCrcOfWhatWasSent()
        {
            DeviceResponse response = network.SendCommand(Ip, device.Port, "REBOOT");
            Assert.Equal(HttpStatusCode.OK, response.MainResp);
            // The device answers with the CRC of the request body it received, which the assertion
            // shows is "command=REBOOT".
            Assert.Equal(SystemTools.GetCRC(Encoding.ASCII.GetBytes("command=REBOOT")), response.ExtendedResp);
        }

        [Fact]
        public void WrittenSegmentIsReadBackWithItsCrc()
        {
            byte[] page = Enumerable.Range(0, 1024).Select(i => (byte)(i * 7)).ToArray();
            Assert.True(network.WriteBlock(Ip, device.Port, 3, page));
            // Blocks are written by number but read by a single character naming the block.
            byte[] read = network.GetBlock(Ip, device.Port, '3', page.Length);
            Assert.Equal(page.Take(1022), read.Take(1022));
            // The device puts the CRC of the first 1022 bytes into the last two bytes, high byte
            // first: read[1022] << 8 | read[1023].
            Assert.Equal(SystemTools.GetCRC(page, 0, 1022), read[1022] << 8 | read[1023]);
        }

        [Fact]
        public void ErasedSegmentReadsBlank()
        {
            Assert.True(network.WriteBlock(Ip, device.Port, 5, new byte[256]));
            Assert.True(network.EraseBlock(Ip, device.Port, 5));
            // After an erase every byte of the block reads back as 0xFF, even though zeros were
            // written just before.
            Assert.All(network.GetBlock(Ip, device.Port, '5', 256), b => Assert.Equal(0xFF, b));
        }

        [Fact]
        public void BlockReadTheDeviceRefusesGivesNothing()
        {
            // 'X' is no hex digit, so the device answers "400 Bad Request" with no data
            Assert.Null(network.GetBlock(Ip, device.Port, 'X', 256));
        }

        [Fact]
        public void EraseOfABlockTheDeviceLacksFails()
        {
            // Stubs.DeviceServer.Blocks is a block number the device does not have, so the erase
            // reports failure.
            Assert.False(network.EraseBlock(Ip, device.Port, Stubs.DeviceServer.Blocks));
        }

        [Fact]
        public void CommandBlockReachesTheDevice()
        {
            byte[] configuration = Encoding.ASCII.GetBytes("zone=1;source=2");
            // ConfigurationDownload serves both as the block to write and as the key under which
            // the device files what it received.
            Assert.True(network.WriteBlock(Ip, device.Port, network.ConfigurationDownload, configuration));
            Assert.Equal(configuration, device.Files[network.ConfigurationDownload]);
        }

        [Fact]
        public void FileIsPutOnTheDevice()
        {
            string path = TempFile();
            Assert.True(network.WriteFile(Ip, device.Port, path, "firmware.bin"));
            Assert.Equal(File.ReadAllBytes(path), device.Files["firmware.bin"]);
        }

        [Fact]
        public void CancelledFileTransferFails()
        {
            // The handler runs while the transfer is in progress and cancels every transfer to
            // this IP.
            ElanEventHandler cancel = (sender, e) => network.CancelTransfer(Ip);
            network.NetworkDataTransferInProgress += cancel;
            try
            {
                Assert.False(network.WriteFile(Ip, device.Port, TempFile(), "cancelled.bin"));
            }
            finally
            {
                // Removed in finally because network is shared, and a handler left attached would
                // cancel transfers in later tests.
                network.NetworkDataTransferInProgress -= cancel;
            }
            // The cancelled upload must leave no file on the device.
            Assert.False(device.Files.ContainsKey("cancelled.bin"));
        }

        static int ClosedPort()
        {
            // Port 0 lets the system pick a free port; stopping the listener right away leaves
            // nothing listening there, so connections to it are refused unless another process
            // takes the port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UnreachableDeviceFailsInsteadOfRetryingForever()
        {
            var proxy = new Network.TransferProxy(network) { PortIn = ClosedPort() };
            Task<bool> erase = Task.Run(() => proxy.EraseBlock(Ip, 1));
            // Five seconds is the limit in which the erase has to give up and return.
            Assert.True(erase.Wait(5000));
            Assert.False(erase.Result);
        }

        [Fact]
        public void ProxyMadeWhileAnotherConnectsLeavesItsWaitAlone()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start(0); // one pending connection fills the queue, so the next connect waits
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            using (var first = new TcpClient())
            {
                // This client takes the single queue slot, so the proxy's connect below stays
                // pending.
                first.Connect(IPAddress.Loopback, port);
                var waiting = new Network.TransferProxy(network) { PortIn = port };
                Task<bool> erase = Task.Run(() => waiting.EraseBlock(Ip, 1));
                // Gives the erase time to start its connect before the second proxy is made.
                Thread.Sleep(300);
                // Creating another proxy for the same network while the first is still connecting
                // must not disturb that connect.
                new Network.TransferProxy(network);
                listener.AcceptTcpClient().Close(); // room again: the waiting connect goes through
                // Accepts the proxy's connection once it arrives and closes it at once, so the
                // erase ends with false instead of waiting.
                listener.AcceptTcpClientAsync().ContinueWith(accepted => accepted.Result.Close());
                bool done = erase.Wait(10000);
                // Stopped before the asserts so the listener is released even when an assertion
                // fails.
                listener.Stop();
                Assert.True(done);
                Assert.False(erase.Result);
            }
        }

        // P3: device datagram

        [Fact]
        public void DatagramGivesTypeNameOrderAndTimeLeft()
        {
            // Layout traced from this test: order byte at 7, type text from 8, device name from
            // 40, time left at 104, 105 bytes in all.
            byte[] data = new byte[105];
            data[7] = 3;
            Encoding.ASCII.GetBytes("Elan IP8").CopyTo(data, 8);
            Encoding.ASCII.GetBytes("Kitchen").CopyTo(data, 40);
            data[104] = 42;
            var datagram = new ElanDeviceDatagram();
            datagram.SetData(data, data.Length);
            Assert.True(datagram.IsValid);
            Assert.Equal(DescriptorID.IP8, datagram.DeviceType);
            Assert.Equal("Kitchen", datagram.DeviceName);
            Assert.Equal(3, datagram.DeviceOrder);
            Assert.Equal(42, datagram.TimeLeft);
        }

        [Fact]
        public void DatagramOfAnUnknownDeviceIsDeca()
        {
            byte[] data = new byte[72];
            Encoding.ASCII.GetBytes("Elan XYZ").CopyTo(data, 8);
            var datagram = new ElanDeviceDatagram();
            datagram.SetData(data, data.Length);
            // A shorter, 72-byte datagram whose type text matches no known device falls back to
            // DECA.
            Assert.Equal(DescriptorID.DECA, datagram.DeviceType);
        }

        // P4: connection status text and colour

        [Theory]
        [InlineData(0, true, true, "No communication", "LightPink")]
        [InlineData(100, false, true, "Not in project", "LightSalmon")]
        [InlineData(100, true, false, "CRC mismatch", "LightBlue")]
        [InlineData(100, true, true, "Excellent", "LightGreen")]
        [InlineData(75, true, true, "Good", "LightGreen")]
        [InlineData(50, true, true, "Poor", "LightYellow")]
        public void ConnectionStatusTextAndColour(int percent, bool inProject, bool configured, string text, string colour)
        {
            // The rows show 0 percent giving no communication even with both matches true, and at
            // 100 percent a project mismatch and a configuration mismatch each giving its own
            // text; 75 percent is still good, 50 poor.
            var status = new NetworkConnectionStatus { CommunicationPercent = percent, ProjectMatch = inProject, ConfigurationMatch = configured };
            Assert.Equal(text, status.GetCurrentStatus());
            // Colours are compared by Color.Name, so each must be the named known colour and not
            // just the same ARGB value.
            Assert.Equal(colour, status.GetCurrentStatusColor().Name);
        }

        [Fact]
        public void ChecksumStatusFollowsConfigurationMatch()
        {
            // A new status has ConfigurationMatch false, so the checksum reads as needing an
            // update.
            var status = new NetworkConnectionStatus();
            Assert.Equal(new[] { "Needs update", "LightPink" }, new[] { status.GetCRCStatus(), status.GetCheckSumColor().Name });
            status.ConfigurationMatch = true;
            Assert.Equal(new[] { "Programmed", "LightGreen" }, new[] { status.GetCRCStatus(), status.GetCheckSumColor().Name });
        }

        // P5: device type number -> descriptor, per network version

        [Theory]
        [InlineData(0, 0, DescriptorID.S12)]
        [InlineData(1, 0, DescriptorID.V_V883_VNET0)]
        [InlineData(1, 1, DescriptorID.Learner)]
        [InlineData(3, 1, DescriptorID.NO_DEVICE_FOUND)]
        [InlineData(3, 2, DescriptorID.V883)]
        [InlineData(13, 2, DescriptorID.D16)]
        [InlineData(8, 2, DescriptorID.NO_DEVICE_FOUND)]
        [InlineData(0, 3, DescriptorID.NO_DEVICE_FOUND)]
        public void DeviceTypeMapsToDescriptor(int type, int version, DescriptorID expected)
        {
            // The same type number maps differently per version: 1 is V_V883_VNET0 in version 0
            // and Learner in version 1, and 3 has no device in version 1 but is V883 in version 2.
            Assert.Equal(expected, SerialDefines.ConvertSerialTypeToGalbeToDescriptor(type, version));
        }
    }
}
