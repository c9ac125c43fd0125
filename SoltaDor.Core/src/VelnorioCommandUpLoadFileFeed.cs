
/*
 * Holds a file upload reply: a result code, the upload time, and the total count and current index
 * of the packages.
 */
namespace SoltaDor.Core
{
	public class VelnorioCommandUpLoadFileFeed : VelnorioCommand
	{
		public enum UPLOAD_RESULT : int
		{
			/// <summary>
			/// Values start at 1, so an unassigned Result (0) matches no member.
			/// </summary>
			CTI_UPLOAD_SUCCESS = 1,
			CTI_UPLOAD_FAILED,
			CTI_UPLOAD_MD5_ERR,
			CTI_UPLOAD_FAILED_TEST_RUNNING
		}

		public UPLOAD_RESULT Result;																//上传结果
		public double UploadTime = 0;																//上传时间
		public uint uGeneralPackage = 0;															//数据包总数
		public uint uPackageIndex = 0;																//当前数据包的序号	
	}
}
