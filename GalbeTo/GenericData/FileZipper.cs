using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;

namespace GalbeTo.GenericData
{
    /// <summary>
    /// Packs a whole directory tree into one ZIP file.
    /// </summary>
    public class FileZipper
    {
        /// <summary>
        /// Method to Zip Files.
        /// </summary>
        /// <param name="dirInfo">Path of the directory to zip.</param>
        /// <param name="zipName">Path of the resultant ZIP file.</param>
        /// <param name="comment">Comment to be embedded in the ZIP file.</param>
        /// <returns>true if successful, else false.</returns>
        public static bool ZipFiles(DirectoryInfo dirInfo, string zipName, string comment)
        {
            List<FileInfo> filesInfo = new List<FileInfo>();
            bool returnVal = true; // assume good
            // Runs outside the try. A subfolder whose files cannot be listed is only logged and
            // skipped.
            GetFiles(dirInfo, ref filesInfo);  // get the file elements
            try
            {
                dirInfo.GetFiles(); // a missing or unlistable folder fails, not an empty archive
                // Removes any existing archive first so the new one is written from scratch.
                if (File.Exists(zipName)) // if older version exists then delete
                {
                    File.Delete(zipName);
                }
                using (ZipOutputStream spZipStream = new ZipOutputStream(File.Create(zipName))) // create the zip file stream
                {
                    // 9 is the highest compression level.
                    spZipStream.SetLevel(9);
                    byte[] packetData = new byte[4096];           // size of the data stored in the zip entry
                    string entryName;
                    foreach (FileInfo fInfo in filesInfo)
                    {
                        entryName = fInfo.FullName; // set the string to file to zip
                        // Entry names are relative to dirInfo, for example C:\data\sub\a.txt under
                        // C:\data becomes \sub\a.txt. CleanName then drops the leading slash and
                        // uses forward slashes.
                        entryName = entryName.Remove(0, dirInfo.FullName.Length); // grab the new file name and path
                        ZipEntry zipEntry = new ZipEntry(ZipEntry.CleanName(entryName));  // place the Packet Data into Zip Entry
                        // Entries carry the time of zipping, not the file's own timestamp.
                        zipEntry.DateTime = DateTime.Now;                          // packet Time stamp        
                        spZipStream.PutNextEntry(zipEntry);   // Create Packet in Zip
                        using (FileStream fileStream = File.OpenRead(fInfo.FullName))  // Read Raw Packet from Byte File
                        {                                                     // read and write all bytes
                            int nSize;
                            do
                            {
                                nSize = fileStream.Read(packetData, 0, packetData.Length);
                                // The last pass reads 0 bytes and writes nothing.
                                spZipStream.Write(packetData, 0, nSize);
                            } while (nSize > 0);
                        }
                    }
                    spZipStream.SetComment(comment);          // Add the comment
                    spZipStream.Finish();
                    spZipStream.Close();                      // Close the Zip Entry
                    returnVal = true; // assume good
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message);
                // False is returned only when an exception occurs.
                returnVal = false;
            }
            return returnVal;
        }

        // gather the files having no regard of any sub folders and then iterata downward only
        // all files are collected from the base directory.
        /// <summary>
        /// Method to retreive the collection of files in a folder, including all the files in sub-folders.
        /// </summary>
        /// <param name="dirInfo">Directory information indicating the folder path.</param>
        /// <param name="fileList">List of FileInfo, in which the file list has to be returned.</param>
        public static void GetFiles(DirectoryInfo dirInfo, ref List<FileInfo> fileList)
        {
            FileInfo[] lstFileInfo;
            try
            {
                // When a folder cannot be listed, its subfolders are skipped as well.
                lstFileInfo = dirInfo.GetFiles(); // if unauthorized then this faults
            }
            catch (Exception ex)
            {
                Logger.Log(MethodBase.GetCurrentMethod() + " " + ex.Message.ToString());
                return;
            }

            foreach (FileInfo fileInfo in lstFileInfo)
            {
                fileList.Add(fileInfo);
            }
            // all files are collected from the base directory.
            DirectoryInfo[] lstDirectoryInfo = dirInfo.GetDirectories();
            // GetDirectories is outside the try, so a failure there reaches the caller.
            foreach (DirectoryInfo directoryInfo in lstDirectoryInfo)
            {
                GetFiles(directoryInfo, ref fileList);
            }
        }

    }
}
