/*
 * Reassembles framed packets from a byte stream that arrives in arbitrary chunks. RecvData appends
 * each chunk to a growable buffer under a lock, then calls MakePack repeatedly from a moving start
 * position. MakePack resynchronises on the header token, validates the length and check code, and
 * builds a command through VelnorioCommandFactory. Bytes that were consumed are then shifted out,
 * so a partial packet waits at the front of the buffer for the next chunk.
 */
using SoltaDor.Core.Inteface;
using System;
using System.Collections.Generic;

namespace SoltaDor.Core.Commom
{
    partial class VelnorioMarshalProtocol
    {
        /// <summary>
        /// Holds received bytes not yet parsed; valid data runs from index 0 up to m_LastIndex, and
        /// anything beyond that is stale.
        /// </summary>
        private byte[] m_Bytes = new byte[1024 * 1024 + 4096];
        private int m_LastIndex = 0;
        private object m_lockRecv = new object();

        enum GETBUFF_STATE
        {
            GETTING_HEAD,
            GETTING_HEADCMD,
            GETTING_DATA_CHECK,
            GETTING_DATA,
            GETTING_RESET
        };
        private GETBUFF_STATE m_GetBufferStatus = GETBUFF_STATE.GETTING_HEAD;


        public VelnorioMarshalProtocol()
        {
        }

        /// <summary>
        /// 解释数据流
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="RecvBuffer"></param>
        /// <param name="BufferLength"></param>
        public List<VelnorioCommand> RecvData(IVelnorioSocket socket, byte[] RecvBuffer, int BufferLength)
        {
            // Appending, parsing and compacting all touch m_Bytes and m_LastIndex, so they must
            // run as one step for each chunk.
            lock (m_lockRecv)
            {
                int rest = m_Bytes.Length - m_LastIndex;

                if (rest >= BufferLength)
                {
                    Buffer.BlockCopy(RecvBuffer, 0, m_Bytes, m_LastIndex, BufferLength);
                    m_LastIndex += BufferLength;
                }
                else
                {
                    // Rounds the combined size up to a multiple of 4096; for example 1052672 +
                    // 5000 = 1057672 becomes 1060864. The new size is based on the full array
                    // length, so it always fits m_LastIndex + BufferLength.
                    int newLenth = ((m_Bytes.Length + BufferLength) + 4095) & ~4095;
                    byte[] newBytes = new byte[newLenth];
                    if (m_LastIndex != 0)
                    {
                        Buffer.BlockCopy(m_Bytes, 0, newBytes, 0, m_LastIndex);
                    }
                    Buffer.BlockCopy(RecvBuffer, 0, newBytes, m_LastIndex, BufferLength);
                    m_LastIndex += BufferLength;
                    m_Bytes = newBytes;
                }
                int StartPos = 0;
                List<VelnorioCommand> cmdList = null;
                while (true)
                {

                    VelnorioCommand cmd;
                    // offset counts the bytes consumed, which may be a whole packet or skipped
                    // garbage. It is added even when MakePack returns false, so discarded leading
                    // bytes are still removed.
                    bool b = MakePack(socket, out cmd, StartPos, out int offset);
                    StartPos += offset;


                    if (cmd != null)
                    {

                        if (cmdList == null)
                            cmdList = new List<VelnorioCommand>();
                        cmdList.Add(cmd);
                    }
                    // false means the rest is an incomplete token, header or packet, so parsing
                    // stops until more data arrives.
                    if (!b)
                    {
                        break;
                    }
                }

                if (StartPos != 0)
                {
                    // Moves the unparsed tail to index 0 so the next chunk continues it; BlockCopy
                    // handles the overlapping source and destination.
                    int UnUseLength = m_LastIndex - StartPos;
                    if (UnUseLength == 0)
                    {
                        m_LastIndex = 0;
                    }
                    else
                    {
                        Buffer.BlockCopy(m_Bytes, StartPos, m_Bytes, 0, UnUseLength);
                        m_LastIndex = UnUseLength;
                    }
                }
                // Null, not an empty list, when no complete packet was found.
                return cmdList;
            }
        }

        /// <summary>
        /// 从m_Bytes的StartPos处解析一个包（令牌、长度、命令、内容、校验码）
        /// 返回false：需要更多数据；返回true：已消耗offset个字节（一个包，或为重新找到令牌而跳过的字节，此时cmd为null）
        /// </summary>
        private unsafe bool MakePack(IVelnorioSocket socket, out VelnorioCommand cmd, int StartPos, out int offset)
        {
            cmd = null;
            offset = 0;
            int HeadLength = VelnorioHeadProtocol.THIRD_PARTY_HEADER_SIZE;
            int Available = m_LastIndex - StartPos;
            fixed (byte* pBytes = m_Bytes)
            {
                byte* pStart = pBytes + StartPos;
                int TokenPos = 0;
                // Slides one byte at a time, comparing HEAD_TOKEN_SIZE bytes as a ulong at each
                // position.
                while (TokenPos + VelnorioHeadProtocol.HEAD_TOKEN_SIZE <= Available
                    && *(ulong*)(pStart + TokenPos) != VelnorioHeadProtocol.Token)
                {
                    TokenPos++;
                }
                if (TokenPos != 0)
                {
                    // 丢弃令牌之前的字节；没找到令牌时保留末尾可能不完整的令牌
                    offset = TokenPos;
                    // If the token was found, returns true so the caller parses again at its
                    // position. If not, it stops with HEAD_TOKEN_SIZE - 1 trailing bytes left,
                    // which may be the start of a token split across chunks.
                    return TokenPos + VelnorioHeadProtocol.HEAD_TOKEN_SIZE <= Available;
                }
                if (Available < HeadLength)
                {
                    return false;
                }
                VelnorioStruct.THIRD_PARTY_HEADER* pHdr = (VelnorioStruct.THIRD_PARTY_HEADER*)pStart;
                // 长度至少包含命令和校验码，且不超过一次接收的缓冲区
                if (pHdr->dwLen < VelnorioHeadProtocol.GetPackBaseLength() || pHdr->dwLen > VelnorioSocketData.RECV_BUFFER_SIZE)
                {
                    // Skipping a single byte makes the next call scan for a later token, so an
                    // invalid length is never trusted.
                    offset = 1;
                    return true;
                }
                int PackLength = HeadLength + (int)pHdr->dwLen;
                if (Available < PackLength)
                {
                    return false;
                }
                int CheckPos = PackLength - VelnorioHeadProtocol.CHECK_CODE_LENGTH;
                // The check code covers the first CheckPos bytes, header included, and sits in the
                // packet's last CHECK_CODE_LENGTH bytes.
                if (*(ushort*)(pStart + CheckPos) != VelnorioHeadProtocol.GetCalcCheckCode(pHdr, CheckPos))
                {
                    offset = 1;
                    return true;
                }
                VelnorioStruct.THIRD_PARTY_CMD* pCmd = (VelnorioStruct.THIRD_PARTY_CMD*)(pStart + HeadLength);
                byte* pContent = (byte*)(pCmd + 1);
                // The content length is dwLen minus the command struct and the check code.
                cmd = VelnorioCommandFactory.CreateCommand(socket, pCmd, pContent, CheckPos - (int)(pContent - pStart));
                offset = PackLength;
                return true;
            }
        }
    }
}
