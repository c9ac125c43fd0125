/*
 * Holds one socket and a fixed 2,129,920-byte receive buffer, allocated when each instance is
 * created.
 */
using System.Net.Sockets;

namespace SoltaDor.Core
{
    internal class VelnorioSocketData
    {
        public const int RECV_BUFFER_SIZE = 2129920;
        public Socket SocketMain = null;
        public byte[] RecvBuffer = new byte[VelnorioSocketData.RECV_BUFFER_SIZE];
    }
}
