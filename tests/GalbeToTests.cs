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
        public class Panel : IFilterProperties
        {
            [RenameProperty("SystemController")]
            public int Level { get; set; }
            [Browsable(false)]
            public int Hidden { get; set; }
            public string Removed { get; set; }
            [ConditionalEditor("Tests.GalbeToJobTests+NoteEditor, Tests", "Multiline")]
            public string Note { get; set; }
            public bool Multiline() { return Level > 1; }
            public void FilterCurrentProperties(Dictionary<string, ElanPropertyDescriptor> properties) { properties.Remove("Removed"); }
        }
        public class NoteEditor : UITypeEditor { }

        [Fact]
        public void PropertiesAreFilteredRenamedAndEdited()
        {
            Panel panel = new Panel();
            PropertyDescriptorCollection props = new BrivelorTypeDescriptor(typeof(Panel)) { Instance = panel }.GetProperties(new Attribute[] { BrowsableAttribute.Yes });
            Assert.Equal(2, props.Count);
            PropertyDescriptor level = props["Level"], note = props["Note"];
            Assert.Equal("System Controller", level.DisplayName);
            level.SetValue(panel, 2);
            Assert.Equal(2, panel.Level);
            note.GetValue(panel);
            Assert.IsType<NoteEditor>(note.GetEditor(typeof(UITypeEditor)));
        }

        [Fact]
        public void XmlElementsAreWrittenAndReadBack()
        {
            XmlDocument doc = new XmlDocument();
            Assert.Equal(new Point(3, 4), XmlTools.ReadLocation(XmlTools.CreateLocationElement(doc, 3, 4)));
            Assert.Equal(new Size(5, 6), XmlTools.ReadSize(XmlTools.CreateSizeElement(doc, 5, 6)));
            Assert.Equal("<Zone id=\"7\" name=\"Den\" />", XMLHelper.CreateSubElement(doc, "Zone", new[] { "id", "name" }, new object[] { 7, "Den" }).OuterXml);
            Assert.Equal("<Cell x=\"1\" y=\"2\" />", XMLHelper.CreateSubElement(doc, "Cell", "x", 1, "y", 2).OuterXml);
        }

        [Fact]
        public void StringAndFileToolsWork()
        {
            Assert.Equal(new Version(1, 2, 3, 4), StringHandlingTools.FileNameToVersion("fw_1_2_3_4.hex"));
            Assert.Equal(new Version(2, 2, 3, 0), StringHandlingTools.ToVersion("Version 2.2.3.0"));
            Assert.Equal(new[] { "a", "b", "c" }, StringHandlingTools.Tokenize("a, b,c", ", ?"));
            Assert.Equal("Abc", StringHandlingTools.UpperFirst("abc"));
            string src = NewDir(), dst = NewDir();
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            FileProcessingTools.CopyDirectory(src, dst);
            List<FileInfo> found = FileProcessingTools.FindAllFiles(dst, "*.txt", true);
            Assert.Equal("beta", File.ReadAllText(Assert.Single(found).FullName));
            Assert.Equal(Path.Combine("sub", "b.txt"), FileProcessingTools.RelativePathTo(dst, found[0].FullName));
            FileProcessingTools.ClearDirectory(dst);
            Assert.Empty(Directory.GetFileSystemEntries(dst));
        }

        [Fact]
        public void AlertShowsSeverityIconAndText()
        {
            Alert alert = new Alert { Severeness = Alert.Severity.critical };
            Assert.Equal(1, alert.GetSeverityIconIndex());
            Assert.Same(Alert.Icons[1], alert.Icon);
            Assert.Equal("Critical", Alert.GetIconDescription(alert.Icon));
            Assert.Equal("Warning", Alert.GetIconDescription(Alert.Icons[2]));
            Assert.Equal("critical", alert.SeverityAsString);
        }

        [Fact]
        public void TraceListenerPrefixesTheTimeToWrites()
        {
            StringWriter text = new StringWriter();
            BrivelorTraceListener listener = new BrivelorTraceListener(text);
            listener.Write("one");
            listener.WriteLine("two");
            listener.Flush();
            Assert.Matches(@"^\d\d:\d\d:\d\d\.\d+one$", text.ToString());
        }

        [Fact]
        public void TreeInfoColumnsAreEvenedOut()
        {
            TreeInfoCollector tree = new TreeInfoCollector();
            tree.AddEntry(1, 2, 3);
            tree.AddEntry(1, 5, 1);
            tree.AddEntry(1, 5, 9);
            tree.Adjust();
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, tree.MainTable[1].Keys);
            Assert.All(tree.MainTable[1].Values, lines => Assert.Equal(1, lines));
        }
    }
}
