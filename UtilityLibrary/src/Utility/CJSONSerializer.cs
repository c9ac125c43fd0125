/*
 * Wraps Json.NET to turn objects into JSON text and back, and to write or read that text as a
 * file. The file methods go through the string methods and default to UTF-8.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// 對檔案做JSON的序列化
    /// </summary>
    public static class CJSONSerializer
    {

        /// <summary>
        /// 序列化一個類別為JSON檔
        /// </summary>
        /// <param name="instance">要序列化的物件</param>
        /// <param name="formatting">檔案格式選項</param>
        public static string Serialize<TType>(TType instance, Formatting formatting = Formatting.None) where TType : class
        {
            return JsonConvert.SerializeObject(instance, formatting);
        }

        /// <summary>
        /// 序列話檔案
        /// </summary>
        public static void SerializeFile<TType>(TType instance, string PathName, Formatting formatting = Formatting.None, Encoding encoding = null) where TType : class
        {
            var json = Serialize(instance, formatting);


            // When PathName is not itself an existing directory, the part before the last
            // backslash is created as a folder first. For "D:\cfg\app.json" that folder is
            // "D:\cfg". Only backslashes count, and a name with none, or with one only at index 0,
            // skips this step.
            if (!System.IO.Directory.Exists(PathName))
            {
                int lastSlash = PathName.LastIndexOf('\\');
                if (lastSlash > 0)
                {
                    System.IO.Directory.CreateDirectory(PathName.Remove(lastSlash));
                }
            }

            if (encoding == null) encoding = Encoding.UTF8;

            // FileMode.Create overwrites an existing file, truncating it first.
            using (FileStream fileStream = new FileStream(PathName, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter streamWriter = new StreamWriter(fileStream, encoding))
                {
                    streamWriter.Write(json);
                }
            }
        }


        /// <summary>
        /// Json.NET反序列化json文字訊息
        /// </summary>
        public static TType DeSerialize<TType>(string json, JsonSerializerSettings settings = null) where TType : class
        {
            // Without settings, Json.NET's default settings apply.
            if (settings == null)
                return JsonConvert.DeserializeObject<TType>(json);
            return JsonConvert.DeserializeObject<TType>(json, settings);
        }


        /// <summary>
        /// 反序列化檔案
        /// </summary>
        public static TType DeSerializeFile<TType>(string PathName, JsonSerializerSettings settings = null, Encoding encoding = null) where TType : class
        {
            // A missing file gives null rather than an exception. Read errors on an existing file
            // still throw.
            if (System.IO.File.Exists(PathName))
            {
                if (encoding == null) encoding = Encoding.UTF8;
                return DeSerialize<TType>(System.IO.File.ReadAllText(PathName, encoding), settings);
            }

            return null;
        }


        /// <summary>
        /// 反序列化檔案
        /// </summary>
        public static TType DeSerializeFile<TType>(string PathName,out System.IO.FileInfo fileInfo, JsonSerializerSettings settings = null, Encoding encoding = null) where TType : class
        {
            // The FileInfo is handed out even when the file does not exist, so the caller can
            // check Exists or the write time afterwards.
            fileInfo = new System.IO.FileInfo(PathName);

            if (fileInfo.Exists)
            {
                if (encoding == null) encoding = Encoding.UTF8;
                return DeSerialize<TType>(System.IO.File.ReadAllText(PathName, encoding), settings);
            }

            return null;
        }














    } // end class




}
