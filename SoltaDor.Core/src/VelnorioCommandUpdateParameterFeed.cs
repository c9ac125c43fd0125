using System;

namespace SoltaDor.Core
{
    /// <summary>
    /// 指定TestObjectParameter命令
    /// </summary>
    public class VelnorioCommandUpdateParameterFeed : VelnorioCommand
    {
        /// <summary>
        /// 结果
        /// </summary>
        public UPDATE_TOKEN Result;

        /// <summary>
        /// 辅助Result，对应的错误原因
        /// </summary>
        public string Reason;  // 200


        /// <summary>
        /// Setting Parameter Data Type，对应TestObjectControl中的Parameters
        /// </summary>
        public enum EParameterDataType : ushort      
        {
            /// <summary>
            /// 对应Double
            /// </summary>
            NormCapacity,           // "1" :NominalCapacity For AN300=> byte 1,
            /// <summary>
            /// 对应Float
            /// </summary>
            IMax,                   // "2" :Imax For AN300=> byte 2-5
            /// <summary>
            /// 对应Float
            /// </summary>
            VMax,                   // "3" :Vmax For AN300=> byte 6-8
            /// <summary>
            /// 对应Float
            /// </summary>
            VMin,                   // "4" :Vmin For AN300=> byte 9-12
            /// <summary>
            /// 对应Float
            /// </summary>
            Mass,                   // 5   :Mass For AN300=> byte 13-16
            /// <summary>
            /// 对应Double
            /// </summary>
            SCapacity,              // "6" :SpecificCapacity For AN300=> byte 17-20
            /// <summary>
            /// 对应Float
            /// </summary>
            NIR,                    // "7" :NominalInternalResistance For AN300=> byte 21-24
            /// <summary>
            /// 对应Float
            /// </summary>
            NVoltage,               // "8" :NominalVoltage For AN300=> byte 25-28     
            /// <summary>
            /// 对应Float
            /// </summary>
            NCapacitance,           // "9" :NominalCapacitance For AN300=> byte 29    
            IsAutoCalculate,          // 009 :Calculate AutoCalculateCapacitance
        }


        public enum UPDATE_TOKEN
        {
            CTI_UPDATE_SUCCESS = 0x00000000,             

            /// <summary>
            /// 索引错误
            /// </summary>
            CTI_UPDATE_INDEX = 0x00000010, 

            /// <summary>
            /// 其他错误
            /// </summary>
            CTI_UPDATE_ERROR = 0x00000011,

            /// <summary>
            /// 文件名为空
            /// </summary>
            CTI_UPDATE_TESTOBJECT_NAME_EMPTY_ERROR = 0x00000012,

            /// <summary>
            /// 文件不存在
            /// </summary>
            CTI_UPDATE_TESTOBJECT_NOT_FIND_ERROR = 0x00000013,

            /// <summary>
            /// 当前通道已经在测试
            /// </summary>
            CTI_UPDATE_CHANNEL_RUNNING_ERROR = 0x00000014,

            /// <summary>
            /// 当前通道已经在下载中
            /// </summary>
            CTI_UPDATE_CHANNEL_DOWNLOAD_ERROR = 0x00000015,

            /// <summary>
            /// 批处理文件中，指定Schedule
            /// </summary>
            CTI_UPDATE_BACTH_FILE_OPENED = 0x00000016,

            /// <summary>
            /// 安全漏洞通道
            /// </summary>
            CTI_UPDATE_TO_CANNOT_ASSIGN_TESTOBJECT = 0x00000017,//23  


            /// <summary>
            /// 保存Schedule文件失败
            /// </summary>
            CTI_UPDATE_TESTOBJECT_SAVE_FAILED = 0x00000018,
        }
    }
}
