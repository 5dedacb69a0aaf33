/*
 * Parses a version number out of a file's name and keeps it with the file's path and name parts.
 * The constructor stores the paths and then computes every derived field once, and the properties
 * only read them. The version text is the tail of the extension-less name, starting at a given
 * character offset. It is split on a separator character into numeric parts. Those parts become
 * both a dotted string and a single number in base 100.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;

namespace Work
{
    public class FileVersionInfo
    {
        private string parentFolder;
        private string filePath;
        private string filename;
        private string fileNameNoExtension;
        private string versionOrig;
        private string versionDot;
        private uint versionUInt32;
        public string ParentFolder { get { return parentFolder; } }
        public string FilePath { get { return filePath; } }
        public string FileNameNoExtension { get { return fileNameNoExtension; } }
        public string FileName { get { return filename; } }
        public string VersionOrig { get { return versionOrig; } }
        public string VersionDot { get { return versionDot; } }
        public uint VersionUInt32 { get { return versionUInt32; } }

        public FileVersionInfo(string parentFolder, string filePath, int versionOffset, char versionSeperator)
        {
            this.parentFolder = parentFolder;
            this.filePath = filePath;
            initializeFileNames(versionOffset, versionSeperator);
        }

        private void initializeFileNames(int versionOffset, char versionSeperator)
        {
            filename = Path.GetFileName(filePath);
            fileNameNoExtension = Path.GetFileNameWithoutExtension(filePath);
            // The version text runs from versionOffset to the end of the name; an offset past the
            // name's length makes Substring throw.
            versionOrig = fileNameNoExtension.Substring(versionOffset, fileNameNoExtension.Length - versionOffset);

            string[] strings = versionOrig.Split(new char[] { versionSeperator });
            uint value;
            List<String> numberStrs = new List<string>();
            foreach (string s in strings)
            {
                // Parts that do not parse as uint, such as "beta", are dropped, so "1.beta.2"
                // becomes "1.2".
                if (uint.TryParse(s, out value))
                {
                    numberStrs.Add(s);
                }
            }

            {
                int i = 0;
                StringBuilder s = new StringBuilder();
                foreach (string numberStr in numberStrs)
                {
                    uint number = uint.Parse(numberStr);
                    // The first part gets the highest power of 100: "1.2.3" gives 1*10000 + 2*100
                    // + 3 = 10203.
                    versionUInt32 += multBy(number, 100, (uint)(numberStrs.Count - 1 - i));
                    s.Append(numberStr);
                    s.Append(".");
                    i++;
                }
                // Drops the trailing dot; with no numeric parts, versionDot stays empty and
                // versionUInt32 stays 0.
                if (s.Length > 0)
                {
                    s.Remove(s.Length - 1, 1);
                }
                versionDot = s.ToString();
            }
        }

        /// <summary>
        /// Returns intToChange times multiplier raised to numOfTimes, by repeated multiplication;
        /// zero times returns intToChange unchanged.
        /// </summary>
        private uint multBy(uint intToChange, uint multiplier, uint numOfTimes)
        {
            uint toMultiply = 1;
            for (uint j = 0; j < numOfTimes; j++)
            {
                toMultiply *= multiplier;
            }
            return intToChange * toMultiply;
        }

        public override string ToString()
        {
            return versionDot;
        }
    }
}
