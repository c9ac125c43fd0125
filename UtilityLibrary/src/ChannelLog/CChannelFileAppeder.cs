/*
 * Writes per-channel test-setting records to text files from one background thread. WriteData and
 * ResetChannels only enqueue into m_tasks, and Thread_DoWork takes the items in order. A
 * channel-change item resizes the per-channel CFileDescription array. Any other item goes through
 * CheckFile, which decides whether to keep, roll over or open the channel's file; OpenOrCreateFile
 * then finds a usable name and opens it for appending. Files are named
 * Channel_{channel+1}_{timestamp}[.n].tsc, and a new file starts once the current one reaches
 * m_splitSizeByte. Records sent before the first ResetChannels are discarded, because no channel
 * slots exist yet.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.ChannelLog
{
    public class CChannelFileAppeder : CChannelWriter
    {
        public const string DateTimeFormat = @"yyyyMMddHHmmss";
        private const string Token = "Channel_";

        public CDirCenter DirCenter { get; }
        public static readonly Version Version = new Version(1, 0, 0, 0);

        /// <summary>
        /// Rollover threshold in bytes; no record is appended to a file at or above this size.
        /// </summary>
        private readonly uint m_splitSizeByte;

        private Thread m_taskThread;

        public override int TaskCount => m_tasks.Count;

        /// <summary>
        /// The only path from caller threads to the worker; per-channel state is touched only by
        /// the worker, so it needs no locking.
        /// </summary>
        private readonly BlockingCollection<CChannelLogData> m_tasks = new BlockingCollection<CChannelLogData>();
        private bool m_disposed;

        public CChannelFileAppeder(CDirCenter dirCenter, uint splitSizeByte = 50u * 1024u * 1024u)
        {
            DirCenter = dirCenter;

            m_splitSizeByte = splitSizeByte;

            m_taskThread = new Thread(Thread_DoWork);
            m_taskThread.Name = "TestSettingFileAppeder";
            m_taskThread.Start();
        }

        /// <summary>
        /// The finalizer path does not call Stop, so only an explicit Dispose completes the queue
        /// and lets the worker thread finish.
        /// </summary>
        ~CChannelFileAppeder()
        {
            Dispose(false);
        }

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }

            if (disposing)
            {
                Stop();
            }

            m_disposed = true;
        }

        public void Stop()
        {
            // After CompleteAdding, the worker's consuming loop ends once the remaining items are
            // processed, and further Add calls throw InvalidOperationException. Stop does not wait
            // for the thread.
            m_tasks.CompleteAdding();
            m_taskThread = null;
        }

        private void Thread_DoWork()
        {
            CFileDescription[] desc = Array.Empty<CFileDescription>();

            // The empty catch swallows any exception from a record and the outer loop resumes
            // consumption, so that record is lost. The loop exits once adding is completed and the queue is drained.
            while (!m_tasks.IsCompleted)
            {
                try
                {
                    foreach (CChannelLogData data in m_tasks.GetConsumingEnumerable())
                    {
                        if (data.Action == CBaseChannelLogData.EAction.ChannelChange)
                        {
                            // For channel-change items, ChannelIndex carries the new channel
                            // count.
                            desc = ResetChannels(desc, data.ChannelIndex);
                        }
                        else if (data.ChannelIndex >= 0 && data.ChannelIndex < desc.Length)
                        {
                            // Records for channels outside the current array are skipped by the
                            // check above.
                            ChannelWriteData(desc[data.ChannelIndex], data);
                        }
                    }
                }
                catch
                {
                }
            }

            // Runs on the worker thread after the queue drains, so no channel file stays open
            // after shutdown.
            foreach (CFileDescription description in desc)
            {
                description.Stream?.Close();
            }
        }

        private void ChannelWriteData(CFileDescription description, CChannelLogData channelLogData)
        {
            // CheckFile leaves Stream null when no file could be opened, and the record is then
            // skipped.
            CheckFile(description, channelLogData);

            FileStream stream = description.Stream;
            if (stream == null)
            {
                return;
            }

            byte[] bytes = CFileDescription.Encoding.GetBytes(channelLogData.ToString());
            stream.Write(bytes, 0, bytes.Length);
            // Flush(true) pushes each record to disk before the next one is taken.
            stream.Flush(true);
        }

        /// <summary>
        /// Example: channelIndex 2 and fileIndex 3 give Channel_3_&lt;yyyyMMddHHmmss&gt;.3.tsc;
        /// fileIndex 0 omits the numeric suffix. Channel numbers in file names are 1-based.
        /// </summary>
        private string MakeFileName(int channelIndex, DateTime id, int fileIndex = 0)
        {
            string fileName = $"{Token}{channelIndex + 1}_{id.ToString(DateTimeFormat)}";

            if (fileIndex != 0)
            {
                fileName += $".{fileIndex}";
            }

            fileName += ".tsc";
            return fileName;
        }

        /// <summary>
        /// LastID is the timestamp in the current file name. A LastID that is unset, or later than
        /// the record time, is replaced by the record time, and the open file is closed so a new
        /// file is started.
        /// </summary>
        private void CheckFile(CFileDescription description, CChannelLogData data)
        {
            if (description.LastID > data.LocalTime || description.LastID == DateTime.MinValue)
            {
                description.LastID = data.LocalTime;

                if (description.Stream != null)
                {
                    description.Stream.Close();
                    description.Stream = null;
                }
            }
            else if (description.Stream is not null)
            {
                // With a file already open, a new file is started only when the current one has
                // reached the split size; otherwise the record goes to the same file.
                if (description.Stream.Length >= m_splitSizeByte)
                {
                    description.Stream.Close();
                    description.Stream = null;

                    description.LastID = data.LocalTime;
                    OpenOrCreateFile(description, data);
                }

                return;
            }

            // Also reached with no open stream and a LastID not after the record time, such as one
            // found on disk, so writing continues in that existing file.
            OpenOrCreateFile(description, data);
        }

        /// <summary>
        /// Loops until a file opens or an error ends the attempt. Each pass builds a name from
        /// LastID and postIndex. If a directory has that name, it is deleted; a file with that name
        /// has its read-only, hidden and system flags cleared before use.
        /// </summary>
        private void OpenOrCreateFile(CFileDescription description, CChannelLogData data)
        {
            int postIndex = 0;
            int firstTry = 0;
            while (true)
            {
                string fileName = MakeFileName(data.ChannelIndex, description.LastID, postIndex);
                string filePath = DirCenter.GetChannelsTestSettingCacheFullPath(fileName);

                try
                {
                    FileInfo info = new FileInfo(filePath);
                    if (info.Exists)
                    {
                        FileAttributes attributes = info.Attributes;
                        if ((attributes & FileAttributes.Directory) != 0)
                        {
                            Directory.Delete(filePath, true);
                        }
                        else if ((attributes & (FileAttributes.ReadOnly | FileAttributes.Hidden |
                                                FileAttributes.System)) != 0)
                        {
                            info.Attributes = attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden |
                                                             FileAttributes.System);
                        }

                        // A full existing file is skipped. On the first such skip, if LastID
                        // differs from the record time, the name switches to the record time;
                        // after that, the numeric suffix grows. Example: with LastID T1 and record
                        // time T2, a full Channel_1_T1.tsc leads to Channel_1_T2.tsc, and if that
                        // is also full, to Channel_1_T2.1.tsc.
                        if (info.Length >= m_splitSizeByte)
                        {
                            if (firstTry++ == 0 && description.LastID != data.LocalTime)
                            {
                                description.LastID = data.LocalTime;
                            }
                            else
                            {
                                postIndex++;
                            }

                            continue;
                        }
                    }

                    description.Stream =
                        new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read, 1,
                            FileOptions.SequentialScan);
                    // An empty file gets FileHead first, so every file starts with the version
                    // header.
                    if (description.Stream.Length == 0)
                    {
                        description.Stream.Write(CFileDescription.FileHead, 0, CFileDescription.FileHead.Length);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denied to an existing name moves on to the next numeric suffix; a
                    // new file refused by the directory ends the attempt, as every suffix would be.
                    if (!File.Exists(filePath) && !Directory.Exists(filePath))
                        break;
                    postIndex++;
                    continue;
                }
                catch (DirectoryNotFoundException)
                {
                    // A missing directory is created, then the same name is tried again.
                    Directory.CreateDirectory(DirCenter.ChannelsTestSettingCache);
                    continue;
                }
                catch (FileNotFoundException)
                {
                    continue;
                }
                catch (IOException ex)
                {
                    // This HResult takes the same rename-then-suffix step as a full file. Other
                    // IOExceptions and all other exceptions fall through to break, ending the
                    // attempt.
                    if (ex.HResult == (int)CFileCode.EFileCode.CannotAccessBecauseByAnother)
                    {
                        if (firstTry++ == 0 && description.LastID != data.LocalTime)
                        {
                            description.LastID = data.LocalTime;
                        }
                        else
                        {
                            postIndex++;
                        }

                        continue;
                    }
                }
                catch (Exception)
                {
                }

                break;
            }
        }

        /// <summary>
        /// Keeps the existing descriptors for channels that remain and closes the streams of
        /// channels beyond the new count. New channels get descriptors seeded from disk. Example:
        /// going from 2 to 4 channels keeps slots 0 and 1 and fills 2 and 3; going from 4 to 2
        /// closes the files of slots 2 and 3.
        /// </summary>
        private CFileDescription[] ResetChannels(CFileDescription[] src, int resetChannelCount)
        {
            CFileDescription[] dest = new CFileDescription[resetChannelCount];
            int srcLength = src.Length;
            int minLength = Math.Min(srcLength, resetChannelCount);

            for (int i = 0; i < minLength; i++)
            {
                dest[i] = src[i];
            }

            if (srcLength >= resetChannelCount)
            {
                for (int i = resetChannelCount; i < srcLength; ++i)
                {
                    src[i].Stream?.Close();
                }
            }
            else
            {
                FromDiskInitFileDesc(dest, srcLength, resetChannelCount - srcLength);
            }

            return dest;
        }

        private bool IsStartChannelToken(string fileName)
        {
            return fileName.StartsWith(Token, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts the 1-based number after the token to a 0-based index, and returns -1 when
        /// endIndex did not move past the token.
        /// </summary>
        private int ParseChannelIndex(string fileName, out int endIndex)
        {
            int ret = CUtil.StringToInt(fileName, Token.Length, out endIndex, 10) - 1;
            if (endIndex <= Token.Length)
            {
                return -1;
            }

            return ret;
        }

        /// <summary>
        /// Takes the text from startIndex up to the last four characters. So
        /// "Channel_1_&lt;timestamp&gt;.tsc" yields the timestamp, while
        /// "Channel_1_&lt;timestamp&gt;.2.tsc" yields "&lt;timestamp&gt;.2", which fails the exact
        /// parse.
        /// </summary>
        private bool ParseTime(string fileName, int startIndex, out DateTime dateTime)
        {
            int length = fileName.Length - startIndex - ".tsc".Length;
            if (length <= 0)
            {
                dateTime = DateTime.MinValue;
                return false;
            }

            string timeText = fileName.Substring(startIndex, length);
            return DateTime.TryParseExact(timeText, DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeLocal, out dateTime);
        }

        /// <summary>
        /// Per-channel state: the open stream, if any, and LastID, the timestamp in the channel's
        /// current file name. LastID stays DateTime.MinValue until a record or a file on disk sets
        /// it.
        /// </summary>
        internal class CFileDescription
        {
            public static byte[] FileHead;

            public FileStream Stream { get; set; }

            public static Encoding Encoding => CXMLHelper.UTF8NoBOM;

            /// <summary>
            /// Builds the header once from the class Version, using the same encoding as the
            /// records.
            /// </summary>
            static CFileDescription()
            {
                FileHead = Array.Empty<byte>();
                string str = $"[Version]{Environment.NewLine}Version=BelbeTec V{Version}{Environment.NewLine}{Environment.NewLine}";

                FileHead = Encoding.GetBytes(str);
            }

            public DateTime LastID { get; set; } = DateTime.MinValue;
        }

        /// <summary>
        /// Fills slots startChannel through startChannel + resetChannelCount - 1 with fresh
        /// descriptors. It then scans the top level of the cache directory and, for each Channel_
        /// file of those channels, keeps the newest name timestamp that is not later than now as
        /// LastID. Any failure, such as a missing directory, is swallowed, and LastID keeps
        /// whatever was found so far.
        /// </summary>
        private void FromDiskInitFileDesc(CFileDescription[] dest, int startChannel, int resetChannelCount)
        {
            DateTime now = DateTime.Now;
            for (int i = 0; i < resetChannelCount; ++i)
                dest[i + startChannel] = new CFileDescription();

            try
            {
                int endChannel = startChannel + resetChannelCount - 1;

                DirectoryInfo directory = new DirectoryInfo(DirCenter.ChannelsTestSettingCache);
                var teeEnumator
                    = directory.EnumerateFileSystemInfos("*.tsc", SearchOption.TopDirectoryOnly);
                foreach (FileInfo info in directory.EnumerateFiles())
                {
                    string fileName = info.Name;
                    if (!IsStartChannelToken(fileName))
                    {
                        continue;
                    }

                    int nChannelIndex = ParseChannelIndex(fileName, out int tokenEndIndex);
                    if (nChannelIndex < startChannel || nChannelIndex > endChannel)
                    {
                        continue;
                    }

                    if (!ParseTime(fileName, tokenEndIndex + 1, out DateTime idTime))
                    {
                        continue;
                    }

                    // Timestamps later than the scan time are never taken as LastID.
                    if (idTime > dest[nChannelIndex].LastID && idTime <= now)
                    {
                        dest[nChannelIndex].LastID = idTime;
                    }
                }
            }
            catch
            {
            }
        }

        public override void ResetChannels(int channelCount)
        {
            // Negative counts become 0, which closes every channel's file on the worker thread.
            if (channelCount < 0) channelCount = 0;
            m_tasks.Add(CChannelLogData.CreateChannelChange(channelCount));
        }

        /// <summary>
        /// Returns as soon as the record is queued; the file write happens later on the worker
        /// thread.
        /// </summary>
        public override void WriteData(CChannelLogData data)
        {
            m_tasks.Add(data);
        }
    }
}
