using System;

using System.Reflection;
using System.Text.RegularExpressions;

namespace GalbeTo
{
	/// <summary>
	/// Summary description for StringHandlingTools.
	/// </summary>
	public class StringHandlingTools
	{
		public static string[] Tokenize(string s, string pattern)
		{
			// A new Regex is built on every call; an invalid pattern throws ArgumentException.
			Regex regEx = new Regex(pattern);
			return regEx.Split(s);
		}

		public static Match[] FindSubstrings(string source, string matchPattern, bool findAllUnique)
		{
			// SortedList keys make the results ordered by matched text, not by position, and keep
			// only the first Match for each text.
			System.Collections.SortedList subStrings = new System.Collections.SortedList();
			Match[] matches = null;
			Regex regEx = new Regex(matchPattern);
			MatchCollection mc = regEx.Matches(source);

			if (findAllUnique)
			{
				for (int i = 0; i < mc.Count; i++)
				{
					if (!subStrings.ContainsKey(mc[i].Value))
					{
						subStrings.Add(mc[i].Value, mc[i]);
					}
				}
				matches = new Match[subStrings.Count];
				subStrings.Values.CopyTo(matches, 0);
			}
			else
			{
				matches = new Match[mc.Count];
				mc.CopyTo(matches, 0);
			}

			return matches;
		}

        public static Version FileNameToVersion(string name)
        {
            // Names with five or fewer parts return a Version of 0.0.
            Version v=new Version();

            string[] names = name.Split(new char[] {'_','.'});
            //we want to ensure that there are more than 5, since the prefix is 1, the version is 4 and the file extension is 1
            if(names.Length>5)
            {
                // The "v " prefix is needed because ToVersion reads the major number only from
                // after a space in the first part.
                name="v "+names[1]+"."+names[2]+"."+names[3]+"."+names[4];
                v=ToVersion(name);
            }
            return v;
        }

        // This method parses a version number string & returns a Version object
        // Version:  InstallerVersionNumber  2.2.3.0
        // attempts to convert the string value into a version //
        public static Version ToVersion(string ver) {

            Version version;
            int major=0;			//major version number
            int minor=0;			//minor version number
            int revision=0;		//revision number
            int buildNum=0;		//build number

            try {
                string [] parts   =ver.Split('.');

                //ordering ensures that the default constructor v0.0.0.0 is yielded
                for (int index=0; index<4; index++)
                {
                    // isValid guards against indexing past parts, so missing components stay 0.
                    bool valid=isValid(index,parts.Length);

                    switch( index )
                    {
                        case 0:
                        if(valid && parts[0].IndexOf(' ') > 0) {
                            int n= parts[0].LastIndexOf(' ');
                            if (n > -1) {
                                string majorText =parts[0].Substring(n).TrimStart(new Char[]{' ','(','v',':'});
                                majorText=majorText.TrimEnd(new Char[]{'\n','\r','\0',')'});
                                // IsNumeric accepts an empty string, and Convert.ToInt32 then
                                // throws, so the catch block returns 0.0.0.0.
                                if(IsNumeric(majorText))
                                    major=Convert.ToInt32(majorText,10);
                            }
                        }
                        break;
                        case 1: if(valid)
                        {
                            string minorText=parts[1].TrimEnd(new Char[]{'\n','\r','\0'});
                            if(IsNumeric(minorText))
                                minor=Convert.ToInt32(minorText,10);
                        }
                        break;
                        case 2:
                        if(valid)
                        {
                            string revisionText =parts[2].TrimEnd(new Char[]{'\n','\r','\0'});
                            if(IsNumeric(revisionText))
                                revision=Convert.ToInt32(revisionText,10);
                        }
                        break;
                        case 3:		//expect this to have ")" appended, need to strip
                            if(valid)
                        {
                            string buildText = parts[3].TrimEnd(new Char[]{'\n','\r','\0',')'});
                            if(IsNumeric(buildText))
                                buildNum=Convert.ToInt32(buildText,10);
                        }
                        break;
                    }
                }
                version=new Version(major,minor,revision,buildNum);
            }
            catch (Exception e) {
                Logger.Log(MethodInfo.GetCurrentMethod()+" "+e.Message);
                version = new Version(0,0,0,0);
            }

            return version;
        }
        private static bool isValid(int entry, int limit)
        {
            return (entry<limit);
        }
        //**********************************************************************
        // Name: isNumeric
        // Purpose: to determine if all characters of a string are numeric or not
        // Parameters: the string to be tested
        //**********************************************************************
        public static bool IsNumeric(string s) {
            for (int i=0; i<s.Length; i++) {
                // Char.IsNumber accepts any Unicode number character, not just 0 to 9, so Convert
                // can still throw on input that passes.
                if ( ! Char.IsNumber(s,i))
                    return false;
            }
            return true;
        }

        //*******************************************************
        // Name:  getNonPrintableChars
        // Purpose: to transform char to human readable translation, a string version of the char cum palin English
        //
        //*******************************************************
        public static string getNonPrintableChars(byte  b) {
            string s = "<";

            // Only bytes 0 to 31 get a name such as "<LF>". Other values, including 127, are
            // returned as the character itself, read as Latin-1.
            switch(b) {
                case 	0:		// NUL Nul
                    s += "NULL>";
                    return s;

                case 	1	:			// SOH Start of heading
                    s += "SOH>";
                    return s;

                case 	2	:			// STX Start of text
                    s += "STX>";
                    return s;

                case 	3	:			// ETX End of text
                    s += "ETX>";
                    return s;

                case 	4	:			// EOT End of transmission
                    s += "EOT>";
                    return s;

                case 	5	:			// ENQ Enquiry
                    s += "ENQ>";
                    return s;

                case 	6	:			// ACK Acknowledge
                    s += "ACK>";
                    return s;

                case 	7	:			// BEL Bell (\a)
                    s += "BEL>";
                    return s;

                case 	8	:			// BS Backspace (\b)
                    s += "BS>";
                    return s;

                case 	9	:			// HT Horizontal tab (\t)
                    s += "HT>";
                    return s;

                case 	10	:			// LF Line feed (\n)
                    s += "LF>";
                    return s;
                case 	11	:			// VT Vertical tab (\v)
                    s += "VT>";
                    return s;

                case 	12	:			// FF Form feed (\f)
                    s += "FF>";
                    return s;

                case 	13	:			// CR Carriage return (\r)
                    s += "CR>";
                    return s;

                case 	14	:			// SO Shift Out
                    s += "SO>";
                    return s;

                case 	15	:			// SI Shift In
                    s += "SI>";
                    return s;

                case 	16	:			// DLE Data link escape
                    s += "DLE>";
                    return s;

                case 	17	:			// DC1 XON Device control 1 (Ctrl + Q) (oft. XON)
                    s += "DC1>";
                    return s;

                case 	18	:			// DC2 Device control 2
                    s += "DC2>";
                    return s;

                case 	19	:			// DC3 XOFF Device control 3 (Ctrl + S) (oft. XOFF)
                    s += "DC3>";
                    return s;

                case 	20	:			// DC4 Device control 4
                    s += "DC4>";
                    return s;

                case 	21	:			// NAK Negative acknowledge
                    s += "NAK>";
                    return s;

                case 	22	:			// SYN Synchronize
                    s += "SYN>";
                    return s;
                case 	23	:			// ETB End transmission block
                    s += "ETB>";
                    return s;

                case 	24	:			// CAN Cancel
                    s += "CAN>";
                    return s;

                case 	25	:			// EM End of medium
                    s += "EM>";
                    return s;

                case 	26	:			// SUB Substitute
                    s += "SUB>";
                    return s;

                case 	27	:			// ESC Escape (\e oft.)
                    s += "ESC>";
                    return s;

                case 	28	:			// FS File separator
                    s += "FS>";
                    return s;

                case 	29	:			// GS Group separator
                    s += "GS>";
                    return s;

                case 	30	:			// RS Record separator
                    s += "RS>";
                    return s;

                case 	31	:			// US Unit separator
                    s += "US>";
                    return s;

            }

            return Convert.ToString((char)b);
        }

        //**********************************************************************
        // Name: UpperFirst
        // Purpose: makes the first alpha character in a string to be capitalized
        // Parameters: the string to be modified
        // Notes:
        //**********************************************************************
        public static string UpperFirst(string s) {
            // Only s[0] is upper-cased, even if it is not a letter, for example "1abc" stays
            // "1abc". A null s throws.
            s = (s.Length > 0 ? s[0].ToString().ToUpper() + (s.Length > 1 ? s.Substring(1) : ""): s);
            return s;
        }

        //**********************************************************************
        // Name: ExtractTypeName
        // Purpose: to strip the class members so that the remaining string can be used
        //          for type instansiation
        // Parameters: fullName: the value from the FulName member of Type
        // Notes:
        //**********************************************************************
        public static string ExtractTypeName(string fullName) {
            string typeName = "";
            // The text after the second '[' is split on commas. The first two fields, the type and
            // its assembly, are joined with a comma.
            string[] parts = fullName.Split(new Char[]{'['});
            // Names with fewer than two '[' return an empty string.
            if(parts.Length >= 3) {
                string[] tmp =  parts[2].Split(',');
                if(tmp.Length >=2) {
                    typeName = tmp[0] +","+tmp[1];
                }
            }
            return typeName;
        }

    }
}
