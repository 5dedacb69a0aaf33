using System;
using System.IO.Ports;
using GalbeTo;
using Xunit;

namespace Tests
{
    // G1: strings come from the shipped table BrivelorResourceLibrary.BrivelorResourceLib.
    public class GalbeToStringTests
    {
        /// <summary>
        /// The expected texts are the entries of the shipped string table, so rewording an entry
        /// there breaks this test.
        /// </summary>
        [Fact]
        public void GlobalSettingsReadTheirStringsFromTheTable()
        {
            Assert.Equal("Source", GlobalDefaultSettings.SOURCE);
            Assert.Equal("None", GlobalDefaultSettings.FlowControl);
            Assert.Equal("Xon/Xoff", StringLib.stringXonXoff);
            Assert.Equal("Doorbell volume", StringLib.stringDBVolume);
            Assert.Equal("IR command description", StringLib.stringXYIRCommandDescription);
        }

        [Fact]
        public void SerialListsConvertToTextAndBack()
        {
            // Every entry of AllParity has to survive a trip to display text and back unchanged.
            foreach (Parity p in GlobalDefaultSettings.AllParity)
                Assert.Equal(p, DescriptorStringConverter.ConvertstringParityToPortsParity(DescriptorStringConverter.ConvertPortsParityToLanguageParity(p)));
            Assert.Equal("Odd", DescriptorStringConverter.ConvertDBStringToLanguageParity(GlobalDefaultSettings.ParityDBOddString));
            foreach (StopBits s in GlobalDefaultSettings.AllStopBits)
                Assert.Equal(s, DescriptorStringConverter.ConvertDBStopBitsToPortsStopBits(DescriptorStringConverter.ConvertPortsStopBitsToDBStopBits(s)));
            // Display text "1.5" has to map to OnePointFive.
            Assert.Equal(StopBits.OnePointFive, DescriptorStringConverter.ConvertLanguageStopBitsToPortsStopBits("1.5"));
            foreach (string f in GlobalDefaultSettings.AllFlowControl)
                Assert.Equal(f, DescriptorStringConverter.ConvertLanguageFlowControlToDBString(DescriptorStringConverter.ConvertDBStringToLanguageFlowControl(f)));
            // The database string "Hardware" comes back as the same display text.
            Assert.Equal("Hardware", DescriptorStringConverter.ConvertDBStringToLanguageFlowControl("Hardware"));
        }

        [Fact]
        public void EachBaudRateHasItsDriverCode()
        {
            foreach (int rate in GlobalDefaultSettings.AllBaudRates)
            {
                // The property name is built from the rate padded to six digits, so 9600 looks up
                // DriverBaudRate_009600. A rate with no such property gives a null PropertyInfo,
                // and GetValue on it throws.
                object code = typeof(GlobalDefaultSettings).GetProperty("DriverBaudRate_" + rate.ToString("D6")).GetValue(null, null);
                // The code is 1843200 divided by the rate and rounded: 9600 gives 192, 115200
                // gives 16. Both sides are compared as boxed objects, so the property must return
                // a ushort; an int with the same number would not be equal.
                Assert.Equal((ushort)Math.Round(1843200.0 / rate), code);
            }
        }

        [Fact]
        public void DescriptorsConvertToTextAndBack()
        {
            // The list includes None, so "no descriptor" must also survive a trip to display text
            // and back.
            foreach (DescriptorID id in new[] { DescriptorID.System_Controller, DescriptorID.ComponentPb, DescriptorID.Componsite, DescriptorID.Automation, DescriptorID.None })
                Assert.Equal(id, DescriptorStringConverter.ConvertLanguageStringToDiscriptorID(DescriptorStringConverter.ConvertDiscriptorIDToLanguageString(id)));
            // The enum name is split at its capital letter to give the display text.
            Assert.Equal("System Controller", DescriptorStringConverter.ConvertEnumToLanguageString("SystemController"));
            Assert.Equal("Automation", DescriptorStringConverter.ConvertLanguageStringToDBString(StringLib.stringAutomation));
        }

        [Fact]
        public void ReferenceNamesJoinTheFormattedName()
        {
            var den = new System.Collections.Generic.List<string> { "Den" };
            Assert.Equal("TV <Sony, X1, Den>", DescriptorStringConverter.FormatNameBrandModel("TV", "Sony", "X1", den));
            // An empty brand and model are left out, leaving only the location inside the
            // brackets.
            Assert.Equal("TV <Den>", DescriptorStringConverter.FormatNameBrandModel("TV", "", "", den));
        }

        [Fact]
        public void KeyMissingFromTheTableGivesNullOrTheLiteral()
        {
            // A key missing from the table gives null rather than an exception.
            Assert.Null(StringLib.GetStr("strNoSuchKey"));
            // The table has no "Zone" entry, so the named string is null. GetLiteralString hands
            // back the literal it was given.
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
            /// <summary>
            /// Every call on the proxy returns this array, whatever member is called, so only
            /// members typed string[] (such as IconNames) can be read from it.
            /// </summary>
            readonly string[] icons;
            public ProjectObject(params string[] icons) : base(typeof(IBrivelorObject)) { this.icons = icons; }
            public override IMessage Invoke(IMessage msg)
            {
                return new ReturnMessage(icons, null, 0, null, (IMethodCallMessage)msg);
            }
        }

        static string NewDir()
        {
            // Each call makes a new random folder under the temp path, so tests never share files.
            // Nothing deletes these folders.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void IconsComeFromTheImageTable()
        {
            Icon green = ImageLib.GetIcon(ImageLib.IconGreenflag);
            // A single icon is 16 pixels wide.
            Assert.Equal(16, green.Width);
            // Two icons are joined side by side, 16 pixels each, giving 32.
            Assert.Equal(32, ImageLib.GetIcons(new[] { ImageLib.IconGreenflag, ImageLib.IconWarning }).Width);
            // One unknown name makes the whole result null, not a shorter strip.
            Assert.Null(ImageLib.GetIcons(new[] { ImageLib.IconGreenflag, "NoSuchIcon" }));
            var obj = (IBrivelorObject)new ProjectObject("IconA", ImageLib.IconWarning).GetTransparentProxy();
            // The warning name is moved to the front. The call without the warning drops it
            // altogether.
            Assert.Equal(new[] { "IconWarning", "IconA" }, GalbeTo.GenericData.Convert.GetIconNamesWithWarning(obj));
            Assert.Equal(new[] { "IconA" }, GalbeTo.GenericData.Convert.GetIconNamesWithOutWarning(obj));
        }

        [Fact]
        public void HexRecordsAreReadWhateverTheLineEnd()
        {
            foreach (string end in new[] { "\n", "\r\n" })
            {
                // These are two data records, at address 0 and address 2, with two bytes each, so
                // the result is the four bytes in address order. The records are read the same
                // with LF and with CRLF line ends.
                byte[] hex = System.Text.Encoding.ASCII.GetBytes(":0200000001020A" + end + ":02000200030400" + end);
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, GalbeTo.GenericData.Convert.IntelHexArrayToByteArray(new List<byte>(hex)));
            }
        }

        [Fact]
        public void ImageHelperCropsTintsAndFits()
        {
            using (Bitmap b = new Bitmap(4, 4, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                // The crop below starts at (2,1), so this pixel becomes its (0,0).
                b.SetPixel(2, 1, Color.FromArgb(10, 20, 30));
                using (Bitmap c = ImageHelper.CropBitmap(b, new Rectangle(2, 1, 2, 2)))
                    Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), c.GetPixel(0, 0).ToArgb());
                // The offsets are added to each channel and clamped: 10+100 gives 110, 20-50 gives
                // 0, and 30+0 stays 30.
                ImageHelper.Color(b, 100, -50, 0);
                Assert.Equal(Color.FromArgb(110, 0, 30).ToArgb(), b.GetPixel(2, 1).ToArgb());
            }
            // A fully transparent 32-bit source checks that the crop keeps the alpha channel, not
            // only the colours.
            using (Bitmap clear = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            using (Bitmap c = ImageHelper.CropBitmap(clear, new Rectangle(0, 0, 2, 2)))
                Assert.Equal(0, c.GetPixel(1, 1).A);
            // A 200x100 image fitted into 100x100 is halved to 100x50 and centred vertically:
            // (100-50)/2 gives the top of 25.
            Assert.Equal(new Rectangle(0, 25, 100, 50), ImageHelper.ScaleToFit(new Size(200, 100), new Size(100, 100)));
            // "image/pjpeg" is read as JPEG, and JPEG is always written back as "image/jpeg".
            Assert.Equal("image/jpeg", ImageHelper.MimeTypeFromImageFormat(ImageHelper.ImageFormatFromMimeType("image/pjpeg")));
        }

        [Fact]
        public void Crc32OfNamesIgnoresCase()
        {
            CRC32 crc = new CRC32();
            // Names that differ only in case must give the same CRC.
            Assert.Equal(crc.GetCRC("Living Room"), crc.GetCRC("LIVING ROOM"));
            Assert.NotEqual(crc.GetCRC("Living Room"), crc.GetCRC("Living Room 2"));
            // Passing 10 as the base gives the decimal form of the same value as the default hex
            // string.
            Assert.Equal(System.Convert.ToInt32(crc.GetCRC("Den"), 16).ToString(), crc.GetCRC("Den", 10));
            // The CRC-32 of "123456789" is CBF43926; GetCRC gives the negated register, one more.
            Assert.Equal("cbf43927", crc.GetCRC("123456789"));
        }

        [Fact]
        public void ZippedFolderUnzipsToTheSameFiles()
        {
            // The zip goes into its own folder so the archive is not among the files being zipped.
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
            // A missing source folder gives false rather than an exception.
            Assert.False(FileZipper.ZipFiles(new DirectoryInfo(Path.Combine(src, "missing")), zip, "note"));
        }
        /// <summary>
        /// Of the four properties, Hidden is dropped by the Browsable filter and Removed by
        /// FilterCurrentProperties. Only Level and Note remain.
        /// </summary>
        public class Panel : IFilterProperties
        {
            [RenameProperty("SystemController")]
            public int Level { get; set; }
            [Browsable(false)]
            public int Hidden { get; set; }
            public string Removed { get; set; }
            /// <summary>
            /// The editor is named by its assembly-qualified type name, with "+" for the nested
            /// class. Multiline is the name of the method that decides whether the editor applies.
            /// </summary>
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
            // A Level of 2 makes Multiline true, which the editor check below depends on.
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
            // Attributes are written in the order the names are given.
            Assert.Equal("<Zone id=\"7\" name=\"Den\" />", XMLHelper.CreateSubElement(doc, "Zone", new[] { "id", "name" }, new object[] { 7, "Den" }).OuterXml);
            Assert.Equal("<Cell x=\"1\" y=\"2\" />", XMLHelper.CreateSubElement(doc, "Cell", "x", 1, "y", 2).OuterXml);
        }

        [Fact]
        public void StringAndFileToolsWork()
        {
            Assert.Equal(new Version(1, 2, 3, 4), StringHandlingTools.FileNameToVersion("fw_1_2_3_4.hex"));
            Assert.Equal(new Version(2, 2, 3, 0), StringHandlingTools.ToVersion("Version 2.2.3.0"));
            // Extra words before the number are skipped, so only the dotted version is read.
            Assert.Equal(new Version(2, 2, 3, 0), StringHandlingTools.ToVersion("Version:  InstallerVersionNumber  2.2.3.0"));
            Assert.Equal(new Version(1, 2, 3, 40000), StringHandlingTools.FileNameToVersion("fw_1_2_3_40000.hex"));
            // The text is split wherever the pattern ", ?" matches, so a comma with or without a
            // space separates tokens.
            Assert.Equal(new[] { "a", "b", "c" }, StringHandlingTools.Tokenize("a, b,c", ", ?"));
            Assert.Equal("Abc", StringHandlingTools.UpperFirst("abc"));
            string src = NewDir(), dst = NewDir();
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            FileProcessingTools.CopyDirectory(src, dst);
            List<FileInfo> found = FileProcessingTools.FindAllFiles(dst, "*.txt", true);
            Assert.Equal("beta", File.ReadAllText(Assert.Single(found).FullName));
            // The relative path uses the platform's separator, which is why the expected value is
            // built with Path.Combine.
            Assert.Equal(Path.Combine("sub", "b.txt"), FileProcessingTools.RelativePathTo(dst, found[0].FullName));
            // The folder is emptied but kept. If it were removed, GetFileSystemEntries below would
            // throw instead of giving an empty array.
            FileProcessingTools.ClearDirectory(dst);
            Assert.Empty(Directory.GetFileSystemEntries(dst));
        }

        [Fact]
        public void AlertShowsSeverityIconAndText()
        {
            Alert alert = new Alert { Severeness = Alert.Severity.critical };
            // Critical maps to icon index 1 and warning to index 2.
            Assert.Equal(1, alert.GetSeverityIconIndex());
            Assert.Same(Alert.Icons[1], alert.Icon);
            // The description is looked up from the icon object itself.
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
            // The pattern allows nothing after "one" apart from a final line break, so the
            // WriteLine output must not reach this writer.
            Assert.Matches(@"^\d\d:\d\d:\d\d\.\d+one$", text.ToString());
        }

        [Fact]
        public void TreeInfoColumnsAreEvenedOut()
        {
            TreeInfoCollector tree = new TreeInfoCollector();
            // Entries give the second arguments 2 and 5 (twice) under key 1.
            tree.AddEntry(1, 2, 3);
            tree.AddEntry(1, 5, 1);
            tree.AddEntry(1, 5, 9);
            tree.Adjust();
            // Adjust fills key 1 with every position from 0 up to the highest one given, 5, and
            // sets each of them to 1.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, tree.MainTable[1].Keys);
            Assert.All(tree.MainTable[1].Values, lines => Assert.Equal(1, lines));
        }

        [Fact]
        public void PortAndSourceFlagsAreSingleBits()
        {
            foreach (int v in Enum.GetValues(typeof(IRPorts)))
                Assert.Equal(0, v & (v - 1));
            foreach (int v in Enum.GetValues(typeof(LockedOutSources)))
                Assert.Equal(0, v & (v - 1));
        }
    }
}

namespace Tests
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;

    // G5: an object tree saved and loaded back, and an older file upgraded on load.
    public class GalbeToSerializingTests
    {
        /// <summary>
        /// This is a minimal tree node. Members the tests never reach throw
        /// NotImplementedException, so an unexpected call fails the test instead of passing
        /// silently.
        /// </summary>
        [Serializable]
        public class Node : IBrivelorObject
        {
            /// <summary>
            /// The id is set anew for each instance, so keeping it through a save and load shows it
            /// was stored, not regenerated.
            /// </summary>
            string name, id = Guid.NewGuid().ToString();
            int level;
            List<IBrivelorObject> children = new List<IBrivelorObject>();
            public Node(string name, int level, params Node[] children) { this.name = name; this.level = level; this.children.AddRange(children); }
            public string Name { get => name; set => name = value; }
            public int Level => level;
            public string UniqueID { get => id; set => id = value; }
            public int Count => children.Count;
            public IBrivelorObject this[int index] { get => children[index]; set => children[index] = value; }
            public bool Deleting => false;
            public string[] ParentGuidList => null;
            public IBrivelorObject CollectionOwner => null;
            public void RebuildCompositeTree() { }
            /// <summary>
            /// Each node registers itself with SerializingManager as soon as it is rebuilt.
            /// </summary>
            [System.Runtime.Serialization.OnDeserialized]
            void Loaded(System.Runtime.Serialization.StreamingContext context) { SerializingManager.RegisterSerializedObject(this); }
            public object ConvertMemberDataType(string memberName, object memberValue, Type newDataType) => throw No;
            static Exception No => new NotImplementedException();
            public event GalbeTo.ElanEvents.ElanEventHandler BeforeInstanceDeleted, AfterInstanceDeleted;
            public Type[] AvailableTypesArray => throw No;
            public bool NameReadOnly { get => throw No; set => throw No; }
            public bool CanEditName => throw No;
            public object Tag { get => throw No; set => throw No; }
            public string FormattedName => throw No;
            public Errors Error { get => throw No; set => throw No; }
            public string ErrorText { get => throw No; set => throw No; }
            public bool ShouldExecuteIState => throw No;
            public DescriptorID Descriptor { get => throw No; set => throw No; }
            public int DescriptorNumber { get => throw No; set => throw No; }
            public string Description { get => throw No; set => throw No; }
            public string DefaultName { get => throw No; set => throw No; }
            public string DefaultDescription { get => throw No; set => throw No; }
            public string ToolTip { get => throw No; set => throw No; }
            public string[] IconNames { get => throw No; set => throw No; }
            public Icon ItemIcon { get => throw No; set => throw No; }
            public Image Image { get => throw No; set => throw No; }
            public bool IsPersistent { get => throw No; set => throw No; }
            public bool IsTreeDirty { get => throw No; set => throw No; }
            public bool CanCopyObject => throw No;
            public bool CanUserMove => throw No;
            public int Index => throw No;
            public List<IBrivelorObject> CollectionOwners => throw No;
            public IBrivelorObject Originator => throw No;
            public GalbeTo.Collections.IElanObjectCollectionEnumerator ObjectCollection => throw No;
            public IRootObject RootObject => throw No;
            public Dictionary<string, IBrivelorObject> UniqueIDList => throw No;
            public AddCopyPages CanAddOrCopy() => throw No;
            public System.Collections.ArrayList GetTypes(Type type) => throw No;
            public List<T> GetTypes<T>() => throw No;
            public List<T> GetTypes<T>(params Type[] excludedTypes) => throw No;
            public IBrivelorObjectCollection GetTypesRecursive(Type type) => throw No;
            public List<T> GetTypesRecursive<T>() => throw No;
            public List<T> GetUniqueTypesRecursive<T>() => throw No;
            public List<T> GetTypesRecursive<T>(params Type[] excludedTypes) => throw No;
            public List<T> GetTypesRecursive<T>(bool allowNesting) => throw No;
            public TypeCollection GetTypes() => throw No;
            public bool Contains(IBrivelorObject child) => throw No;
            public int IndexOf(IBrivelorObject child) => throw No;
            public IBrivelorObject FindParent(IBrivelorObject parent) => throw No;
            public IBrivelorObject FindParentByType(Type type) => throw No;
            public T FindParentByType<T>() => throw No;
            public T FindParentByTypeRecursive<T>(IBrivelorObject ob) => throw No;
            public T FindOriginatorParentByType<T>() => throw No;
            public IBrivelorObject FindOriginatorParentByType(Type type) => throw No;
            public List<T> GetCollectionOwnerTypesRecursive<T>() => throw No;
            public bool CanAddType(Type objectType) => throw No;
            public bool CanAddObject(IBrivelorObject brivelorObject, ref string reason) => throw No;
            public bool CanRemoveObject(IBrivelorObject brivelorObject) => throw No;
            public ApprovalType CanImportType(Type controlType, Type objectType, DescriptorID parentDescriptor, DescriptorID objectDescriptor, bool copyPaste) => throw No;
            public bool CanPasteObjectTypeFromParent(Type type, Type originalParentType) => throw No;
            public System.Collections.ArrayList GetAssignableDeviceList() => throw No;
            public AddDisplayType CanDisplayToAddType(IBrivelorObject iBrivelorObject, IBrivelorObject iHasCommands) => throw No;
            public void RemoveAt(int index) => throw No;
            public void RemoveRange(List<IBrivelorObject> brivelorObjects) => throw No;
            public void RemoveType(Type type) => throw No;
            public void RemoveType<T>() => throw No;
            public void RemoveTypeRecursive(Type type) => throw No;
            public void RemoveTypeRecursive<T>() => throw No;
            public void RemoveAtSilently(int index) => throw No;
            public void MoveObjectToSilently(IBrivelorObject child, IBrivelorObject newParent) => throw No;
            public void RemoveObjectSilently(IBrivelorObject child) => throw No;
            public void MoveTypeTo(Type type, IBrivelorObject copyCat) => throw No;
            public void MoveItem(int fromIndex, int toIndex) => throw No;
            public void MoveItem(int fromIndex, int toIndex, Type myType) => throw No;
            public void MoveItemRange(System.Collections.ArrayList fromIndexes, int toIndex) => throw No;
            public void MoveItemRange(System.Collections.ArrayList fromIndexes, int toIndex, Type type) => throw No;
            public void Delete() => throw No;
            public void DeleteSilently() => throw No;
            public void AddItem(IBrivelorObject viaObject) => throw No;
            public IBrivelorObject AddItemByType(Type type) => throw No;
            public IBrivelorObject AddItemByType(Type type, IBrivelorObject iBrivelorObject) => throw No;
            public IBrivelorObject AddItemByType(Type type, object[] parameters) => throw No;
            public void AddRange(List<IBrivelorObject> brivelorObjects) => throw No;
            public void InsertItem(IBrivelorObject item, int index) => throw No;
            public IBrivelorObject InsertItemByType(Type type, int index) => throw No;
            public IBrivelorObject Clone(CloneType cloneType) => throw No;
            public IBrivelorObject FindChildByUniqueId(string guid) => throw No;
            public IBrivelorObject FindChild(IBrivelorObject childToFind) => throw No;
            public IBrivelorObject FindChildByType(Type type) => throw No;
            public IBrivelorObject FindFirstChildByDescriptorID(DescriptorID id) => throw No;
            public T FindChildByType<T>() => throw No;
            public IBrivelorObject FindFirstType(Type type) => throw No;
            public T FindFirstType<T>() => throw No;
            public int CountType(Type type) => throw No;
            public int CountType<T>() => throw No;
            public int CountType<T>(params Type[] excludedTypes) => throw No;
            public void Clear() => throw No;
            public bool GetEditSurrogate(out IBrivelorObject surrogate) => throw No;
            public List<IBrivelorObject> GetAddDeviceLocations(IBrivelorObject ieCurrentObject, Type deviceType) => throw No;
            public bool CanAddNtwrkTrigger(INetworkTriggerImportHelper iNetworkTriggerImportHelper, IBrivelorObject importExportCommandHelper,
                ref string errorText, ref Alert.Severity severity, out IBrivelorObject ieParent, out IBrivelorObject ieObject) => throw No;
        }

        [Fact]
        public void TreeIsSavedAndLoadedBack()
        {
            // The random folder is not created here, so SerializeObjectToPath must create it
            // itself.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "home.prj");
            Node saved = new Node("Home", 1, new Node("Den", 2), new Node("Hall", 2));
            SerializingManager.SerializeObjectToPath(saved, path);
            IBrivelorObject home = SerializingManager.DeserializeIBrivelorObjectFromPath(path);
            Assert.Equal("Home", home.Name);
            Assert.Equal(2, home.Count);
            Assert.Equal("Hall", home[1].Name);
            // Matching ids show the child is the stored one, not only one with the same name.
            Assert.Equal(saved[1].UniqueID, home[1].UniqueID);
        }

        [Fact]
        public void UpgradeSurrogateFillsFieldsByStoredName()
        {
            var info = new System.Runtime.Serialization.SerializationInfo(typeof(Node), new System.Runtime.Serialization.FormatterConverter());
            info.AddValue("name", "Den");
            // The stored name "Node+level" matches Node's field level. "Other+level" belongs to
            // another type, and taking it would set the level to 9.
            info.AddValue("Node+level", 3);
            info.AddValue("Other+level", 9);
            Node den = new Node("", 0);
            // No surrogate selector is passed; the fields are filled straight from the stored
            // names.
            new UpgradeSurrogate().SetObjectData(den, info, new System.Runtime.Serialization.StreamingContext(), null);
            Assert.Equal("Den", den.Name);
            Assert.Equal(3, den.Level);
        }
    }
}
