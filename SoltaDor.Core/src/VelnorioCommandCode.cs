/*
 * Defines the numeric vocabulary the client works with. It holds uint codes for each command
 * request and its reply, metavariable codes, IV/Aux channel kinds, auxiliary channel kinds and
 * data type tags. Requests and replies are declared as adjacent pairs, though the rule that turns
 * a request code into its reply code varies between groups. Every member carries either an
 * explicit value or a position in an implicit sequence, so the numbers, not the names, decide
 * meaning. Renumbering or inserting a member changes what a number means anywhere it is compared
 * or stored.
 */
namespace SoltaDor.Core
{
    #region 公共的命令结构定义
    /// <summary>
    /// 三方通用CTI协议的命令码
    /// </summary>
    public enum VelnorioCommandCode : uint
    {
        //命令码
        THIRD_PARTY_CMD_SET_MV_VAULE_CODE = 0xBB150001, // 设置MV的值
        /// <summary>
        /// The underlying type is uint because values such as 0xBB150001 exceed int.MaxValue
        /// (2,147,483,647). In most pairs the reply swaps the two hex digits of the second byte:
        /// request 0xBB150001 gives reply 0xBB510001.
        /// </summary>
        THIRD_PARTY_CMD_SET_MV_VAULE_FEED_CODE = 0xBB510001, //设置MV的值的回传

        THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_CODE = 0xBB150002, // 更新MV的值
        THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_FEED_CODE = 0xBB510002, //更新MV的值的回传

        /// <summary>
        /// Stop (low word 0001) and resume (0002) share the 0xBB31 request prefix and the 0xBB13
        /// reply prefix, so only the low word tells them apart.
        /// </summary>
        THIRD_PARTY_STOP_CODE = 0xBB310001, // 关闭
        THIRD_PARTY_STOP_FEED_CODE = 0xBB130001, //关闭的回传

        /// <summary>
        /// The login and connect pairs use 0xEEAB for requests and 0xEEBA for replies, following
        /// the same digit swap.
        /// </summary>
        THIRD_PARTY_LOGIN_CODE = 0xEEAB0001,//用户登陆
        THIRD_PARTY_LOGIN_FEED_CODE = 0xEEBA0001,//用户登录回传

        THIRD_PARTY_GET_SERIAL_CODE = 0xBB340001,//获取序列号信息
        THIRD_PARTY_GET_SERIAL_FEED_CODE = 0xBB430001,//获取序列号信息回传

        /// <summary>
        /// Jump (0005), start (0004) and continue (0006) share request prefix 0xBB32 and reply
        /// prefix 0xBB23. The low word is what separates them.
        /// </summary>
        THIRD_PARTY_JUMP_CHANNEL_CODE = 0xBB320005,//跳转
        THIRD_PARTY_JUMP_CHANNEL_FEED_CODE = 0xBB230005,//跳转

        THIRD_PARTY_CMD_CONNECT_CODE = 0xEEAB0002, //登录
        THIRD_PARTY_CMD_CONNECT_FEED_CODE = 0xEEBA0002, //登录回传

        THIRD_PARTY_CMD_GET_CHANNELS_INFO = 0xEEAB0003,//获取通道数据
        THIRD_PARTY_CMD_GET_CHANNELS_INFO_FEED_CODE = 0xEEBA0003, //获取通道数据回传

        THIRD_PARTY_CMD_SCHEDULE_START = 0xBB320004,//开始通道
        THIRD_PARTY_CMD_SCHEDULE_START_FEED = 0xBB230004,//开始通道回传

        THIRD_PARTY_CMD_SCHEDULE_CONTINUE = 0xBB320006,//继续
        THIRD_PARTY_CMD_SCHEDULE_CONTINUE_FEED = 0xBB230006,//继续回传

        THIRD_PARTY_CMD_ASSIGN_SDU = 0xBB210001,     //分配Schedule
        THIRD_PARTY_CMD_ASSIGN_SDU_FEED = 0xBB120001,     //分配Schedule回传

        /// <summary>
        /// Check file does not use the swap. Its reply keeps the prefix and adds one to the low
        /// word: 0xBB350003 to 0xBB350004. Convert (294) and channel info ex (297) follow the same
        /// plus-one rule. Update parameters (291) does both, going from 0xBB780001 to 0xBB870002.
        /// </summary>
        THIRD_PARTY_CMD_CHECK_FILE = 0xBB350003,//检查文件
        THIRD_PARTY_CMD_CHECK_FILE_FEED = 0xBB350004,//检查文件回传

        /// <summary>
        /// Assign file requests use 0xBB23 and replies 0xBB32, the reverse of the schedule codes
        /// above. A prefix alone therefore does not tell a request from a reply.
        /// </summary>
        THIRD_PARTY_CMD_ASSIGN_FILE = 0xBB230001,//分配文件
        THIRD_PARTY_CMD_ASSIGN_FILE_FEED = 0xBB320001,//分配文件回传

        THIRD_PARTY_CMD_UPDATE_PARAMETERS = 0xBB780001,//更新metavariables
        THIRD_PARTY_CMD_UPDATE_PARAMETER_FEED = 0xBB870002,//更新metavariables回传

        THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT = 0xBB360001,//转换到匿名或命名测试对象
        THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED = 0xBB360002,//转换到匿名或命名测试对象回传

        THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX = 0xBB370001,//获取通道数据
        THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX_FEED = 0xBB370002,//获取通道数据回传

        THIRD_PARTY_CMD_SCHEDULE_RESUME = 0xBB310002, //继续
        THIRD_PARTY_CMD_SCHEDULE_RESUME_FEED = 0xBB130002, //继续回传

        /// <summary>
        /// Requests in the file group use 0xCC13xxxx and replies 0xCC31xxxx. The low words run 1 to
        /// 6 through browse, download, upload, new-or-delete, new folder and delete folder.
        /// </summary>
        THIRD_PARTY_CMD_BROWSE_DIRECTORY = 0xCC130001,//遍历文件夹
        THIRD_PARTY_CMD_BROWSE_DIRECTORY_FEED = 0xCC310001,//遍历文件夹回传

        THIRD_PARTY_CMD_DOWNLOAD_CODE = 0xCC130002,     //下载
        THIRD_PARTY_CMD_DOWNLOAD_FEED_CODE = 0xCC310002,     //下载回传

        THIRD_PARTY_CMD_UPLOAD_CODE = 0xCC130003,     //上传
        THIRD_PARTY_CMD_UPLOAD_FEED_CODE = 0xCC310003,     //上传回传

        THIRD_PARTY_CMD_NEW_OR_DELETE_CODE = 0xCC130004,     //新建或删除
        THIRD_PARTY_CMD_NEW_OR_DELETE_FEED_CODE = 0xCC310004,     //新建或删除回传

        THIRD_PARTY_CMD_NEW_FOLDER_CODE = 0xCC130005,     //新建文件夹
        HIRD_PARTY_CMD_NEW_FOLDER_FEED_CODE = 0xCC310005,     //新建文件夹回传

        THIRD_PARTY_CMD_DELETE_FOLDER_CODE = 0xCC130006,     //删除文件夹
        THIRD_PARTY_CMD_DELETE_FOLDER_FEED_CODE = 0xCC310006,     //删除文件夹回传

        /// <summary>
        /// Batch start and resume use 0xCD13 requests and 0xCD31 replies, with low words 1 to 6.
        /// </summary>
        THIRD_PARTY_CMD_GET_START_DATA_CODE = 0xCD130001, //获得开始通道数据
        THIRD_PARTY_CMD_GET_START_DATA_FEED_CODE = 0xCD310001,

        THIRD_PARTY_CMD_START_EX_CODE = 0xCD130002, //批量开始通道
        THIRD_PARTY_CMD_START_EX_FEED_CODE = 0xCD310002,

        THIRD_PARTY_CMD_GET_RESUME_DATA_CODE = 0xCD130003, //获得继续通道数据
        THIRD_PARTY_CMD_GET_RESUME_DATA_FEED_CODE = 0xCD310003,

        THIRD_PARTY_CMD_RESUME_EX_CODE = 0xCD130004, //批量继续通道
        THIRD_PARTY_CMD_RESUME_EX_FEED_BACK_CODE = 0xCD310004,

        THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_CODE = 0xCD130005,  //Get resume data by mavariables
        THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_FEED_CODE = 0xCD310005,

        THIRD_PARTY_CMD_RESUME_BY_METAVARIABLES_CODE = 0xCD130006,           //resume channel by mavariables
        THIRD_PARTY_CMD_RESUME_BY_METAVARIABLES_FEED_CODE = 0xCD310006,

        /// <summary>
        /// Calibration and send-message use a separate 0xCD14 / 0xCD41 pair of prefixes, with low
        /// words 1 and 2.
        /// </summary>
        THIRD_PARTY_CMD_AUTOCALI_START_CODE = 0xCD140001,
        THIRD_PARTY_CMD_AUTOCALI_START_FEED_BACK_CODE = 0xCD410001,

        THIRD_PARTY_CMD_SEND_MSG_TO_CTI_CODE = 0xCD140002,
        THIRD_PARTY_CMD_SEND_MSG_TO_CTI_FEED_BACK_CODE = 0xCD410002,

        /// <summary>
        /// Get MV value takes low word 0003 in the 0xBB15 group, after set (0001) and update
        /// (0002).
        /// </summary>
        THIRD_PARTY_CMD_GET_MV_VAULE_CODE = 0xBB150003, // 获取MV的值
        THIRD_PARTY_CMD_GET_MV_VAULE_FEED_CODE = 0xBB510003, //获取MV的值的回传

        /// <summary>
        /// The simple and minimalist channel data modes use 0xEECB / 0xEEBC, which are distinct
        /// from the 0xEEAB / 0xEEBA login and full channel data codes.
        /// </summary>
        THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE = 0xEECB0001,//获取简化模式通道数据
        THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE_FEED_CODE=0xEEBC0001,

        THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO = 0xEECB0002,//获取极简模式通道数据
        THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO_FEED_CODE=0xEEBC0002,

        /// <summary>
        /// UDP apply uses low word 0001 and log data subscription uses 0003. Both use 0xBB61
        /// requests and 0xBB16 replies.
        /// </summary>
        THIRD_PARTY_CMD_APPLY_UDP_COMMUNICATION=0xBB610001, //上位机申请UDP通信

        THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK= 0xBB160001,//回传Apply for the UDP backhaul

        THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME = 0xBB610003,            //Subscribe to LogData time

        THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_FEEDBACK = 0xBB160003, //Subscribe to LogData time feedback

        /// <summary>
        /// The interval time pair uses its own 0xFFCA / 0xFFAC prefixes.
        /// </summary>
        THIRD_PARTY_SET_INTERVALTIME_LOGDATA = 0xFFCA0001,            //Set the interval time LogData for the real-time update average data, resulting in real-time display of key graphics

        THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEEDBACK = 0xFFAC0001,   //Set the Interval time LogData feedback

    };
    #endregion

    #region CTI接口的枚举定义
    /// <summary>
    /// 元数据Metavariable代码代码的枚举
    /// </summary>
    public enum TE_METAVARIABLE_CODE
    {
        /// <summary>
        /// No member has value 0, so default(TE_METAVARIABLE_CODE), which is 0, matches no name.
        /// </summary>
        MetaCode_PV_StepIndex = 1,
        MetaCode_PV_CycleIndex = 2,
        MetaCode_PV_Steptime = 3,
        MetaCode_PV_TestTime = 4,
        MetaCode_PV_AC_Impedance = 5,
        MetaCode_PV_ACR = 6,
        MetaCode_PV_VmaxOnCycle = 7,
        MetaCode_MV_SpecificCapacity = 8,
        MetaCode_MV_NorminalCapacity = 9,
        MetaCode_LS_dVdt = 10,
        MetaCode_LS_dIdt = 11,
        MetaCode_LS_AC_Impedance = 12,
        MetaCode_LS_VmaxOnCycle = 13,
        MetaCode_PV_PulseStageAveVol = 14,
        MetaCode_PV_PulseAveVol = 15,
        MetaCode_DV_Time = 16,
        MetaCode_DV_Current = 17,
        MetaCode_DV_Voltage = 18,
        MetaCode_DV_PulseCycle = 19,
        MetaCode_LC_dVdt = 20,
        MetaCode_PV_Voltage = 21,
        MetaCode_PV_Current = 22,
        MetaCode_PV_ChargeCapacity = 23,
        MetaCode_PV_DischargeCapacity = 24,
        MetaCode_PV_ChargeEnergy = 25,
        MetaCode_PV_DischargeEnergy = 26,
        MetaCode_PV_dVdt = 27,
        MetaCode_PV_dIdt = 28,
        MetaCode_MV_Mass = 29,
        MetaCode_PV_InternalResistance = 30,
        MetaCode_PV_PulseCycle = 31,
        MetaCode_LC_dIdt = 32,
        MetaCode_MV_IHmin = 33,
        MetaCode_MV_IHmax = 34,
        MetaCode_MV_IMmin = 35,
        MetaCode_MV_IMmax = 36,
        MetaCode_MV_ILmin = 37,
        MetaCode_MV_ILmax = 38,
        MetaCode_MV_VHmin = 39,
        MetaCode_MV_VHmax = 40,
        MetaCode_LC_AC_Impedance = 41,
        MetaCode_LC_VmaxOnCycle = 42,
        MetaCode_MV_VLmin = 43,
        MetaCode_MV_VLmax = 44,
        MetaCode_PV_d2Vd2t = 45,
        MetaCode_MV_NorminalVoltage = 46,
        MetaCode_MV_NorminalIR = 47,

        // Built-in Variables
        MetaCode_PV_BuildIn_V1 = 48,
        MetaCode_PV_BuildIn_V2 = 49,
        MetaCode_PV_BuildIn_V3 = 50,
        MetaCode_PV_BuildIn_V4 = 51,

        // User Defined Variable: Mass related
        MetaCode_MV_UD1 = 52,
        MetaCode_MV_UD2 = 53,
        MetaCode_MV_UD3 = 54,
        MetaCode_MV_UD4 = 55,

        MetaCode_MV_NorminalCapacitor = 56,


        /// <summary>
        /// Values jump from 56 to 77 here, leaving 57 to 60 unnamed.
        /// </summary>
        MetaCode_PV_CV_StageTime = 77,                          //cv阶段累计时间
        MetaCode_PV_CV_StageCurrent = 78,                       //cv阶段的电流

        MetaCode_PV_ChargeCapacityTime = 79,                    //充电容量时间
        MetaCode_PV_DischargeCapacityTime = 80,                 //放电容量时间

        MetaCode_DV_CCCV_TB_PulseInterval = 81,                 //CCCV TB脉冲间隔时间 负值表示脉冲间隔时间(单位s )

        MetaCode_PV_dQdV = 82,
        MetaCode_PV_dVdQ = 83,
        MetaCode_PV_DataPoints = 84,

        MetaCode_PV_BuiltIn_Data1 = 85,
        MetaCode_PV_BuiltIn_Data2 = 86,
        MetaCode_PV_BuiltIn_Data3 = 87,
        MetaCode_PV_BuiltIn_Data4 = 88,
        MetaCode_PV_BuiltIn_Data5 = 89,
        MetaCode_PV_BuiltIn_Data6 = 90,
        MetaCode_PV_BuiltIn_Data7 = 91,
        MetaCode_PV_BuiltIn_Data8 = 92,

        /// <summary>
        /// These are declared after 85 to 92 but carry values 61 to 76. Each value is explicit, so
        /// declaration order changes nothing, but a new member has to avoid every number already
        /// taken.
        /// </summary>
        MetaCode_TC_Timer1 = 61,
        MetaCode_TC_Timer2 = 62,
        MetaCode_TC_Timer3 = 63,
        MetaCode_TC_Timer4 = 64,
        MetaCode_TC_ChargeCapacity1 = 65,
        MetaCode_TC_ChargeCapacity2 = 66,
        MetaCode_TC_DischargeCapacity1 = 67,
        MetaCode_TC_DischargeCapacity2 = 68,
        MetaCode_TC_ChargeEnergy1 = 69,
        MetaCode_TC_ChargeEnergy2 = 70,
        MetaCode_TC_DischargeEnergy1 = 71,
        MetaCode_TC_DischargeEnergy2 = 72,
        MetaCode_TC_Counter1 = 73,
        MetaCode_TC_Counter2 = 74,
        MetaCode_TC_Counter3 = 75,
        MetaCode_TC_Counter4 = 76,

        /// <summary>
        /// Values 94 to 99 follow the built-in data codes, leaving 93 unnamed.
        /// </summary>
        MetaCode_PV_Error_IV = 94,          // 主板的error
        MetaCode_PV_Error_AUX = 95,          // aux的error
        MetaCode_PV_Error_DCDC = 96,        // dcdc的error
        MetaCode_PV_Error_CANBMS = 97,         // canbms的error
        MetaCode_PV_Error_SMB = 98,         // smb的error
        MetaCode_PV_Error_INVERTER = 99,       // inverter的error

        /// <summary>
        /// LS_StepIndex is 100, CycleIndex 101, StepTime 103 and TestTime 104, so 102 is skipped.
        /// UD5 is 105, not 56, because 56 is NorminalCapacitor. A UD code therefore cannot be
        /// computed from UD1 (52) past UD4 (55).
        /// </summary>
        MetaCode_LS_StepIndex = 100,
        MetaCode_LS_CycleIndex = 101,
        MetaCode_LS_StepTime = 103,
        MetaCode_LS_TestTime = 104,
        MetaCode_MV_UD5 = 105,
        MetaCode_MV_UD6 = 106,
        MetaCode_MV_UD7 = 107,
        MetaCode_MV_UD8 = 108,
        MetaCode_MV_UD9 = 109,
        MetaCode_MV_UD10 = 110,
        MetaCode_MV_UD11 = 111,
        MetaCode_MV_UD12 = 112,
        MetaCode_MV_UD13 = 113,
        MetaCode_MV_UD14 = 114,
        MetaCode_MV_UD15 = 115,
        MetaCode_MV_UD16 = 116,


        //节点

        //主节点
        MetaCode_MV_C_Rate = 120,  //充放电参考电流

        //记录节点
        MetaCode_LS_Voltage = 121,   //电压
        /// <summary>
        /// LS codes run 121 to 126 and then jump to 130 and 131, leaving 127 to 129 unnamed.
        /// </summary>
        MetaCode_LS_Current = 122,   //电流
        MetaCode_LS_ChargeCapacity = 123,  //充电
        MetaCode_LS_DischargeCapacity = 124,  //放电
        MetaCode_LS_ChargeEnergy = 125,  //充电
        MetaCode_LS_DischargeEnergy = 126,  //放电
        MetaCode_LS_InternalResistance = 130,  //DCIR 数据
        MetaCode_LS_ACR = 131,  //ACR  数据

        //auxiliary channel Bulid in info
        MetaCode_LC_StepIndex = 216,            //step index
        /// <summary>
        /// Many LC codes are the LS code plus 100, for example Voltage 121 and 221. That rule fails
        /// for ACR (131 and 220) and InternalResistance (130 and 219).
        /// </summary>
        MetaCode_LC_CycleIndex = 217,       //cycle index
        MetaCode_LC_TestTime = 218,             //累计时间
        MetaCode_LC_InternalResistance = 219,           //DCIR 数据
        MetaCode_LC_ACR = 220,           //ACR  数据
        MetaCode_LC_Voltage = 221,      //电压
        MetaCode_LC_Current = 222,      //电流
        MetaCode_LC_ChargeCapacity = 223,       //充电
        MetaCode_LC_DischargeCapacity = 224,        //放电
        MetaCode_LC_ChargeEnergy = 225,     //充电
        MetaCode_LC_DischargeEnergy = 226,      //放电

        /// <summary>
        /// The EIS codes take 227 to 231; 232 to 251 stay unnamed up to LC_StepTime at 252.
        /// </summary>
        MetaCode_PV_EISTestID = 227,        //test ID
        MetaCode_PV_EISZmod = 228,      //模值
        MetaCode_PV_EISZphz = 229,      //相位角
        MetaCode_PV_EISZreal = 230,     //实部
        MetaCode_PV_EISZimg = 231,      //虚部

        //auxiliary channel Bulid in info
        MetaCode_LC_StepTime = 252,             //当前step 累计时间

        /// <summary>
        /// DI1 and DI2 take 253 and 254, just below the end marker.
        /// </summary>
        MetaCode_PV_UNIT_DI1 = 253,		// DI1
        MetaCode_PV_UNIT_DI2 = 254,		// DI2

        /// <summary>
        /// 255 is the largest value, so every code fits in 0 to 255, even though the enum's
        /// underlying type is int.
        /// </summary>
        MetaCode_MV_COUNT = 255,					//结束位数
    }

    /// <summary>
    /// 通道类型的枚举
    /// </summary>
    public enum ECTI_CHANNEL_TYPE
    {
        /// <summary>
        /// The values are implicit, so IV is 0 and Aux is 1, and default(ECTI_CHANNEL_TYPE) is IV.
        /// </summary>
        IV,
        Aux
    };

    /// <summary>
    /// Aux采集的辅助通道类型的枚举
    /// </summary>
    public enum TE_AUX_CHAN_TYPE : byte
    {
        /// <summary>
        /// Values are byte-sized and implicit from 0: AUX_BATTERYCELLS is 12 and ALLTYPE is 13.
        /// Inserting a member before ALLTYPE moves ALLTYPE and every member after the insertion
        /// point.
        /// </summary>
        AUX_VOLTAGE = 0,
        AUX_TEMPERATURE,
        AUX_PRESSURE,
        AUX_EXTERNALCHARGE,
        AUX_FLOW_RATE,
        AUX_AO,
        AUX_DI,
        AUX_DO,
        AUX_HUMIDITY,
        AUX_CURRENT,
        AUX_SAFETY,
        AUX_ACIM,
        AUX_BATTERYCELLS,
        ALLTYPE,
    };

    /// <summary>
    /// The underlying type is int. Values are 1 and then 10 to 28, leaving 0 and 2 to 9 unnamed.
    /// </summary>
    public enum TE_DATA_TYPE
    {
        MP_DATA_TYPE_METAVALUE = 1,
        /// <summary>
        /// From 10 to 21 the members alternate a quantity and its rate, for example Temperature 10
        /// and dTdt 11, and FlowRate 18 and dFRdt 19. The pattern breaks at DI 22, so rate =
        /// quantity + 1 does not hold for every member; Humidity 26 and dHumdt 27 follow it again.
        /// </summary>
        MP_DATA_TYPE_AuxTemperature = 10,
        MP_DATA_TYPE_AuxdTdt = 11,
        MP_DATA_TYPE_AuxVoltage = 12,
        MP_DATA_TYPE_AuxdVdt = 13,
        MP_DATA_TYPE_AuxPressure = 14,
        MP_DATA_TYPE_AuxdPdt = 15,
        MP_DATA_TYPE_AuxPh = 16,
        MP_DATA_TYPE_AuxdPhVdt = 17,
        MP_DATA_TYPE_AuxFlowRate = 18,
        MP_DATA_TYPE_AuxdFRdt = 19,
        MP_DATA_TYPE_AuxConcentration = 20,
        MP_DATA_TYPE_AuxdConcentrationdt = 21,
        MP_DATA_TYPE_AuxDI = 22,
        MP_DATA_TYPE_AuxDO = 23,
        MP_DATA_TYPE_CANBMS = 24,
        MP_DATA_TYPE_AuxExternalCharge = 25,
        MP_DATA_TYPE_AuxHumidity = 26,
        MP_DATA_TYPE_AuxdHumdt = 27,
        MP_DATA_TYPE_SMBBMS = 28,
    }

    #endregion
}
