using System;
using System.Collections.Generic;
using System.Reflection;

using System.IO.Ports;

namespace GalbeTo
{
    /// <summary>
    /// This class handles string descriptors
    /// </summary>
    public class DescriptorStringConverter
    {
        public const string BRAND_MODEL_SEPERATOR = ",";
        public const string LAST = "Last";
        public const string ON = "On";
        public const string OFF = "Off";

        /// <summary>
        /// This is the prefix a string method have
        /// </summary>
        private const string stringMethodPrefix = "string";

        /// <summary>
        /// This is the begining delimiter for a formated string
        /// </summary>
        public static string FormatedNameBeginDelimiter
        {
            get { return "<"; }
        }

        /// <summary>
        /// This is the ending delimiter for a formated string
        /// </summary>
        public static string FormatedNameEndDelimiter
        {
            get { return ">"; }
        }

        /// <summary>
        /// This returns the DeviceComamndType for the specified string version of the DeviceCommandType
        /// </summary>
        public static DeviceCommandType ConvertDBCmdTypeToEnum(string name)
        {
            if (name == "Two Way")
            {
                return DeviceCommandType.twoWay;
            }
            else if (name == "One Way")
            {
                return DeviceCommandType.oneWay;
            }
            else if (name == "Special")
            {
                return DeviceCommandType.special;
            }
            else if (name == "Flat")
            {
                return DeviceCommandType.flat;
            }
            else
            {
                return DeviceCommandType.flat;
            }




        }

        /// <summary>
        /// This returns string version of DeviceCommandType
        /// </summary>
        public static string ConvertCmdTypeEnumToDB(DeviceCommandType deviceCommandType)
        {
            if (deviceCommandType == DeviceCommandType.twoWay)
            {
                return "Two Way";
            }
            else if (deviceCommandType == DeviceCommandType.oneWay)
            {
                return "One Way";
            }
            else if (deviceCommandType == DeviceCommandType.special)
            {
                return "Special";
            }
            else if (deviceCommandType == DeviceCommandType.flat)
            {
                return "Flat";
            }
            else
            {
                return "Flat";
            }

        }

        public static string ConvertDBStringToLanguageString(string stringToConvert)
        {
            return GetLiteralString(stringToConvert);
        }

        /// <summary>
        /// Returns the text from the first '&lt;' onwards, or the whole text when there is no
        /// '&lt;'. A null argument throws.
        /// </summary>
        public static string GetEndOfFormatedTextWithBeginEndDelimiters(string formatedText)
        {
            int index = formatedText.IndexOf(DescriptorStringConverter.FormatedNameBeginDelimiter);
            if (index == -1)
            {
                //we did not find beging delimter
                return formatedText;
            }
            else
            {
                //we found beging delimter
                return formatedText.Substring(index);
            }


        }

        /// <summary>
        /// Returns what is inside the last "&lt;...&gt;" group, for example "TV &lt;Sony, X1&gt;"
        /// -&gt; "Sony, X1". When there is no '&lt;', the whole text is returned, and a trailing
        /// '&gt;' on it is still removed.
        /// </summary>
        public static string GetEndOfFormatedTextWithOutBeginEndDelimiters(string formatedText)
        {
            string formatedTextAfterFirstLeftTriangle = GetEndOfFormatedTextWithBeginEndDelimiters(formatedText);
            #region the following code removes the last part of a formated name  '<short name of group>'
            if (formatedTextAfterFirstLeftTriangle.Length > 0)
            {
                if (formatedTextAfterFirstLeftTriangle.StartsWith(DescriptorStringConverter.FormatedNameBeginDelimiter))
                {
                    //chop off the first character '<'
                    formatedTextAfterFirstLeftTriangle = formatedTextAfterFirstLeftTriangle.Substring(1);
                }
            }
            if (formatedTextAfterFirstLeftTriangle.Length > 0)
            {
                if (formatedTextAfterFirstLeftTriangle.EndsWith(DescriptorStringConverter.FormatedNameEndDelimiter))
                {
                    //chop off the last character '>'
                    formatedTextAfterFirstLeftTriangle = formatedTextAfterFirstLeftTriangle.Substring(0, formatedTextAfterFirstLeftTriangle.Length - 1);
                }
            }
            #endregion
            return formatedTextAfterFirstLeftTriangle;
        }

        /// <summary>
        /// Appends the names as " &lt;a, b&gt;". An empty list returns name unchanged. The
        /// Substring call removes the trailing ", " added after the last entry.
        /// </summary>
        public static string FormatGenericStrings(string name, List<string> nameL)
        {
            string ret = name;
            if (nameL.Count > 0)
            {
                ret = ret + " " + FormatedNameBeginDelimiter;
            }
            foreach (string n in nameL)
            {
                ret = ret + n + ", ";
            }
            if (nameL.Count > 0)
            {
                ret = ret.Substring(0, ret.Length - 2);
                ret = ret + FormatedNameEndDelimiter;

            }
            return ret;
        }

        public static string ConvertEnumToLanguageString(System.Enum value)
        {

            return ConvertEnumToLanguageString(value.ToString());



        }

        public static string ConvertEnumToLanguageString(string value)
        {

            return GetLiteralString(value);
        }

        /// <summary>
        /// Splits "brand, model" at the first comma and trims both parts. Text after a second comma
        /// is dropped. Input with no comma gives only a brand and an empty model. A null brandModel
        /// throws.
        /// </summary>
        public static void UnFormatBrandModel(string brandModel, out string brand, out string model)
        {
            brand = "";
            model = "";
            string[] parts = brandModel.Split(BRAND_MODEL_SEPERATOR.ToCharArray());
            brand = parts[0];
            brand = brand.Trim();
            if (parts.Length > 1)
            {
                model = parts[1];
                model = model.Trim();
            }


        }

        /// <summary>
        /// This is the inverse of UnFormatBrandModel: "Sony" and "X1" give "Sony, X1". A null in
        /// either argument gives "".
        /// </summary>
        public static string FormatBrandModel(string brand, string model)
        {
            if (brand == null || model == null)
            {
                return "";
            }
            else if (brand == "" && model == "")
            {
                return "";
            }
            else if (brand == "")
            {
                return model;
            }
            else if (model == "")
            {
                return brand;
            }
            else
            {
                return brand + BRAND_MODEL_SEPERATOR + " " + model;
            }
        }
        /// <summary>
        /// Adds nameL entries inside the closing delimiter of the name/brand/model text. With name
        /// "TV", brand "Sony", model "X1" and nameL {"Den"}, the result is "TV &lt;Sony, X1,
        /// Den&gt;"; with no brand or model it is "TV &lt;Den&gt;".
        /// </summary>
        public static string FormatNameBrandModel(string name, string brand, string model, List<string> nameL)
        {
            string nameBrandModel = FormatNameBrandModel(name, brand, model);
            if (null != nameBrandModel)
            {
                if (nameBrandModel.Length > 0)
                {
                    string referenceNames = ", ";
                    foreach (string n in nameL)
                    {
                        referenceNames = referenceNames + n + ", ";
                    }
                    referenceNames = referenceNames.Substring(0, referenceNames.Length - 2);
                    // The bare name has no delimiters, so the names get their own. With an empty
                    // nameL, referenceNames is cut to "" and nothing changes.
                    if (nameBrandModel == name)
                    {
                        nameBrandModel = FormatGenericStrings(name, nameL);
                    }
                    else
                    {
                        nameBrandModel = nameBrandModel.Insert(nameBrandModel.Length - 1, referenceNames);
                    }
                }
            }

            return nameBrandModel;
        }
        /// <summary>
        /// Builds "name &lt;brand, model&gt;", leaving out whichever of brand or model is empty. A
        /// null name gives "". A null brand or model with a non-empty name ends up in the output as
        /// an empty part.
        /// </summary>
        public static string FormatNameBrandModel(string name, string brand, string model)
        {
            if (name == null || (name == "" && brand == "" && model == ""))
            {
                return "";
            }
            else if (brand == "" && model == "")
            {
                return name;
            }
            else if (brand == "" && name == "")
            {
                // These two branches return the empty name. A lone brand or model with no name
                // therefore yields "".
                return name;
            }
            else if (model == "" && name == "")
            {
                return name;
            }
            else if (brand == "")
            {
                return name + " " + FormatedNameBeginDelimiter + model + FormatedNameEndDelimiter;
            }
            else if (model == "")
            {
                return name + " " + FormatedNameBeginDelimiter + brand + FormatedNameEndDelimiter;
            }
            else
            {
                // With an empty name the result still begins with a space, for example " <Sony,
                // X1>".
                if (name == "")
                {
                    return " " + FormatedNameBeginDelimiter + brand + BRAND_MODEL_SEPERATOR + " " + model + FormatedNameEndDelimiter;
                }
                else
                {
                    return name + " " + FormatedNameBeginDelimiter + brand + BRAND_MODEL_SEPERATOR + " " + model + FormatedNameEndDelimiter;

                }
            }
        }


        /// <summary>
        /// This function converts string and double stopBits from the database into .Net's serial port object StopBits
        /// </summary>
        /// <param name="stopBits"></param>
        /// <returns></returns>
        public static global::System.IO.Ports.StopBits ConvertDBStopBitsToPortsStopBits(double stopBits)
        {
            if (stopBits == GlobalDefaultSettings.StopBitsDBOneDouble)
            {
                return global::System.IO.Ports.StopBits.One;
            }
            else if (stopBits == GlobalDefaultSettings.StopBitsDBOnePoinFiveDouble)
            {
                return global::System.IO.Ports.StopBits.OnePointFive;
            }
            else if (stopBits == GlobalDefaultSettings.StopBitsDBTwoDouble)
            {
                return global::System.IO.Ports.StopBits.Two;
            }
            else
            {
                return global::System.IO.Ports.StopBits.None;
            }
        }

        public static double ConvertPortsStopBitsToDBStopBits(StopBits stopBits)
        {
            switch (stopBits)
            {
                case global::System.IO.Ports.StopBits.None:
                    return GlobalDefaultSettings.StopBitsDBNoneDouble;
                case global::System.IO.Ports.StopBits.One:
                    return GlobalDefaultSettings.StopBitsDBOneDouble;
                case global::System.IO.Ports.StopBits.OnePointFive:
                    return GlobalDefaultSettings.StopBitsDBOnePoinFiveDouble;
                case global::System.IO.Ports.StopBits.Two:
                    return GlobalDefaultSettings.StopBitsDBTwoDouble;
                default:
                    return GlobalDefaultSettings.StopBitsDBNoneDouble;
            }

        }

        /// <summary>
        /// This maps translated text to a StopBits value. Unmatched text gives None.
        /// </summary>
        public static global::System.IO.Ports.StopBits ConvertLanguageStopBitsToPortsStopBits(string stopBits)
        {
            if (stopBits == StringLib.stringNone) return global::System.IO.Ports.StopBits.None;
            else if (stopBits == StringLib.stringOne) return global::System.IO.Ports.StopBits.One;
            else if (stopBits == StringLib.stringOnePtFive) return global::System.IO.Ports.StopBits.OnePointFive;
            else if (stopBits == StringLib.stringTwo) return global::System.IO.Ports.StopBits.Two;
            else return global::System.IO.Ports.StopBits.None;

        }

        public static global::System.IO.Ports.Parity ConvertstringParityToPortsParity(string parity)
        {
            if (parity == StringLib.stringEven)
            {
                return global::System.IO.Ports.Parity.Even;
            }
            else if (parity == StringLib.stringMark)
            {
                return global::System.IO.Ports.Parity.Mark;
            }
            else if (parity == StringLib.stringSpace)
            {
                return global::System.IO.Ports.Parity.Space;
            }
            else if (parity == StringLib.stringOdd)
            {
                return global::System.IO.Ports.Parity.Odd;
            }
            else
            {
                return global::System.IO.Ports.Parity.None;
            }
        }

        public static string ConvertDBStringToLanguageParity(string parity)
        {
            if (parity == GlobalDefaultSettings.ParityDBEvenString) return StringLib.stringEven;
            else if (parity == GlobalDefaultSettings.ParityDBOddString) return StringLib.stringOdd;
            else if (parity == GlobalDefaultSettings.ParityDBSpaceString) return StringLib.stringSpace;
            else if (parity == GlobalDefaultSettings.ParityDBMarkString) return StringLib.stringMark;
            else if (parity == GlobalDefaultSettings.ParityDBNoneString) return StringLib.stringNone;

            else return StringLib.stringNone;
        }

        public static string ConvertPortsParityToLanguageParity(Parity parity)
        {
            switch (parity)
            {
                case global::System.IO.Ports.Parity.Even:
                    return StringLib.stringEven;
                case global::System.IO.Ports.Parity.Odd:
                    return StringLib.stringOdd;
                case global::System.IO.Ports.Parity.None:
                    return StringLib.stringNone;
                case global::System.IO.Ports.Parity.Mark:
                    return StringLib.stringMark;
                case global::System.IO.Ports.Parity.Space:
                    return StringLib.stringSpace;
                default:
                    return StringLib.stringNone;
            }
        }

        public static string ConvertDBStringToLanguageFlowControl(string flowControl)
        {
            if (flowControl == GlobalDefaultSettings.FlowControlDBXonXoff) return StringLib.stringXonXoff;
            else if (flowControl == GlobalDefaultSettings.FlowControlDBHardware) return StringLib.stringHardware;
            else if (flowControl == GlobalDefaultSettings.FlowControlDBNone) return StringLib.stringNone;
            else return StringLib.stringNone;
        }

        /// <summary>
        /// Unmatched text returns GlobalDefaultSettings.FlowControlDBNone.
        /// </summary>
        public static string ConvertLanguageFlowControlToDBString(string flowControl)
        {
            if (flowControl == StringLib.stringXonXoff) return GlobalDefaultSettings.FlowControlDBXonXoff;
            else if (flowControl == StringLib.stringHardware) return GlobalDefaultSettings.FlowControlDBHardware;
            else if (flowControl == StringLib.stringNone) return GlobalDefaultSettings.FlowControlDBNone;
            else return GlobalDefaultSettings.FlowControlDBNone;
        }

        /// <summary>
        /// Maps translated display text back to the language-independent text stored in the
        /// database. Unmatched text returns a "Need to add DB String" message instead of throwing,
        /// so that message can reach the database.
        /// </summary>
        public static string ConvertLanguageStringToDBString(string strDiscriptor)
        {
            if (strDiscriptor == StringLib.stringSystemController)
            {
                return "System Controller";
            }
            else if (strDiscriptor == StringLib.stringVideoController)
            {
                return "Video Controller";
            }
            else if (strDiscriptor == StringLib.stringGenericSwitcher)
            {
                return "Generic Switcher";
            }
            else if (strDiscriptor == StringLib.stringVideo)
            {
                return "Video";
            }
            else if (strDiscriptor == StringLib.stringAudio)
            {
                return "Audio";
            }
            else if (strDiscriptor == StringLib.stringOther)
            {
                return "Other";
            }

            else if (strDiscriptor == StringLib.stringOn)
            {
                return DescriptorStringConverter.ON;
            }
            else if (strDiscriptor == StringLib.stringOff)
            {
                return DescriptorStringConverter.OFF;
            }
            else if (strDiscriptor == StringLib.stringLast)
            {
                return DescriptorStringConverter.LAST;
            }
            else if (strDiscriptor == StringLib.stringDisabled)
            {
                return "Disabled";
            }
            else if (strDiscriptor == StringLib.stringNull)
            {
                return "Null";
            }
            else if (strDiscriptor == StringLib.stringComponentPb)
            {
                return "ComponentPb";
            }
            else if (strDiscriptor == StringLib.stringComponentPr)
            {
                return "ComponentPr";
            }
            else if (strDiscriptor == StringLib.stringComponentY)
            {
                return "ComponentY";
            }
            else if (strDiscriptor == StringLib.stringComposite)
            {
                return "Composite";
            }
            else if (strDiscriptor == StringLib.stringAutomation)
            {
                return "Automation";
            }
            else if (strDiscriptor == StringLib.stringNone)
            {
                return "None";
            }

            else return "Need to add DB String '" + strDiscriptor + "' to ConvertLanguageStringToDBString method";
        }

        /// <summary>
        /// Unknown stored text falls back to DescriptorID.None. On, Off, Last and Disabled have no
        /// case here, although ConvertLanguageStringToDBString produces them.
        /// </summary>
        public static DescriptorID ConvertDBStringToDescriptorID(string str)
        {
            switch (str)
            {
                case "System Controller":
                    return DescriptorID.System_Controller;
                case "Video Controller":
                    return DescriptorID.Video_Controller;
                case "Generic Switcher":
                    return DescriptorID.Generic_Switcher;
                case "Video":
                    return DescriptorID.Video;
                case "Audio":
                    return DescriptorID.Audio;
                case "Other":
                    return DescriptorID.Other;
                case "Null":
                    return DescriptorID.Null;
                case "ComponentPb":
                    return DescriptorID.ComponentPb;
                case "ComponentPr":
                    return DescriptorID.ComponentPr;
                case "ComponentY":
                    return DescriptorID.ComponentY;
                case "Composite":
                    // The stored text "Composite" maps to the enum member spelled Componsite. Keep
                    // this in step with ConvertDescriptorIDToDBString.
                    return DescriptorID.Componsite;
                case "Automation":
                    return DescriptorID.Automation;
                case "None":
                    return DescriptorID.None;
                default:
                    return DescriptorID.None;
            }
        }

        public static string ConvertDescriptorIDToDBString(DescriptorID descriptorID)
        {
            switch (descriptorID)
            {
                case DescriptorID.System_Controller:
                    return "System Controller";
                case DescriptorID.Video_Controller:
                    return "Video Controller";
                case DescriptorID.Generic_Switcher:
                    return "Generic Switcher";
                case DescriptorID.Video:
                    return "Video";
                case DescriptorID.Audio:
                    return "Audio";
                case DescriptorID.Other:
                    return "Other";
                case DescriptorID.Null:
                    return "Null";
                case DescriptorID.ComponentPb:
                    return "ComponentPb";
                case DescriptorID.ComponentPr:
                    return "ComponentPr";
                case DescriptorID.ComponentY:
                    return "ComponentY";
                case DescriptorID.Componsite:
                    return "Composite";
                case DescriptorID.Automation:
                    return "Automation";
                case DescriptorID.None:
                    return "None";

            }
            // Enum members without a case, such as On, Off, Last and Disabled, fall through to
            // this message text rather than a stored value.
            return "Need to add DescriptorID '" + descriptorID.ToString() + "' to GetDiscriptorAsStringForDB method";
        }




        /// <summary>
        /// Translated text that does not match falls back to DescriptorID.None, the same result as
        /// a real "None". StringLib.stringNull has no branch here.
        /// </summary>
        public static DescriptorID ConvertLanguageStringToDiscriptorID(string str)
        {
            if (str == StringLib.stringSystemController)
            {
                return DescriptorID.System_Controller;
            }
            else if (str == StringLib.stringVideoController)
            {
                return DescriptorID.Video_Controller;
            }
            else if (str == StringLib.stringGenericSwitcher)
            {
                return DescriptorID.Generic_Switcher;
            }
            else if (str == StringLib.stringVideo)
            {
                return DescriptorID.Video;
            }
            else if (str == StringLib.stringAudio)
            {
                return DescriptorID.Audio;
            }
            else if (str == StringLib.stringOther)
            {
                return DescriptorID.Other;
            }
            else if (str == StringLib.stringOn)
            {
                return DescriptorID.On;
            }
            else if (str == StringLib.stringOff)
            {
                return DescriptorID.Off;
            }
            else if (str == StringLib.stringLast)
            {
                return DescriptorID.Last;
            }
            else if (str == StringLib.stringDisabled)
            {
                return DescriptorID.Disabled;
            }
            else if (str == StringLib.stringComponentPb)
            {
                return DescriptorID.ComponentPb;
            }
            else if (str == StringLib.stringComponentPr)
            {
                return DescriptorID.ComponentPr;
            }
            else if (str == StringLib.stringComponentY)
            {
                return DescriptorID.ComponentY;
            }
            else if (str == StringLib.stringComposite)
            {
                return DescriptorID.Componsite;
            }
            else if (str == StringLib.stringNone)
            {
                return DescriptorID.None;
            }
            else if (str == StringLib.stringAutomation)
            {
                return DescriptorID.Automation;
            }
            else
            {
                return DescriptorID.None;
            }
        }


        public static string ConvertDiscriptorIDToLanguageString(DescriptorID descriptorID)
        {
            switch (descriptorID)
            {
                case DescriptorID.System_Controller:
                    return StringLib.stringSystemController;
                case DescriptorID.Video_Controller:
                    return StringLib.stringVideoController;
                case DescriptorID.Generic_Switcher:
                    return StringLib.stringGenericSwitcher;
                case DescriptorID.Video:
                    return StringLib.stringVideo;
                case DescriptorID.Audio:
                    return StringLib.stringAudio;
                case DescriptorID.Other:
                    return StringLib.stringOther;
                case DescriptorID.On:
                    return StringLib.stringOn;
                case DescriptorID.Off:
                    return StringLib.stringOff;
                case DescriptorID.Last:
                    return StringLib.stringLast;
                case DescriptorID.Disabled:
                    return StringLib.stringDisabled;
                case DescriptorID.ComponentPb:
                    return StringLib.stringComponentPb;
                case DescriptorID.ComponentPr:
                    return StringLib.stringComponentPr;
                case DescriptorID.ComponentY:
                    return StringLib.stringComponentY;
                case DescriptorID.Automation:
                    return StringLib.stringAutomation;
                case DescriptorID.Componsite:
                    return StringLib.stringComposite;
                case DescriptorID.None:
                    return StringLib.stringNone;
            }
            // The Null member has no case here and produces this message text.
            return "Need to add descriptorID '" + descriptorID.ToString() + "' to ConvertDiscriptorIDToLanguageString method";
        }




        // Another version's method: it names DescriptorID and StringLib members that exist nowhere,
        // and nothing calls it, so it stays out of the build.
#if OTHER_VERSION
        /// <summary>
        /// Gets a string representation of the enum passed in
        /// </summary>
        /// <param name="eoType"></param>
        /// <returns> a string representation from the constant StringStorage file </returns>
        public static string GetDiscriptorAsString(DescriptorID eoType)
        {
            switch (eoType)
            {
                case DescriptorID.ZPad:
                    return StringLib.stringZpad;
                case DescriptorID.GroupName:
                    return StringLib.stringGroupName;
                case DescriptorID.CommPort:
                    return StringLib.stringCommPort;
                case DescriptorID.CommPorts:
                    return StringLib.stringCommPorts;
                case DescriptorID.ElanRS232:
                    return StringLib.stringElanRS232;
                case DescriptorID.IRElanRS232:
                    // IRElanRS232 shares its display text with ElanRS232.
                    return StringLib.stringElanRS232;
                case DescriptorID.IRAll:
                    return StringLib.stringIRAllPort;
                case DescriptorID.IRDevice:
                    return StringLib.stringSerialController;
                case DescriptorID.IRMethods:
                    return StringLib.stringIRController;
                case DescriptorID.IRPort:
                    return StringLib.stringIRPort;
                case DescriptorID.IRPorts:
                    return StringLib.stringIRPorts;
                case DescriptorID.None:
                    return StringLib.stringNone;
                case DescriptorID.Relay:
                    return StringLib.stringRelay;
                case DescriptorID.Relays:
                    return StringLib.stringRelays;
                // This member returns stringS12, and S4 on the next case returns stringS6; the
                // displayed text is not the one the member name suggests.
                case DescriptorID.S6:
                    return StringLib.stringS12;
                case DescriptorID.S4:
                    return StringLib.stringS6;
                case DescriptorID.S8:
                    return StringLib.stringS8;
                case DescriptorID.SC4:
                    return StringLib.stringSC4;
                case DescriptorID.SensePort:
                    return StringLib.stringSensePort;
                case DescriptorID.SensePorts:
                    return StringLib.stringSensePorts;
                case DescriptorID.Zone:
                    return StringLib.stringZone;
                case DescriptorID.Monitor:
                    return StringLib.stringMonitor;
                case DescriptorID.TriggersName:
                    return StringLib.stringTriggersName;
                case DescriptorID.LightsGroup:
                    return StringLib.stringLightsGroup;
                case DescriptorID.CameraGroup:
                    return StringLib.stringCameraGroup;
                case DescriptorID.OffGroup:
                    return StringLib.stringOffGroup;
                case DescriptorID.OverlayGroup:
                    return StringLib.stringOverlayGroup;
                case DescriptorID.ZoneTriggerName:
                    return StringLib.stringZoneTriggerName;
                case DescriptorID.TriggerName:
                    return StringLib.stringTriggerName;
                case DescriptorID.LinksName:
                    return StringLib.stringLinksName;
                case DescriptorID.SR1:
                    return StringLib.stringSR1;
                case DescriptorID.SystemStation:
                    return StringLib.stringSystemStation;
                case DescriptorID.StandAlone:
                    return StringLib.stringStandAlone;
                case DescriptorID.VIAPanel:
                    return StringLib.stringVIAPanel;
                case DescriptorID.WirelessVIA:
                    return StringLib.stringWirelessVIAPanel;
                case DescriptorID.Z630:
                    return StringLib.stringZ630;
                case DescriptorID.Z880:
                    return StringLib.stringZ880;
                case DescriptorID.NormalIRRemote:
                    return StringLib.stringNormal;
                case DescriptorID.CommandIRA:
                    return StringLib.stringIRCommandA;
                case DescriptorID.CommandIRB:
                    return StringLib.stringIRCommandB;
                case DescriptorID.Yes:
                    return StringLib.stringYes;
                case DescriptorID.No:
                    return StringLib.stringNo;
                case DescriptorID.Unknown:
                    return StringLib.stringUnknown;
                case DescriptorID.oneWay:
                    return StringLib.stringOneWay;
                case DescriptorID.twoWay:
                    return StringLib.stringTwoWay;
                case DescriptorID.Audio:
                    return StringLib.stringAudio;
                case DescriptorID.Video:
                    return StringLib.stringVideo;
                case DescriptorID.Other:
                    return StringLib.stringOther;
                case DescriptorID.SerialMatrixButton:
                    return StringLib.stringButtonSerialMatrixName;
                case DescriptorID.IRMatrixButtonName:
                    return StringLib.stringButtonIRMatrixName;
                case DescriptorID.SerialMatrix:
                    return StringLib.stringSerialMatrixName;
                case DescriptorID.IRMatrix:
                    return StringLib.stringIRMatrixName;
                case DescriptorID.GenericInput:
                    return StringLib.stringGenericInputName;
                case DescriptorID.GenericInputs:
                    return StringLib.stringGenericInputsName;
                case DescriptorID.GenericOutput:
                    return StringLib.stringGenericOutputName;
                case DescriptorID.GenericOutputs:
                    return StringLib.stringGenericOutputsName;
                case DescriptorID.GenericMatricies:
                    return StringLib.stringGenericMatricesName;
                case DescriptorID.MatrixArray:
                    return StringLib.stringMatrixArrayName;
                case DescriptorID.MatrixSwitcher:
                    return StringLib.stringMatrixSwitcherName;
                case DescriptorID.ElanDriver:
                    return StringLib.stringElanDriverName;
                case DescriptorID.CommPortSettings:
                    return StringLib.stringCommPortSettingsName;
                case DescriptorID.SystemName:
                    return StringLib.stringSystemName;
                case DescriptorID.DeviceList:
                    return StringLib.stringDevicesName;
                case DescriptorID.Device:
                    return StringLib.stringDeviceName;
                case DescriptorID.SingleDevice:
                    return StringLib.stringSingleDeviceName;
                case DescriptorID.DeviceType:
                    return StringLib.stringDeviceTypeName;
                case DescriptorID.Button:
                    return StringLib.stringButtonName;
                case DescriptorID.ButtonPress:
                    return StringLib.stringButtonPressName;
                case DescriptorID.ButtonHold:
                    return StringLib.stringButtonHoldName;
                case DescriptorID.ButtonRelease:
                    return StringLib.stringButtonReleaseName;
                case DescriptorID.Command:
                    return StringLib.stringCommandName;
                case DescriptorID.HomeProject:
                    return StringLib.stringHomeProjectName;
                case DescriptorID.Flag:
                    return StringLib.stringFlag;
                case DescriptorID.Learner:
                    return StringLib.stringLearner;
                case DescriptorID.Counter:
                    return StringLib.stringCounter;
                case DescriptorID.Ole:
                    return StringLib.stringOle;
                case DescriptorID.OleXL:
                    return StringLib.stringOleXL;
                case DescriptorID.Control:
                    return StringLib.stringControlName;
                case DescriptorID.VIA_40:
                    return StringLib.stringVIA_40Name;
                case DescriptorID.VIA_64:
                    return StringLib.stringVIA_64Name;
                case DescriptorID.VIA2_84:
                    return StringLib.stringVIA2_84Name;
                case DescriptorID.ZPadZ100:
                    return StringLib.stringZPadZ100Name;
                case DescriptorID.ZPadZ200:
                    return StringLib.stringZPadZ200Name;
                case DescriptorID.SC1:
                    return StringLib.stringSC1Name;
                case DescriptorID.System_Controller:
                    return StringLib.stringSystemController;
                case DescriptorID.Video_Controller:
                    return StringLib.stringVideoController;
                case DescriptorID.Generic_Switcher:
                    return StringLib.stringGenericSwitcher;
                case DescriptorID.SystemDeviceList:
                    return StringLib.stringSystemDevicesName;
                case DescriptorID.LocalDeviceList:
                    return StringLib.stringLocalDevicesName;
                case DescriptorID.LocalSourceInputName:
                    return StringLib.stringLocalSourceInputName;
                case DescriptorID.ExternalIRInput:
                    return StringLib.stringExternalIRInput;
                case DescriptorID.ExternalIRCommand:
                    return StringLib.stringExternalIRCommand;
                case DescriptorID.V883:
                    return StringLib.stringV883;
                case DescriptorID.PageDB:
                    return StringLib.stringPageDB;
                case DescriptorID.Local:
                    return StringLib.stringLocal;
                case DescriptorID.System:
                    return StringLib.stringSystem;
                case DescriptorID.SystemWideStation:
                    return StringLib.stringSystemStation;
                case DescriptorID.LocalSystemStation:
                    return StringLib.stringLocalSystemStation;
                case DescriptorID.CategoryName:
                    return StringLib.stringCategoryNameGroup;
                case DescriptorID.True:
                    return StringLib.stringTrue;
                case DescriptorID.False:
                    return StringLib.stringFalse;
                case DescriptorID.SiblingHasAudio:
                    return GetLiteralString("SiblingHasAudio");
                case DescriptorID.MultiLocalSSTDescr:
                    return StringLib.stringMultiLocalSSDescription;
                case DescriptorID.ControllerDt22:
                    return StringLib.StringDT22;
                case DescriptorID.ControllerD12:
                    return StringLib.stringD12Description;
                case DescriptorID.ControllerD16:
                    return StringLib.stringD16Description;
                case DescriptorID.TouchScreenC2:
                    return StringLib.stringC2Description;

                default:
                    return "Need to add DescriptorID '" + eoType.ToString() + "' to GetDiscriptorAsString method";
            }
        }
#endif




        // Modified the default function to be able to choose objects outside IElanObject
        public static bool IsIElanObjectNameUnique<UniqueObject>(UniqueObject uniqueObject, List<UniqueObject> uniqueObjectList)
        {
            // Returns true without comparing anything when the list is empty or the types are not
            // IElanObject. Names are compared with ordinal, case-sensitive equality, so "tv" and
            // "TV" count as different.
            if (uniqueObject is IBrivelorObject && uniqueObjectList.Count > 0 && uniqueObjectList[0] is IBrivelorObject)
            {
                foreach (UniqueObject o in uniqueObjectList)
                {
                    if (((IBrivelorObject)uniqueObject).Name == ((IBrivelorObject)o).Name)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        // Modified the default function to be able to choose objects outside IElanObject
        public static string MakeIElanObjectNameUnique<UniqueObject>(UniqueObject uniqueObject, List<UniqueObject> uniqueObjectList)
        {
            int extensionIndex = 1;


            // The type check looks only at the first list element. Every element is cast to
            // IElanObject later, so a list that mixes types throws InvalidCastException.
            if (uniqueObject is IBrivelorObject && uniqueObjectList.Count > 0 && uniqueObjectList[0] is IBrivelorObject)
            {
                if (!DescriptorStringConverter.IsIElanObjectNameUnique<UniqueObject>(uniqueObject, uniqueObjectList))
                {
                    string candidateName = "";
                    bool isUnique = true;
                    //loop until we find a unique name
                    while (isUnique)
                    {
                        bool alreadyExists = false;
                        // Each attempt starts again from the current name, so "Tuner (1)" that is
                        // taken becomes "Tuner (1) (1)" rather than "Tuner (2)". Strip an old
                        // suffix with RemoveUniqueExtension first if that matters.
                        candidateName = ((IBrivelorObject)uniqueObject).Name;
                        candidateName = candidateName + DescriptorStringConverter.GetUniqueExtension(extensionIndex.ToString());
                        // If uniqueObject is itself in the list, it is compared against its own
                        // original name only, so the new suffixed name still comes out unique.
                        foreach (UniqueObject o in uniqueObjectList)
                        {
                            if (((IBrivelorObject)o).Name == candidateName)
                            {
                                alreadyExists = true;
                                break;
                            }
                        }
                        if (!alreadyExists)
                        {
                            isUnique = false;
                            ((IBrivelorObject)uniqueObject).Name = candidateName;
                        }
                        // The index also goes up after the loop's final, successful attempt. The
                        // decrement below brings it back to the value that was used. For example,
                        // if " (1)" is taken and " (2)" is free, the index ends at 3 and is
                        // returned as " (2)".
                        extensionIndex++;
                    }
                }
            }
            if (extensionIndex > 1)
            {
                extensionIndex--;
            }
            return DescriptorStringConverter.GetUniqueExtension(extensionIndex.ToString());
        }

        /// <summary>
        /// Strips a trailing " (n)" suffix such as the one GetUniqueExtension adds, and returns n.
        /// "Tuner (3)" sets sName to "Tuner" and returns 3. The method returns -1 when there is no
        /// valid suffix; in that case sName stays trimmed but is otherwise unchanged.
        /// </summary>
        public static int RemoveUniqueExtension(ref string sName)
        {
            // sName is trimmed in place even when -1 is returned, because it is a ref parameter.
            sName = sName.Trim();
            string returnString = sName;
            bool atEND = false;
            bool atNUM = false;
            bool atSTART = false;
            int iENDPosition = 0;

            // The scan runs from the end. The last character must be ')', then digits, then '('.
            // Any other character ends the scan with -1.
            for (int i = (sName.Length - 1); i >= 0; i--)
            {
                // A name that does not end in ')' has no suffix. An empty name skips the loop and
                // reaches the final -1.
                if (i == (sName.Length - 1) && sName[i] != ')')
                {
                    return -1;
                }

                if (i == (sName.Length - 1) && sName[i] == ')')
                {
                    iENDPosition = i;
                    atEND = true;

                }
                else if (atEND == true && Char.IsNumber(sName[i]))
                {
                    atNUM = true;
                }
                else
                {
                    // A character that is neither a digit nor '(' inside the brackets means the
                    // name is not a numbered suffix, as in "Tuner (a)".
                    if (atEND == true && !Char.IsNumber(sName[i]) && sName[i] != '(')
                    {
                        return -1;
                    }
                    // Reaching '(' counts only if at least one digit was seen, so "Tuner ()"
                    // returns -1.
                    if (atEND == true && atNUM == true && sName[i] == '(')
                    {
                        // This keeps the text before '(' and trims the space that
                        // GetUniqueExtension put in front of it.
                        returnString = sName.Substring(0, sName.Length - (sName.Length - i));
                        returnString = returnString.Trim();
                        string numberText = sName.Substring(i + 1, iENDPosition - 1 - i);
                        sName = returnString;
                        // Char.IsNumber also accepts Unicode digits that Convert.ToInt32 cannot
                        // parse, and long digit runs overflow an Int32; either case throws here.
                        return Convert.ToInt32(numberText);
                    }
                    return -1;
                }
            }
            return -1;

        }
        /// <summary>
        /// Adds " (1)", " (2)", … in list order to every name, whether or not the names already
        /// differ. Running it twice stacks the suffixes.
        /// </summary>
        public static void MakeIElanObjectNameUnique(List<IBrivelorObject> iElanObjectL)
        {
            int i = 0;
            foreach (IBrivelorObject o in iElanObjectL)
            {
                o.Name = o.Name + DescriptorStringConverter.GetUniqueExtension((++i).ToString());
            }
        }
        /// <summary>
        /// The leading space and brackets are the format that RemoveUniqueExtension parses. Keep
        /// the two methods in step: "5" -&gt; " (5)".
        /// </summary>
        public static string GetUniqueExtension(string s)
        {
            return " (" + s + ")";

        }

        public static string GetObjectTypeAsString(Type type)
        {

            return GetLiteralString(type.Name); ;
        }
        /// <summary>
        /// Looks up a static property on StringLib named "string" + literalString (for example
        /// "Audio" -&gt; StringLib.stringAudio) by reflection and returns its value. When no such
        /// property exists, or reading it throws, the input is returned unchanged, so callers
        /// always get a string back and an unknown key displays as itself.
        /// </summary>
        public static string GetLiteralString(string literalString)
        {
            object stringValue = null;
            // GetProperty with no binding flags finds only public properties, and the name match
            // is case sensitive, so the key must match the property suffix exactly.
            PropertyInfo pi = typeof(StringLib).GetProperty(DescriptorStringConverter.stringMethodPrefix + literalString);
            if (pi != null)
            {
                try
                {
                    //get the method
                    MethodInfo mi = pi.GetGetMethod();
                    //invole the method
                    stringValue = mi.Invoke(null, null);
                    // A property that returns null makes ToString throw here; the catch logs it
                    // and the original literalString is returned.
                    literalString = stringValue.ToString();
                }
                catch (Exception e)
                {
                    Logger.Log(System.Reflection.MethodBase.GetCurrentMethod() + " " + e.Message);
                }
            }
            return literalString;
        }
    }
}
