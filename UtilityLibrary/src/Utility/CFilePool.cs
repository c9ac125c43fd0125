/*
 * Caches per-path file records and reloads a record only when the file's last write time changes
 * or a caller forces a refresh. LookupFile reads the write time without a lock. It then finds or
 * creates the record while holding the pool lock. Finally it locks just that record to run
 * InitFile, so reading one file does not block lookups of other paths. A record's LastWriteTimeUTC
 * doubles as its state: MinValue means not loaded yet, MaxValue means the last load failed, and
 * any other value is the write time it was loaded at.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    using Collection;


    /// <summary>
    /// 檔案池 用於集中管理檔案
    /// </summary>
    public abstract class CBaseFilePool
    {

        /// <summary>
        /// Wraps an EFileCode. Negative codes are failures, 0 means the cached record was reused,
        /// and 1 means the record was freshly loaded.
        /// </summary>
        public struct CLooupFileResult
        {

            /// <summary>
            /// 錯誤碼
            /// </summary>
            public CFileCode.EFileCode FileCode { get; set; }

            /// <summary>
            /// 檔案是否不存在
            /// </summary>
            public bool FileNotExist
            {
                get => FileCode == CFileCode.EFileCode.FileNotFound || FileCode == CFileCode.EFileCode.DirectorynotFound;
            }

            /// <summary>
            /// 是否成功
            /// </summary>
            public bool Success => !CFileCode.IsHResultError(FileCode);

            public bool FileHasChange => FileCode == CFileCode.EFileCode.SuccessNewest;

        }



        /// <summary>
        /// 查詢檔案
        /// </summary>
        /// <param name="checkForceUpdateFunc">force update 決定輸入的information是否要重新查詢True強制刷新</param>
        public abstract CLooupFileResult LookupFileRaw<TT>(string pathName, PathUtil.CDirCenter dirCenter, out TT fileInformation, Func<CBaseFileInformation, bool> checkForceUpdateFunc = null) where TT : CBaseFileInformation;
    }



    /// <summary>
    /// 檔案池 用於集中管理檔案
    /// </summary>
    public class CFilePool<T> : CBaseFilePool where T : CBaseFileInformation, new()
    {

        /// <summary>
        /// Given out through the out parameter on the early failure paths, so callers get a
        /// non-null record even when the lookup fails.
        /// </summary>
        public static readonly T Empty = new T();

        readonly CCacheTable<string, T> m_pathToFileList;

        /// <summary>
        /// PathFileInfomation列表
        /// </summary>
        public CCacheTable<string, T> PathToFileList => m_pathToFileList;

        readonly Func<T> m_createFileInformationFunc;


        /// <summary>
        /// 創建路徑查詢結構 
        /// </summary>
        /// <param name="createFileInformationFunc">要創建的路徑檔案資訊</param>
        /// <param name="capacity">快取容量</param>
        /// <param name="cacheKeyComparer">快取字串比較</param>
        public CFilePool(Func<T> createFileInformationFunc = null, int capacity = 512, System.StringComparer cacheKeyComparer = null)
        {
            this.m_createFileInformationFunc = createFileInformationFunc == null ? () => new T() : createFileInformationFunc;

            // Paths compare case-insensitively by default, so "C:\A.txt" and "c:\a.txt" share one
            // record.
            if (cacheKeyComparer == null)
                m_pathToFileList = new CCacheTable<string, T>(capacity, System.StringComparer.OrdinalIgnoreCase);
            else
                m_pathToFileList = new CCacheTable<string, T>(capacity, cacheKeyComparer);
        }

        /// <summary>
        /// OverRider
        /// </summary>
        public override CLooupFileResult LookupFileRaw<TT>(string pathName, PathUtil.CDirCenter dirCenter, out TT fileInformation, Func<CBaseFileInformation, bool> checkForceUpdateFunc = null)
        {
            T fileInfomation;
            var result = this.LookupFile(pathName, dirCenter, out fileInfomation, checkForceUpdateFunc);

            // The as cast gives null when the stored record is not a TT.
            fileInformation = fileInfomation as TT;
            return result;
        }


        /// <summary>
        /// 查詢檔案
        /// </summary>
        /// <param name="fileInformation">檔案資訊</param>
        /// <param name="checkForceUpdateFunc">force update 決定輸入的information是否要重新查詢True強制刷新</param>
        public CLooupFileResult LookupFile
            (
            string pathName,
            PathUtil.CDirCenter dirCenter,
            out T fileInformation,
            Func<CBaseFileInformation, bool> checkForceUpdateFunc = null)
        {
            fileInformation = Empty;

            if (string.IsNullOrEmpty(pathName))
                return new CLooupFileResult() { FileCode = CFileCode.EFileCode.NullRef };

            T tempInformation;
            T oldInformation;
            DateTime lastWriteTimeUTC;

            try
            {
                // 檢查檔案寫入時間
                lastWriteTimeUTC = File.GetLastWriteTimeUtc(pathName);
                // A missing file reports 1601-01-01 UTC, whose file time is 0, so it is reported
                // as not found instead of throwing.
                if (lastWriteTimeUTC.ToFileTimeUtc() <= 0)
                {
                    return new CLooupFileResult() { FileCode = CFileCode.EFileCode.FileNotFound };
                }

            }
            catch (Exception ex)
            {
                // Exceptions are returned as codes taken from their HResult rather than thrown.
                return new CLooupFileResult() { FileCode = (CFileCode.EFileCode)ex.HResult };
            }

            CBaseFileInformation equalWriteTimeInfo = null;

            lock (this)
            {
                try
                {
                    if (m_pathToFileList.Get(pathName, out oldInformation))
                    {
                        if (lastWriteTimeUTC == oldInformation.LastWriteTimeUTC)
                        {
                            // With the same write time, the cached record is reused unless the
                            // callback asks for a refresh. A forced refresh keeps the old record
                            // as equalWriteTimeInfo for InitFile.
                            if (checkForceUpdateFunc == null || !checkForceUpdateFunc(oldInformation))
                            {
                                fileInformation = oldInformation;
                                return new CLooupFileResult() { FileCode = CFileCode.EFileCode.SuccessNoChanged };
                            }

                            equalWriteTimeInfo = oldInformation;
                        }

                        // A record still at MinValue never finished loading, so it is reused in
                        // place. Otherwise a new record takes its cache slot and inherits the old
                        // NewMD5 as its OldMD5, which lets a content change show after the reload.
                        if (oldInformation.LastWriteTimeUTC == DateTime.MinValue)
                        {
                            tempInformation = oldInformation;
                        }
                        else
                        {
                            tempInformation = m_createFileInformationFunc();
                            m_pathToFileList.Set(pathName, tempInformation);
                            tempInformation.OldMD5 = oldInformation.NewMD5;
                        }
                    }
                    else
                    {
                        tempInformation = m_createFileInformationFunc();
                        m_pathToFileList.Add(pathName, tempInformation);
                    }
                }
                catch (Exception ex)
                {
                    return new CLooupFileResult() { FileCode = (CFileCode.EFileCode)ex.HResult };
                }
            }

            // The pool lock is already released here. Callers for the same path queue on this
            // record, and only the first one loads it.
            lock (tempInformation)
            {
                try
                {
                    fileInformation = tempInformation;

                    // 上次讀取失敗
                    if (tempInformation.LastWriteTimeUTC == DateTime.MaxValue)
                        return new CLooupFileResult() { FileCode = CFileCode.EFileCode.FileLoad };

                    // 其他執行緒已經讀取完成
                    if (tempInformation.LastWriteTimeUTC != DateTime.MinValue)
                        return new CLooupFileResult() { FileCode = CFileCode.EFileCode.SuccessNoChanged };

                    // InitFileBefore gets the previous record so a subclass can carry state over
                    // before InitFile runs.
                    tempInformation.InitFileBefore(oldInformation);
                    var result = tempInformation.InitFile(this, equalWriteTimeInfo, pathName, dirCenter);

                    if (result.Success)
                    {
                        // Setting the write time only after success marks the record loaded.
                        // Callers waiting on the lock then return SuccessNoChanged.
                        tempInformation.LastWriteTimeUTC = lastWriteTimeUTC;
                        return result;
                    }

                    // MaxValue makes waiting callers return FileLoad without retrying. The next
                    // lookup sees a write time mismatch and replaces the record. NewMD5 falls back
                    // to the previous record's hash.
                    tempInformation.LastWriteTimeUTC = DateTime.MaxValue;
                    tempInformation.NewMD5 = oldInformation?.NewMD5;
                    return result;
                }
                catch (Exception ex)
                {
                    // An exception also restores the previous hash but leaves the write time at
                    // MinValue, so the next lookup reloads this same record.
                    tempInformation.NewMD5 = oldInformation?.NewMD5;
                    return new CLooupFileResult() { FileCode = (CFileCode.EFileCode)ex.HResult };
                }
            }

        }







    } // end CFilePool
}
