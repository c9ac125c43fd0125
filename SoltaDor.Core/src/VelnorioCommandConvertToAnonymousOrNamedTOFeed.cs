using System.Collections.Generic;


namespace SoltaDor.Core
{
    /// <summary>
    /// 使用Named TestObjcet給指定通道,或改變當前通道TestObject類型,或對TestObject進行修改
    /// </summary>
    public class VelnorioCommandConvertToAnonymousOrNamedTOFeed : VelnorioCommand
    {

        /// <summary>
        /// 辅助Result，对应的错误原因或详细描述
        /// </summary>
        public string Reason;  // 200

        /// <summary>
        /// 結果
        /// </summary>
        public CONVERTTESTOBJECT_RESULT Result;

        /// <summary>
        /// 保持設置成功同時有些CH失敗
        /// </summary>
        public SortedDictionary<CONVERTTESTOBJECT_RESULT, List<int>> ResultChanListPairs; 

        public enum CONVERTTESTOBJECT_RESULT
        {  
            /// <summary>
            /// 成功
            /// </summary>
            CTI_CONVERT_SUCCESS = 0x00000000,

            /// <summary>
            /// 其他错误
            /// </summary>
            CTI_CONVERT_FAILED = 0x00000001,
        }
    }
}
