/*
 * Keeps an object loaded from a file and reloads it whenever the file's last write time changes.
 * Reading File runs the check, while Raw returns the held object unchecked. When the file is
 * missing or the read returns null, a new default T is held instead.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// 用於配合最後更改時間的檔案
    /// </summary>
    public abstract class CLastTimeFile<T> where T : class, new()
    {
        /// <summary>
        /// 從檔案讀取
        /// </summary>
        protected abstract T FromFileRead();

        /// <summary>
        /// 檔案名稱
        /// </summary>
        public virtual string FileFullPath { get; protected set; }

        T m_file = null;

        /// <summary>
        /// 原始物件
        /// </summary>
        public T Raw => this.m_file;
        /// <summary>
        /// 檔案內容
        /// </summary>
        public T File
        {
            get
            {
                this.CheckFile();
                return m_file;
            }
        }


        /// <summary>
        /// UTC file time of the version now held; 0 when no file was loaded.
        /// </summary>
        long m_lastTime = 0;


        /// <summary>
        /// 檔案內容
        /// </summary>
        /// <param name="fileFullPath"></param>
        public CLastTimeFile(string fileFullPath)
        {
            this.FileFullPath = fileFullPath;
        }



        /// <summary>
        /// 判斷檔案
        /// </summary>
        private void CheckFile()
        {
            long tempFileTime = 0;

            try
            {
                tempFileTime = System.IO.File.GetLastWriteTimeUtc(this.FileFullPath).ToFileTimeUtc();
            }
            catch (Exception)
            {

            }

            // A time of 0 means the file is missing (it reports 1601-01-01, file time 0) or its
            // time could not be read. The default object is rebuilt only when a file was held
            // before or nothing is held, so repeated checks of a missing file keep one instance.
            if (tempFileTime == 0)
            {
                // 從有到沒有 
                if (this.m_lastTime != 0 || this.m_file == null)
                {
                    this.m_file = new T();
                }
            }
            else
            {
                if (this.m_lastTime != tempFileTime)
                {
                    // 檔案有改變或從無到有
                    var newValue = this.FromFileRead();

                    if (newValue == null)
                    {
                        // A null read is stored as time 0, so the next check reads the file again
                        // even if its write time has not changed.
                        tempFileTime = 0;
                        if (this.m_lastTime != 0 || this.m_file == null)
                            this.m_file = new T();
                    }
                   
                    else
                        this.m_file = newValue;
                }
            }

            this.m_lastTime = tempFileTime;
        }

    }
}
