using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Auxiliary;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection.CircleQueue;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using Xunit;

namespace UtilityLibrary.Tests
{
    /// <summary>Messages and colours, MCU structs, helpers, collections, machine control.</summary>
    public class HelperJobTests
    {
        [Fact]
        public void StartResultTableListsChannelRangesPerError()
        {
            var sb = new StringBuilder();
            CMessageHelper.AppendStartChannelResultTable(sb, new[]
            {
                Tuple.Create(CMessageHelper.EStartOrCalibResult.Success, (IReadOnlyList<int>)new[] { 9 }),
                Tuple.Create(CMessageHelper.EStartOrCalibResult.ConfirmErrorSavesch, (IReadOnlyList<int>)new[] { 0, 1, 2, 5 }),
            });
            Assert.Equal(new[]
            {
                "+----------+-----------------------------+",
                "| Channels | Information                 |",
                "+----------+-----------------------------+",
                "| 1-3, 6   | Confirm Error Save Schedule |",
                "+----------+-----------------------------+",
            }, sb.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            Assert.Equal("Channels 2, 4-5 stopped", CMessageHelper.GetChannelString(new[] { 1, 3, 4 }, " stopped"));
        }

        [Fact]
        public void ColoursAndResourceTextsFollowTheirCodes()
        {
            Assert.Equal(Color.FromArgb(255, 0, 128).ToArgb(), ColorHelper.GetChannelStatusColors(3).BackgroundColor.ToArgb());
            Assert.Equal(Color.White.ToArgb(), ColorHelper.GetChannelStatusColors(1).BackgroundColor.ToArgb());
            Assert.Equal((3.5).ToString("0.00") + " GB", CDaqRuntimeResourceUtil.GetMemorySize(3584UL << 20));
            Assert.Equal("CSV repository(512 Byte)", CDaqRuntimeResourceUtil.GetDiskResourceSpace(CDaqRuntimeResourceUtil.EResourceType.CSV, 512));
        }

        [Fact]
        public void EnumDescriptionsFallBackToTheName()
        {
            Assert.Equal("Byte", CEnumUtil.GetDescription(CUtil.ECompterByteUnit.Byte));
            Assert.Equal("MaxCount", CEnumUtil.GetDescription(CDaqRuntimeResourceUtil.EResourceType.MaxCount));
            Assert.Equal("Master Database", CEnumUtil.FromLinearGetDesc<CDaqRuntimeResourceUtil.EResourceType>(1));
            Assert.Equal("42", CEnumUtil.FromLinearGetDesc<CDaqRuntimeResourceUtil.EResourceType>(42));
            Assert.Equal("ADC/CANBMS", CMCUStruct.GetAuxFuncTypeFlagString(CMCUStruct.EAuxFuncType.ADC | CMCUStruct.EAuxFuncType.CANBMS));
            Assert.Equal("", CMCUStruct.GetAuxFuncTypeFlagString(CMCUStruct.EAuxFuncType.None));
            Assert.Equal("addr/type", CMCUStruct.GetDebugErrorTypeFlagString(CMCUStruct.DEBUG_ERROR_TYPE.DEBUG_ADDR_ERROR | CMCUStruct.DEBUG_ERROR_TYPE.DEBUG_TYPE_ERROR));
        }

        [Fact]
        public void WireStructRoundTripsThroughBytes()
        {
            var signal = new CMCUStruct.ST_BMS_CFG_OutboundSignal { m_u16OutboundSignalIndex = 0x0102, m_u8ValueType = 3, m_fValue = 1.5f };
            signal.InitArray();
            signal.m_fRvd[1] = -2f;
            byte[] bytes = CStructTransform.StructToBytesMarshal(ref signal);
            Assert.Equal(16, bytes.Length);
            Assert.Equal(new byte[] { 2, 1, 3 }, bytes.Take(3));

            var back = CStructTransform.BytesToStruct<CMCUStruct.ST_BMS_CFG_OutboundSignal>(bytes, (uint)bytes.Length);
            Assert.Equal(new object[] { (ushort)0x0102, 1.5f, -2f }, new object[] { back.m_u16OutboundSignalIndex, back.m_fValue, back.m_fRvd[1] });
            Assert.Equal(default(CMCUStruct.ST_BMS_CFG_OutboundSignal).m_fValue,
                CStructTransform.BytesToStruct<CMCUStruct.ST_BMS_CFG_OutboundSignal>(bytes, 16, 16).m_fValue);
        }

        [Fact]
        public unsafe void BoardInfoCopiesTheLegacyLayout()
        {
            var iv = new CMCUStruct.IV_BOARDInfo { m_u16BoardType = 7, m_btBoardTypeVersion = 2, m_btIsMapIRange = 1 };
            for (int i = 0; i < 8; i++)
                iv.m_IRangeVir2PhyMap[i] = (byte)(i + 1);
            var board = new CMCUStruct.Un_BOARDInfo_BELBETEC();
            board.iv.m_IRangeVir2PhyMap[20] = 99;
            board.Copy(&iv);
            Assert.Equal(new object[] { (ushort)7, (byte)2, (byte)1, (byte)8, (byte)0, (byte)0 },
                new object[] { board.iv.m_u16BoardType, board.iv.m_btBoardTypeVersion, board.iv.m_btIsMapIRange,
                    board.iv.m_IRangeVir2PhyMap[7], board.iv.m_IRangeVir2PhyMap[8], board.iv.m_IRangeVir2PhyMap[20] });

            byte[] auxBytes = new byte[sizeof(CMCUStruct.AUX_BOARDInfo)];
            auxBytes[0] = 2;                                   // board count
            auxBytes[2 + CMCUStruct.ST_ABI_GLOBLE_SIZE] = 0x5A; // first byte of the second board
            fixed (byte* p = auxBytes)
                board.Copy((CMCUStruct.AUX_BOARDInfo*)p);
            Assert.Equal(2, board.aux.GlobleCount);
            Assert.Equal(0x5A, board.aux.AuxBoard[CMCUStruct.ST_ABI_GLOBLE_SIZE]);
        }

        [Fact]
        public void AuxiliaryTypesMapToMcuCodesAndBack()
        {
            foreach (var type in new[] { CAuxiliaryEnum.EAuxiliaryChannelType.Voltage, CAuxiliaryEnum.EAuxiliaryChannelType.Humidity, CAuxiliaryEnum.EAuxiliaryChannelType.AO })
                Assert.Equal(type, CAuxiliaryEnum.MCUAuxChannelTypeToAuxChannelType(CAuxiliaryEnum.AuxTypeToMCUChannelAuxType(type)));
            Assert.Equal(CMCUStruct.ETE_AUX_CHAN_TYPE.None, CAuxiliaryEnum.AuxTypeToMCUChannelAuxType(CAuxiliaryEnum.EAuxiliaryChannelType.PH));
        }

        [Theory]
        [InlineData("1:02:03", 3723, "01:02:03")]
        [InlineData("90", 90, "00:01:30")]
        [InlineData("1:0:0:1", 86401, "1:00:00:01")]
        public void TimeTextsParseAndPrint(string text, double seconds, string printed)
        {
            Assert.True(CUtil.StringToSecond(text, out double parsed));
            Assert.Equal(seconds, parsed);
            Assert.Equal(printed, CUtil.TimeSpanToString(TimeSpan.FromSeconds(seconds)));
        }

        [Fact]
        public void TimeTextsRefuseBadTextAndUnallowedNegatives()
        {
            Assert.False(CUtil.StringToSecond("1:2:3:4:5", out _));
            Assert.False(CUtil.StringToSecond("a:10", out _));
            Assert.False(CUtil.StringToTimeSpan("-1:00", out _));
            Assert.True(CUtil.StringToTimeSpan("-1:00", out TimeSpan negative, allowNegative: true));
            Assert.Equal(TimeSpan.FromMinutes(-1), negative);
        }

        [Fact]
        public void NumberStringAndHashHelpers()
        {
            Assert.Equal(new[] { new KeyValuePair<int, int>(1, 3), new KeyValuePair<int, int>(7, 7) }, CUtil.GetGroupSerial(new[] { 1, 2, 3, 7 }));
            var sb = new StringBuilder();
            sb.AppendSerialNumber(new[] { 0, 1, 4 });
            Assert.Equal("1-2, 5", sb.ToString());
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", HashHelper.MD5Encrypt("abc"));
            Assert.Null(HashHelper.MD5Encrypt(""));
            var md5 = new MD5SimpleValue(Enumerable.Range(0, 16).Select(i => (byte)i).ToArray());
            Assert.True(md5 == md5.ToArray());
            Assert.Equal("10", EncodingHelper.GetHex16FromBytes(new byte[] { 0x10, 0, 0, 0 }));
        }

        [Fact]
        public void JsonHtmlPrettyPrintCarriesTheHighlighterAndItsStyle()
        {
            string html = StringHelper.GetHtmlJsonPrettyPrint("{\"a\":1}");
            Assert.Contains("function SyntaxHighlight(json)", html);
            Assert.Contains("<style>", html);
            Assert.Contains(".key {", html);
            Assert.Contains("const data = {\"a\":1}", html);
        }

        public class Payload
        {
            public string Name { get; set; }
            public List<int> Values { get; set; }
        }

        [Fact]
        public void JsonFileAndCompareHelpers()
        {
            using (var dir = new TempDir())
            {
                var payload = new Payload { Name = "n", Values = new List<int> { 1, 2 } };
                CJSONSerializer.SerializeFile(payload, dir.File("p.json"));
                Payload back = CJSONSerializer.DeSerializeFile<Payload>(dir.File("p.json"));
                Assert.Equal(payload.Values, back.Values);
                Assert.Null(CJSONSerializer.DeSerializeFile<Payload>(dir.File("missing.json")));
                Assert.Equal("n", CUtil.DeepCopyByJson(payload).Name);
            }

            using (var a = new Bitmap(2, 2))
            using (var b = new Bitmap(2, 2))
            {
                Assert.True(CCompareHelper.CompareFields<Image>(a, b, typeof(Image)));
                b.SetPixel(1, 1, Color.Red);
                Assert.False(CCompareHelper.CompareFields<Image>(a, b, typeof(Image)));
            }
        }

        [Fact]
        public void CacheTableEvictsTheLeastRecentlyUsed()
        {
            var cache = new CCacheTable<string, int>(2, StringComparer.OrdinalIgnoreCase);
            cache.Add("a", 1);
            cache.Add("b", 2);
            Assert.True(cache.Get("A", out _));
            cache.Set("c", 3);
            Assert.False(cache.Get("b", out _));
            Assert.True(cache.Get("a", out int a) && a == 1);
        }

        [Fact]
        public void CircleQueueWrapsAroundItsEnd()
        {
            var queue = new CCircleQueue<int>(4);
            Assert.True(queue.Push(new[] { 1, 2, 3 }));
            Assert.Equal(1, queue.Pop());
            Assert.True(queue.Push(new[] { 4, 5 }));
            Assert.False(queue.Push(new[] { 6 }));
            Assert.Equal(new[] { 2, 3, 4, 5 }, queue.Pop(4));
            Assert.Throws<ArgumentOutOfRangeException>(() => queue.Pop(1));
        }

        [Fact]
        public void TaskQueueRunsEveryActionAndHandsOnExceptions()
        {
            var queue = new FailureCountingQueue();
            int sum = 0;
            for (int i = 1; i <= 10; i++)
            {
                int n = i;
                queue.Enqueue(() => { if (n == 5) throw new InvalidOperationException(); sum += n; });
            }
            queue.Dispose();
            for (int i = 0; i < 100 && !queue.IsCompleted; i++)
                System.Threading.Thread.Sleep(20);
            System.Threading.Thread.Sleep(50);
            Assert.Equal(50, sum);
            Assert.Equal(1, queue.Failures);
            Assert.Throws<InvalidOperationException>(() => queue.Enqueue(() => { }));
        }

        private class FailureCountingQueue : CTaskProcessQueue
        {
            public int Failures;

            public override void ProcessTaskException(Exception ex) { Failures++; }
        }

        [Fact]
        public void WordTreeCountsAndCutsSequences()
        {
            var tree = new CWordRefTree();
            tree.AddRef(new[] { "a", "b" });
            tree.AddRef(new[] { "a", "c" });
            Assert.Equal(2, tree.Contains(new[] { "a" }));
            tree.RemoveRef(new[] { "a", "b" });
            Assert.Equal(0, tree.Contains(new[] { "a", "b" }));
            Assert.Equal(1, tree.Contains(new[] { "a", "c" }));
        }

        [Fact]
        public void PriorityQueuePopsTheLargestFirstAndDropsPushesWhenFull()
        {
            var heap = new PriorityQueueIntMax(new int[4]);
            foreach (int v in new[] { 5, 9, 1, 7, 8 })
                heap.Push(v);
            Assert.Equal(new[] { 9, 7, 5, 1 }, new[] { heap.Pop(), heap.Pop(), heap.Pop(), heap.Pop() });
            Assert.False(heap.TryPop(out _));
        }

        public class ProbeForm : Form
        {
            public string Caption { get; set; }
            public int Twice(int v) => v * 2;
        }

        [Fact]
        public void ReflectionHelpersAndFormCollectionWorkOnAnAssemblyFile()
        {
            string file = typeof(ProbeForm).Assembly.Location;
            Type type = CReflectionDllHelper.GetDllType(file, typeof(ProbeForm).FullName);
            object probe = CReflectionDllHelper.GetInstantiate(type);
            CReflectionDllHelper.SetProperty(probe, "Caption", "c");
            Assert.Equal("c", CReflectionDllHelper.GetProperty(probe, "Caption"));
            Assert.Equal(8, CReflectionDllHelper.CallReturnMethod(type, probe, "Twice", new object[] { 4 }));
            ((Form)probe).Dispose();

            var forms = new CFormColection();
            KeyValuePair<Form, bool> first = forms.ShowForm(file, typeof(ProbeForm).FullName);
            KeyValuePair<Form, bool> again = forms.ShowForm(file, typeof(ProbeForm).FullName);
            Assert.True(first.Value);
            Assert.False(again.Value);
            Assert.Same(first.Key, again.Key);
            first.Key.Close();
            Assert.Empty(forms.TypeToForm);
        }

        [Fact]
        public void OpenFileCatchClearsReadOnly()
        {
            using (var dir = new TempDir())
            {
                string path = dir.File("r.txt");
                File.WriteAllText(path, "x");
                File.SetAttributes(path, FileAttributes.ReadOnly);
                Assert.True(CUtil.OpenFileCatch(null, path));
                Assert.Equal(0, (int)(File.GetAttributes(path) & FileAttributes.ReadOnly));
                Assert.False(CUtil.OpenFileCatch(null, path));
            }
        }
    }
}
