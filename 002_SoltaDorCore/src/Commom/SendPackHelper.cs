using SoltaDor.Core.Inteface;
using static SoltaDor.Core.Commom.VelnorioStruct;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace SoltaDor.Core.Commom
{
    public class SendPackHelper
    {
        private static void WriteHead(MemoryStream ms, VelnorioCommandCode code, uint Length)
        {
            ms.Write(VelnorioHeadProtocol.TokenBytes, 0, VelnorioHeadProtocol.TokenBytes.Length);
            var LengthBytes = SoltaDor.Core.Commom.Util.ToBytes(Length);
            var codeBytes = SoltaDor.Core.Commom.Util.ToBytes((ulong)code);

            ms.Write(LengthBytes, 0, LengthBytes.Length);
            ms.Write(codeBytes, 0, codeBytes.Length);
        }

        private static unsafe void WriteEnd(MemoryStream ms)
        {
            byte[] buf = ms.GetBuffer();
            fixed (byte* p = buf)
            {
                var Chk = VelnorioHeadProtocol.GetCalcCheckCode(
                    (VelnorioStruct.THIRD_PARTY_HEADER*)p, (int)ms.Length);
                ms.Write(SoltaDor.Core.Commom.Util.ToBytes(Chk), 0, 2);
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
            using (MemoryStream ms = new MemoryStream(256))
            {
                WriteHead(ms, code, HeadWriteLength);
                ms.Write(StructData, 0, StructData.Length);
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
            uint Length = VelnorioHeadProtocol.GetPackBaseLength();

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_STOP))];
            fixed (byte* p = StructBuffer)
            {
                var Stop = (VelnorioStruct.THIRD_PARTY_STOP*)p;
                Stop->m_dwIvChannelGlobalIndex = (uint)nChannel;
                Stop->m_btStopAll = (byte)(bStopAll ? 1 : 0);
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_STOP_CODE, Length);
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
                var Stop = (VelnorioStruct.THIRD_PARTY_SET_MV_VALUE*)p;
                Stop->m_dwIvChannelGlobalIndex = (uint)nChannel;
                Stop->MV_Type = 1;//先只进行basic数据的传输
                Stop->MV_MetaCode = mvMetaCode;
                Stop->MV_ValueType = mvValueType;
                Stop->MV_Data.fMV_Data = float.Parse(mvValue.ToString());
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
                pGetChnInfo->InfoType = (short)GetChannelType;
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
                var pGetChnInfo = (VelnorioStruct.THIRD_PARTY_GET_SERIAL*)p;
                pGetChnInfo->m_dwGetSerialNum = 0;
                pGetChnInfo->m_btResult = 0;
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

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CONTINUE)) +
                Channels.Count * sizeof(ushort)];
            fixed (byte* pReady = StructBuffer)
            {
                var pContinue = (VelnorioStruct.THIRD_PARTY_CONTINUE*)pReady;
                pContinue->ChannelNum = (uint)Channels.Count;

                ushort* pRead1 = (ushort*)(pContinue + 1);
                foreach (var item in Channels)
                {
                    *pRead1 = item;
                    pRead1++;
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
            fixed (byte* Buffer = StructBuffer)
            {
                var reslumeStruct = (VelnorioStruct.THIRD_PARTY_RESUME*)Buffer;
                reslumeStruct->dwIvChannelGlobalIndex = ChannelIndex;
                reslumeStruct->ResumeAll = (byte)(AllResume ? 1 : 0);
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
            if (isForAllChans)
            {
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER)) +
                    parameters.Count * Marshal.SizeOf(typeof(VelnorioStruct.ParameterData))];
            }
            else
            {
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER)) +
                    parameters.Count * Marshal.SizeOf(typeof(VelnorioStruct.ParameterData)) + chanIndexList.Count * sizeof(int)];
            }
            fixed (byte* pReady = StructBuffer)
            {
                var pContinue = (VelnorioStruct.THIRD_PARTY_UPDATE_PARAMETER*)pReady;
                pContinue->ChannelCount = chanIndexList.Count;
                pContinue->IsForAllChans = (byte)(isForAllChans ? 1 : 0);
                pContinue->ParameterCount = parameters.Count;

                VelnorioStruct.ParameterData* pReady1 = (VelnorioStruct.ParameterData*)(pContinue + 1);
                int paraIndex = 0;
                foreach (var item in parameters)
                {
                    (*pReady1).Datatype = item.Key;
                    (*pReady1).Value = item.Value;
                    if (++paraIndex == parameters.Count)
                    {
                        break;
                    }
                    pReady1++;
                }

                if (!isForAllChans)
                {
                    int* pReady2 = (int*)(parameters.Count == 0 ? pReady1 : pReady1 + 1);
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
            if (isForAllChans)
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT))];
            else
                StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT)) + channelIndexList.Count * sizeof(ushort)];

            fixed (byte* pReady = StructBuffer)
            {
                var pContinue = (VelnorioStruct.THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT*)pReady;
                pContinue->ChannelCount = channelIndexList.Count;
                pContinue->IsToAnonymous = (byte)(isToAnonymous ? 1 : 0);
                pContinue->IsForAllChans = (byte)(isForAllChans ? 1 : 0);

                if (!isForAllChans)
                {
                    ushort* pReady1 = (ushort*)(pContinue + 1);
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

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_GET_START_DATA)) +
                Channels.Count * sizeof(ushort)];
            fixed (byte* pReady = StructBuffer)
            {
                var pGetChnsData = (VelnorioStruct.THIRD_PARTY_GET_START_DATA*)pReady;
                pGetChnsData->ChannelNum = (uint)Channels.Count;

                ushort* pRead1 = (ushort*)(pGetChnsData + 1);
                foreach (var item in Channels)
                {
                    *pRead1 = item;
                    pRead1++;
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

                ushort* pRead1 = (ushort*)(pGetChnsData + 1);
                foreach (var item in Channels)
                {
                    *pRead1 = item;
                    pRead1++;
                }
            }
            Length += (uint)StructBuffer.Length;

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

            var StructBuffer = new byte[Marshal.SizeOf(typeof(VelnorioStruct.THIRD_PARTY_AUTOCALI_START_CODE))];
            fixed (byte* p = StructBuffer)
            {
                var pConnect = (VelnorioStruct.THIRD_PARTY_AUTOCALI_START_CODE*)p;
            }
            Length += (uint)StructBuffer.Length;

            var SendBuffer = SimpleWritePack(StructBuffer, VelnorioCommandCode.THIRD_PARTY_CMD_AUTOCALI_START_CODE, Length);
            return socket.PostSendMessage(SendBuffer);
        }
    }
}
