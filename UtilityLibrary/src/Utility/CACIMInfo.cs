/*
 * Holds shared ACIM constants and status strings, plus a fixed-layout queue struct that carries up
 * to MAX_ACIM_CH_NUM channel entries with head and rear positions and two flags.
 */
using System.Runtime.InteropServices;

using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary;


namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public class CACIMInfo
    {
        public const float PI = 3.1415925f;
        public const int MAX_ACIM_TYPE_NUM = 4;
        public const int MAX_ACIM_DEV_NUM = 8;    
        public const int MAX_ACIM_CH_NUM = 1024;
        public const string ACIM_Status = "Status";
        public const string Status_TRUE = "TRUE";
        public const string Status_FALSE = "FALSE";
        public const string Status_EISER = "EISER";
        public const string Status_REQUESTED = "REQUESTED";
        public const string Status_UNSAFE = "UNSAFE";
        public const string Status_READY = "READY";
        public const string Status_RUNNING = "RUNNING";
        public const string Status_INSTRUMENTCONNECTED = "INSTRUMENTCONNECTED";

        /// <summary>
        /// Eight names, one for each device index 0 to 7, matching MAX_ACIM_DEV_NUM.
        /// </summary>
        public static string[] ACIMID = { "ACIM0", "ACIM1", "ACIM2", "ACIM3", "ACIM4", "ACIM5", "ACIM6", "ACIM7" };
    }
    
    public struct ACIMQUEUE
    {
        /// <summary>
        /// ByValArray marshals CH inline as 1024 entries, but CH is null in a default struct, so
        /// InitArray must run before it is used.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = CACIMInfo.MAX_ACIM_CH_NUM)]
        public ACIMChInfo[] CH;
        public uint pHead;
        public uint pRear;
        public bool CONTINUE_Replied;
        public bool IsAcimRelayOpen;

        public void InitArray()
        {
            CH = new ACIMChInfo[CACIMInfo.MAX_ACIM_CH_NUM];
        }
    }
}
