using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net.Appender;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection.CircleQueue;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil;
using Xunit;

namespace UtilityLibrary.Tests
{
    public class SlipTests
    {
        [Fact]
        public void DefaultConstructedQueuesAcceptPushes()
        {
            var queue = new CCircleQueue<int>();
            queue.Push(7);
            var locked = new CCircleQueueLock<int>();
            locked.Push(8);
            var bytes = new CircleQueueByte();
            bytes.Push(new byte[] { 1, 0, 0, 0 });
            Assert.Equal(new[] { 1, 1 }, new[] { queue.Size, locked.Size });
            Assert.Equal(1u, bytes.PopUInt());
        }

        [Fact]
        public void TextSaveRoundTripsEscapedCharacters()
        {
            var ini = new CINIParser();
            ini.SetValue("path", "S", "a\\b\r\nc");
            var loaded = new CINIParser();
            loaded.LoadString(ini.SaveString());
            Assert.Equal("a\\b\r\nc", loaded.GetValue("path", "S"));
        }

        [Theory]
        [InlineData("/a/b", "/a/b")]
        [InlineData("a/b", "/a/b")]
        public void StartNotSeparatorInsertSeparator(string input, string expected)
        {
            Assert.Equal(expected.Replace('/', System.IO.Path.DirectorySeparatorChar),
                CDirCenter.StartNotSeparatorInsertSeparator(input.Replace('/', System.IO.Path.DirectorySeparatorChar)));
        }

        [Theory]
        [InlineData("w/a.sdx", "w")]
        [InlineData("a/b/c.sdx", "a/b")]
        [InlineData("/c.sdx", "")]
        [InlineData("c.sdx", "")]
        public void GetPathPrefixKeepsAOneCharacterFirstFolder(string path, string expected)
        {
            Assert.Equal(expected, CDirCenter.GetPathPrefix(path));
        }

        [Fact]
        public void GetDirectoryPathCutsOnlyTheLastSegment()
        {
            Assert.Equal(@"C:\d\x", CDirCenter.GetDirectoryPath(@"C:\d\x\d"));
        }

        [Fact]
        public void OldScheduleExtIsSdu()
        {
            Assert.Equal(".sdu", CFileExtension.OldScheduleExt);
        }

        [Fact]
        public void LowerBoundTakesAnyNegativeComparison()
        {
            var list = new List<int> { 10, 30, 50, 70 };
            Assert.Equal(2, CUtil.LowerBound(list, 0, 3, 40, Comparer<int>.Create((a, b) => a - b)));
            Assert.Equal(2, CUtil.LowerBound(list, 0, 3, v => v - 40));
        }

        [Fact]
        public void HexToDecimalLeavesNoTrailingSeparator()
        {
            Assert.Equal("16,5", CUtil.HexToDecimal("0x10,5", ','));
        }

        [Theory]
        [InlineData("-01:30", -90)]
        [InlineData("01:30", 90)]
        [InlineData("-1:00:00", -3600)]
        public void StringToSecondKeepsTheSignOnEveryPart(string text, double seconds)
        {
            Assert.True(CUtil.StringToSecond(text, out double result));
            Assert.Equal(seconds, result);
        }
    
        [Fact]
        public void WordTreeRootUsesTheGivenComparer()
        {
            var tree = new CWordRefTree(StringComparer.OrdinalIgnoreCase);
            tree.AddRef(new[] { "Alpha", "beta" });
            Assert.Equal(1, tree.Contains(new[] { "ALPHA", "BETA" }));
        }

        public class Holder
        {
            public Holder First { get; set; }
            public Holder Second { get; set; }
            public int Value { get; set; }
        }

        [Fact]
        public void ComparePropertiesSeesADifferenceAfterTheFirstObjectProperty()
        {
            var a = new Holder { First = new Holder(), Second = new Holder { Value = 1 } };
            var b = new Holder { First = new Holder(), Second = new Holder { Value = 2 } };
            Assert.False(CCompareHelper.CompareProperties(a, b, typeof(Holder)));
            Assert.True(CCompareHelper.CompareProperties(a, a, typeof(Holder)));
        }

        public class Lists
        {
            public int[] Numbers { get; set; }
            public List<int> Items { get; set; }
        }

        [Fact]
        public void ComparePropertiesComparesValueElementsAndSkipsIndexers()
        {
            Assert.False(CCompareHelper.CompareProperties(new Lists { Numbers = new[] { 1, 2 } }, new Lists { Numbers = new[] { 1, 3 } }, typeof(Lists)));
            Assert.True(CCompareHelper.CompareProperties(new Lists { Numbers = new[] { 1, 2 }, Items = new List<int> { 4 } },
                new Lists { Numbers = new[] { 1, 2 }, Items = new List<int> { 4 } }, typeof(Lists)));
            Assert.True(CCompareHelper.CompareProperties(new Lists(), new Lists(), typeof(Lists)));
        }

        public class Record
        {
            public DateTime When;
            public string[] Names;
        }

        [Fact]
        public void CompareFieldsSeesDatesAndStringElements()
        {
            var a = new Record { When = new DateTime(2024, 1, 1), Names = new[] { "abc" } };
            Assert.False(CCompareHelper.CompareFields(a, new Record { When = new DateTime(2025, 6, 7), Names = new[] { "abc" } }, typeof(Record)));
            Assert.False(CCompareHelper.CompareFields(a, new Record { When = a.When, Names = new[] { "axy" } }, typeof(Record)));
            Assert.True(CCompareHelper.CompareFields(a, new Record { When = a.When, Names = new[] { "abc" } }, typeof(Record)));
        }

        public class Base
        {
            private int m_id;
            public int Id { get => m_id; set => m_id = value; }
        }

        public class Derived : Base
        {
            public int[][] Rows;
        }

        [Fact]
        public void DeepCopyFieldsCopiesJaggedArraysAndBasePrivateFields()
        {
            var copy = CUtil.DeepCopyFields(new Derived { Id = 7, Rows = new[] { new[] { 1 }, new[] { 2, 3 } } });
            Assert.Equal(7, copy.Id);
            Assert.Equal(3, copy.Rows[1][1]);
        }

        private sealed class FixedDate : RollingFileAppender.IDateTime
        {
            public DateTime Now => new DateTime(2001, 2, 3, 4, 5, 6);
        }

        [Fact]
        public void RollingFileAppenderUsesTheGivenClock()
        {
            using (var dir = new TempDir())
            {
                RollingFileAppender appender = CLogHelper.CreateRollingFileAppender("clock", dir.Path + "/",
                    "'Log.'yyyy-MM-dd'.log'", dateTime: new FixedDate());
                appender.Close();
                Assert.Equal(new[] { "Log.2001-02-03.0.log" }, Directory.GetFiles(dir.Path).Select(Path.GetFileName));
            }
        }

        [Theory]
        [InlineData(CMCUStruct.EIV_FRAM_SECTOR.FramSector_POWER_ADJ_CFG, CMessageHelper.EStartOrCalibResult.FramIVOutOfSectorIVPowerAdjCfg)]
        [InlineData(CMCUStruct.EIV_FRAM_SECTOR.FramSector_REMAIN, CMessageHelper.EStartOrCalibResult.FramIVOutOfSectorREMain)]
        public void OutOfSectorResultNamesItsOwnSector(CMCUStruct.EIV_FRAM_SECTOR sector, CMessageHelper.EStartOrCalibResult expected)
        {
            Assert.Equal(expected, CMessageHelper.ToStartOrCalibResult(sector, false));
            Assert.Equal("IV Frame Out Of Sector: " + sector, CMessageHelper.GetStartOrCalibResultMeesage(expected));
        }

        [Fact]
        public void NotFM25V10SectorsGiveTheirOwnResultsAndMessages()
        {
            var results = new[]
            {
                CMessageHelper.ToStartOrCalibResult(CMCUStruct.EIV_FRAM_SECTOR.FramSector_ERRORNotFM25V10, true),
                CMessageHelper.ToStartOrCalibResult(CMCUStruct.EIV_FRAM_SECTOR.FramSector_ERRORNotFM25V10, false),
                CMessageHelper.ToStartOrCalibResult(CMCUStruct.EAux_FRAM_SECTOR.FramSector_ERRORAuxNotFM25V10, true),
                CMessageHelper.ToStartOrCalibResult(CMCUStruct.EAux_FRAM_SECTOR.FramSector_ERRORAuxNotFM25V10, false),
            };
            Assert.Equal(new[]
            {
                CMessageHelper.EStartOrCalibResult.FramIVDataERRORNotFM25V10, CMessageHelper.EStartOrCalibResult.FramIVOutOfSectorERRORNotFM25V10,
                CMessageHelper.EStartOrCalibResult.FramAuxDataSectorERRORAuxNotFM25V10, CMessageHelper.EStartOrCalibResult.FramAuxOutOfSectorERRORAuxNotFM25V10,
            }, results);
            Assert.Equal(new[]
            {
                "IV Frame Data Error: FramSector_ERRORNotFM25V10", "IV Frame Out Of Sector: FramSector_ERRORNotFM25V10",
                "Aux Frame Data Error: FramSector_ERRORAuxNotFM25V10", "Aux Frame Out Of Sector: FramSector_ERRORAuxNotFM25V10",
            }, results.Select(r => CMessageHelper.GetStartOrCalibResultMeesage(r)));
        }

        [Fact]
        public void RsaKeyPathsAreTheFilesGenerateKeysWrites()
        {
            using (var dir = new TempDir())
            {
                var rsa = new CRSAHelper(dir.Path);
                Assert.True(File.Exists(rsa.PublicKeyPath));
                Assert.Equal("secret", rsa.Decrypt(rsa.Encrypt("secret", rsa.PublicKeyPath), rsa.PrivateKeyPath));
            }
        }
    }
}
