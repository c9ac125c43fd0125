/*
 * Each public Post method builds one command packet and hands it to an IVelnorioSocket, returning
 * the bool that PostSendMessage reports. The payload is a zero-filled byte array sized from a
 * marshaled struct plus any trailing list items, and it is filled in place through a pinned
 * pointer. The header length is GetPackBaseLength() plus that payload size. SimpleWritePack then
 * frames the payload in a fixed order: token, length, command code, payload and check code. All
 * members are static and keep no state between calls, so each packet is built on its own.
 */
using SoltaDor.Core.Inteface;
using static SoltaDor.Core.Commom.VelnorioStruct;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;

namespace SoltaDor.Core.Commom
{
    public class SendPackHelper
    {
        /// <summary>
        /// Writes the frame prefix in a fixed order. The protocol token bytes come first, then the
        /// length as 4 little-endian bytes from Util.ToBytes(uint), then the command code widened
        /// to ulong as 8 little-endian bytes. For example, a Length of 0x30 is written as 30 00 00
        /// 00.
        /// </summary>
        private static void WriteHead(MemoryStream ms, VelnorioCommandCode code, uint Length)
        {
            ms.Write(VelnorioHeadProtocol.TokenBytes, 0, VelnorioHeadProtocol.TokenBytes.Length);
            var LengthBytes = SoltaDor.Core.Commom.Util.ToBytes(Length);
            var codeBytes = SoltaDor.Core.Commom.Util.ToBytes((ulong)code);

            ms.Write(LengthBytes, 0, LengthBytes.Length);
            ms.Write(codeBytes, 0, codeBytes.Length);
        }

        /// <summary>
        /// Appends the check code after everything already written, so it must be called last.
        /// Anything written to the stream afterwards would fall outside the length the check code
        /// was computed with.
        /// </summary>
        private static unsafe void WriteEnd(MemoryStream ms)
        {
            // GetBuffer returns the stream's backing array without copying, and that array can be
            // longer than the data written. The routine is therefore passed ms.Length, not the
            // array length, together with the pointer.
            byte[] buf = ms.GetBuffer();
            fixed (byte* p = buf)
            {
                // The pointer cast makes the checksum routine see the start of the packet,
                // beginning with the token, as the header struct.
                var Chk = VelnorioHeadProtocol.GetCalcCheckCode(
                    (VelnorioStruct.THIRD_PARTY_HEADER*)p, (int)ms.Length);
                // Only the first CHECK_CODE_LENGTH bytes of the little-endian encoding are
                // written. The width on the wire is set by that constant, not by whichever ToBytes
                // overload the check code's type selects.
                ms.Write(SoltaDor.Core.Commom.Util.ToBytes(Chk), 0, VelnorioHeadProtocol.CHECK_CODE_LENGTH);
            }
        }

        /// <summary>
        /// Write Head Code..
        /// </summary>
        /// <param name="StructData"></param>
        /// <param name="code"></param>
        /// <param name="HeadWriteLength"></param>
        /// <returns></returns>
        private static byte[] SimpleWritePack(byte[] StructData, VelnorioCommandCode code, uint HeadWriteLength)
        {
            byte[] retBuf;
            // 256 is only the initial capacity, and the stream grows for larger payloads such as
            // file uploads. ToArray returns exactly the bytes written, without the spare capacity.
            using (MemoryStream ms = new MemoryStream(256))
            {
                // HeadWriteLength is written exactly as given and is not recomputed here. Every
                // caller passes GetPackBaseLength() plus its payload length.
                WriteHead(ms, code, HeadWriteLength);
                // The payload is copied unchanged. Its field layout and byte order were already
                // fixed when the caller wrote through the struct pointer.
                ms.Write(StructData, 0, StructData.Length);
                // At this point the stream holds head and payload, so the check code is computed
                // over a length that includes both.
                WriteEnd(ms);
                retBuf = ms.ToArray();
            }
            return retBuf;
        }

        //Assembly Struct Code Simple Api Class
        /// <summary>
        /// Stop Channel
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="nChannel"></param>
        /// <param name="bStopAll"></param>
        /// <returns></returns>
        public unsafe static bool PostStopChannel(IVelnorioSocket socket, int nChannel, bool bStopAll)
        {
            // Every Post method starts from the base packet length and adds the payload size once
            // the struct buffer exists.
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // A new byte array is zero-filled, so any struct field not assigned below is sent as
            // zero.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_STOP))];
            fixed (byte* p = StructBuffer)
            {
                var Stop = (VelnorioStruct.THIRD_PARTY_STOP*)p;
                // The int channel is reinterpreted as uint, so -1, for example, is sent as
                // 0xFFFFFFFF.
                Stop->m_dwIvChannelGlobalIndex = (uint)nChannel;
                // Booleans are encoded as one byte, 1 for true and 0 for false, and the other Post
                // methods use the same convention.
                Stop->m_btStopAll = (byte)(bStopAll ? 1 : 0);
            }
            // Length now holds the base length plus the payload bytes, and SimpleWritePack writes
            // it into the header unchanged.
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_STOP_CODE, Length);
            // The return value is whatever PostSendMessage reports; this method adds no retry and
            // no extra error detail.
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// Set MetaVariable..
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="nChannel"></param>
        /// <param name="mvType"></param>
        /// <param name="mvMetaCode"></param>
        /// <param name="mvValueType"></param>
        /// <param name="mvValue"></param>
        /// <returns></returns>
        public unsafe static bool PostSetMetaVariable(IVelnorioSocket socket,
            int nChannel, int mvType, int mvMetaCode, int mvValueType, object mvValue)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(THIRD_PARTY_SET_MV_VALUE))];
            fixed (byte* p = StructBuffer)
            {
                var pSetMV = (VelnorioStruct.THIRD_PARTY_SET_MV_VALUE*)p;
                pSetMV->m_dwIvChannelGlobalIndex = (uint)nChannel;
                pSetMV->MV_Type = 1;//先只进行basic数据的传输
                pSetMV->MV_MetaCode = mvMetaCode;
                pSetMV->MV_ValueType = mvValueType;
                // The value goes through ToString and then float.Parse, so any object whose text
                // parses as a number works: an int 3 becomes 3.0f and a double 2.5 becomes 2.5f. A
                // null value or non-numeric text throws before anything is sent. Both steps use
                // the current culture.
                pSetMV->MV_Data.fMV_Data = float.Parse(mvValue.ToString());
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_SET_MV_VAULE_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// Connect..
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="bSetKickOut"></param>
        /// <returns></returns>
        public unsafe static bool PostLogicConnect(IVelnorioSocket socket, bool bSetKickOut)
        {
            var Length = VelnorioHeadProtocol.GetPackBaseLength();
            byte[] StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CONNECT))];
            fixed (byte* p = StructBuffer)
            {
                VelnorioStruct.THIRD_PARTY_CONNECT* pConnect = (VelnorioStruct.THIRD_PARTY_CONNECT*)p;
                // Convert.ToUInt32 maps true to 1 and false to 0. Here the flag occupies a 4-byte
                // field, unlike the 1-byte flags in the other requests.
                pConnect->dwSetKickOut = Convert.ToUInt32(bSetKickOut);
            }
            Length += (uint)StructBuffer.Length;

            byte[] SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_CONNECT_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// Get Channels Data..
        /// </summary>
        /// <param name="NeedType">请求数据的set类型</param>
        /// <param name="OnlyGetChannelNumber">-1查询全部，指定非-1查询单个通道</param>
        /// <param name="GetChannelType">获取通道的类型</param>
        /// <returns></returns>
        public unsafe static bool PostGetChannelsData(IVelnorioSocket socket, uint NeedType,
            short OnlyGetChannelNumber, VelnorioCommandGetChannelDataFeed.GET_CHANNEL_TYPE GetChannelType)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_CHANNELS_INFO))];
            fixed (byte* p = StructBuffer)
            {
                var pGetChnInfo = (VelnorioStruct.THIRD_PARTY_GET_CHANNELS_INFO*)p;
                // The channel-type enum is cast to short to fit the 16-bit InfoType field.
                pGetChnInfo->InfoType = (short)GetChannelType;
                // NeedType and OnlyChannel are copied as given, and this method does not check
                // either of them.
                pGetChnInfo->NeedTypeSet = NeedType;
                pGetChnInfo->OnlyChannel = OnlyGetChannelNumber;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// Get Serial Number
        /// </summary>
        /// <param name="socket"></param>
        /// <returns></returns>
        public unsafe static bool PostGetSerialNumber(IVelnorioSocket socket)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_SERIAL))];
            fixed (byte* p = StructBuffer)
            {
                var pGetSerial = (VelnorioStruct.THIRD_PARTY_GET_SERIAL*)p;
                // Both fields are already zero in the fresh buffer, so these writes change no
                // bytes and only make the request values explicit.
                pGetSerial->m_dwGetSerialNum = 0;
                pGetSerial->m_btResult = 0;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_GET_SERIAL_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }


        /// <summary>
        /// Jump Some Number
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="stepNum"></param>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public unsafe static bool PostJumpChannel(IVelnorioSocket socket, int stepNum, int channelIndex)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_JUMP_CHANNEL))];
            fixed (byte* p = StructBuffer)
            {
                var pJumpInfo = (VelnorioStruct.THIRD_PARTY_JUMP_CHANNEL*)p;
                // Both values are sent as given, with no range check against any channel count.
                pJumpInfo->m_stepNum = stepNum;
                pJumpInfo->m_channelIndex = channelIndex;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_JUMP_CHANNEL_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }


        /// <summary>
        /// 通道连续执行
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="Channels"></param>
        /// <returns></returns>
        public unsafe static bool PostContinueChannel(IVelnorioSocket socket, List<ushort> Channels)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // The payload has variable length: the fixed struct followed by one 2-byte entry per
            // channel. Three channels give the struct size plus 6 bytes. An empty list sends only
            // the struct, with ChannelNum 0.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CONTINUE)) +
                Channels.Count * sizeof(ushort)];
            fixed (byte* pReady = StructBuffer)
            {
                var pContinue = (VelnorioStruct.THIRD_PARTY_CONTINUE*)pReady;
                pContinue->ChannelNum = (uint)Channels.Count;

                // pContinue + 1 advances by one whole struct, so the channel array begins right
                // after the fixed part.
                ushort* pChannel = (ushort*)(pContinue + 1);
                // Channels are written in list order, and duplicate entries are sent as they are.
                foreach (var item in Channels)
                {
                    *pChannel = item;
                    pChannel++;
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_CONTINUE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 通道恢复执行操作
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="AllResume"></param>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public unsafe static bool PostResumeChannel(IVelnorioSocket socket, bool AllResume, int ChannelIndex)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_RESUME))];
            fixed (byte* p = StructBuffer)
            {
                var resumeStruct = (VelnorioStruct.THIRD_PARTY_RESUME*)p;
                // Unlike the stop request, the index is stored as a signed int without conversion.
                resumeStruct->dwIvChannelGlobalIndex = ChannelIndex;
                resumeStruct->ResumeAll = (byte)(AllResume ? 1 : 0);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_RESUME, Length);
            return socket.PostSendMessage(SendBuffer);
        }


        /// <summary>
        /// 修改channel参数
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="chanIndexList">要修改参数的通道序号列表</param>
        /// <param name="isForAllChans">是否修改所有通道的参数</param>
        /// <param name="parameters">参数序列</param>        
        /// <returns></returns>
        public unsafe static bool PostUpadateParameters(IVelnorioSocket socket, List<ushort> chanIndexList, bool isForAllChans,
            System.Collections.Generic.SortedDictionary<ushort, double> parameters)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            byte[] StructBuffer;
            // When the update applies to all channels, no channel array follows the parameter
            // records, so the buffer is smaller. Otherwise each channel takes 4 bytes, even though
            // the list holds ushort values.
            if (isForAllChans)
            {
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER)) +
                    parameters.Count * Marshal.SizeOf(typeof(VelnorioStruct.ParameterData))];
            }
            else
            {
                // Two parameters for three listed channels give the struct size, plus twice the
                // ParameterData size, plus 12 bytes.
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER)) +
                    parameters.Count * Marshal.SizeOf(typeof(VelnorioStruct.ParameterData)) + chanIndexList.Count * sizeof(int)];
            }
            fixed (byte* pReady = StructBuffer)
            {
                var pUpdate = (VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER*)pReady;
                // ChannelCount takes the list count even in the all-channels case, where the
                // entries themselves are not written. The list therefore must not be null in
                // either case.
                pUpdate->ChannelCount = chanIndexList.Count;
                pUpdate->IsForAllChans = (byte)(isForAllChans ? 1 : 0);
                // SortedDictionary enumerates in ascending key order, so the parameter records go
                // out sorted by Datatype whatever order they were added in.
                pUpdate->ParameterCount = parameters.Count;

                VelnorioStruct.ParameterData* pReady1 = (VelnorioStruct.ParameterData*)(pUpdate + 1);
                int paraIndex = 0;
                foreach (var item in parameters)
                {
                    (*pReady1).Datatype = item.Key;
                    (*pReady1).Value = item.Value;
                    // The pointer is not advanced after the last record, so after the loop it
                    // rests on the final parameter record, not past it.
                    if (++paraIndex == parameters.Count)
                    {
                        break;
                    }
                    pReady1++;
                }

                if (!isForAllChans)
                {
                    // The channel array therefore starts one record after pReady1. With no
                    // parameters, pReady1 was never advanced and already marks where the array
                    // begins.
                    int* pReady2 = (int*)(parameters.Count == 0 ? pReady1 : pReady1 + 1);
                    // Each ushort channel number is widened to a 4-byte int when stored.
                    foreach (var item in chanIndexList)
                    {
                        *pReady2 = item;
                        pReady2++;
                    }
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_PARAMETERS, Length);
            return socket.PostSendMessage(SendBuffer);
        }


        /// <summary>
        /// 指令：测试类型转匿名或转成命名试验
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="isToAnonymous"></param>
        /// <param name="isForAllChans"></param>
        /// <param name="channelIndexList"></param>
        /// <returns></returns>
        public unsafe static bool PostConvertToAnonymousOrNamedTO(IVelnorioSocket socket, bool isToAnonymous,
            bool isForAllChans, List<ushort> channelIndexList)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            byte[] StructBuffer;
            // Channel entries follow only when specific channels are targeted. Here each entry is
            // 2 bytes, unlike the 4-byte entries of the parameter update.
            if (isForAllChans)
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT))];
            else
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT)) + channelIndexList.Count * sizeof(ushort)];

            fixed (byte* pReady = StructBuffer)
            {
                var pConvert = (VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT*)pReady;
                // ChannelCount is filled from the list in both cases, so the list must not be null
                // even when all channels are targeted.
                pConvert->ChannelCount = channelIndexList.Count;
                pConvert->IsToAnonymous = (byte)(isToAnonymous ? 1 : 0);
                pConvert->IsForAllChans = (byte)(isForAllChans ? 1 : 0);

                if (!isForAllChans)
                {
                    // The ushort entries start right after the fixed struct, in list order.
                    ushort* pReady1 = (ushort*)(pConvert + 1);
                    foreach (var item in channelIndexList)
                    {
                        *pReady1 = item;
                        pReady1++;
                    }
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer,
                VelnorioCommandCode.THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 状态扩展数据请求
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public unsafe static bool PostGetStatusExtendInformation(IVelnorioSocket socket,
            int channelIndex, VelnorioCommandGetChannelInfoExFeed.GET_CHANNEL_TYPE getChannelType)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_CHANNELS_EXTEND_INFO))];
            fixed (byte* p = StructBuffer)
            {
                var pGetChnExInfo = (VelnorioStruct.THIRD_PARTY_GET_CHANNELS_EXTEND_INFO*)p;
                // The int index is cast to short. In the default unchecked context only the low 16
                // bits survive, so 70000 would be sent as 4464.
                pGetChnExInfo->OnlyChannel = (short)channelIndex;
                pGetChnExInfo->InfoType = (short)getChannelType;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX, Length);
            return socket.PostSendMessage(SendBuffer);
        }


        /// <summary>
        /// 简化传输
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="onlyGetChannelNumber"></param>
        /// <param name="getChannelType"></param>
        /// <returns></returns>
        internal unsafe static bool PostGetChannelsDataSimpleMode(IVelnorioSocket socket, 
            short onlyGetChannelNumber, VelnorioCommandGetChannelDataSimpleModeFeed.GET_CHANNEL_TYPE getChannelType)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // Uses the same struct as the minimalist-mode request further down, but here the
            // caller chooses the info type and the command code differs.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_CHANNELS_INFO_SIMPLE_MODE))];
            fixed (byte* p = StructBuffer)
            {
                var pGetChnInfo = (VelnorioStruct.THIRD_PARTY_GET_CHANNELS_INFO_SIMPLE_MODE*)p;
                pGetChnInfo->InfoType = (short)getChannelType;
                pGetChnInfo->OnlyChannel = onlyGetChannelNumber;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer,
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 通道实时数据包含安时数据请求
        /// </summary>
        /// <param name="Channels"></param>
        /// <returns></returns>
        public unsafe static bool PostGetStartData(IVelnorioSocket socket, List<ushort> Channels)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // The layout matches the continue request: the fixed struct, then one ushort per
            // channel in list order.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_START_DATA)) +
                Channels.Count * sizeof(ushort)];
            fixed (byte* pReady = StructBuffer)
            {
                var pGetChnsData = (VelnorioStruct.THIRD_PARTY_GET_START_DATA*)pReady;
                pGetChnsData->ChannelNum = (uint)Channels.Count;

                ushort* pChannel = (ushort*)(pGetChnsData + 1);
                foreach (var item in Channels)
                {
                    *pChannel = item;
                    pChannel++;
                }
            }
            Length += (uint)StructBuffer.Length;
            var SendBuffer = SimpleWritePack(StructBuffer,
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_START_DATA_CODE, Length);

            return socket.PostSendMessage(SendBuffer);
        }


        /// <summary>
        /// 通道实时数据包含安时数据请求
        /// </summary>
        /// <param name="Channels"></param>
        /// <returns></returns>
        public unsafe static bool PostGetResumeData(IVelnorioSocket socket, List<ushort> Channels,
            VelnorioCommandLoginFeed.CTI_VERSION version = VelnorioCommandLoginFeed.CTI_VERSION.None)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_RESUME_DATA)) +
                Channels.Count * sizeof(ushort)];
            fixed (byte* pReady = StructBuffer)
            {
                var pGetChnsData = (VelnorioStruct.THIRD_PARTY_GET_RESUME_DATA*)pReady;
                pGetChnsData->ChannelNum = (uint)Channels.Count;

                ushort* pChannel = (ushort*)(pGetChnsData + 1);
                foreach (var item in Channels)
                {
                    *pChannel = item;
                    pChannel++;
                }
            }
            Length += (uint)StructBuffer.Length;

            // The command code depends on the peer version. If
            // CTIVersionIsAllowResumeByMetavariables accepts it, the by-metavariables code is
            // used; otherwise the plain resume-data code is used. The payload bytes are identical
            // either way.
            VelnorioCommandCode code = VelnorioCommandLoginFeed.CTIVersionIsAllowResumeByMetavariables(version)
                ? VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_CODE :
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_CODE;
            var SendBuffer = SimpleWritePack(StructBuffer, code, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 下发开始自动校准的指令
        /// </summary>
        /// <param name="socket"></param>
        /// <returns></returns>
        public unsafe static bool PostStartAutomaticCalibration(IVelnorioSocket socket)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // No field is set, so the payload is the struct's size in zero bytes and only the
            // command code carries the request.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_AUTOCALI_START_CODE))];
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_AUTOCALI_START_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 字节串写入定长字节数组
        /// </summary>
        /// <param name="Bytes"></param>
        /// <param name="pDest"></param>
        /// <param name="DestLength"></param>
        private unsafe static void BytesToBytePtrArray(byte[] Bytes, byte* pDest, int DestLength)
        {
            // Copies at most DestLength bytes and writes no terminator. Callers pass the field
            // capacity minus one into a zero-filled buffer, so the last byte stays zero. A longer
            // source is cut: 40 bytes into a limit of 31 keeps the first 31.
            int MinLength = Math.Min(Bytes.Length, DestLength);
            // A zero-length source or a zero limit writes nothing and leaves the field all zero.
            for (int i = 0; i != MinLength; ++i)
            {
                *(pDest + i) = Bytes[i];
            }
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="strUser"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public unsafe static bool PostUserLogin(IVelnorioSocket socket, string strUser, string strPassword)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_USER_LOGIN_CMD))];
            fixed (byte* p = StructBuffer)
            {
                var pLogin = (VelnorioStruct.THIRD_PARTY_USER_LOGIN_CMD*)p;
                // User and password are encoded as UTF-8, so a non-ASCII character takes more than
                // one byte of the field. One byte of each field is held back so a zero terminator
                // remains.
                BytesToBytePtrArray(Encoding.UTF8.GetBytes(strUser), pLogin->UserInfo.User,
                    VelnorioStruct.USER_MAX_LENGHT_CONTAIN_ZERO - 1);
                BytesToBytePtrArray(Encoding.UTF8.GetBytes(strPassword), pLogin->UserInfo.Password,
                    VelnorioStruct.PASSWORD_MAX_LENGHT_CONTAIN_ZERO - 1);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_LOGIN_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 启动通道
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="TestName"></param>
        /// <param name="Channels"></param>
        /// <returns></returns>
        public unsafe static bool PostStartChannel(IVelnorioSocket socket, string TestName, List<ushort> Channels)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_START)) +
                Channels.Count * sizeof(ushort)];
            fixed (byte* pReady = StructBuffer)
            {
                var pStart = (VelnorioStruct.THIRD_PARTY_START*)pReady;
                // The test name is copied as UTF-16 chars and capped one char below the field
                // size, so the zeroed last char ends the string. Longer names are cut rather than
                // rejected.
                Util.CharsToCharPtrArray(TestName.ToCharArray(), pStart->TestName,
                    VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                pStart->ChannelNum = (uint)Channels.Count;

                // The channel array follows the whole fixed struct, including its name field.
                ushort* pChannel = (ushort*)(pStart + 1);
                foreach (var item in Channels)
                {
                    *pChannel = item;
                    pChannel++;
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_START, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 更新元变量
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="metaVariableList"></param>
        /// <param name="error">-1: 超过单包元变量个数</param>
        /// <returns></returns>
        public unsafe static bool PostUpdateMetaVariableAdvanced(IVelnorioSocket socket, List<MetaVariableInfo> metaVariableList,
            out int error)
        {
            // error stays 0 on every path that reaches the send. A false return with error 0
            // therefore means PostSendMessage returned false, not that the size check failed.
            error = 0;
            // Lists longer than MAX_METAVARIABLE_SINGLE_PACK are rejected before any buffer is
            // built, and nothing is sent. Callers with more entries have to split them across
            // several calls.
            if (metaVariableList.Count > VelnorioStruct.MAX_METAVARIABLE_SINGLE_PACK)
            {
                error = -1;
                return false;
            }
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_CODE)) +
                metaVariableList.Count * Marshal.SizeOf(typeof(VelnorioStruct.METAVARIABLE_DATA_CH_CODE))];
            fixed (byte* pReady = StructBuffer)
            {
                var pUpdate = (VelnorioStruct.THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_CODE*)pReady;
                // The total is stored as a 16-bit count ahead of the records it describes.
                pUpdate->m_nMV_Total = (ushort)metaVariableList.Count;

                var pItem = (VelnorioStruct.METAVARIABLE_DATA_CH_CODE*)(pUpdate + 1);
                // Writes one fixed-size record per entry, back to back after the header struct, in
                // list order.
                foreach (var item in metaVariableList)
                {
                    pItem->m_ChannelIndexInGlobal = item.m_ChannelIndexInGlobal;
                    pItem->m_MV_MetaCode = item.m_MV_MetaCode;
                    pItem->fMV_Value = item.m_fMV_Value;
                    pItem++;
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 分配调度文件
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="ScheduleName"></param>
        /// <param name="Barcode"></param>
        /// <param name="Capacity"></param>
        /// <param name="MVUD1"></param>
        /// <param name="MVUD2"></param>
        /// <param name="MVUD3"></param>
        /// <param name="MVUD4"></param>
        /// <param name="AllAssign"></param>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public unsafe static bool PostAssignSchedule(IVelnorioSocket socket, string ScheduleName, string Barcode, float Capacity,
            float MVUD1, float MVUD2, float MVUD3, float MVUD4, bool AllAssign, int ChannelIndex)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_ASSIGN_SDU))];
            fixed (byte* p = StructBuffer)
            {
                var pAssign = (VelnorioStruct.THIRD_PARTY_ASSIGN_SDU*)p;
                // The single channel index and the all-channels flag are both written every time.
                pAssign->dwIvChannelGlobalIndex = ChannelIndex;
                pAssign->AssignSduAll = (byte)(AllAssign ? 1 : 0);
                Util.CharsToCharPtrArray(ScheduleName.ToCharArray(), pAssign->ScheduleName,
                    VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                pAssign->flCapacity = Capacity;
                // The barcode goes into the ItemId field and is capped by the test-name length
                // constant.
                Util.CharsToCharPtrArray(Barcode.ToCharArray(), pAssign->ItemId,
                    VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                pAssign->fMV_UD1 = MVUD1;
                pAssign->fMV_UD2 = MVUD2;
                pAssign->fMV_UD3 = MVUD3;
                pAssign->fMV_UD4 = MVUD4;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_SDU, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 分配文件
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="fileName"></param>
        /// <param name="isAssignAll"></param>
        /// <param name="eFileKind"></param>
        /// <param name="chanList"></param>
        /// <returns></returns>
        public unsafe static bool PostAssignFile(IVelnorioSocket socket, string fileName, bool isAssignAll,
            VelnorioCommandAssignFileFeed.EFileKind eFileKind, List<ushort> chanList)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            byte[] StructBuffer;
            // Channel entries are appended only for a per-channel assignment. Each takes 2 bytes
            // after the fixed struct.
            if (isAssignAll)
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_ASSIGN_FILE))];
            else
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_ASSIGN_FILE)) + chanList.Count * sizeof(ushort)];

            fixed (byte* pReady = StructBuffer)
            {
                var pAssign = (VelnorioStruct.THIRD_PARTY_ASSIGN_FILE*)pReady;
                // ChannelCount is written from the list even when all channels are targeted, so
                // the list must not be null in either case.
                pAssign->ChannelCount = chanList.Count;
                Util.CharsToCharPtrArray(fileName.ToCharArray(), pAssign->FileName,
                    VelnorioStruct.FILE_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                pAssign->IsForAllChans = (byte)(isAssignAll ? 1 : 0);
                // The file-kind enum is narrowed to one byte.
                pAssign->FileType = (byte)eFileKind;

                if (!isAssignAll)
                {
                    ushort* pReady1 = (ushort*)(pAssign + 1);
                    foreach (var item in chanList)
                    {
                        *pReady1 = item;
                        pReady1++;
                    }
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_FILE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 浏览目录
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public unsafe static bool PostBrowseDirectory(IVelnorioSocket socket, string strPath)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_BROWSE_DIRECTORY))];
            fixed (byte* p = StructBuffer)
            {
                var pBrowse = (VelnorioStruct.THIRD_PARTY_BROWSE_DIRECTORY*)p;
                // The path is capped at THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO - 1 chars. A
                // longer path is cut rather than rejected, and the last char stays zero.
                Util.CharsToCharPtrArray(strPath.ToCharArray(), pBrowse->DirectoryPath,
                    VelnorioStruct.THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO - 1);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_BROWSE_DIRECTORY, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="strPath"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public unsafe static bool PostDownLoadFile(IVelnorioSocket socket, string strPath, double time)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_DOWNLOAD_CODE))];
            fixed (byte* p = StructBuffer)
            {
                var pDownload = (VelnorioStruct.THIRD_PARTY_DOWNLOAD_CODE*)p;
                Util.CharsToCharPtrArray(strPath.ToCharArray(), pDownload->FilePath,
                    VelnorioStruct.THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO - 1);
                // The time value is copied unchanged as a double.
                pDownload->DownloadTime = time;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_DOWNLOAD_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 上传文件，数据跟在结构之后，带数据的MD5
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="strPath"></param>
        /// <param name="FileData"></param>
        /// <param name="time"></param>
        /// <param name="uGeneralPackage"></param>
        /// <param name="PackageIndex"></param>
        /// <returns></returns>
        public unsafe static bool PostUpLoadFile(IVelnorioSocket socket, string strPath, byte[] FileData, double time,
            uint uGeneralPackage, uint PackageIndex)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // HeadLength marks where the raw file bytes start. The struct and the data share one
            // buffer, so a single frame carries both.
            int HeadLength = Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_UPLOAD_CODE));
            // One call sends one chunk. A 1000-byte chunk gives a payload of HeadLength plus 1000
            // bytes.
            var StructBuffer = new byte[HeadLength + FileData.Length];
            fixed (byte* p = StructBuffer)
            {
                var pUpload = (VelnorioStruct.THIRD_PARTY_UPLOAD_CODE*)p;
                Util.CharsToCharPtrArray(strPath.ToCharArray(), pUpload->FilePath,
                    VelnorioStruct.THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO - 1);
                // ulFileLength is the length of the data in this packet. uGeneralPackage and
                // PackageIndex are passed through as given.
                pUpload->ulFileLength = (ulong)FileData.Length;
                pUpload->uGeneralPackage = uGeneralPackage;
                pUpload->uPackageIndex = PackageIndex;
                pUpload->UploadTime = time;
                // Stores the 16-byte MD5 digest of exactly the bytes carried in this packet.
                BytesToBytePtrArray(Util.GetMD5HashByte(FileData), pUpload->m_MD5, 16);
            }
            // The data copy does not use the pinned pointer, so it can run after the fixed block.
            // It writes at offset HeadLength, right after the struct.
            Buffer.BlockCopy(FileData, 0, StructBuffer, HeadLength, FileData.Length);
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_UPLOAD_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 检查文件
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public unsafe static bool PostCheckFile(IVelnorioSocket socket, string fileName)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CHECK_FILE))];
            fixed (byte* p = StructBuffer)
            {
                var pCheck = (VelnorioStruct.THIRD_PARTY_CHECK_FILE*)p;
                // The name is capped by the file-name limit, not by the path limit used by the
                // browse, download and upload requests.
                Util.CharsToCharPtrArray(fileName.ToCharArray(), pCheck->FileName,
                    VelnorioStruct.FILE_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_CHECK_FILE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 新建/删除文件夹
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="strPath"></param>
        /// <param name="uType"></param>
        /// <returns></returns>
        public unsafe static bool PostNewOrDelete(IVelnorioSocket socket, string strPath,
            VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_TYPE uType)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_NEW_OR_DELETE_CODE))];
            fixed (byte* p = StructBuffer)
            {
                var pNewOrDelete = (VelnorioStruct.THIRD_PARTY_NEW_OR_DELETE_CODE*)p;
                // The enum choosing between create and delete is sent as a 4-byte value.
                pNewOrDelete->Type = (uint)uType;
                Util.CharsToCharPtrArray(strPath.ToCharArray(), pNewOrDelete->FilePath,
                    VelnorioStruct.THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO - 1);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_NEW_OR_DELETE_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 新建文件夹
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public unsafe static bool PostNewFolder(IVelnorioSocket socket, string strPath)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_NEW_FOLDER_CODE))];
            fixed (byte* p = StructBuffer)
            {
                var pNewFolder = (VelnorioStruct.THIRD_PARTY_NEW_FOLDER_CODE*)p;
                // The path is encoded as in PostNewOrDelete, but the operation comes from the
                // command code rather than from a Type field.
                Util.CharsToCharPtrArray(strPath.ToCharArray(), pNewFolder->FilePath,
                    VelnorioStruct.THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO - 1);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_NEW_FOLDER_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 删除文件/文件夹
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public unsafe static bool PostDeleteFile(IVelnorioSocket socket, string strPath)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_DELETE_FOLDER_CODE))];
            fixed (byte* p = StructBuffer)
            {
                var pDelete = (VelnorioStruct.THIRD_PARTY_DELETE_FOLDER_CODE*)p;
                Util.CharsToCharPtrArray(strPath.ToCharArray(), pDelete->FilePath,
                    VelnorioStruct.THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO - 1);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_DELETE_FOLDER_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 批量开始通道
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="resumeEx"></param>
        /// <param name="Createors"></param>
        /// <param name="Comments"></param>
        /// <returns></returns>
        public unsafe static bool PostStartChannelEx(IVelnorioSocket socket, List<StartResumeEx> resumeEx,
            string Createors, string Comments)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // Uses fixed-size records: one start record per entry after the header, so two entries
            // add exactly two record sizes.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_START_EX)) +
                resumeEx.Count * Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CHANNEL_START_DATA_EX))];
            fixed (byte* pReady = StructBuffer)
            {
                var pStartEx = (VelnorioStruct.THIRD_PARTY_START_EX*)pReady;
                pStartEx->ChannelNum = (uint)resumeEx.Count;

                var pItem = (VelnorioStruct.THIRD_PARTY_CHANNEL_START_DATA_EX*)(pStartEx + 1);
                foreach (var item in resumeEx)
                {
                    pItem->Channel = item.channelIndex;
                    Util.CharsToCharPtrArray(item.TestNames.ToCharArray(), pItem->TestName,
                        VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                    Util.CharsToCharPtrArray(item.Schedules.ToCharArray(), pItem->Schedule,
                        VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                    // Creator and comment are shared arguments, so the same text is copied into
                    // every channel's record.
                    Util.CharsToCharPtrArray(Createors.ToCharArray(), pItem->Createor,
                        VelnorioStruct.CREATE_MAX_LENGHT_CONTAIN_ZERO - 1);
                    Util.CharsToCharPtrArray(Comments.ToCharArray(), pItem->Comment,
                        VelnorioStruct.COMMENT_MAX_LENGHT_CONTAIN_ZERO - 1);
                    pItem->nSelectStep = item.nSelectSteps;
                    pItem->ResumeData = item.GetResumeData();
                    pItem++;
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_START_EX_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 批量恢复通道
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="resumeExs"></param>
        /// <returns></returns>
        public unsafe static bool PostResumeChannelEx(IVelnorioSocket socket, List<StartResumeEx> resumeExs)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // Works the same way as the batch start request, but each record has no creator or
            // comment field.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_RESUME_EX)) +
                resumeExs.Count * Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CHANNEL_RESUME_DATA_EX))];
            fixed (byte* pReady = StructBuffer)
            {
                var pResumeEx = (VelnorioStruct.THIRD_PARTY_RESUME_EX*)pReady;
                pResumeEx->ChannelNum = (uint)resumeExs.Count;

                var pItem = (VelnorioStruct.THIRD_PARTY_CHANNEL_RESUME_DATA_EX*)(pResumeEx + 1);
                foreach (var item in resumeExs)
                {
                    pItem->Channel = item.channelIndex;
                    Util.CharsToCharPtrArray(item.TestNames.ToCharArray(), pItem->TestName,
                        VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                    Util.CharsToCharPtrArray(item.Schedules.ToCharArray(), pItem->Schedule,
                        VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                    pItem->nSelectStep = item.nSelectSteps;
                    pItem->ResumeData = item.GetResumeData();
                    pItem++;
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_RESUME_EX_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 按元变量恢复通道，每个通道的结构后跟DWORD和QWORD元变量
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="resumeExs"></param>
        /// <returns></returns>
        public unsafe static bool PostResumeChannelByMetaVariables(IVelnorioSocket socket, List<StartResumeEx> resumeExs)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // Records here differ in size, so the total is summed first: for each entry, the fixed
            // record plus its DWORD and QWORD items. Entries with 2 DWORDs and 1 QWORD, and with 0
            // DWORDs and 3 QWORDs, need the header, two records, two DWORD sizes and four QWORD
            // sizes.
            int DataLength = Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_RESUME_BY_METAVARIABLES));
            foreach (var item in resumeExs)
            {
                DataLength += Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_RESUME_BY_METAVARIABLES_DATA)) +
                    item.GetDWORDItems().Count * Marshal.SizeOf(typeof(VelnorioStruct.METAVARIABLE_DWORD)) +
                    item.GetQWORDItems().Count * Marshal.SizeOf(typeof(VelnorioStruct.METAVARIABLE_QWORD));
            }
            var StructBuffer = new byte[DataLength];
            fixed (byte* pReady = StructBuffer)
            {
                var pResume = (VelnorioStruct.THIRD_PARTY_RESUME_BY_METAVARIABLES*)pReady;
                pResume->ChannelNum = (uint)resumeExs.Count;

                var pItem = (VelnorioStruct.THIRD_PARTY_RESUME_BY_METAVARIABLES_DATA*)(pResume + 1);
                foreach (var item in resumeExs)
                {
                    // The item lists are fetched again here. They must yield the same counts as in
                    // the sizing pass, because the buffer length was computed from those counts.
                    var DWordItems = item.GetDWORDItems();
                    var QWordItems = item.GetQWORDItems();
                    pItem->Channel = item.channelIndex;
                    Util.CharsToCharPtrArray(item.TestNames.ToCharArray(), pItem->TestName,
                        VelnorioStruct.TEST_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                    Util.CharsToCharPtrArray(item.Schedules.ToCharArray(), pItem->Schedule,
                        VelnorioStruct.SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO - 1);
                    pItem->testID = item.TestID;
                    // Both counts are stored as 16-bit values before the items they describe.
                    pItem->metaVariables.dwordCount = (ushort)DWordItems.Count;
                    pItem->metaVariables.qwordCount = (ushort)QWordItems.Count;

                    // The DWORD items start immediately after the fixed record.
                    var pDWord = (VelnorioStruct.METAVARIABLE_DWORD*)(pItem + 1);
                    foreach (var dword in DWordItems)
                    {
                        *pDWord = dword;
                        pDWord++;
                    }
                    // The QWORD items start where the last DWORD ended; with no DWORDs they start
                    // right after the record.
                    var pQWord = (VelnorioStruct.METAVARIABLE_QWORD*)pDWord;
                    foreach (var qword in QWordItems)
                    {
                        *pQWord = qword;
                        pQWord++;
                    }
                    // The next record begins where the last QWORD ended, so records are packed
                    // back to back with no gap.
                    pItem = (VelnorioStruct.THIRD_PARTY_RESUME_BY_METAVARIABLES_DATA*)pQWord;
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_RESUME_BY_METAVARIABLES_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 向CTI发送字符串
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public unsafe static bool PostSendMsgToCTI(IVelnorioSocket socket, string msg)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_SEND_MSG_TO_CTI_CODE))];
            fixed (byte* p = StructBuffer)
            {
                var pMsg = (VelnorioStruct.THIRD_PARTY_SEND_MSG_TO_CTI_CODE*)p;
                // The message is cut at THIRD_PARTY_SEND_MSG_MAX_LENGHT_CONTAIN_ZERO - 1 chars,
                // which leaves the final char zero.
                Util.CharsToCharPtrArray(msg.ToCharArray(), pMsg->Msg,
                    VelnorioStruct.THIRD_PARTY_SEND_MSG_MAX_LENGHT_CONTAIN_ZERO - 1);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_SEND_MSG_TO_CTI_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 获取元变量
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="metaVariableList"></param>
        /// <param name="error">-1: 超过单包元变量个数</param>
        /// <returns></returns>
        public unsafe static bool PostGetMetaVariables(IVelnorioSocket socket,
            List<VelnorioCommandGetMetaVariablesFeed.MetaVariableInfo> metaVariableList, out int error)
        {
            error = 0;
            // Uses the same guard as the advanced update, but against
            // MAX_GET_METAVARIABLES_SINGLE_PACK. Too long a list returns false with error -1 and
            // sends nothing.
            if (metaVariableList.Count > VelnorioStruct.MAX_GET_METAVARIABLES_SINGLE_PACK)
            {
                error = -1;
                return false;
            }
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_META_VARIABLES_CODE)) +
                metaVariableList.Count * Marshal.SizeOf(typeof(VelnorioStruct.METAVARIABLE_DATA_CODE))];
            fixed (byte* pReady = StructBuffer)
            {
                var pGet = (VelnorioStruct.THIRD_PARTY_GET_META_VARIABLES_CODE*)pReady;
                pGet->m_nMV_Total = (ushort)metaVariableList.Count;

                var pItem = (VelnorioStruct.METAVARIABLE_DATA_CODE*)(pGet + 1);
                foreach (var item in metaVariableList)
                {
                    // Each record names the channel, data type and meta code. Unlike the update
                    // packet, no value field is written.
                    pItem->m_Channel = item.m_Channel;
                    pItem->m_MV_DataType = (byte)item.m_MV_DataType;
                    pItem->m_MV_MetaCode = item.m_MV_MetaCode;
                    pItem++;
                }
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_GET_MV_VAULE_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 极简模式获取通道数据
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="onlyGetChannelNumber"></param>
        /// <returns></returns>
        internal unsafe static bool PostGetChannelsDataMminimalistMode(IVelnorioSocket socket, short onlyGetChannelNumber)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_CHANNELS_INFO_SIMPLE_MODE))];
            fixed (byte* p = StructBuffer)
            {
                var pGetChnInfo = (VelnorioStruct.THIRD_PARTY_GET_CHANNELS_INFO_SIMPLE_MODE*)p;
                // InfoType is always ALLCHANNEL and only the channel number varies. The distinct
                // command code separates this request from the simple-mode one that shares the
                // struct.
                pGetChnInfo->InfoType = (short)VelnorioCommandGetChannelDataSimpleModeFeed.GET_CHANNEL_TYPE.ALLCHANNEL;
                pGetChnInfo->OnlyChannel = onlyGetChannelNumber;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer,
                VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 元变量申请项写入
        /// </summary>
        /// <param name="dataCodeApplys"></param>
        /// <param name="pItem"></param>
        private unsafe static void WriteDataCodeApplys(List<CMetavariableDataCodeApply> dataCodeApplys,
            VelnorioStruct.METAVARIABLE_DATA_CH_CODE_APPLY* pItem)
        {
            // pItem is a local copy, so advancing it leaves the caller's pointer unchanged. The
            // caller must have reserved one record per list entry after its header.
            foreach (var item in dataCodeApplys)
            {
                pItem->m_ChannelIndexInGlobal = item.m_ChannelIndexInGlobal;
                pItem->m_MV_MetaCode = item.m_MV_MetaCode;
                // The aux flag, aux type and value type are each narrowed to a single byte.
                pItem->m_IfAux = (byte)item.m_eIfAux;
                pItem->m_Aux_Type = (byte)item.m_Aux_Type;
                pItem->m_AuxiliaryVirtualIndex = item.m_AuxiliaryVirtualIndex;
                pItem->m_MV_ValueType = (byte)item.m_MV_ValueType;
                pItem++;
            }
        }

        /// <summary>
        /// 申请UDP通信
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="uUDPClientPort"></param>
        /// <param name="strUDPClientIP"></param>
        /// <param name="dataCodeApplys"></param>
        /// <returns></returns>
        public unsafe static bool PostApplyForUDPCommunication(IVelnorioSocket socket, ushort uUDPClientPort, string strUDPClientIP,
            List<CMetavariableDataCodeApply> dataCodeApplys)
        {
            // The IP string is parsed before any buffer is built. An unparsable address returns
            // false and nothing is sent.
            var IPBytes = Util.GetIPValue(strUDPClientIP);
            if (IPBytes == null)
            {
                return false;
            }
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            // The size is the fixed struct plus one apply record per requested metavariable. An
            // empty list sends only the struct, with m_MV_Total 0.
            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_APPLY_UDP_COMMUNICATION_CODE)) +
                dataCodeApplys.Count * Marshal.SizeOf(typeof(VelnorioStruct.METAVARIABLE_DATA_CH_CODE_APPLY))];
            fixed (byte* pReady = StructBuffer)
            {
                var pApply = (VelnorioStruct.THIRD_PARTY_APPLY_UDP_COMMUNICATION_CODE*)pReady;
                pApply->m_MV_Total = (uint)dataCodeApplys.Count;
                pApply->m_UDP_ClientPort = uUDPClientPort;
                // At most 6 bytes are copied. An IPv4 address fills 4 of them and leaves the other
                // 2 zero, while an IPv6 address is cut to its first 6 bytes.
                BytesToBytePtrArray(IPBytes, pApply->m_UDP_Client_IP, 6);

                // The apply records are written directly after the fixed struct.
                WriteDataCodeApplys(dataCodeApplys, (VelnorioStruct.METAVARIABLE_DATA_CH_CODE_APPLY*)(pApply + 1));
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_APPLY_UDP_COMMUNICATION, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 订阅元变量的UDP上报
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="uUDPClientPort"></param>
        /// <param name="strUDPClientIP"></param>
        /// <param name="bCancelAllLogData"></param>
        /// <param name="dSubscribeLogDataTime"></param>
        /// <param name="dataCodeApplys"></param>
        /// <returns></returns>
        public unsafe static bool PostUDPReportMetavariables(IVelnorioSocket socket, ushort uUDPClientPort, string strUDPClientIP,
            bool bCancelAllLogData, double dSubscribeLogDataTime, List<CMetavariableDataCodeApply> dataCodeApplys)
        {
            // Uses the same address check as the UDP apply request: an unparsable IP returns false
            // before anything is built.
            var IPBytes = Util.GetIPValue(strUDPClientIP);
            if (IPBytes == null)
            {
                return false;
            }
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_UDP_COMMUNICATION_CODE)) +
                dataCodeApplys.Count * Marshal.SizeOf(typeof(VelnorioStruct.METAVARIABLE_DATA_CH_CODE_APPLY))];
            fixed (byte* pReady = StructBuffer)
            {
                var pSubscribe = (VelnorioStruct.THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_UDP_COMMUNICATION_CODE*)pReady;
                // The cancel flag goes out as 1 or 0 in a single byte.
                pSubscribe->m_btCancelAllLogData = (byte)(bCancelAllLogData ? 1 : 0);
                pSubscribe->m_UDP_ClientPort = uUDPClientPort;
                BytesToBytePtrArray(IPBytes, pSubscribe->m_UDP_Client_IP, 6);
                pSubscribe->m_MV_Total = (uint)dataCodeApplys.Count;
                // The subscription time is passed through unchanged as a double.
                pSubscribe->m_Subscribe_LogData_Time = dSubscribeLogDataTime;

                WriteDataCodeApplys(dataCodeApplys, (VelnorioStruct.METAVARIABLE_DATA_CH_CODE_APPLY*)(pSubscribe + 1));
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME, Length);
            return socket.PostSendMessage(SendBuffer);
        }

        /// <summary>
        /// 设置数据上报间隔
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="fIntervalTime"></param>
        /// <returns></returns>
        public unsafe static bool PostSetIntervalTimeLogData(IVelnorioSocket socket, float fIntervalTime)
        {
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_SET_INTERVALTIME_LOGDATA))];
            fixed (byte* p = StructBuffer)
            {
                var pInterval = (VelnorioStruct.THIRD_PARTY_SET_INTERVALTIME_LOGDATA*)p;
                // The interval is sent as a float without a range check, so zero or negative
                // values pass through unchanged.
                pInterval->m_fSetIntervalTimeLog = fIntervalTime;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_SET_INTERVALTIME_LOGDATA, Length);
            return socket.PostSendMessage(SendBuffer);
        }
    }
}
