using System;
using System.Collections.Generic;

namespace SoltaDor.Core
{
    /// <summary>
    /// 指定File命令
    /// </summary>
    public class VelnorioCommandAssignFileFeed : VelnorioCommand
    {

        public enum EFileKind
        {
            None = -1,
            Schedule = 0,
            CANBMS = 1,
            SMB = 2,
            Simulation = 3,
            /// <summary>
            /// for MVUD Battery Simulation, included in BaseFile, but it's special, plz notice
            /// </summary>
            BatterySimulation = 4,  
            /// <summary>
            /// for MVUD Test Object, not included in BaseFile
            /// </summary>
            TestObject = 5,  
            Chart = 6,
            BaseFileCount = 6,
            /// <summary>
            /// for MVUD, included TestObject(No.7), BatterySimulation is same as Simulation, ambiguous?
            /// </summary>
            FileKindCount = 7

        }
        /// <summary>
        /// 結果
        /// </summary>
        public ASSIGN_TOKEN Result;

        /// <summary>
        /// 保存設置成功同時有些CH失敗
        /// </summary>
        public SortedDictionary<ASSIGN_TOKEN, List<int>> ChanListResultPairs;

        /// <summary>
        /// 辅助Result，对应的错误原因
        /// </summary>
        public string Reason;  // 200

        public enum ASSIGN_TOKEN
        {
             CTI_ASSIGN_SUCCESS = 0x00000000,

            CTI_ASSIGN_FAILED = 0x00000001,

            /// <summary>
            /// 索引錯誤
            /// </summary>
            CTI_ASSIGN_INDEX = 0x00000010,  //16
            /// <summary>
            /// 其他錯誤
            /// </summary>
            CTI_ASSIGN_ERROR = 0x00000011, //17
            /// <summary>
            /// 文件名爲空
            /// </summary>
            CTI_ASSIGN_FILE_NAME_EMPTY_ERROR = 0x00000012, //18
            /// <summary>
            /// 文件不存在
            /// </summary>
            CTI_ASSIGN_FILE_NOT_FIND_ERROR = 0x00000013, //19
            /// <summary>
            /// 當前通道已經在測試
            /// </summary>
            CTI_ASSIGN_CHANNEL_RUNNING_ERROR = 0x00000014, //20
            /// <summary>
            /// 當前通道已經在下載中
            /// </summary>
            CTI_ASSIGN_CHANNEL_DOWNLOAD_ERROR = 0x00000015,//21
            /// <summary>
            /// 批處理文件中，指定Schedule
            /// </summary>
            CTI_ASSIGN_BACTH_FILE_OPENED = 0x00000016,//22
            /// <summary>
            /// 安全漏洞通道
            /// </summary>
            CTI_ASSIGN_FILE_CANNOT_ASSIGN  = 0x00000017,//23
            /// <summary>
            /// 保存Schedule文件失敗
            /// </summary>
            CTI_ASSIGN_FILE_SAVE_FAILED =0x00000018
        }
    }
}
