using SoltaDor.Core.Inteface;
using System;
using System.Collections.Generic;

namespace SoltaDor.Core.Commom
{
    partial class VelnorioMarshalProtocol
    {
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
                List<VelnorioCommand> sendcmdlist = null;
                while (true)
                {

                    VelnorioCommand sendcmd;
                    bool b = MakePack(socket, out sendcmd, StartPos, out int offset);
                    StartPos += offset;


                    if (sendcmd != null)
                    {

                        if (sendcmdlist == null)
                            sendcmdlist = new List<VelnorioCommand>();
                        sendcmdlist.Add(sendcmd);
                    }
                    if (!b)
                    {
                        break;
                    }
                }

                if (StartPos != 0)
                {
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
                return sendcmdlist;
            }
        }
    }
}
