/*
 * Holds the reply to a request for UDP communication for meta variables. The reply is one list
 * with an entry per meta variable. Each entry has its own error code next to its address data: MCU
 * IP text, global and physical IV channel indices, aux flag and type, data type, and aux physical
 * and virtual indices. Because the error code sits on each entry, one reply can report a different
 * result for each variable.
 */
using System.Collections.Generic;

namespace SoltaDor.Core
{
	public class VelnorioCommandApplyForUDPCommunicationFeed : VelnorioCommand
	{
		/// <summary>
		/// Success is 0 and failures start at 0x10. Members after 0x14 have no initializer, so each
		/// one is one above the previous: AUX_INDEX_ERROR is 0x15, CANBMS_INDEX_ERROR is 0x18 and
		/// MCU_ACK_FAILED is 0x1F.
		/// </summary>
		public enum APPLY_UDP_COMMUNICATIO_RESULT : int
		{
			CTI_APPLY_UDP_COMMUNICATIO_SUCCESS = 0,			                            // 成功
			CTI_APPLY_UDP_COMMUNICATIO_ERROR = 0x10,							        // 失败
			CTI_APPLY_UDP_COMMUNICATIO_OBJ_NULL_ERROR = 0x11,				            // 空对象错误
			CTI_APPLY_UDP_COMMUNICATIO_DCOM_ERROR = 0x12,						        // DCOM错误
			CTI_APPLY_UDP_COMMUNICATIO_METACODE_NOTEXIST = 0x13,					    // 当前MV不存在
			CTI_APPLY_UDP_COMMUNICATIO_CHANNEL_INDEX_ERROR = 0x14,                      // 通道号设置错误（-2或者0~min(MaxCH,255)）,被测试占用错误
			CTI_APPLY_UDP_COMMUNICATIO_AUX_INDEX_ERROR,									// AUX通道索引错误
			CTI_APPLY_UDP_COMMUNICATIO_AUX_TYPE_ERROR,									// AUX设备类型错误
			CTI_APPLY_UDP_COMMUNICATIO_AUX_NOTASSIGN,									// 当前AUX未分配给当前通道
			CTI_APPLY_UDP_COMMUNICATIO_CANBMS_INDEX_ERROR,								// CAN BMS通道号错误
			CTI_APPLY_UDP_COMMUNICATIO_CANBMS_NOTEXIST,									// 对应CAN BMS索引不存在
			CTI_APPLY_UDP_COMMUNICATIO_CANBMS_DISABLED,									// 对应CAN BMS索引未开启
            CTI_APPLY_UDP_COMMUNICATIO_SMB_INDEX_ERROR,									// 对应SMB索引错误
            CTI_APPLY_UDP_COMMUNICATIO_SMB_NOTEXIST,									// 对应SMB索引不存在
			CTI_APPLY_UDP_COMMUNICATIO_NOT_CONNECT_DAQ,									// 请求数据时没有连接DAQ
			CTI_APPLY_UDP_COMMUNICATIO_TIMEOUT,											// 超过超时时间
			CTI_APPLY_UDP_COMMUNICATIO_MCU_ACK_FAILED									// MCU返回FAULT
		}

		public class MetaVariableInfo
		{ 
			/// <summary>
			/// Error has no initializer, so a new entry starts at 0, which is the success value.
			/// </summary>
			public APPLY_UDP_COMMUNICATIO_RESULT Error;
			public ushort MetaCode = 0;
			public string MCUIP;										// IPv4,IPV6 Text
			public ushort IVChannelGlobal = 0;							// iv_ch_index_global			A GUID
			public ushort IVChannelPhysical = 0;						// iv_ch_index_phy_cfg			Velnorio Phsyical
			public byte IfAux = 0;										// b_if_aux
			public byte AuxType = 0;									// b_auxiliary_type
			public TE_DATA_TYPE MVType;									// n_data_type
			public ushort AuxiliaryPhysicalIndex = 0;					// n_auxiliary_physical_index
			public ushort AuxiliaryVirtualIndex = 0;					// n_auxiliary_virtual_index
		}

		/// <summary>
		/// The list starts empty, not null, so callers can add to it or loop over it without a null
		/// check.
		/// </summary>
		public List<MetaVariableInfo> MetaVariableInfos = new List<MetaVariableInfo>();
	}
}
