using System.Collections.Generic;

namespace SoltaDor.Core
{
    public class VelnorioCommandGetMetaVariablesFeed : VelnorioCommand
    {
        public enum GET_MV_RESULT : int
        {
            CTI_GET_MV_SUCCESS = 0,			                     // 获取MetaVariable成功
            CTI_GET_MV_ERROR = 0x10,							// 获取MetaVariable失败
            CTI_GET_MV_DATATYPE_NOTSUPPORT,                      // 不支持当前MV的数据类型
            CTI_GET_MV_METACODE_NOTEXIST,                        // 当前MV不存在
            CTI_GET_MV_CHANNEL_INDEX_ERROR,                      // Channel Index错误
            CTI_GET_MV_AUX_INDEX_ERROR,							// Aux Index错误
            CTI_GET_MV_AUX_NOTASSIGN,							// 当前AUX未分配给当前通道
            CTI_GET_MV_CANBMS_INDEX_ERROR,						// CAN Index错误
            CTI_GET_MV_CANBMS_NOTEXIST,							// CAN Index对应的CAN不存在
            CTI_GET_MV_CANBMS_DISABLED,							// CAN Index对应的CAN未开启
            CTI_GET_MV_NOT_CONNECT_DAQ,							// 没有连接DAQ
            CTI_GET_MV_TIMEOUT,									// 等待MCU信息回复超时
            CTI_GET_MV_MCU_ACK_FAILED,							// 等待MCU信息回复，但是返回FAULT
            CTI_GET_MV_METACODE_NOTSUPPORT,						// 不支持GetMetaVarible
            CTI_GET_MV_SMB_NOTEXIST,							// SMB Index对应的SMB不存在
            CTI_GET_MV_SMB_INDEX_ERROR,							// SMB Index错误
            CTI_GET_MV_SMB_NOTSUPPORT_STRING,				    // 不支持SMB字符串
            CTI_GET_MV_SMB_DISABLED								// SMB Index对应的SMB未开启
        }

        public class MetaVariableInfo
        {
            public GET_MV_RESULT m_MV_Error;
            public ushort m_MV_MetaCode = 0;
            public ushort m_Channel = 0;			// return unit is same as Channel Index	
            public TE_DATA_TYPE m_MV_DataType;
            public float m_Value;
        }
        public List<MetaVariableInfo> MetaVariableInfos = new List<MetaVariableInfo>();
    }
}
