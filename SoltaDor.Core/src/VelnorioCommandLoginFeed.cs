using System;
using System.Drawing;

namespace SoltaDor.Core
{
    /// <summary>
    /// 登錄命令
    /// </summary>
    public class VelnorioCommandLoginFeed : VelnorioCommand
    {
        /// <summary>
        /// 登錄結果
        /// </summary>
        public LOGIN_RESULT Result;
        /// <summary>
        /// 用戶類型,實現先占原則時才有意義,不過沒使用,DLL不會進行具體的控制
        /// 驅動紀錄
        /// </summary>
        public int UserType;
        /// <summary>
        /// CTI會回給SN,因爲多App下使用的原因
        /// </summary>
        public string SN;
        /// <summary>
        /// Notes
        /// </summary>
        public string Note;
        /// <summary>
        /// ChannelNickName
        /// </summary>
        public string NickName;
        /// <summary>
        /// Location
        /// </summary>
        public string Location;
        /// <summary>
        /// Emergency Contact Name and phone number
        /// </summary>
        public string EmergencyContactNameAndPhoneNumber;
        /// <summary>
        /// Other comments
        /// </summary>
        public string OtherComments;
        /// <summary>
        /// Email
        /// </summary>
        public string Email;


        /// <summary>
        /// 登入Code
        /// </summary>
        public UInt32 ITAC;
        /// <summary>
        /// 登入Code Company ID
        /// </summary>
        public string CALL;

      
        /// <summary>
        /// 是否可以控制通道
        /// </summary>
        public UInt32 IsAllowToControl;

        /// <summary>
        /// 當前通道總數目
        /// </summary>
        public UInt32 ChannelNum;

        /// <summary>
        /// 登錄後客戶端必須了解的DLL版本(W,X)
        /// </summary>
        public CTI_VERSION Version;
        /// <summary>
        /// 判斷之ResumeFeed是否支援了MV及RAW
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static bool CTIVersionIsAllowResumeByMetavariables(CTI_VERSION version)
        {
            return version > CTI_VERSION.Pro8_1;
        }

        public enum CTI_VERSION : uint
        {
            None      = 0x00000000,
            CTI_PRO7_1 = None,
            Pro7_1 = CTI_PRO7_1,
            CTI_PRO8_1 = 0x00000001,
            Pro8_1 = CTI_PRO8_1,
            Pro8_2 = 0x00000002,

            BelbeTec_1 = 0x01000001,
            BelbeTec_2 = 0x01000002,

            Pro7_MVUD = 0x02000001,
        }

        /// <summary>
        /// 登錄狀態
        /// </summary>
        public enum LOGIN_RESULT
        {
            //登錄成功
            CTI_LOGIN_SUCCESS = 0x00000001,
            //登錄失敗
            CTI_LOGIN_FAILED = 0x00000002,
            //登錄之前成功
            CTI_LOGIN_BEFORE_SUCCESS = 0x00000003,
        }

        /// <summary>
        /// 圖像
        /// </summary>
        public System.Drawing.Image Img = null;
    }
}
