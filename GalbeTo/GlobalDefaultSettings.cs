/*
 * Holds the program-wide defaults and fixed choice tables for serial-port setup, button and volume
 * labels, delay choices, file extensions and export folders, plus two helpers that build and parse
 * an assignment key. Everything is static: the public fields are set once when the type is first
 * used and stay writable by any caller, while each property computes its value again on every
 * read. The list and dictionary properties build a new collection on each call, so a caller can
 * change what it gets without affecting anyone else. GetAssignmentByString joins brand, model and
 * driver kind with the "~" delimiter, and GetAssignmentByOneWayTwoWayDriver reads the driver kind
 * back from the third part of such a key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.IO.Ports;

namespace GalbeTo
{
    public class GlobalDefaultSettings
    {
        /// <summary>
        /// Default button identifiers kept as strings. These are plain static fields, not
        /// constants, so any code can overwrite them for the whole process.
        /// </summary>
        public static string OLEDEFAULTBUTTONVOLDOWN = "2";
        public static string OLEDEFAULTBUTTONVOLUP = "3";
        public static string OLEDEFAULTBUTTONMUTE = "4";
        public static string OLEDEFAULTBUTTONPOWER = "5";

        /// <summary>
        /// Text labels for volume and power actions. Like the button identifiers, they are writable
        /// static fields shared by every caller.
        /// </summary>
        public static string VOLUMEUP = "Volume Up";
        public static string VOLUMEDOWN = "Volume Down";
        public static string MUTE = "Mute";
        public static string MUTETOGGLE = "Mute Toggle";
        public static string OFF = "Off";
        public static string ZONEOFF = "Zone Off";
        /// <summary>
        /// Read from StringLib once, when this type's static fields are initialized. Later reads
        /// return that stored value.
        /// </summary>
        public static string SOURCE = StringLib.stringSource;

        /// <summary>
        /// Fixed key exposed as a get-only property, so unlike the fields above it cannot be
        /// reassigned.
        /// </summary>
        public static string MergeHomePage { get { return "MergeHomePage"; } }

        /// <summary>
        /// Separator placed between brand, model and driver kind by GetAssignmentByString, and
        /// split on by GetAssignmentByOneWayTwoWayDriver. The split turns every character of this
        /// string into a separator, so both helpers only agree while it stays a single character.
        /// </summary>
        public static string AssignmentByDelimiter { get { return "~"; } }
        /// <summary>
        /// Tag strings that name how an assignment was made. Nothing in this class compares against
        /// them; they are only returned.
        /// </summary>
        public static string AssignmentByAutobuild { get { return "autobuild"; } }
        public static string AssignmentByImporting { get { return "importing"; } }
        public static string AssignmentByNormalAssociation { get { return "normal";}}

        /// <summary>
        /// Builds a fresh seven-entry map on every read, pairing each special autobuild component
        /// with its StringLib label. Dictionary.Add throws on a repeated key, so each enum value
        /// may appear only once here.
        /// </summary>
        public static Dictionary<AutobuildSpecialComponents, string> AutoFillSpecialComponents
        {
            get { Dictionary<AutobuildSpecialComponents, string> d = new Dictionary<AutobuildSpecialComponents, string>();
                d.Add(AutobuildSpecialComponents.anyCmd, StringLib.stringAlways);
                d.Add(AutobuildSpecialComponents.anyCmdIR, StringLib.stringAnyIRCmd);
                d.Add(AutobuildSpecialComponents.anyCmdSerial, StringLib.stringAnySerialCmd);
                d.Add(AutobuildSpecialComponents.nextCmdIR, StringLib.stringNextIRCmd);
                d.Add(AutobuildSpecialComponents.nextCmdSerial, StringLib.stringNextSerialCmd);
                d.Add(AutobuildSpecialComponents.previousCmdIR, StringLib.stringPreviousIRCmd);
                d.Add(AutobuildSpecialComponents.previousCmdSerial, StringLib.stringPreviousSerialCmd);
                 return d; }
        }

        
        /// <summary>
        /// Active serial defaults: 9600 baud, 8 data bits, no parity and one stop bit, copied from
        /// the choice properties below when the type initializes. They are writable fields, so a
        /// change applies to every later reader in the process.
        /// </summary>
        public static int BaudRate = GlobalDefaultSettings.BaudRate009600;
        public static byte DataBits = GlobalDefaultSettings.ByteSizeDBEight;
        public static System.IO.Ports.Parity Parity = System.IO.Ports.Parity.None;
        /// <summary>
        /// File-format counterparts of the parity and stop-bit defaults, kept as separate values.
        /// Nothing here keeps them in step with Parity and StopBits if those fields are reassigned.
        /// </summary>
        public static string ParityFileConv = "0";
        public static System.IO.Ports.StopBits StopBits = System.IO.Ports.StopBits.One;
        public static int StopBitsFileConv = 0;
        /// <summary>
        /// Computed once, at type initialization, by passing the database flow-control name "None"
        /// through DescriptorStringConverter. The field is not recomputed afterwards.
        /// </summary>
        public static string FlowControl = DescriptorStringConverter.ConvertDBStringToLanguageFlowControl(GlobalDefaultSettings.FlowControlDBNone);


        #region user changeable SerialProperties default DataBase values



        #region FlowControl database choices
        // FlowControl setting
        public static string FlowControlDBNone { get { return "None"; } }
        /// <summary>
        /// Database spellings of the flow-control choices. AllFlowControl returns these same three
        /// strings.
        /// </summary>
        public static string FlowControlDBHardware { get { return "Hardware"; } }
        public static string FlowControlDBXonXoff { get { return "XonXoff"; } }
        #endregion
        #region Parity database choices
        //Parity setting
        public static System.IO.Ports.Parity ParityDBEven { get { return System.IO.Ports.Parity.Even; } }
        /// <summary>
        /// Parity choices as System.IO.Ports enum values. The ...String properties below give the
        /// matching database spellings, each equal to the enum member's name.
        /// </summary>
        public static System.IO.Ports.Parity ParityDBOdd { get { return System.IO.Ports.Parity.Odd; } }
        public static System.IO.Ports.Parity ParityDBNone { get { return System.IO.Ports.Parity.None; } }
        public static System.IO.Ports.Parity ParityDBMark { get { return System.IO.Ports.Parity.Mark; } }
        public static System.IO.Ports.Parity ParityDBSpace { get { return System.IO.Ports.Parity.Space; } }

        public static string ParityDBEvenString { get { return "Even"; } }
        public static string ParityDBOddString { get { return "Odd"; } }
        public static string ParityDBNoneString { get { return "None"; } }
        public static string ParityDBMarkString { get { return "Mark"; } }
        public static string ParityDBSpaceString { get { return "Space"; } }
        #endregion
        #region StopBits database choices
        //StopBit setting
        public static double StopBitsDBNoneDouble { get { return 0; } }
        /// <summary>
        /// Stop-bit counts as numbers for storage. They pair with the StopBits enum values below: 0
        /// with None, 1 with One, 1.5 with OnePointFive and 2 with Two.
        /// </summary>
        public static double StopBitsDBOneDouble { get { return 1; } }
        public static double StopBitsDBOnePoinFiveDouble { get { return 1.5; } }
        public static double StopBitsDBTwoDouble { get { return 2; } }

        public static System.IO.Ports.StopBits StopBitsDBNone { get { return System.IO.Ports.StopBits.None; } }
        public static System.IO.Ports.StopBits StopBitsDBOne { get { return System.IO.Ports.StopBits.One; } }
        public static System.IO.Ports.StopBits StopBitsDBOnePoinFive { get { return System.IO.Ports.StopBits.OnePointFive; } }
        public static System.IO.Ports.StopBits StopBitsDBTwo { get { return System.IO.Ports.StopBits.Two; } }
        #endregion
        #region DataBits/Word Length database choices
        //DataBits setting
        public static byte ByteSizeDBFive { get { return 5; } }
        /// <summary>
        /// Word lengths of five to eight bits. AllByteSize returns exactly these four values, in
        /// this order.
        /// </summary>
        public static byte ByteSizeDBSix { get { return 6; } }
        public static byte ByteSizeDBSeven { get { return 7; } }
        public static byte ByteSizeDBEight { get { return 8; } }
        #endregion
        #region BaudRate database choices
        //BaudRate setting
        public static int BaudRate000110 { get { return 110; } }
        /// <summary>
        /// Supported baud rates. The digits in each name are the rate padded with zeros to six
        /// places, e.g. BaudRate009600 returns 9600.
        /// </summary>
        public static int BaudRate000300 { get { return 300; } }
        public static int BaudRate000600 { get { return 600; } }
        public static int BaudRate001200 { get { return 1200; } }
        public static int BaudRate002400 { get { return 2400; } }
        public static int BaudRate002800 { get { return 2800; } }
        public static int BaudRate004800 { get { return 4800; } }
        public static int BaudRate009600 { get { return 9600; } }
        public static int BaudRate014400 { get { return 14400; } }
        public static int BaudRate019200 { get { return 19200; } }
        public static int BaudRate038400 { get { return 38400; } }
        public static int BaudRate056000 { get { return 56000; } }
        public static int BaudRate057600 { get { return 57600; } }
        public static int BaudRate115200 { get { return 115200; } }
        #endregion
        #region serial Lists
        /// <summary>
        /// Fixed positions 0 to 4, one per serial setting, in the order baud rate, stop bits,
        /// parity, byte size, flow control. Any code that stores the allowable lists by index must
        /// use this same order.
        /// </summary>
        public static int AllowableBaudRateIndex
        { get { return 0; } }
        public static int AllowableStopBitsIndex
        { get { return 1; } }
        public static int AllowableParityIndex
        { get { return 2; } }
        public static int AllowableByteSizeIndex
        { get { return 3; } }
        public static int AllowableFlowControlIndex
        { get { return 4; } }

        /// <summary>
        /// Returns a new list on each read, holding the fourteen rates in ascending order from 110
        /// to 115200, so callers may sort or trim it freely.
        /// </summary>
        public static List<int> AllBaudRates
        {
            get
            {
                List<int> v = new List<int>();
                v.Add(GlobalDefaultSettings.BaudRate000110);
                v.Add(GlobalDefaultSettings.BaudRate000300);
                v.Add(GlobalDefaultSettings.BaudRate000600);
                v.Add(GlobalDefaultSettings.BaudRate001200);
                v.Add(GlobalDefaultSettings.BaudRate002400);
                v.Add(GlobalDefaultSettings.BaudRate002800);
                v.Add(GlobalDefaultSettings.BaudRate004800);
                v.Add(GlobalDefaultSettings.BaudRate009600);
                v.Add(GlobalDefaultSettings.BaudRate014400);
                v.Add(GlobalDefaultSettings.BaudRate019200);
                v.Add(GlobalDefaultSettings.BaudRate038400);
                v.Add(GlobalDefaultSettings.BaudRate056000);
                v.Add(GlobalDefaultSettings.BaudRate057600);
                v.Add(GlobalDefaultSettings.BaudRate115200);
                return v;
            }
        }
        /// <summary>
        /// Returns a new list on each read with all four System.IO.Ports stop-bit values, in enum
        /// order from None to Two.
        /// </summary>
        public static List<System.IO.Ports.StopBits> AllStopBits
        {
            get
            {
                List<System.IO.Ports.StopBits> l = new List<System.IO.Ports.StopBits>();
                l.Add(System.IO.Ports.StopBits.None);
                l.Add(System.IO.Ports.StopBits.One);
                l.Add(System.IO.Ports.StopBits.OnePointFive);
                l.Add(System.IO.Ports.StopBits.Two);
                return l;
            }
        }
        /// <summary>
        /// Lists parity values alphabetically by name, not in enum order, so a list index is not
        /// the enum's numeric value. For example, None sits at index 2 although Parity.None is 0.
        /// </summary>
        public static List<System.IO.Ports.Parity> AllParity
        {
            get
            {
                List<System.IO.Ports.Parity> l = new List<System.IO.Ports.Parity>();
                l.Add(System.IO.Ports.Parity.Even);
                l.Add(System.IO.Ports.Parity.Mark);
                l.Add(System.IO.Ports.Parity.None);
                l.Add(System.IO.Ports.Parity.Odd);
                l.Add(System.IO.Ports.Parity.Space);
                return l;
            }
        }
        /// <summary>
        /// Returns a new list on each read, so callers may change it without touching the
        /// ByteSizeDB properties it is built from.
        /// </summary>
        public static List<byte> AllByteSize
        {
            get
            {
                List<byte> l = new List<byte>();
                l.Add(GlobalDefaultSettings.ByteSizeDBFive);
                l.Add(GlobalDefaultSettings.ByteSizeDBSix);
                l.Add(GlobalDefaultSettings.ByteSizeDBSeven);
                l.Add(GlobalDefaultSettings.ByteSizeDBEight);
                return l;
            }
        }
        /// <summary>
        /// Lists flow-control names alphabetically (Hardware, None, XonXoff), so the default None
        /// is at index 1, not 0.
        /// </summary>
        public static List<String> AllFlowControl
        {
            get
            {
                List<String> l = new List<String>();
                l.Add(GlobalDefaultSettings.FlowControlDBHardware);
                l.Add(GlobalDefaultSettings.FlowControlDBNone);
                l.Add(GlobalDefaultSettings.FlowControlDBXonXoff);
                return l;
            }
        }
        #endregion
        #endregion

        #region default Command Strings txt and .edd
        /// <summary>
        /// Nineteen delay choices in ascending order, with the default 0.5 third. Each number is
        /// turned into text with the culture that is current when the type initializes. Under a
        /// culture with a comma decimal separator the entries read "0,1", "0,25" and "0,5", so code
        /// that parses them back must use the same culture.
        /// </summary>
        public static string[] DelayCommandData = new string[] {
                                    (0.1).ToString(),
                                    (0.25).ToString(),
                                    GlobalDefaultSettings.DelayDefaultCommand,
                                    (1).ToString(),
                                    (2).ToString(),
                                    (3).ToString(),
                                    (4).ToString(),
                                    (5).ToString(),
                                    (10).ToString(),
                                    (15).ToString(),
                                    (20).ToString(),
                                    (25).ToString(),
                                    (30).ToString(),
                                    (35).ToString(),
                                    (40).ToString(),
                                    (45).ToString(),
                                    (50).ToString(),
                                    (55).ToString(),
                                    (60).ToString()
                };
        /// <summary>
        /// Rebuilt on every read with the culture current at that moment. If the culture changes
        /// after type initialization, this can differ from the copy stored in DelayCommandData.
        /// </summary>
        public static string DelayDefaultCommand
        {
            get { return (0.5).ToString(); }
        }

        /// <summary>
        /// A string of five space characters, held in a writable field.
        /// </summary>
        public static string Tab5Space = "     ";


        #endregion
        #region set variables from Driver Data Bases

        /// <summary>
        /// Codes the driver database uses for word length. They run 0 to 3 for five to eight data
        /// bits, so each code equals the bit count minus five.
        /// </summary>
        public static byte DriverDataBits_5 { get { return 0; } }
        public static byte DriverDataBits_6 { get { return 1; } }
        public static byte DriverDataBits_7 { get { return 2; } }
        public static byte DriverDataBits_8 { get { return 3; } }

        /// <summary>
        /// Driver stop-bit codes. The 1.5 and 2 settings both return 1, so a stored 1 cannot be
        /// mapped back to a single stop-bit setting.
        /// </summary>
        public static byte DriverStopBits_1 { get { return 0; } }
        public static byte DriverStopBits_1_5 { get { return 1; } }
        public static byte DriverStopBits_2 { get { return 1; } }

        /// <summary>
        /// Driver parity codes. Disable and Odd both return 0, so a stored 0 alone does not tell
        /// which of them was meant.
        /// </summary>
        public static byte DriverParity_Enable { get { return 8; } }
        public static byte DriverParity_Disable { get { return 0; } }
        public static byte DriverParity_Odd { get { return 0; } }
        public static byte DriverParity_Even { get { return 16; } }

        /// <summary>
        /// Driver-side codes, paired by name with the BaudRate properties above. They are not the
        /// rates themselves, and they fall as the rate rises, from 16756 for 110 baud to 16 for
        /// 115200.
        /// </summary>
        public static ushort DriverBaudRate_000110 { get { return 16756; } }
        public static ushort DriverBaudRate_000300 { get { return 6144; } }
        public static ushort DriverBaudRate_000600 { get { return 3072; } }
        public static ushort DriverBaudRate_001200 { get { return 1536; } }
        public static ushort DriverBaudRate_002400 { get { return 768; } }
        public static ushort DriverBaudRate_002800 { get { return 658; } }
        public static ushort DriverBaudRate_004800 { get { return 384; } }
        public static ushort DriverBaudRate_009600 { get { return 192; } }
        public static ushort DriverBaudRate_014400 { get { return 128; } }
        public static ushort DriverBaudRate_019200 { get { return 96; } }
        public static ushort DriverBaudRate_038400 { get { return 48; } }
        public static ushort DriverBaudRate_056000 { get { return 33; } }
        public static ushort DriverBaudRate_057600 { get { return 32; } }
        public static ushort DriverBaudRate_115200 { get { return 16; } }
        #endregion
        #region File Extensions


        /// <summary>
        /// File extensions grouped by what they hold: conditional groups, top-level files, devices,
        /// pages, home page groups, page variants and layers. Letter case is part of each string
        /// (".XP84pof" starts with capitals while ".xp84pl" does not), so an ordinal comparison
        /// must use exactly these spellings.
        /// </summary>
        public static string FileExtensionConditionalGroupSS { get { return ".ssccg"; } }
        public static string FileExtensionConditionalGroupVIA1 { get { return ".v1ccg"; } }
        public static string FileExtensionConditionalGroupVIA2 { get { return ".v2ccg"; } }
        public static string FileExtensionConditionalGroupOle { get { return ".Oleccg"; } }
        public static string FileExtensionOle { get { return ".o2"; } }
        public static string FileExtensionOleXL { get { return ".oXL"; } }
        public static string FileExtensionVIA4 { get { return ".v40"; } }
        public static string FileExtensionVIA4EM { get { return ".v40EM"; } }
        public static string FileExtensionVIA6 { get { return ".v64"; } }
        public static string FileExtensionVIA7 { get { return ".v70"; } }
        public static string FileExtensionVIA8 { get { return ".v84"; } }
        public static string FileExtensionVIA10 { get { return ".v10"; } }
        public static string FileExtensionNokiaN800 { get { return ".n8"; } }
        public static string FileExtensionXP84 { get { return ".xp84"; } }
        public static string FileExtensionZPad { get { return ".zp"; } }

        /// <summary>
        /// Device file extensions, one per target. The names parallel the top-level extensions
        /// above, but the suffix does not always follow by adding a letter; ".oXL" pairs with
        /// ".oXd".
        /// </summary>
        public static string FileExtensionOleDevice { get { return ".o2d"; } }
        public static string FileExtensionOleDeviceXL { get { return ".oXd"; } }
        public static string FileExtensionExportedDevice { get { return ".etDev"; } } 
        public static string FileExtensionVIA4Device { get { return ".v4d"; } }
        public static string FileExtensionVIA4EMDevice { get { return ".v4EMd"; } }
        public static string FileExtensionVIA6Device { get { return ".v6d"; } }
        public static string FileExtensionVIA7Device { get { return ".v7d"; } }
        public static string FileExtensionVIA8Device { get { return ".v8d"; } }
        public static string FileExtensionNokiaN800Device { get { return ".n8d"; } }
        public static string FileExtensionXP84Device { get { return ".xp84d"; } }
        public static string FileExtensionVIA10Device { get { return ".v10d"; } }
        public static string FileExtensionZPadDevice { get { return ".zpd"; } }

        /// <summary>
        /// Page file extensions for each target. The ZPad and Ole targets appear here but have no
        /// overlay, off, lights or camera variant below.
        /// </summary>
        public static string FileExtensionOlePage { get { return ".o2p"; } }
        public static string FileExtensionOlePageXL { get { return ".oXp"; } }
        public static string FileExtensionVIA4Page { get { return ".v4p"; } }
        public static string FileExtensionVIA4EMPage { get { return ".v4EMp"; } }
        public static string FileExtensionVIA6Page { get { return ".v6p"; } }
        public static string FileExtensionVIA7Page { get { return ".v7p"; } }
        public static string FileExtensionVIA8Page { get { return ".v8p"; } }
        public static string FileExtensionNokiaN800Page { get { return ".n8p"; } }
        public static string FileExtensionXP84Page { get { return ".xp84p"; } }
        public static string FileExtensionVIA10Page { get { return ".v10p"; } }
        public static string FileExtensionZPadPage { get { return ".zpp"; } }

        /// <summary>
        /// Home page group extensions. There is no VIA4EM entry in this group.
        /// </summary>
        public static string FileExtensionZPadHomePageGroup { get { return ".zphpg"; } }
        public static string FileExtensionOleHomePageGroup { get { return ".o2hpg"; } }
        public static string FileExtensionOleXLHomePageGroup { get { return ".oXLhpg"; } }
        public static string FileExtensionVIA4HomePageGroup { get { return ".v4hpg"; } }
        public static string FileExtensionVIA6HomePageGroup { get { return ".v6hpg"; } }
        public static string FileExtensionVIA7HomePageGroup { get { return ".v7hpg"; } }
        public static string FileExtensionVIA8HomePageGroup { get { return ".v8hpg"; } }
        public static string FileExtensionVIA10HomePageGroup { get { return ".v10hpg"; } }
        public static string FileExtensionN8HomePageGroup { get { return ".n8hpg"; } }
        public static string FileExtensionXP84HomePageGroup { get { return ".xp84hpg"; } }

        /// <summary>
        /// Page variants per target. Not every target has every variant (there is no .v8 overlay
        /// extension, for example), so lookups should not assume a full set.
        /// </summary>
        public static string FileExtensionVIA4PageOverlay { get { return ".v4po"; } }
        public static string FileExtensionVIA4EMPageOverlay { get { return ".v4EMpo"; } }
        public static string FileExtensionVIA6PageOverlay { get { return ".v6po"; } }
        public static string FileExtensionVIA7PageOverlay { get { return ".v7po"; } }
        public static string FileExtensionVIA10PageOverlay { get { return ".v10po"; } }
        public static string FileExtensionVIA4PageOff { get { return ".v4pof"; } }
        public static string FileExtensionVIA6PageOff { get { return ".v6pof"; } }
        public static string FileExtensionVIA7PageOff { get { return ".v7pof"; } }
        public static string FileExtensionVIA8PageOff { get { return ".v8pof"; } }
        public static string FileExtensionNokiaN800PageOff { get { return ".n8pof"; } }
        public static string FileExtensionXP84PageOff { get { return ".XP84pof"; } }
        public static string FileExtensionVIA10PageOff { get { return ".v10pof"; } }
        public static string FileExtensionVIA4PageLights { get { return ".v4pl"; } }
        public static string FileExtensionVIA6PageLights { get { return ".v6pl"; } }
        public static string FileExtensionVIA7PageLights { get { return ".v7pl"; } }
        public static string FileExtensionVIA8PageLights { get { return ".v8pl"; } }
        public static string FileExtensionNokiaN800PageLights { get { return ".n8pl"; } }
        public static string FileExtensionXP84PageLights { get { return ".xp84pl"; } }
        public static string FileExtensionVIA10PageLights { get { return ".v10pl"; } }
        public static string FileExtensionVIA4PageCamera { get { return ".v4pc"; } }
        public static string FileExtensionVIA6PageCamera { get { return ".v6pc"; } }
        public static string FileExtensionVIA7PageCamera { get { return ".v7pc"; } }
        public static string FileExtensionVIA8PageCamera { get { return ".v8pc"; } }
        public static string FileExtensionNokiaN800PageCamera { get { return ".n8pc"; } }
        public static string FileExtensionVIA10PageCamera { get { return ".v10pc"; } }

        public static string FileExtensionOleXLLayer { get { return ".oXLl"; } }
        #endregion
        #region Default import locations

        /// <summary>
        /// Export subfolders are recomputed from SystemTools.ExportsDirectory on every read, so
        /// they follow any change to that directory. Path.Combine only builds the path; it does not
        /// create the folder.
        /// </summary>
        public static string ElanControlsDirectory
        {
            get
            {
                return Path.Combine(SystemTools.ExportsDirectory, "Controls");
            }
        }
        public static string ElanDevicesDirectory { get { return Path.Combine(SystemTools.ExportsDirectory, "Devices"); } }
        public static string ElanPageDirectory { get { return Path.Combine(SystemTools.ExportsDirectory, "Pages"); } }
        public static string ElanCondCmdGrpDirectory { get { return Path.Combine(SystemTools.ExportsDirectory, "Conditionals"); } }
        #endregion

        
        /// <summary>
        /// Builds a key of the form brand~model~driver; for example, "B", "M" and
        /// OneWayTwoWayDriver.none give "B~M~none". A null brand or model joins as an empty part. A
        /// brand or model that itself contains "~" adds extra parts, and the key will no longer
        /// parse back.
        /// </summary>
        public static string GetAssignmentByString(string brand, string model, OneWayTwoWayDriver oneWayTwoWayDriver)
        {
            return brand + GlobalDefaultSettings.AssignmentByDelimiter + model + GlobalDefaultSettings.AssignmentByDelimiter + oneWayTwoWayDriver.ToString();
        }
       
        /// <summary>
        /// Reads the driver kind back out of a key built by GetAssignmentByString, and returns
        /// OneWayTwoWayDriver.none for anything it cannot use. A null argument throws at the Split
        /// call.
        /// </summary>
        public static GalbeTo.OneWayTwoWayDriver GetAssignmentByOneWayTwoWayDriver(string oneWayTwoWayDriverName)
        {
            // Splitting on every "~" means the key must have exactly three parts. "B~M~none" gives
            // {"B","M","none"}, while an empty string gives one part and "A~B~C~D" gives four;
            // both of those fall through to none.
            String[] values = oneWayTwoWayDriverName.Split(GlobalDefaultSettings.AssignmentByDelimiter.ToCharArray());
            
            if (values.Length == 3)
            {
                oneWayTwoWayDriverName = values[2];
                // IsDefined with a string matches member names exactly and case-sensitively. So
                // "None" or numeric text such as "1" is rejected here, and Enum.Parse below is
                // reached only with a valid name.
                if (Enum.IsDefined(typeof(OneWayTwoWayDriver), oneWayTwoWayDriverName) == true)
                {
                    return (OneWayTwoWayDriver)Enum.Parse(typeof(OneWayTwoWayDriver), oneWayTwoWayDriverName);
                }
            }
            // Fallback for a wrong part count or an unknown name, so callers cannot tell a bad key
            // from a key whose driver part really is none.
            return GalbeTo.OneWayTwoWayDriver.none;
        }
    }
}
