/*
 * Checks that Work.BuildTransferDevice turns a firmware file described by FileVersionInfo into a
 * transfer job with one device and one session, and how its memory file pads the buffer and places
 * the CRC. Firmware writes a zero-filled file of a given size into a unique temp folder named
 * after a device type, and that folder name decides which job, if any, is built.
 */
using System;
using System.IO;
using Work;
using Xunit;

namespace Tests
{
    public class WorkTests
    {
        static FileVersionInfo Firmware(string deviceFolder, string fileName, int size)
        {
            string dir = Path.Combine(Path.GetTempPath(), "work-tests", Guid.NewGuid().ToString("N"), deviceFolder);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, fileName);
            File.WriteAllBytes(path, new byte[size]);
            // The version is read from the file name after a prefix of "app_".Length characters,
            // with '_' as the separator, so "app_1_2_30.bin" gives "1.2.30".
            return new FileVersionInfo(new DirectoryInfo(dir).Name, path, "app_".Length, '_');
        }

        [Fact]
        public void BuildTransferDeviceMakesAMemoryJobFromTheFirmwareFolder()
        {
            var fvi = Firmware("OLE2", "app_1_2_30.bin", 1000);
            Assert.Equal("1.2.30", fvi.VersionDot);
            Assert.Equal(10230u, fvi.VersionUInt32);

            Transfer transfer = Work.Work.BuildTransferDevice(fvi);
            var device = Assert.Single(transfer.Devices);
            var session = Assert.Single(transfer.Sessions);
            Assert.Equal(ConnectionDeviceType.OLE2, session.Connection);
            Assert.Equal(ModeType.Automatic, session.Mode);
            Assert.Equal(PelriRen.SerialDefines.VNetVersion.VNet2, device.ViaNetVersion);
            Assert.Equal("1.2.30", device.Version);

            TransferFile file = Assert.Single(device.FileList);
            Assert.Equal(DownloadType.Memory, file.Mode);
            // The four header bytes are 0x1005C000 in little-endian order, the same value the test
            // expects in MemoryLocation after Load.
            Assert.Equal(new byte[] { 0x00, 0xC0, 0x05, 0x10 }, file.Header);

            file.Load();
            Assert.Equal(0x1005C000u, file.MemoryLocation);
            // The 1000-byte file is expected to be padded with 0xFF to 1024 bytes, and SetCRC
            // writes the high byte then the low byte into the last two bytes.
            Assert.Equal(1024, file.Buffer.Length);
            Assert.Equal(0xFF, file.Buffer[1000]);
            file.SetCRC(0xABCD);
            Assert.Equal(0xAB, file.Buffer[1022]);
            Assert.Equal(0xCD, file.Buffer[1023]);
        }

        [Fact]
        public void LoadLeavesRoomForTheCrcWhenTheFileAlmostFillsAPage()
        {
            var file = Work.Work.BuildTransferDevice(Firmware("SC1", "app_2_0.bin", 1023)).Devices[0].FileList[0];
            file.Load();
            // 1023 bytes plus the two CRC bytes no longer fit in 1024, so the buffer is expected
            // to grow to 1536.
            Assert.Equal(1536, file.Buffer.Length);
        }

        [Fact]
        public void DeviceTypesWithoutAnUploadJobGiveNullAndUnknownFoldersThrow()
        {
            // A VIA1 folder is a known type that yields no job, while an unrecognised folder name
            // is rejected with ArgumentException.
            Assert.Null(Work.Work.BuildTransferDevice(Firmware("VIA1", "app_1_0.bin", 10)));
            Assert.Throws<ArgumentException>(() => Work.Work.BuildTransferDevice(Firmware("Toaster", "app_1_0.bin", 10)));
        }
    }
}
