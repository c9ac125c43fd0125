/*
 * cArgues is the message object the form sends: a command name in Item and a payload in Message or
 * Messages. cUtility holds static file-system helpers. Most of them return null or false instead
 * of throwing, and GetFileList walks a whole folder tree.
 */
using System;
using System.IO;

namespace MetaEditor
{
    /// <summary>
    /// cMain reads Message for commands carrying one string and Messages for commands carrying
    /// several named values.
    /// </summary>
    public class cArgues
    {
        public string Item;
        public string Message;
        public System.Collections.Generic.Dictionary<string, object> Messages;
    }

    static class cUtility
    {
        public static string GetDeskTopPath()
        {
            try
            {
                return System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            catch (Exception ex) { return null; }
        }

        public static bool IsFolder(string in_sFolderPath)
        {
            try
            {
                return Directory.Exists(in_sFolderPath);
            }
            catch (Exception ex) { return false; }
        }

        public static bool IsFile(string in_sFilePath)
        {
            try
            {
                return File.Exists(in_sFilePath);
            }
            catch (Exception ex) { return false; }
        }

        /// <summary>
        /// Lists the matching files in the folder itself first, then each subfolder depth-first.
        /// CollectFiles skips subfolders that deny access. Any error at the top level, such as a
        /// missing folder, makes the whole call return null.
        /// </summary>
        public static string[] GetFileList(string in_FolderName, string in_SearchPattern)
        {
            try
            {
                System.Collections.Generic.List<string> lFiles = new System.Collections.Generic.List<string>(Directory.GetFiles(in_FolderName, in_SearchPattern, SearchOption.TopDirectoryOnly));
                foreach (string sSubFolder in Directory.GetDirectories(in_FolderName))
                    CollectFiles(sSubFolder, in_SearchPattern, lFiles);
                return lFiles.ToArray();
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Appends to io_Files in place. An UnauthorizedAccessException skips this folder and
        /// everything below it but keeps files already gathered. Other exceptions propagate, and
        /// GetFileList then returns null.
        /// </summary>
        private static void CollectFiles(string in_FolderName, string in_SearchPattern, System.Collections.Generic.List<string> io_Files)
        {
            try
            {
                io_Files.AddRange(Directory.GetFiles(in_FolderName, in_SearchPattern, SearchOption.TopDirectoryOnly));
                foreach (string sSubFolder in Directory.GetDirectories(in_FolderName))
                    CollectFiles(sSubFolder, in_SearchPattern, io_Files);
            }
            catch (UnauthorizedAccessException) { }
        }
    }
}
