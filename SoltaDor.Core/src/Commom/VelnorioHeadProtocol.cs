/*
 * Builds and checks packet headers. A fixed token is kept as an 8-byte array, the length and
 * command fields are stored as byte arrays that properties read and write, and a 16-bit checksum
 * is computed over raw bytes.
 */
namespace SoltaDor.Core.Commom
{
    using System;
    using System.Runtime.CompilerServices;

    internal class VelnorioHeadProtocol
    {
        public static ulong Token;
        public static byte[] TokenBytes;
        public const int HEAD_TOKEN_SIZE = 8;
        public const int HEAD_PACK_LENGTH_SIZE = 4;
        /// <summary>
        /// Equals the token size plus the pack-length size (8 + 4).
        /// </summary>
        public const int THIRD_PARTY_HEADER_SIZE = 12;
        public const int HEAD_CMD_SIZE = 8;
        public const int CHECK_CODE_LENGTH = 2;
        public byte[] PackLengthBytes;
        public byte[] CmdBytes;

        static VelnorioHeadProtocol()
        {
            Token = 1287429013477645789UL;
            TokenBytes = null;
            TokenBytes = Util.ToBytes(Token);
        }

        public VelnorioHeadProtocol()
        {
            this.PackLengthBytes = new byte[HEAD_PACK_LENGTH_SIZE];
            this.CmdBytes = new byte[HEAD_CMD_SIZE];
        }

        public static uint GetPackBaseLength()
        {
            return 10;
        }

        /// <summary>
        /// Adds nByteLength bytes from pHdr into a ushort that wraps at 65536. For example, 300
        /// bytes of 0xFF sum to 76500, which wraps to 10964.
        /// </summary>
        public static unsafe ushort GetCalcCheckCode(VelnorioStruct.THIRD_PARTY_HEADER* pHdr, int nByteLength)
        {
            byte* p = (byte*) pHdr;
            byte* pEnd = p + nByteLength;
            ushort nChecksum = 0;
            while (p != pEnd)
            {
                nChecksum = (ushort) (nChecksum + p[0]);
                p++;
            }
            return nChecksum;
        }

        /// <summary>
        /// The constructor allocates both arrays before the initializer runs, and the setters need
        /// them to exist.
        /// </summary>
        public static VelnorioHeadProtocol InitHeader(ulong Cmd, int PackLength)
        {
            return new VelnorioHeadProtocol { Command = Cmd, PackLength = PackLength };
        }

        public static int HeadTokenLength
        {
            get
            {
                return HEAD_TOKEN_SIZE;
            }
        }

        /// <summary>
        /// BitConverter reads and writes in the machine's byte order.
        /// </summary>
        public ulong Command
        {
            get
            {
                return BitConverter.ToUInt64(this.CmdBytes, 0);
            }
            set
            {
                BitConverter.GetBytes(value).CopyTo(this.CmdBytes, 0);
            }
        }

        public int PackLength
        {
            get
            {
                return BitConverter.ToInt32(this.PackLengthBytes, 0);
            }
            set
            {
                BitConverter.GetBytes(value).CopyTo(this.PackLengthBytes, 0);
            }
        }
    }
}
