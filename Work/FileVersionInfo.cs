namespace Work {
    // The way this works is by the filename itself.
    // Version numbers are expected to be seperated by a seperating character. This character can be specified through
    // the versionSeperator portion of the constructor. The constuctor also requires an offset, so those extra characters, prior to
    // the version info, will not be used.
    // Version numbers are converted to UInt32 to make it easier to find and compare which files are newer.
    // Version numbers are also converted to dot format.
    public class FileVersionInfo {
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
        public FileVersionInfo(string parentFolder, string filePath, int versionOffset, char versionSeperator) {
            this.parentFolder = parentFolder;
            this.filePath = filePath;
            initializeFileNames(versionOffset, versionSeperator);

        }

        /// <summary>
        /// versionOffset must be between 0 and the length of the name without extension, or
        /// Substring throws.
        /// </summary>
        private void initializeFileNames(int versionOffset, char versionSeperator) {
            filename = System.IO.Path.GetFileName(filePath);
            fileNameNoExtension = System.IO.Path.GetFileNameWithoutExtension(filePath);

            // gets just the version string
            // removes file prefix that are not the version string (ie. "elanapprunner"
            versionOrig = fileNameNoExtension.Substring(versionOffset, fileNameNoExtension.Length - versionOffset);

            // splits the versionOrig by the versionSeperator
            string[] versions = versionOrig.Split(versionSeperator);
            
            // removes all versions not parsable (ie. "test" cannot be parsed into an int)
            System.Collections.Generic.List<string> versionList = new System.Collections.Generic.List<string>();
            foreach (string version in versions) {
                uint tmpUInt;
                // Empty pieces from doubled or trailing separators fail to parse and are dropped,
                // so they add no place and no extra dot.
                if(uint.TryParse(version, out tmpUInt)) {
                    versionList.Add(version);
                }
            }

            // converts all versions from orig to dot format and converts to UInt32
            int i = 0;
            System.Text.StringBuilder versionDotSb = new System.Text.StringBuilder();
            // Each kept part is weighted by 100 per place from the right, so "1_2_3" with '_'
            // gives 1*10000 + 2*100 + 3 = 10203. Files compare in order only while every part is
            // below 100.
            foreach(string version in versionList) {
                uint tmpUInt = uint.Parse(version);
                versionUInt32 += multBy(tmpUInt, 100, (uint)(versionList.Count - 1 - i));
                versionDotSb.Append(version);
                versionDotSb.Append(".");
                i++;
            }

            // removes trailing "." in dot format
            if (versionDotSb.Length > 0) {
                versionDotSb.Remove(versionDotSb.Length - 1, 1);
            }
            // With no parsable part, versionDot is empty and versionUInt32 stays 0.
            versionDot = versionDotSb.ToString();
        }


        /// <summary>
        /// Returns intToChange times multiplier to the power numOfTimes; a numOfTimes of 0 returns
        /// intToChange unchanged.
        /// </summary>
        private uint multBy(uint intToChange, uint multiplier, uint numOfTimes) {
            uint power = 1;     // x^0 = 1.
            for(uint i = 0; i < numOfTimes; i++) {
                power = power * multiplier;
            }
            return intToChange * power;
        }


        public override string ToString() {
            return versionDot;
        }
    }
}
