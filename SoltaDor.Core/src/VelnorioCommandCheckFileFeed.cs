namespace SoltaDor.Core
{
    /// <summary>
    /// 檢測文件存在與否,要求嚴格的SD CSV格式
    /// </summary>
    public class VelnorioCommandCheckFileFeed : VelnorioCommand
    {
        public string FilePath;  

        /// <summary>
        /// 辅助Result，对应的错误原因或详细描述
        /// </summary>
        public string Reason; 
        /// <summary>
        /// 结果
        /// </summary>
        public CHECKFILE_TOKEN Result;


        public enum CHECKFILE_TOKEN
        {
            CTI_FILE_EXISTS =0,
            CTI_FILE_NONEXISTS=1            
        }
    }
}
