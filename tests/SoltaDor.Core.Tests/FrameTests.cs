using SoltaDor.Core.Commom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace SoltaDor.Core.Tests
{
    /// <summary>Frames in the sender's own format (SendPackHelper.SimpleWritePack) and payloads built from the wire structs.</summary>
    internal static unsafe class Wire
    {
        static readonly MethodInfo WritePack = typeof(SendPackHelper).GetMethod("SimpleWritePack", BindingFlags.NonPublic | BindingFlags.Static);

        public static readonly VelnorioClient Socket = new VelnorioClient();

        public static byte[] Frame(VelnorioCommandCode code, byte[] payload) =>
            (byte[])WritePack.Invoke(null, new object[] { payload, code, VelnorioHeadProtocol.GetPackBaseLength() + (uint)payload.Length });

        public static byte[] Bytes<T>(params T[] items) where T : unmanaged
        {
            var bytes = new byte[sizeof(T) * items.Length];
            fixed (byte* p = bytes)
            {
                for (int i = 0; i < items.Length; i++)
                    ((T*)p)[i] = items[i];
            }
            return bytes;
        }

        public static byte[] Concat(params byte[][] parts) => parts.SelectMany(b => b).ToArray();

        public static void Text(char* dst, string s)
        {
            for (int i = 0; i < s.Length; i++)
                dst[i] = s[i];
        }

        public static List<VelnorioCommand> Read(VelnorioMarshalProtocol protocol, byte[] bytes) =>
            protocol.RecvData(Socket, bytes, bytes.Length) ?? new List<VelnorioCommand>();

        /// <summary>One reply framed and parsed back through RecvData.</summary>
        public static T Parse<T>(VelnorioCommandCode code, params byte[][] payload) where T : VelnorioCommand =>
            Assert.IsType<T>(Assert.Single(Read(new VelnorioMarshalProtocol(), Frame(code, Concat(payload)))));
    }

    public class FrameTests
    {
        static byte[] Stop(int channel, byte result) => Wire.Frame(VelnorioCommandCode.THIRD_PARTY_STOP_FEED_CODE,
            Wire.Bytes(new VelnorioStruct.THIRD_PARTY_SCHEDULE_STOP_FEED_BACK { m_dwIvChannelGlobalIndex = channel, m_btResult = result }));

        static readonly byte[] NewFolder = Wire.Frame(VelnorioCommandCode.HIRD_PARTY_CMD_NEW_FOLDER_FEED_CODE,
            Wire.Bytes(new VelnorioStruct.THIRD_PARTY_NEW_FOLDER_FEED_CODE { Result = 3 }));

        static readonly List<VelnorioCommandCode> StopThenNewFolder = new List<VelnorioCommandCode>
            { VelnorioCommandCode.THIRD_PARTY_STOP_FEED_CODE, VelnorioCommandCode.HIRD_PARTY_CMD_NEW_FOLDER_FEED_CODE };

        [Fact]
        public void FramesInOneReadOrSplitAcrossReadsAreParsedInOrder()
        {
            byte[] stop = Stop(5, 18), both = Wire.Concat(stop, NewFolder);

            var together = Wire.Read(new VelnorioMarshalProtocol(), both);
            Assert.Equal(StopThenNewFolder, together.Select(c => c.dwCmd));
            var stopFeed = Assert.IsType<VelnorioCommandStopChannelFeed>(together[0]);
            Assert.Equal(5, stopFeed.Channel);
            Assert.Equal(VelnorioCommandStopChannelFeed.STOP_TOKEN.STOP_NOT_RUNNING, stopFeed.Result);
            Assert.Same(Wire.Socket, stopFeed.socket);
            Assert.Equal(VelnorioCommandNewFolderFeed.RESULT_TYPE.CTI_NEW_FAILED, Assert.IsType<VelnorioCommandNewFolderFeed>(together[1]).Result);

            // cut inside the token, inside the command, and inside the second frame's token
            var protocol = new VelnorioMarshalProtocol();
            var perRead = new List<int>();
            var split = new List<VelnorioCommand>();
            int from = 0;
            foreach (int cut in new[] { 5, 14, stop.Length + 3, both.Length })
            {
                var got = Wire.Read(protocol, both.Skip(from).Take(cut - from).ToArray());
                perRead.Add(got.Count);
                split.AddRange(got);
                from = cut;
            }
            Assert.Equal(new[] { 0, 0, 1, 1 }, perRead);
            Assert.Equal(StopThenNewFolder, split.Select(c => c.dwCmd));
        }

        [Fact]
        public void JunkBadCheckCodesAndBadLengthsAreSkippedUpToTheNextGoodFrame()
        {
            byte[] good = Stop(7, 0);
            byte[] badCheck = Stop(9, 0);
            badCheck[badCheck.Length - 1] ^= 0x55;
            byte[] shortLength = Wire.Concat(VelnorioHeadProtocol.TokenBytes, BitConverter.GetBytes(3u));
            byte[] hugeLength = Wire.Concat(VelnorioHeadProtocol.TokenBytes, BitConverter.GetBytes(4u << 20));
            byte[] junk = { 1, 2, 3, 0xDD, 0xDD, 0xDD, 9, 9, 9, 9, 9, 9, 9, 9, 0xDD, 0xDD };   // token: seven 0xDD then 0x11
            byte[] stream = Wire.Concat(junk, badCheck, shortLength, hugeLength, junk, good, NewFolder);

            // the first read ends five bytes into the good frame's token
            var protocol = new VelnorioMarshalProtocol();
            int cut = stream.Length - NewFolder.Length - good.Length + 5;
            Assert.Empty(Wire.Read(protocol, stream.Take(cut).ToArray()));
            var rest = Wire.Read(protocol, stream.Skip(cut).ToArray());
            Assert.Equal(StopThenNewFolder, rest.Select(c => c.dwCmd));
            Assert.Equal(7, rest[0].Channel);
        }
    }
}
