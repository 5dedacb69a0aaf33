using System;
using System.IO.Ports;
using GalbeTo;
using Xunit;

namespace Tests
{
    // G1: strings come from the shipped table BrivelorResourceLibrary.BrivelorResourceLib.
    public class GalbeToStringTests
    {
        [Fact]
        public void GlobalSettingsReadTheirStringsFromTheTable()
        {
            Assert.Equal("Source", GlobalDefaultSettings.SOURCE);
            Assert.Equal("None", GlobalDefaultSettings.FlowControl);
            Assert.Equal("Xon/Xoff", StringLib.stringXonXoff);
        }

        [Fact]
        public void SerialListsConvertToTextAndBack()
        {
            foreach (Parity p in GlobalDefaultSettings.AllParity)
                Assert.Equal(p, DescriptorStringConverter.ConvertstringParityToPortsParity(DescriptorStringConverter.ConvertPortsParityToLanguageParity(p)));
            Assert.Equal("Odd", DescriptorStringConverter.ConvertDBStringToLanguageParity(GlobalDefaultSettings.ParityDBOddString));
            foreach (StopBits s in GlobalDefaultSettings.AllStopBits)
                Assert.Equal(s, DescriptorStringConverter.ConvertDBStopBitsToPortsStopBits(DescriptorStringConverter.ConvertPortsStopBitsToDBStopBits(s)));
            Assert.Equal(StopBits.OnePointFive, DescriptorStringConverter.ConvertPortsLanguageToDBStopBits("1.5"));
            foreach (string f in GlobalDefaultSettings.AllFlowControl)
                Assert.Equal(f, DescriptorStringConverter.ConvertLanguageFlowControlToDBString(DescriptorStringConverter.ConvertDBStringToLanguageFlowControl(f)));
            Assert.Equal("Hardware", DescriptorStringConverter.ConvertDBStringToLanguageFlowControl("Hardware"));
        }

        [Fact]
        public void EachBaudRateHasItsDriverCode()
        {
            foreach (int rate in GlobalDefaultSettings.AllBaudRates)
            {
                object code = typeof(GlobalDefaultSettings).GetProperty("DriverBaudRate_" + rate.ToString("D6")).GetValue(null, null);
                Assert.Equal((ushort)Math.Round(1843200.0 / rate), code);
            }
        }

        [Fact]
        public void DescriptorsConvertToTextAndBack()
        {
            foreach (DescriptorID id in new[] { DescriptorID.System_Controller, DescriptorID.ComponentPb, DescriptorID.Componsite, DescriptorID.Automation, DescriptorID.None })
                Assert.Equal(id, DescriptorStringConverter.ConvertLanguageStringToDiscriptorID(DescriptorStringConverter.ConvertDiscriptorIDToLanguageString(id)));
            Assert.Equal("System Controller", DescriptorStringConverter.ConvertEnumToLanguageString("SystemController"));
        }

        [Fact]
        public void KeyMissingFromTheTableGivesNullOrTheLiteral()
        {
            Assert.Null(StringLib.GetStr("strNoSuchKey"));
            Assert.Null(StringLib.stringZone);
            Assert.Equal("Zone", DescriptorStringConverter.GetLiteralString("Zone"));
        }
    }
}

namespace Tests
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Design;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;
    using System.Xml;
    using GalbeTo.Attributes;
    using GalbeTo.GenericData;
    using GalbeTo.Imaging;
    using ICSharpCode.SharpZipLib.Zip;

    // G2-G10: GalbeTo's own jobs.
    public class GalbeToJobTests
    {
        // The project object a caller hands in; here it answers only IconNames.
        class ProjectObject : RealProxy
        {
            readonly string[] icons;
            public ProjectObject(params string[] icons) : base(typeof(IBrivelorObject)) { this.icons = icons; }
            public override IMessage Invoke(IMessage msg)
            {
                return new ReturnMessage(icons, null, 0, null, (IMethodCallMessage)msg);
            }
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void IconsComeFromTheImageTable()
        {
            Icon green = ImageLib.GetIcon(ImageLib.IconGreenflag);
            Assert.Equal(16, green.Width);
            Assert.Equal(32, ImageLib.GetIcons(new[] { ImageLib.IconGreenflag, ImageLib.IconWarning }).Width);
            Assert.Null(ImageLib.GetIcons(new[] { ImageLib.IconGreenflag, "NoSuchIcon" }));
            var obj = (IBrivelorObject)new ProjectObject("IconA", ImageLib.IconWarning).GetTransparentProxy();
            Assert.Equal(new[] { "IconWarning", "IconA" }, GalbeTo.GenericData.Convert.GetIconNamesWithWarning(obj));
            Assert.Equal(new[] { "IconA" }, GalbeTo.GenericData.Convert.GetIconNamesWithOutWarning(obj));
        }

        [Fact]
        public void ImageHelperCropsTintsAndFits()
        {
            using (Bitmap b = new Bitmap(4, 4, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                b.SetPixel(2, 1, Color.FromArgb(10, 20, 30));
                using (Bitmap c = ImageHelper.CropBitmap(b, new Rectangle(2, 1, 2, 2)))
                    Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), c.GetPixel(0, 0).ToArgb());
                ImageHelper.Color(b, 100, -50, 0);
                Assert.Equal(Color.FromArgb(110, 0, 30).ToArgb(), b.GetPixel(2, 1).ToArgb());
            }
            Assert.Equal(new Rectangle(0, 25, 100, 50), ImageHelper.ScaleToFit(new Size(200, 100), new Size(100, 100)));
            Assert.Equal("image/jpeg", ImageHelper.MimeTypeFromImageFormat(ImageHelper.ImageFormatFromMimeType("image/pjpeg")));
        }

        [Fact]
        public void Crc32OfNamesIgnoresCase()
        {
            CRC32 crc = new CRC32();
            Assert.Equal(crc.GetCRC("Living Room"), crc.GetCRC("LIVING ROOM"));
            Assert.NotEqual(crc.GetCRC("Living Room"), crc.GetCRC("Living Room 2"));
            Assert.Equal(System.Convert.ToInt32(crc.GetCRC("Den"), 16).ToString(), crc.GetCRC("Den", 10));
        }

        [Fact]
        public void ZippedFolderUnzipsToTheSameFiles()
        {
            string src = NewDir(), dst = NewDir(), zip = Path.Combine(NewDir(), "a.zip");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            Assert.True(FileZipper.ZipFiles(new DirectoryInfo(src), zip, "note"));
            using (ZipFile z = new ZipFile(zip))
                Assert.Equal("note", z.ZipFileComment);
            new FastZip().ExtractZip(zip, dst, null);
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dst, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dst, "sub", "b.txt")));
        }
    }
}
