/*
 * Holds per-file records for the file pool: each record keeps the file's previous and current MD5
 * and the write time it was loaded at. The pool calls InitFileBefore with the earlier record and
 * then InitFile. COnlyMD5Information reads the file length, hashes the whole file and keeps OldMD5
 * from its first hash unless a value is already there.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using System;
using System.IO;
using System.Security.Cryptography;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// 基礎的檔案資訊
    /// </summary>
    public abstract class CBaseFileInformation
    {
        /// <summary>
        /// MD5舊值
        /// </summary>
        public byte[] OldMD5 { get; set; }

        /// <summary>
        /// MD5現值
        /// </summary>
        public byte[] NewMD5 { get; set; }

        /// <summary>
        /// 檔案最後寫入時間
        /// </summary>
        public DateTime LastWriteTimeUTC { get; set; } = DateTime.MinValue;


        public virtual void InitFileBefore(CBaseFileInformation information)
        {

        }


        public abstract CBaseFilePool.CLooupFileResult InitFile(CBaseFilePool filePool, CBaseFileInformation equalWriteTimeInfo, string pathName, PathUtil.CDirCenter dirCenter);

    } // end class CBaseFileInformation



    /// <summary>
    /// 用於追蹤經常更改的檔案資訊
    /// </summary>
    public class COnlyMD5Information : CBaseFileInformation
    {

        public long FileLength { get; private set; }

        public override CBaseFilePool.CLooupFileResult InitFile(CBaseFilePool filePool, CBaseFileInformation equalWriteTimeInfo, string pathName, PathUtil.CDirCenter dirCenter)
        {

            long length = new System.IO.FileInfo(pathName).Length;
            FileLength = length;


            int bufferSize;

            // The buffer grows with file size. A 700 KB file gets a 512 KB buffer, a 2 MB file
            // gets 1 MB, and anything over 3 MB gets 2 MB.
            if (length <= (1024 * 1024))
                bufferSize = 1024 * 512;
            else if (length <= (3 * 1024 * 1024))
                bufferSize = 1024 * 1024;
            else
                bufferSize = 1024 * 1024 * 2;


            byte[] bytes;
            // Load 檔案 到電腦裡面
            using (var fileStream = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize, FileOptions.None))
            {
                var md5 = new MD5CryptoServiceProvider();
                bytes = md5.ComputeHash(fileStream);
                md5.Dispose();
            }

            // OldMD5 is set here only when empty. A hash the pool copied from the previous record
            // therefore survives and can be compared with NewMD5.
            if (OldMD5 == null)
            {
                OldMD5 = bytes;
            }
            NewMD5 = bytes;

            return new CBaseFilePool.CLooupFileResult() { FileCode = CFileCode.EFileCode.SuccessNewest };

        }

    }
}
