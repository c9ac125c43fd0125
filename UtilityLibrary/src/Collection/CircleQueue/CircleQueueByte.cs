/*
 * Byte ring buffer that adds two reads: one returns a 32-bit value, the other copies to an
 * unmanaged pointer. Both work directly on the inherited m_Queue, m_nFront and m_nSize. Like the
 * base bulk pops, they throw when the queue is empty or holds fewer bytes than requested, and they
 * advance the front only after the data is read.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection.CircleQueue
{
    public class CircleQueueByte : CCircleQueue<byte>
    {
        public CircleQueueByte()
        {
        }

        public CircleQueueByte(int _bSize = QUEUE_DEFAULT_SIZE) :
            base(_bSize)
        {
        }

        /// <summary>
        /// Assembles the next four bytes little-endian: the first byte popped is least significant,
        /// so bytes 01 02 03 04 give 0x04030201. m_nFront wraps after each byte, so the four bytes
        /// may straddle the end of the array.
        /// </summary>
        public uint PopUInt()
        {
            if (IsEmpty())
            {
                throw new ArgumentOutOfRangeException("Queue is empty.");
            }

            if (sizeof(uint) > Size)
            {
                throw new ArgumentOutOfRangeException("Queue is not enough.");
            }

            uint nValue = m_Queue[m_nFront];
            m_nFront++;
            if (m_nFront >= QueueLength) m_nFront = 0;

            nValue |= (uint) m_Queue[m_nFront] << 8 * 1;
            m_nFront++;
            if (m_nFront >= QueueLength) m_nFront = 0;

            nValue |= (uint) m_Queue[m_nFront] << 8 * 2;
            m_nFront++;
            if (m_nFront >= QueueLength) m_nFront = 0;

            nValue |= (uint) m_Queue[m_nFront] << 8 * 3;
            m_nFront++;
            if (m_nFront >= QueueLength) m_nFront = 0;
            m_nSize -= sizeof(uint);

            return nValue;
        }

        /// <summary>
        /// The destination must have room for _nLength bytes, since that count is passed as both
        /// the destination size and the copy size.
        /// </summary>
        public unsafe void Pop(byte* _bytes, int _nLength)
        {
            if (IsEmpty())
            {
                throw new ArgumentOutOfRangeException("Queue is empty.");
            }

            if (_nLength > Size)
            {
                throw new ArgumentOutOfRangeException("Queue is not enough.");
            }

            int nNewLeftIndex = m_nFront + _nLength;
            // Pins m_Queue so the garbage collector cannot move it while raw pointers into it are
            // in use.
            fixed (byte* pQueue = m_Queue)
            {
                if (nNewLeftIndex < QueueLength)
                {
                    Buffer.MemoryCopy(pQueue + m_nFront, _bytes,
                        (uint) _nLength, (uint) _nLength);
                }
                else
                {
                    int nDestAvailable = QueueLength - m_nFront;
                    Buffer.MemoryCopy(pQueue + m_nFront, _bytes,
                        (uint) nDestAvailable, (uint) nDestAvailable);

                    Buffer.MemoryCopy(pQueue, _bytes + nDestAvailable,
                        (uint) (_nLength - nDestAvailable), (uint) (_nLength - nDestAvailable));
                }
            }

            m_nFront = nNewLeftIndex % QueueLength;
            m_nSize -= _nLength;
        }
    }
}
