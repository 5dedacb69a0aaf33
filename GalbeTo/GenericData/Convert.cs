using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace GalbeTo.GenericData
{
    public class Convert
    {

        /// <summary>
        /// An empty string returns true. Char.IsDigit also accepts non-ASCII Unicode digits.
        /// </summary>
        public static bool IsStringANum(string s)
        {
            bool stringIsDigit = true;
            for (int i = 0; i < s.Length; i++)
            {
                if (!Char.IsDigit(s, i))
                {
                    stringIsDigit = false;
                    break;
                }
            }
            return stringIsDigit;
        }

        // helper function mainly used for writing hex file for debug proposes only
        public static void BinaryBufferToHexFile(string fname, byte[] dataBuffer)
        {
            // Expects 65536 bytes, which is 2048 lines of 32 bytes. A wrong size is only logged,
            // and a shorter buffer fails inside the try.
            int len = dataBuffer.Length;
            if (len != 65536)
                Logger.Log(MethodBase.GetCurrentMethod() +" Wrong size of flash page data buffer.");

            StreamWriter sw = null;
            try
            {
                sw = File.CreateText(fname);// Write Data to file

                long addr = 0;                           // line by line write out our information
                long chkSum = 0;                         // to check sum together in the end to append to file
                byte aByte = 0;
                for (int i = 0; i < 2048; i++)
                {
                    // Each record is ":20", the 4-digit hex address and type 00. For example,
                    // address 0x40 gives ":20004000".
                    sw.Write(":20{0:X4}00", addr);  // beginning of line
                    chkSum = (32 + (addr >> 8) & 0xFF + (addr & 0xFF));  // accumulate line checksum

                    for (int j = 0; j < 32; j++)
                    {
                        aByte = dataBuffer[addr];
                        sw.Write("{0:X2}", aByte);
                        chkSum += (aByte);                  // acccumulate check sum
                        addr++;                             // increment next line data
                    }
                    // Each line ends with the fixed byte 00 and a bare \n.
                    sw.Write("{0:X2}\n", 0);  // pad end of line                 
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }       // End of BinaryBufferToHexFile()

        // Reads an entire intell hex file into a TransferDataFile data byte array
        public static bool IntelHexFileToByteArray(ref TransferDataFile fd, string fname, uint blockSize)
        {
            // Only data (00) and extended address (04) records are acted on. Other record types
            // are ignored.
            bool returnVal = true;
            int length;
            int totalLength = 0;
            string lineOfFile;
            char[] tokens = { ':' };  // standard hex ending token

            FileInfo f = new FileInfo(fname); // make sure it is there first
            StreamReader sr = null;
            try
            {
                string fileData;
                sr = f.OpenText();                                  // open the text file

                while ((lineOfFile = sr.ReadLine()) != null)        // begin to read file line by line
                {
                    lineOfFile = lineOfFile.TrimStart(tokens);       // remove the hex token at the beginning.
                    // After the colon is stripped, the record type is at characters 6 to 7. A line
                    // shorter than 8 characters throws, so the method returns false and keeps the
                    // bytes already added.
                    if (System.Convert.ToByte(lineOfFile.Substring(6, 2), 16) == 0)  // data record type is a zero
                    {
                        // The byte count is hex, for example "10" means 16 data bytes.
                        length = System.Convert.ToInt16(lineOfFile.Substring(0, 2), 16);  // what is the length of the record
                        for (int i = 0; i < length; i++)                           // iterate through that many lines.
                        {
                            fileData = lineOfFile.Substring(8 + i * 2, 2);
                            byte b;
                            b = System.Convert.ToByte(fileData, 16);
                            fd.data.Add(b);                                 // append the current byte to our dataBuffer
                            totalLength++;
                        }
                    }
                    else if ((System.Convert.ToByte(lineOfFile.Substring(6, 2), 16) == 0x04) && totalLength > 0) // line with extended address.
                    {
                        // pad the data with 0xff up to the block size
                        for (; totalLength < blockSize; totalLength++)
                        {
                            fd.data.Add(0xff);                                 // append the current byte to our dataBuffer
                        }
                        totalLength = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
                returnVal = false;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            return returnVal;
        } //end of ReadIntelHexFile

        /// <summary>
        /// Parses Intel hex held as raw ASCII bytes and returns only the data bytes of type 00
        /// records.
        /// </summary>
        public static List<byte> IntelHexArrayToByteArray(List<byte> source)
        {
            List<byte> dataList = new List<byte>();

            for (int i = 0; i < source.Count; i++)
            {
				if (source[i] == ':') // does a record start here
				{
					int index = i + 1;  // :, LL, AAAA, TT, dd, CC ......

					//record looks like. :LLAAAATTdd.........CC

					// LL
					int subLength = System.Convert.ToInt32((System.Convert.ToChar(source[index])).ToString() + (System.Convert.ToChar(source[index + 1])).ToString(), 16);
					index = index + 2;

					//AAAA is record offset for this loaded buffer	// skip it
					index = index + 4;

					// Advances i to the last checksum digit (10 + 2·LL), and the loop adds one more.
					// Bytes that are not ':' are passed over, so scanning resumes at the next colon.
					i = i + 8 + (subLength * 2) + 2;

					// TT type  00 data, 04 extended address
					if (source[index] == '0' && source[index + 1] == '0')
					{

						index = index + 2;

						for (int j = 0; j < subLength; j++)
						{
							byte data = System.Convert.ToByte((System.Convert.ToChar(source[index + (j * 2)])).ToString() + (System.Convert.ToChar(source[index + (j * 2) + 1])).ToString(), 16);
							dataList.Add(data);
						}
					}
				}
            } 

            return dataList;
        }

        /// <summary>
        /// The fields after the first are read as hex and weighted by powers of 1000. For example,
        /// "01_0A_02_03_04.txt" gives 10·10^9 + 2·10^6 + 3·10^3 + 4 = 10002003004.
        /// </summary>
        public static ulong FileNameToVersionNumber(string fileName) // Format ##_####_####_####.txt
        {
            ulong bigNumber = 0;  // init next version
            string[] components;
            components = fileName.Split('.')[0].Split('_');
            // Exactly five underscore parts are required. Otherwise, or when a field fails to
            // parse, the result is 0.
            if (components.GetUpperBound(0) == 4)
            {
                try
                {
                    ulong firstTwo = System.Convert.ToUInt32(components[1], 16) * 1000000000UL;
                    ulong secondTwo = System.Convert.ToUInt32(components[2], 16) * 1000000UL;
                    ulong thirdTwo = System.Convert.ToUInt32(components[3], 16) * 1000UL;
                    ulong lastTwo = System.Convert.ToUInt32(components[4], 16);
                    bigNumber = firstTwo + secondTwo + thirdTwo + lastTwo;
                }
                catch (Exception ex)
                {
                    Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
                }
            }
            return bigNumber;
        }

        // Helper method to initialize a buffer
        public static void IitializeArray(ref byte[] data, byte val)
        {
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = val;
            }
        }

        // Helper function to initialize an Array List 
        public static void GetInitializedArrayList(ref System.Collections.ArrayList data, int length, byte val)
        {
            for (int i = 0; i < length; i++)
            {
                data.Add(val);
            }
        }

        /************************************************************************************/
        //string manipulation///////////////////////////////////////////
        public static string[] CombineStringArray(string[] sa1, string[] sa2)
        {
            string[] temp = new string[sa1.Length + sa2.Length];
            sa1.CopyTo(temp, 0);
            sa2.CopyTo(temp, sa1.Length);
            return temp;
        }

        /// <summary>
        /// A null array gives a single-element array.
        /// </summary>
        public static string[] PrependStringToStringArray(string stringToAdd, string[] array)
        {
            if (null != array) // else do nothing old string is null
            {
                string[] strTemp = new string[array.Length + 1];
                array.CopyTo(strTemp, 1);
                strTemp[0] = stringToAdd;
                return strTemp;
            }
            else // first string created
            {
                string[] strTemp = new string[1];
                strTemp[0] = stringToAdd;
                return strTemp;
            }
        } //end of PrependStringToStringArray method

        /// <summary>
        /// The array must not be null.
        /// </summary>
        public static string[] AppendStringToStringArray(string stringToAdd, string[] array)
        {
            string[] strTemp;
            strTemp = new string[array.Length + 1];
            array.CopyTo(strTemp, 0);
			strTemp[array.Length] = stringToAdd;
			return strTemp;
        } //end of AppendStringToStringArray method


        // return the existing icon name
        // prefix a warning icon.
        public static string[] GetIconNamesWithWarning(IBrivelorObject iBrivelorObject)
        {
            List<string> icons = new List<string>();
            if (iBrivelorObject.IconNames != null)
            {
                foreach (string iconName in iBrivelorObject.IconNames)
                {
                    if (iconName != ImageLib.IconWarning)
                        icons.Add(iconName);
                }
            }
            string[] iconNames = new string[icons.Count + 1];
            iconNames[0] = ImageLib.IconWarning; // put this icon at the top
            for (int i = 0; i < icons.Count; i++)
            {
                iconNames[i + 1] = icons[i];
            }
            return iconNames;
        }

        /// <summary>
        /// iconsToAdd must not be null. With addAtBeginning each icon is inserted at 0, so {a, b}
        /// ends up as b, a, followed by the rest. Returns null when nothing remains.
        /// </summary>
        public static string[] GetIconNames(IBrivelorObject iBrivelorObject, string[] iconsToRemove, string[] iconsToAdd, bool addAtBeginning)
        {
            List<string> icons = new List<string>();
            if (iBrivelorObject.IconNames != null)
            {
                foreach (string iconName in iBrivelorObject.IconNames)
                {
                    bool removeIcon = false;
                    if (iconsToRemove != null)
                    {
                        foreach (string iconToRemove in iconsToRemove)
                        {
                            if (iconToRemove == iconName)
                            {
                                removeIcon = true;
                                break;
                            }
                        }
                    }
                    if (removeIcon == false)
                        icons.Add(iconName);
                }
            }

            foreach (string iconName in iconsToAdd)
            {
                if (addAtBeginning)
                    icons.Insert(0, iconName); // put this icon at the top
                else
                    icons.Add(iconName);
            }

            if (icons.Count > 0)
            {
                string[] iconNames = new string[icons.Count];
                for (int i = 0; i < icons.Count; i++)
                {
                    iconNames[i] = icons[i];
                }
                return iconNames;
            }
            return null;
        }

        // return the existing icon names
        // without the warning icon.
        public static string[] GetIconNamesWithOutWarning(IBrivelorObject iBrivelorObject)
        {
            List<string> icons = new List<string>();
            if (iBrivelorObject.IconNames != null)
            {
                foreach (string iconName in iBrivelorObject.IconNames)
                {
                    if (iconName != ImageLib.IconWarning)
                        icons.Add(iconName);
                }
                string[] iconNames = new string[icons.Count];
                for (int i = 0; i < icons.Count; i++)
                {
                    iconNames[i] = icons[i];
                }
                return iconNames;
            }
            string[] noIcons = new string[1];
            noIcons[0] = "";
            return noIcons;
        }


        /// <summary>
        /// Removes every occurrence. The array must not be null.
        /// </summary>
        public static string[] RemoveStringFromStringArray(string stringToRemove, string[] array)
        {
            List<string> ts = new List<string>(array);

            for (int i = ts.Count - 1; i >= 0; i--)
                if (ts[i] == stringToRemove)
                    ts.RemoveAt(i);

            return ts.ToArray();
        } //end of RemoveStringFromStringArray method

    }
}
