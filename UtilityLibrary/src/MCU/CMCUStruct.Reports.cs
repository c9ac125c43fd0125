using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{
    /// <summary>
    /// Command definition and command structure definition for MCU.
    /// (a) This file defines the command structure for the command being sent to or uploaded from MCU board.
    /// (b) Keep the naming style consistent with existing naming views.
    /// (c) "_CMD" means the command sent from PC to MCU, "_FEEDBACK" means the command is the feedback of one the previous command fromm PC to MCU, 
    ///    "MP_REPORT_XXX" means the command uploaded by MCU without PC request.
    /// (d) No command processing logic inside
    /// </summary>
    public static partial class CMCUStruct
    {
        #region MP_REPORT

        public struct MP_REPORT_EVENT
        {
            public MP_UNSAFE_REPORT_EVENT_HEADER header;
        }

        public struct MP_REPORT_EVENT_SDL
        {
            public MP_UNSAFE_REPORT_EVENT_HEADER header;
            public St_Data_Pairs m_st_SDLData;
            public unsafe fixed byte m_btNone_14[5];
        }

        public struct MP_REPORT_EVENT_SDL_BELBETEC
        {
            public MP_UNSAFE_REPORT_EVENT_HEADER header;
            public St_Data_Pairs_BelbeTec m_st_Syn_SDLData;
            public unsafe fixed byte m_btNone_14[5];

            public uint m_New_TC_Counter1;
            public uint m_New_TC_Counter2;
            public uint m_New_TC_Counter3;
            public uint m_New_TC_Counter4;
            public uint m_New_TC_Counter5;
            public uint m_New_TC_Counter6;
            public uint m_New_TC_Counter7;
            public uint m_New_TC_Counter8;
            public unsafe fixed uint m_Reserved[4];
        }

        /// <summary>
        /// Follow UnitProtocalDefinition_2013_05.doc
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct MP_REPORT_GET_CALI_CHANNEL_BOARD
        {
            public MCU_COMMAND m_dwCmd;
            uint m_dwCmd_Extend;
            byte checkSum1;
            byte checkSum2;
            byte none1;
            byte none2;
            ST_MultPack m_stMPack;
            public St_CaliBoardCfg m_config;
        }

        public struct MP_REPORT_GET_EXPENDABLE_CHANNEL_BOARD_HEAD
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
            public byte m_btNone_11;
            public byte m_btNone_12;
            public ST_MultPack m_stMPack;
            public ushort m_u16ChannelCount;
            public ushort m_u16Reserved;
            public St_BoardGlobalCFG_EXPENDABLE m_Global;
        }

        public struct MP_REPORT_GRPLOGDATA_SDL
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;

            public ushort m_u16Token;

            public St_SDL_GroupPoints groupedPoints;
        }

        public struct MP_REPORT_LOGDATA_SDL
        {
            public MCU_COMMAND m_dwCmd;	//= ESP_REPORT_LOG_DATA_WITH_SDL
            public uint m_dwCmd_Extend;
            public unsafe fixed byte m_btCheckSum[2];

            public ushort m_u16Token;

            public byte ItemCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 109)]
            public St_SDL_Point_Pack[] Point;//Max 109
        }

        public struct MP_REPORT_LOGDATA_SDL_CYCLE
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public byte m_btCheckSum1;  // Added 2013.04.29
            public byte m_btCheckSum2;  // Added 2013.04.29

            public ushort m_u16Token;

            public St_UNSAFEMD5 m_StMD5Code;
            public uint u32TestID;
            public uint u32DataPoint;

            public ushort m_wChannelNumber;
            public ushort m_wStepID;
            public uint m_dwCycleID;
            public MsTime_Unsafe_Pack m_st_DataTime;

            public ST_GETTIME_DATA m_st_TestTime;
            public ST_GETTIME_DATA m_st_StepTime;

            public ushort m_wVariable_Count;
            public byte m_btNone_12_1;
            public byte m_btNone_12_2;
            public byte m_btNone_12_3;
            public byte m_btNone_12_4;
            public byte m_btNone_12_5;
            public byte m_btNone_12_6;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
            public ST_SCHEDULE_VARIABLE[] m_st_Variable;
        }

        public struct MP_REPORT_LOGDATA_SDL_BELBETEC
        {
            public MCU_COMMAND m_dwCmd;	//= ESP_REPORT_LOG_DATA_WITH_SDL_MELVIRIX
            public uint m_dwCmd_Extend;
            public unsafe fixed byte m_btCheckSum[2];

            public ushort m_u16Token;

            public byte ItemCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 109)]
            public St_SDL_Point_Pack_BelbeTec[] Point;
        }

        /// <summary>
        /// Pack for header of sending points grouped by time
        /// </summary>
        public struct MP_REPORT_LOGDATA_TC_Counter
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;

            public unsafe fixed byte m_btCheckSum[2];

            public St_UNSAFEMD5 m_StMD5Code;

            public ushort m_wChannelNumber;
            public ushort m_wStepID;
            public uint m_dwCycleID;
            public ushort m_wVariable_Count;
            public ushort uw16_Setting;
            public byte uc_LogType;

            public ushort m_u16Token;

            ST_GETTIME_DATA m_st_TestTime;
            ST_GETTIME_DATA m_st_StepTime;
            ST_GETTIME_DATA m_st_SampleTime;

            public float fCurrent;
            public float fVoltage;
            public float fChargeCapacity;
            public float fDischargeCapacity;
            public float fChargeEnergy;
            public float fDischargeEnergy;
            public float fIR;
            public float fdVdt;
            public float fChargeCapacityTime;
            public float fDischargeCapacityTime;
            public unsafe fixed float fBuildInVolt[4];
            public unsafe fixed float fBuiltInData[8];
            public float fTC_Counter1;
            public float fTC_Counter2;
            public float fTC_Counter3;
            public float fTC_Counter4;
            public float fTC_Counter5;
            public float fTC_Counter6;
            public float fTC_Counter7;
            public float fTC_Counter8;
            public float fACIR;
            public float fdQdV;
            public float fdVdQ;
        }

        /// <summary>
        /// Definition for meta variable synch
        /// </summary>
        public struct MP_REPORT_METAVARIABLESYNCH
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;

            public ushort m_wCheckSum;

            public ushort m_wChannelNumber;
            public ushort m_wNone_1;
            public MsTime Time;
            public uint m_dwSendSN;

            public ushort m_wVariable_Count;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public byte[] m_btNone_2;
            public byte m_ChannelStatus;
            public uint m_DataPoint;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
            public ST_SCHEDULE_VARIABLE[] m_st_Variable;

        }


        /// <summary>
        /// Share by Pro18/19/17/7
        /// </summary>
        public struct MP_REPORT_REQUEST_NTPCALIB
        {
            public MCU_COMMAND m_dwCmd;			//Need PC feedback
            public uint m_dwCmd_Extend;	//Auth.
            byte sum1;
            byte sum2;
            public byte m_request_NTP;
            byte n1;
            public int m_Offset_ms;

            public short m_RTC_CalibSet;
            byte n2;                                     //Share by pro - Reserved byte
            byte n3;                                     //Share by pro - Reserved byte
        }
        /*************************************************
        Structure for report SDL Points with mutliple field
        *************************************************/
        public struct MP_REPORT_SDL_4BytesCycleIdx_PACK
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public ushort m_wCheckSum;

            // For Token
            public ushort m_u16Token;

            // 2013-07-29 for test challenge
            public byte ItemCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
            public St_Data_Pairs_4BytesCycleIdx[] Point;

        }

        public struct MP_REPORT_SDL_PACK
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public ushort m_wCheckSum;

            // For Token
            public ushort m_u16Token;

            // 2013-07-29 for test challenge
            public byte ItemCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
            public St_Data_Pairs[] Point;

        }
        public struct MP_REPORT_SDL_PACK_BELBETEC
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public ushort m_wCheckSum;

            // For Token
            public ushort m_u16Token;

            // 2013-07-29 for test challenge
            public byte ItemCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public St_Data_Pairs_BelbeTec[] Point;

        }

        public struct MP_REPORT_SMB_Data_Float
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public ushort m_wCheckSum;
            public ushort m_wNone;
            public ST_MultPack m_stMPack;
            public ST_SMB_RptData_Float m_SMBData;
        }

        public struct MP_REPORT_SMB_Data_String
        {  // Need Uploading 
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public ushort m_wCheckSum;
            public ushort m_wNone;
            public ST_MultPack m_stMPack;
            public St_SMB_RptData_String m_SMBData;
        }

        public struct MP_REPORT_TOPC_ERROR
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
            public byte m_btSendSource;    //Send ref: ST_Error_Sent_Reason
            public byte m_btResult;
            public byte m_btNone_11;
            public byte m_btNone_12;
            public byte m_btNone_13;
            public byte m_btTotalCout;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] m_btError_Code;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Un_ERROR_MESSAGE[] m_Error_Message;
        }

        //For CAN BMS command subsititute
        public struct MP_SCHEDULE_ACK_EVENT
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;//Require PC feedback

            public ST_MultPack_FirstField m_stMFirstField;

            public byte m_btTotal;
            public unsafe fixed byte m_btNone_11[3];
            public unsafe fixed uint m_dwRcvdSN[16];		//Receive 16 copied commands;
            public unsafe fixed byte m_btCheckSum[2];
        }

        public struct MP_SCHEDULE_ACK_EVENT_CMD
        {
            public MP_HEADER header;
            public MP_SCHEDULE_ACK_EVENT m_ScheduleAckEvent;
        }
        // Schedule Assign for CAN BMS command subsititute
        public struct MP_SCHEDULE_ASSIGN
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;	//Require PC feedback
            public ST_MultPack m_stMPack;	//Related to command uploading from Unit as MP_CMD_MULTI_PACK or MP_CMD_NEXT_PACK
            public St_Assign m_st_Assign;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
        }

        public struct MP_SCHEDULE_ASSIGN_CMD
        {
            public MP_HEADER_PRO7 header;
            public MP_SCHEDULE_ASSIGN m_Schedule_Assign;
        }

        /// <summary>
        /// Share for m_ExpendableCommandSupported case
        /// </summary>
        public struct MP_SET_BATCH_GROUP_INFO_CMD
        {
            public MP_HEADER_PRO7 header;
            public MP_BATCH_GROUP m_BatchGroupInfo;
        }

        public struct MP_SET_BATCH_GROUP_INFO_BELBETEC_CMD
        {
            public MP_HEADER_PRO7 header;
            public MP_BATCH_GROUP_BELBETEC m_BatchGroupInfo;
        }

        public struct MP_SET_CANMSG
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;

            public St_CAN_SendMsg m_CANMsg;

            public byte m_IVChnNo;

            public unsafe fixed byte m_btNone_12[1];
            public ushort m_u16Token;

            public uint m_dwNone_41;
            public unsafe fixed byte m_btCheckSum[2];
        }


        //For CAN BMS command subsititute
        public struct MP_SET_CAN_MESSAGE_CMD
        {
            public MP_HEADER_PRO7 header;

            public MP_SET_CANMSG m_Set_CANBMSMsg;
        }
        /// <summary>
        /// Share for m_ExpendableCommandSupported case
        /// </summary>
        public struct MP_SET_CHANNEL_CALIBRATE
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;// Pro 17: Can select ADModelType = enum_Cali_8100_Board

            public ushort m_channelIndex; //If m_channelIndex == 1 && m_totalChannelNumber == 0, Calibrate PCM;
            //				Else, current channel will be calibrated; Else, calibrate ALL Channels. Range is (0~128)
            public ushort m_totalChannelNumber;	//Range is (0~128);

            // Selected Calibrate Type;
            public byte m_btControlType;        //Enum_CALIB_SELECT_Revision
            public byte m_btRange;	            // Control Range; Pro29 is << 4

            public byte m_btAuxIndex;//PRO7, PRO17 and PRO18 share
            public byte m_btNone_11;

            // PC2MCU: Calibrated STRUCT for ADC_5 and DAC, valid only for PC Module Command;
            // MCU2PC: Calibrated STRUCT for ADC_5 and DAC;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public St_RangeCali_2[] m_st_ADC5DAC;

            // For Check, Added 2013.04.29			
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
        }

        /// <summary>
        /// Share by Pro11/15/18/19/17/7/PRO29
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct MP_SET_META_VARIABLE_CONTENT
        {
            public EMetaVariableType mvType;
            public int metaCode;
            //<summary>
            //if the mv is digital variable, the value type is “EMetaVariableValueType_Bool”,
            //and the first char value indicates true or false.
            //Otherwise, the first 4 chars will indicate a integer value.
            //</summary>
            public EMetaVariableValueType valueType;
            public METAVARIABLE_DATA data;
            public int channel;
        };

        public struct MP_SET_RTCSMOOTHCALIB /* Set Rtc */
        {
            public MCU_COMMAND m_dwCmd;			//Feedback needed
            public uint m_dwCmd_Extend;	//Auth.
            public byte reserved1;
            public byte CALPReg;
            public byte CALMReg;
            public unsafe fixed byte reserved[6];
            public byte checkSum1;
            public byte checkSum2;
        };


        public struct MP_SET_SYSTEMTIME
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            //Write time register to RTC first, and the MsTime is ignored
            public MsTime Time;	//If 0 -->retrieve time from upper computer;//Require PC feedback
            public byte m_btUpdate;
            public unsafe fixed byte m_btNone_12[1];
            public ushort m_u16Token;

            public uint m_dwNone_41;
            public unsafe fixed byte m_btCheckSum[2];

        }

        public struct MP_SET_SYSTEMTIME_CMD
        {
            public MP_HEADER_PRO7 header;

            public MP_SET_SYSTEMTIME m_Set_SystemTime;
        }

        public struct MP_SIMULATION_ASSIGN
        {
            public MCU_COMMAND m_dwCmd;				//Feedback needed
            public uint m_dwCmd_Extend;		//Auth.
            public ST_MultPack m_stMPack;			//Related to command uploading from Unit as MP_CMD_MULTI_PACK or MP_CMD_NEXT_PACK
            public St_MD5Assign m_simu_MD5Assign;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
        }

        public struct MP_SIMULATION_ASSIGN_CMD
        {
            public MP_HEADER_PRO7 header;
            public MP_SIMULATION_ASSIGN m_Simulation_Assign;
        }

        public struct MP_SIMULATION_ASSIGN_FEEDBACK
        {
            public MCU_COMMAND m_dwCmd;			//Feedback needed
            public uint m_dwCmd_Extend;		//Auth.
            public St_MD5Assign m_simu_MD5Assign;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
        }

        /// <summary>
        /// Share by Pro11/15/19/17/7/29 -> Not support in Pro18/VC;
        /// </summary>
        public struct MP_SMBCONFIG_ASSIGN
        {
            public MCU_COMMAND m_dwCmd;
            public MCU_COMMAND m_dwCmd_Extend;
            public ST_MultPack m_stMPack;
            public St_AssignSMB m_st_AssignSMB;
            public byte m_btCheckSum1;
            public byte m_btCheckSum2;
        }

        public struct MP_SMBCONFIG_ASSIGN_CMD
        {
            public MP_HEADER_PRO7 header;

            public MP_SMBCONFIG_ASSIGN m_SMBConfig_Assign;
        }

        public struct MP_START_STOP_RTCSMOOTHCALIB /* Set Rtc */
        {
            public MCU_COMMAND m_dwCmd;			//Feedback needed
            public uint m_dwCmd_Extend;	//Auth.
            public byte startOn;
            public unsafe fixed byte reserved[9];
            public byte checkSum1;
            public byte checkSum2;
        };

        public struct MP_SYSTEMTIME_FEEDBACK
        {
            public byte m_btUnitId;
            public byte m_btCmd;
            public byte m_Request_NTP;
            public byte m_btNone_11;		// Needed
            public int m_Offset_ms;
            public short m_RTC_CalibSet;
            public unsafe fixed byte m_btCheckSum[2];
        }

        public enum MP_UNIT_RESET_STATUS
        {
            RESET_STATUS_LOSS_OF_LOCK = 0x01,           //4x Clock loss of lock;
            RESET_STATUS_LOSS_OF_CLOCK = 0x02,          //Clock Failure
            RESET_STATUS_EXTERNAL_RESET = 0x04,		    //External Reset
            RESET_STATUS_POWER_ON_RESET = 0x08,	        //Power-on Reset
            RESET_STATUS_WATCHDOG_RESET = 0x10,         //Watchdog Timer Reset
            RESET_STATUS_SOFTWARE_RESET = 0x20,         //Software Reset 
            RESET_STATUS_LOW_VOLTAGE_DETECT = 0x40,     //Low Voltage Detected,
        };

        /// <summary>
        /// This command will be uploaded to indicate the unit's reset status, valid for MG017 only
        /// </summary>
        public struct MP_UNIT_RESET_STATUS_CMD
        {
            public MP_HEADER header;
            public unsafe fixed byte m_Flag[6];
        }

        public struct MP_UNIT_RESET_STATUS_FEEDBACK
        {
            public MP_HEADER header;
            public ushort m_wResetStatus;
            public uint m_dwTimerCount;
            public unsafe fixed byte m_Flag[2];
            public unsafe fixed byte m_CheckSum[2];
        }

        /// <summary>
        /// Share by Pro11/15/17/7/PRO29-New_Chp11_Package  和21  !!!New_Test, Need report to PC ASAP!!
        /// //Notes: Test progress report: Segregated into multiple packs which contains rt_test_data
        /// //New event arrival: Report its status only
        /// </summary>
        public struct MP_UNSAFE_REPORT_EVENT_HEADER
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;//Not Require PC feedback

            public unsafe fixed byte m_btCheckSum[2];

            public ushort m_ACIM;       //Share by Pro29
            public St_UNSAFEMD5 m_StMD5Code;
            public ushort m_wChannelNumber;
            public ushort m_wStepID;
            public byte m_btEvent;
            public byte m_ItemCount_SDL;
            public unsafe fixed byte m_btNone_12[2];
            public uint m_dwSendSN;             //New for same pack definition
            public uint m_dwCycleID;
            public uint m_TC_Counter1;
            public uint m_TC_Counter2;
            public uint m_TC_Counter3;
            public uint m_TC_Counter4;
            public uint m_TestID;
            public MsTime_Unsafe_Pack m_stTime;

            public ST_GETTIME_DATA m_st_TestTime;
            public ST_GETTIME_DATA m_st_StepTime;
            public ST_EVENT_SCHEDULE_LIMITREACH m_st_LimitReachStatus;
            public ST_EVENT_SCHEDULE_RUNNING m_st_RunningStatus;

            public byte m_btSCHEvent_Source;	//Reserved accordingly
            public unsafe fixed byte m_btNone_13[3];
        }

        //For CAN BMS command subsititute
        /// <summary>
        /// Share by Pro11/15/17/7/PRO29
        /// </summary>
        public struct MP_Unsafe_CONFIRM_FEEDBACK
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;

            public ST_Unsafe_MultPack_SecondField m_stMSecondField;

            public uint m_dwCopyCmd;
            public uint m_dwCopyCmd_Extend;
            public ushort m_btResult;
            public byte m_btMultPack_OK;
            public byte m_btError_Code;
            public unsafe fixed byte m_btNone_11[4];
            public MsTime Time;
            public unsafe fixed byte m_btheckSum[2];
        }

        public struct MP_Unsafe_REPORT_SDL_4BytesCycleIdx_PACK_BELBETEC
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public ushort m_wCheckSum;

            public ushort m_u16Token;
            public byte ItemCount;
            public unsafe fixed byte PointContent[1332];
        }
        public struct MP_Unsafe_REPORT_SDL_PACK_BELBETEC
        {
            public MCU_COMMAND m_dwCmd;
            public uint m_dwCmd_Extend;
            public ushort m_wCheckSum;

            public ushort m_u16Token;
            public byte ItemCount;
            public unsafe fixed byte PointContent[1296];
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MsTime
        {
            public uint Second;
            public ushort Us100;		// Unit: 100us
        }

        public struct MsTime_Unsafe_Pack
        {
            public uint Second;
            public ushort Us100;		// Unit: 100us
            public unsafe fixed byte ucReserved[6];
        }

        public partial struct MultPackStructData
        {
            public MultPackStructInfo m_info;
            public ck Data;
        }

        #endregion
    }
}
