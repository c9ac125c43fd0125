
/*
 * Holds a file download reply: a result code, the file bytes, MD5 text, length, timings, and the
 * total count and current index of the packages.
 */
namespace SoltaDor.Core
{
	public class VelnorioCommandDownLoadFileFeed : VelnorioCommand
	{
		public enum DOWNLOAD_RESULT : int
		{
			/// <summary>
			/// Values start at 1, so 0 is not a valid result. MAX_LENGTH_ERR is 4.
			/// </summary>
			CTI_DOWNLOAD_SUCCESS = 1,
			CTI_DOWNLOAD_FAILED,
			CTI_DOWNLOAD_MD5_ERR,
			CTI_DOWNLOAD_MAX_LENGTH_ERR
		}

		public new DOWNLOAD_RESULT Result;																						//下载结果
		/// <summary>
		/// Starts null, so no data array exists until one is assigned.
		/// </summary>
		public byte[] byData = null;																							//要下载的文件
		public string m_MD5;																									//文件的数字签名
		public ulong dwFileLength;																								//文件长度
		public double DownloadTime = 0;																							//下载时间
		public double UploadTime = 0;																							//上传时间
		public uint uGeneralPackage = 0;																						//数据包总数
		public uint uPackageIndex = 0;																							//当前数据包的序号		
	}
}
