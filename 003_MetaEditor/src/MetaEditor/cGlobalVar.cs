using System;
using System.IO;

namespace MetaEditor
{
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
                string[] MyDocumentsPath = { System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) };
                return MyDocumentsPath[0];
            }
            catch (Exception ex) { return null; }
        }

        public static bool IsFolder(string in_sFolderPath)
        {
            try
            {
                return Directory.Exists(in_sFolderPath)? true : false;
            }
            catch (Exception ex) { return false; }
        }

        public static bool IsFile(string in_sFilePath)
        {
            try
            {
                return File.Exists(in_sFilePath) ? true : false;
            }
            catch (Exception ex) { return false; }
        }

        public static string[] GetFileList(string in_FolderName, string in_SearchPattern)
        {
            try
            {
                return Directory.GetFiles(in_FolderName, in_SearchPattern, SearchOption.AllDirectories);
            }
            catch (Exception ex) { return null; }
        }
    }
}
