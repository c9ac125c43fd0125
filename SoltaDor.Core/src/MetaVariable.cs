/*
 * Declares two plain field holders for meta-variable data. One is a serializable channel index,
 * meta code and float value. The other also carries the channel type, auxiliary type, auxiliary
 * index and value type, and its index and code default to ushort.MaxValue (65535) rather than 0.
 */
using System;

namespace SoltaDor.Core
{
    [Serializable]
    public class MetaVariableInfo
    {
        public ushort m_ChannelIndexInGlobal = ushort.MinValue; // grobal index of channel
        public ushort m_MV_MetaCode = 52;
        public float m_fMV_Value = 0f;
    }

    public class CMetavariableDataCodeApply
    {
        public ushort m_ChannelIndexInGlobal = ushort.MaxValue; // grobal index of channel
        public ushort m_MV_MetaCode = ushort.MaxValue;
        public ECTI_CHANNEL_TYPE m_eIfAux = ECTI_CHANNEL_TYPE.IV;
        public TE_AUX_CHAN_TYPE m_Aux_Type = TE_AUX_CHAN_TYPE.ALLTYPE;
        public ushort m_AuxiliaryVirtualIndex = ushort.MaxValue;
        public TE_DATA_TYPE m_MV_ValueType = TE_DATA_TYPE.MP_DATA_TYPE_METAVALUE;
    }
}
