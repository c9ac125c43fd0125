using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using log4net;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.ChannelLog;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Attributes;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.Scope;
using Xunit;

namespace UtilityLibrary.Tests
{
    /// <summary>INI files, logging, channel setting cache, folder layout, file cache.</summary>
    public class FileJobTests
    {
        public enum EMode { Off, On, Auto }

        public class Settings : IBaseBelbeTecFile
        {
            [INIKey(Section = "Net")] public IPAddress Address = IPAddress.Loopback;
            [INIKey(Section = "Net")] public int Port;
            [INIKey] public string Note;
            [INIKey] public bool Enabled;
            [INIKey] public double Gain;
            [INIKey] public List<int> Channels;
            [INIKey] public EMode Mode;
            [INIKey] public CUIntScope Range;
            [INIKey] public uint UUID { get; set; }
        }

        [Fact]
        public void IniObjectRoundTripsThroughAFile()
        {
            using (var dir = new TempDir())
            {
                var saved = new Settings { Address = IPAddress.Parse("127.0.0.1"), Port = 502, Note = "two\r\nlines", Enabled = true,
                    Gain = 0.25, Channels = new List<int> { 1, 5, 9 }, Mode = EMode.Auto, Range = new CUIntScope(3, 8) };
                var ini = new CINIParser();
                ini.BelbeTecFileWriteObject(saved);
                ini.Save(dir.File("a.ini"));

                var loaded = new CINIParser();
                loaded.Load(dir.File("a.ini"));
                var read = new Settings();
                loaded.BelbeTecFileReadObject(read);

                Assert.Equal(CUUIDHelper.ApplicationUUID, read.UUID);
                Assert.Equal(new object[] { saved.Address, 502, "two\r\nlines", true, 0.25, EMode.Auto, new CUIntScope(3, 8) },
                    new object[] { read.Address, read.Port, read.Note, read.Enabled, read.Gain, read.Mode, read.Range });
                Assert.Equal(saved.Channels, read.Channels);
                Assert.Equal(new[] { "Global", "Net" }, loaded.GetSections().OrderBy(s => s));
            }
        }

        [Fact]
        public void IniLoadRejectsKeysBeforeASectionAndMissingKeysGiveTheDefault()
        {
            Assert.Throws<ININotFoundSectionException>(() => new CINIParser().Load(Encoding.ASCII.GetBytes("a=1\r\n[S]\r\n")));
            var ini = new CINIParser();
            ini.Load(Encoding.ASCII.GetBytes("[S]\r\nRange=bad\r\n"));
            var read = new Settings { Port = 7 };
            ini.ReadObject(read, "S");
            Assert.Equal(7, read.Port);
            Assert.True(read.Range.IsFullInvalid());
            Assert.Equal("dflt", ini.GetValue("none", "S", "dflt"));
        }

        [Fact]
        public void IniKeepsLoadedSectionsBesideANewOneAndReadsADoubleByteLastValue()
        {
            var ini = new CINIParser();
            ini.Load(new byte[] { (byte)'[', (byte)'S', (byte)']', 13, 10, (byte)'k', (byte)'=', 0xC4, 0xE3 });
            Assert.Equal(Encoding.Default.GetString(new byte[] { 0xC4, 0xE3 }), ini.GetValue("k", "S"));
            ini.SetValue("n", "New", "1");
            var saved = new CINIParser();
            saved.LoadString(ini.SaveString());
            Assert.Equal(new[] { "New", "S" }, saved.GetSections().OrderBy(s => s));
        }

        private static string LogFolderText(string path)
        {
            return string.Concat(Directory.GetFiles(path, "*", SearchOption.AllDirectories).Select(File.ReadAllText));
        }

        [Fact]
        public void BelbeTecLogWritesKeywordsAndMessageToTheRollingFile()
        {
            using (var dir = new TempDir())
            {
                ILog log = CLogHelper.Setup("FileJobTests.File");
                var appender = CLogHelper.CreateRollingFileAppender<BelbeTecLogLayout>("file", dir.Path + "/",
                    "'Log.'yyyy-MM-dd'.log'", layoutConversionPattern: CLogHelper.LogMessagePattern);
                CLogHelper.AddAppender(log, appender);

                new CBelbeTecLog(log).OutputLog(ELogLevel.Information, "started", EFilterMainKeywords.ProjectInit,
                    new[] { new CBelbeTecLogUnitInfo(0, 0, 1, 2, 5) }, null, "Main");
                appender.Close();

                string text = LogFolderText(dir.Path);
                Assert.Contains("[INFO] [Main] [Program Init] [1:(1-3, 6)] started", text);
            }
        }

        [Theory]
        [InlineData(ELogLevel.Notify, "INFO")]
        [InlineData(ELogLevel.DebugNoTrace, "DEBUG")]
        [InlineData(ELogLevel.UnsafeError, "WARN")]
        [InlineData(ELogLevel.ConfigError, "ERROR")]
        public void CallLogAppenderHandsOnEachLevel(ELogLevel level, string log4netLevel)
        {
            ILog log = CLogHelper.Setup("FileJobTests.Call." + level);
            CCallLogAppender appender = CLogHelper.CreateCallLogAppender<BelbeTecLogLayout>("ui", CLogHelper.UILogMessagePattern);
            var messages = new List<string>();
            appender.OutputMessageEvent += (s, e) => messages.Add(e.Message);
            CLogHelper.AddAppender(log, appender);

            log.OutputLog(level, "msg", "Key", new InvalidOperationException("boom"), "Caller");

            string message = Assert.Single(messages);
            Assert.Contains("[" + log4netLevel + "] [Caller] [Key] msg", message);
            Assert.Contains("boom", message);
        }

        /// <summary>A record as a caller writes it: its text is its ToString.</summary>
        private class SettingRecord : CChannelLogData
        {
            private readonly string m_text;

            public SettingRecord(int channel, DateTime time, string text) : base(channel, time) { m_text = text; }

            public override string ToString() => m_text;
        }

        /// <summary>CDirCenter also creates the fixed C:\ ACIM folders: build it with the temp folder as the current one.</summary>
        private static T InFolder<T>(string path, Func<T> create)
        {
            string old = Environment.CurrentDirectory;
            Environment.CurrentDirectory = path;
            try { return create(); }
            finally { Environment.CurrentDirectory = old; }
        }

        private static string[] WaitForFiles(string folder, int count)
        {
            for (int i = 0; i < 100 && (!Directory.Exists(folder) || Directory.GetFiles(folder).Length < count); i++)
                Thread.Sleep(50);
            Thread.Sleep(100);
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ChannelTestSettingLogWritesARecordPerChannelFile()
        {
            using (var dir = new TempDir())
            {
                CDirCenter dirs = InFolder(dir.Path, () => new CDirCenter(dir.Path));
                Directory.Delete(dirs.ChannelsTestSettingCache);
                var time = new DateTime(2024, 5, 6, 7, 8, 9);
                using (var log = new CChannelTestSettingLog(dirs))
                {
                    log.WriteData(new SettingRecord(0, time, "before reset"));
                    log.ResetChannels(2);
                    log.WriteData(new SettingRecord(1, time, "rate=5"));
                    log.WriteData(new SettingRecord(2, time, "outside"));
                }

                string[] files = WaitForFiles(dirs.ChannelsTestSettingCache, 1);
                Assert.Equal(new[] { "Channel_2_20240506070809.tsc" }, files);
                string text = File.ReadAllText(Path.Combine(dirs.ChannelsTestSettingCache, files[0]));
                Assert.Equal("[Version]" + Environment.NewLine + "Version=BelbeTec V1.0.0.0" + Environment.NewLine + Environment.NewLine + "rate=5", text);
            }
        }

        [Fact]
        public void ChannelFileRollsOverAtTheSplitSize()
        {
            using (var dir = new TempDir())
            {
                CDirCenter dirs = InFolder(dir.Path, () => new CDirCenter(dir.Path));
                var time = new DateTime(2024, 1, 2, 3, 4, 5);
                using (var writer = new CChannelFileAppeder(dirs, 10))
                {
                    writer.ResetChannels(1);
                    writer.WriteData(new SettingRecord(0, time, "one"));
                    writer.WriteData(new SettingRecord(0, time, "two"));
                }
                Assert.Equal(new[] { "Channel_1_20240102030405.1.tsc", "Channel_1_20240102030405.tsc" },
                    WaitForFiles(dirs.ChannelsTestSettingCache, 2));
            }
        }

        [Fact]
        public void DirCenterLaysOutTheFoldersAndMapsRelativePaths()
        {
            using (var dir = new TempDir())
            {
                CScheduleDirCenter dirs = InFolder(dir.Path, () => new CScheduleDirCenter(dir.Path));
                foreach (string name in new[] { CDirCenter.WorkName, CDirCenter.ProfilesTestObject, CDirCenter.SettingsName, CDirCenter.ChannelsTestSettingCacheName })
                    Assert.True(Directory.Exists(Path.Combine(dir.Path, name)), name);

                string schedule = Path.Combine(dir.Path, CDirCenter.WorkName, "a.sdx");
                Assert.Equal(schedule, dirs.ConvertToRootPath("a.sdx"));
                Assert.Equal("a.sdx", dirs.ConvertToRelativePath(schedule, out bool relative));
                Assert.True(relative);
                Assert.Equal(Path.Combine(dir.Path, CDirCenter.ProfilesTestObject, "b.to"), dirs.ConvertToRootPath("b.to"));
                Assert.Equal(CFileExtension.EFileKind.CANBMS, CDirCenter.GetFileKind("x.can"));
                Assert.Equal(dirs.WorkPath, dirs.GetRootPath(CFileExtension.EFileKind.Schedule));
            }
        }

        [Theory]
        [InlineData("a/../b", CFileCode.EFileCode.InvalidArg)]
        [InlineData("a\\..\\..\\b", CFileCode.EFileCode.InvalidArg)]
        [InlineData("./a/b", CFileCode.EFileCode.SuccessNewest)]
        public void CheckRelativePathSafeRefusesParentFolders(string path, CFileCode.EFileCode code)
        {
            Assert.Equal(code, CDirCenter.CheckRelativePathSafe(path).Key);
        }

        private class TextFile : CLastTimeFile<StringBuilder>
        {
            public int Reads;

            public TextFile(string path) : base(path) { }

            protected override StringBuilder FromFileRead()
            {
                Reads++;
                return new StringBuilder(System.IO.File.ReadAllText(FileFullPath));
            }
        }

        [Fact]
        public void FilePoolAndLastTimeFileReloadOnlyAfterAChange()
        {
            using (var dir = new TempDir())
            {
                string path = dir.File("f.txt");
                var pool = new CFilePool<COnlyMD5Information>();
                var last = new TextFile(path);

                Assert.True(pool.LookupFile(path, null, out _).FileNotExist);
                Assert.Equal("", last.File.ToString());

                File.WriteAllText(path, "one");
                File.SetLastWriteTimeUtc(path, new DateTime(2020, 1, 1));
                Assert.Equal(CFileCode.EFileCode.SuccessNewest, pool.LookupFile(path, null, out COnlyMD5Information first).FileCode);
                Assert.Equal(CFileCode.EFileCode.SuccessNoChanged, pool.LookupFile(path, null, out _).FileCode);
                Assert.Equal("one", last.File.ToString());
                Assert.Equal("one", last.File.ToString());

                File.WriteAllText(path, "two");
                File.SetLastWriteTimeUtc(path, new DateTime(2021, 1, 1));
                CBaseFilePool.CLooupFileResult result = pool.LookupFile(path, null, out COnlyMD5Information second);
                Assert.True(result.FileHasChange);
                Assert.Equal(first.NewMD5, second.OldMD5);
                Assert.NotEqual(second.OldMD5, second.NewMD5);
                Assert.Equal("two", last.File.ToString());
                Assert.Equal(2, last.Reads);
            }
        }

        [Fact]
        public void FileVersionsParseCompareAndPrint()
        {
            Assert.True(CMitsProFileVersion.TryParse("MitsPro 8.01.05", out CMitsProFileVersion version));
            Assert.True(CMitsProFileVersion.TryParse("8.01.04", out CMitsProFileVersion older));
            Assert.Equal(new object[] { "MitsPro", 80105u, "MitsPro 8.01.05", true },
                new object[] { version.Prefix, version.VersionNumber, version.ToString(), version > older });
            Assert.False(CMitsProFileVersion.TryParse("", out _));
        }

        [Fact]
        public void FileCodesTellErrorsAndMessages()
        {
            Assert.True(CFileCode.IsHResultError(CFileCode.EFileCode.FileNotFound));
            Assert.False(CFileCode.IsHResultError(CFileCode.EFileCode.SuccessNewest));
            Assert.True(CFileCode.FileCodeIsNeedUpdate(CFileCode.EFileCode.FileNotFound));
            Assert.Equal("The operation was canceled.", CFileCode.EFileCode.OperationCanceled.GetFileCodeMessage());
            Assert.Equal("Success", CFileCode.EFileCode.SuccessNoChanged.GetFileCodeMessage());
        }
    }
}
