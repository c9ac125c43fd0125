using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    public static partial class CMCUStruct
    {
        /// <summary>
        /// The pack size of the MCU wire structs that name it (byte-aligned, as most of the others).
        /// </summary>
        public const int MPack = 1;

        public unsafe partial struct IV_BOARDInfo_BELBETEC
        {
            /// <summary>
            /// Copies the legacy IV board information into this layout; the range map is zero-padded.
            /// </summary>
            public void Copy(IV_BOARDInfo* ivBoardInfo)
            {
                m_u16BoardType = ivBoardInfo->m_u16BoardType;
                m_btBoardTypeVersion = ivBoardInfo->m_btBoardTypeVersion;
                m_btIs32M_SDRAM = ivBoardInfo->m_btIs32M_SDRAM;
                m_btIsMapIRange = ivBoardInfo->m_btIsMapIRange;
                fixed (byte* pMap = &m_IRangeVir2PhyMap[0])
                    CStructTransform.StructCopy(ivBoardInfo->m_IRangeVir2PhyMap, pMap, 8, 32);
                m_McuVerDsecrip = ivBoardInfo->m_McuVerDsecrip;
            }
        }

        public unsafe partial struct AUX_BOARDInfo_BELBETEC
        {
            /// <summary>
            /// Copies the legacy auxiliary board information into this layout.
            /// </summary>
            public void Copy(AUX_BOARDInfo* auxBoardInfo)
            {
                m_boardCount = (byte)auxBoardInfo->GlobleCount;
                m_btIs32M_SDRAM = auxBoardInfo->m_btIs32M_SDRAM;
                fixed (byte* pBoard = &AuxBoard[0])
                    CStructTransform.StructCopy(auxBoardInfo->AuxBoard, pBoard,
                        (uint)(MAX_BOARD_PER_AUXMCU * ST_ABI_GLOBLE_SIZE), (uint)(MAX_BOARD_PER_AUXMCU_BELBETEC * ST_ABI_GLOBLE_SIZE));
                m_McuVerDsecrip = auxBoardInfo->m_McuVerDsecrip;
            }
        }
    }
}
