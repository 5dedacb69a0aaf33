/*
 * Static helpers that search, empty and copy directory trees on disk and work out relative paths
 * between path strings, keeping no state between calls. The tree helpers call themselves once per
 * directory level, so a subdirectory's contents are handled before the loop over its parent's
 * entries moves on.
 */
using System;
using System.Security;
using System.IO;
using System.Web;
using System.Collections.Generic;
using System.Diagnostics;

using System.Collections.Specialized;

namespace GalbeTo {
	/* Class Purpose: this class holds external classes that are used to file processing.
	 *
	 */

	//**********************************************************************
	// class FileProcessingTools
	//**********************************************************************
	public class FileProcessingTools {

        // Finds all files under path that match searchString
        public static List<FileInfo> FindAllFiles(string path, string searchString, bool subfolders) {

            DirectoryInfo dir = new DirectoryInfo(path);
            List<FileInfo> fileList = new List<FileInfo>();

            //parse the subdirectories
            if (subfolders == true) {
                // Subdirectories are searched first, so files found below the top folder come
                // before the top folder's own files in the result.
                DirectoryInfo[] subdirList = dir.GetDirectories();
                foreach (DirectoryInfo subDir in subdirList) {
                    FindInSubDir(subDir, searchString, fileList);
                }
            }

            //parse the files within the current folder
            FileInfo[] filelist = dir.GetFiles(searchString);
            // The local array filelist differs from the result list fileList only by case.
            foreach (FileInfo file in filelist) {
                fileList.Add(file);
            }

            return fileList;
        }

        public static string GetFileVersion(string fName) {
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(fName);
            return fileVersion.FileVersion;
        }

        /// <summary>
        /// Fills the caller's list in place instead of returning a new one, so every level of
        /// recursion appends to the same List.
        /// </summary>
        private static void FindInSubDir(DirectoryInfo dInfo, string searchString, List<FileInfo> fileList) {

            DirectoryInfo[] subdirList = dInfo.GetDirectories();
            foreach (DirectoryInfo subDir in subdirList) {
                FindInSubDir(subDir, searchString, fileList);
            }

            FileInfo[] filelist = dInfo.GetFiles(searchString);
            foreach (FileInfo file in filelist) {
                fileList.Add(file);
            }
        }

        // used to create temp dir for file unzipping
        // returns the actual name of the temp dir
        public static string GetTempDirectory() {
            string tempDir = Path.GetRandomFileName();
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), tempDir));
            // Only the random folder name is returned. The folder itself lies at
            // Path.GetTempPath() combined with that name, so callers must combine the two to reach
            // it.
            return tempDir;
        }

        // deletes all the files in the given dir
        public static void ClearDirectory(string dirName) {
            string[] entries = Directory.GetFileSystemEntries(dirName);

            //Loops through the entries of the directory and recursively deletes them.
            foreach (string entry in entries) {
                if (Directory.Exists(entry)) {
                    // The subdirectory is emptied first because Directory.Delete without the
                    // recursive flag removes only an empty directory.
                    ClearDirectory(entry);

                    try {
                        Directory.Delete(entry);
                    } catch (Exception e) {
                        // A failed directory delete is logged and the loop moves on, but a failed
                        // File.Delete below is not caught and ends the whole call. The directory
                        // named by dirName is itself left in place.
                        Logger.Log(e);
                        Logger.Log("Error deleting directory.  Assuming all files were deleted within the dir, we'll proceed");
                    }

                } else {
                    File.Delete(entry);
                }

            }

            return;
        }

        public static void CopyDirectory(string Src, string Dst) {
            // Existing destination files are overwritten by default.
            CopyDirectory(Src, Dst, true);
        }

        // copies entire dir from src to dest dir
        public static void CopyDirectory(string Src, string Dst, bool overwrite) {
            // Dst must be non-empty, since its last character is read. The trailing separator lets
            // later lines build child paths by plain concatenation; on Windows "out" becomes
            // "out\" and file a.txt goes to "out\a.txt".
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar) {
                Dst += Path.DirectorySeparatorChar;
            }

            if (!Directory.Exists(Dst)) {
                Directory.CreateDirectory(Dst);
            }

            string[] entries = Directory.GetFileSystemEntries(Src);

            foreach (string entry in entries) {
                // Any entry, file or folder, whose path ends in ".svn" is skipped along with
                // everything under it.
                if (entry.Substring(entry.Length - 4) != ".svn") {
                    // Sub directories
                    if (Directory.Exists(entry)) {
                        CopyDirectory(entry, Dst + Path.GetFileName(entry), overwrite);
                    }
                    // Files in directory
                    else {
                        File.Copy(entry, Dst + Path.GetFileName(entry), overwrite);
                    }
                }
            }

        }

        // Given the path of a directory (@"c:\Directory1\") and a file path
        // (@"c:\Directory1\Subfolder\file.ext") returns a relative path to the file (@"Subfolder\file.ext").
        public static string RelativePathTo(string fromDirectory, string toPath) {
            if (fromDirectory == null)
                throw new ArgumentNullException("fromDirectory");

            if (toPath == null)
                throw new ArgumentNullException("toPath");

            // Roots are compared, ignoring case, only when both paths are rooted. A rooted path
            // paired with a relative one goes straight on to the prefix search.
            if (Path.IsPathRooted(fromDirectory) && Path.IsPathRooted(toPath)) {
                if (string.Compare(Path.GetPathRoot(fromDirectory), Path.GetPathRoot(toPath), true) != 0)
                    throw new ArgumentException(string.Format("The paths '{0} and '{1}' have different path roots.", fromDirectory, toPath));
            }

            StringCollection relativePath = new StringCollection();
            string[] fromDirectories = fromDirectory.Split(Path.DirectorySeparatorChar);
            string[] toDirectories = toPath.Split(Path.DirectorySeparatorChar);
            int length = Math.Min(fromDirectories.Length, toDirectories.Length);
            int lastCommonRoot = -1;
            int index;

            // find common root
            for (index = 0; index < length; index++) {
                // Segments are compared ignoring case, and lastCommonRoot ends on the last index
                // where both paths agree.
                if (string.Compare(fromDirectories[index], toDirectories[index], true) != 0) {
                    break;
                }
                lastCommonRoot = index;
            }

            // A first segment that differs, as with "a\b" against "c\d", leaves no common prefix
            // to build a relative path from.
            if (lastCommonRoot == -1) {
                throw new ArgumentException(string.Format("The paths '{0} and '{1}' do not have a common prefix path.", fromDirectory, toPath));
            }

            // add relative folders in from path
            for (index = lastCommonRoot + 1; index < fromDirectories.Length; index++) {
                // Empty segments, such as the one after a trailing separator, add no "..". In the
                // example above, fromDirectory splits to c:, Directory1 and an empty string, and
                // the common root ends at index 1. So nothing is added here and Subfolder and
                // file.ext are appended. From c:\A\B to c:\A\C\f gives ..\C\f.
                if (fromDirectories[index].Length > 0)
                    relativePath.Add("..");
            }

            // add to folders to path
            for (index = lastCommonRoot + 1; index < toDirectories.Length; index++) {
                relativePath.Add(toDirectories[index]);
            }

            // create relative path
            string[] relativeParts = new string[relativePath.Count];
            relativePath.CopyTo(relativeParts, 0);

            return string.Join(Path.DirectorySeparatorChar.ToString(), relativeParts);
        }
    }
}
