/*
 * Defines numeric codes and overlapping memory layouts for MCU-related code, all nested in the
 * static partial class CMCUStruct. The enums name error, stop, status and event values. Where a
 * member has an explicit number, that number is fixed. Implicitly numbered members count up by one
 * in declaration order, so reordering or inserting one changes every later value. The structs with
 * LayoutKind.Explicit act as C-style unions: fields at the same FieldOffset share bytes, so
 * writing one view changes what the other views at that offset read.
 */
using System.Runtime.InteropServices;



namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU
{    
    public static partial class CMCUStruct
    {
        /// <summary>
        /// Values are not contiguous: 0 and 1, then a block from 10 to 24, so 2 to 9 have no named
        /// member; casting such a number still gives a TE_CONFIRM_ERROR_TYPE value, but it matches
        /// no case.
        /// </summary>
        public enum TE_CONFIRM_ERROR_TYPE
        {
            MP_CONFIRM_ERROR_UNKNOWN = 0,
            MP_CONFIRM_ERROR_PACK_RESEND = 1,
            MP_CONFIRM_ERROR_OVER_MAXCH = 10,
            MP_CONFIRM_ERROR_IRANG_EMPTY = 11,
            MP_CONFIRM_ERROR_OVER_MAXIRANG = 12,
            MP_CONFIRM_ERROR_VRANG_EMPTY = 13,
            MP_CONFIRM_ERROR_OVER_MAXVRANG = 14,
            MP_CONFIRM_ERROR_SAVESCH = 15,
            MP_CONFIRM_ERROR_ASSIGNFAIL_SCHEDULERUNNING = 16,
            MP_CONFIRM_ERROR_ASSIGNFAIL_SCHEDULEUNSAGE = 17,
            MP_CONFIRM_ERROR_SAVESIMU = 18,
            MP_CONFIRM_ERROR_AUX_WRITE_BOARD = 19,
            MP_CONFIRM_ERROR_AUX_WRITE_BOARD_CHANNEL = 20,
            MP_CONFIRM_ERROR_AUX_READ_BOARD = 21,
            MP_CONFIRM_ERROR_AUX_READ_BOARD_CHANNEL = 22,
            MP_CONFIRM_ERROR_MAP_SAVESPACE_OVER = 23,
            MP_CONFIRM_ERROR_MAP_SENSOR_TYPE = 24,
        }

        /// <summary>
        /// Only 0 and 68 to 74 are named, and 71 is skipped, so Enum.IsDefined returns false for 71
        /// even though it lies inside the range.
        /// </summary>
        public enum TE_ERROR_TYPE
        {
            MP_ERROR_UNKNOWN = 0,
            MP_ERROR_LOCK_TOSCH_FAIL = 68,
            MP_ERROR_LOAD_SCH_FAIL = 69,
            MP_ERROR_OVERTIME = 70,
            MP_ERROR_LOCK_TOTHIRD_FAIL = 72,
            MP_ERROR_TIME_CALI_FAIL = 73,
            MP_ERROR_ADCTYPE = 74,
        }

        /// <summary>
        /// Codes run 1 to 8 as plain sequential numbers, as the binary comments show; they are not
        /// single bits, so OR-ing two gives another member, e.g. WRITE_CURRENT | WRITE_VOLTAGE
        /// equals 3, WRITE_CLAMPVOLH.
        /// </summary>
        public enum TE_FRAM_WRITE_TYPE
        {
            WRITE_CURRENT = 1, //00000001B,
            WRITE_VOLTAGE = 2,//  00000010B,
            WRITE_CLAMPVOLH = 3,// 00000011B,
            WRITE_CLAMPVOLL = 4,// 00000100B,
            WRITE_PID =       5,// 00000101B,
            WRITE_CONFIG =    6, //00000110B,
            WRITE_ACR =       7,// 00000111B,
            WRITE_BUILDINVOLT=8,// 00001000B
        }


        // 主控板值校差
        public enum TE_VALUE_CHECKPLACE_ENUM
        {
            /// <summary>
            /// The places are powers of two, so they can be combined bitwise: ValueCheckPlace_IV |
            /// ValueCheckPlace_PC gives 0x05, and (value &amp; ValueCheckPlace_PC) != 0 tests one
            /// place. Without a Flags attribute such a combination prints as 5 rather than as
            /// member names; WHATEVER is 0, so no bit test matches it.
            /// </summary>
            ValueCheckPlace_WHATEVER = 0x00,
            ValueCheckPlace_IV = 0x01,
            ValueCheckPlace_AUXI = 0x02,
            ValueCheckPlace_PC = 0x04,
        }

    /// <summary>
    /// MCU上报危险信息类型
    /// </summary>
    public enum TE_STATUS_UNSAVE_CLASS
    {
        /// <summary>
        /// Implicitly 0; the other classes are explicit (1, 2, 3, 7, 128), so values between them,
        /// such as 4 to 6, have no name.
        /// </summary>
        UNSAFE_CLASS_UNKNOWN,
        /// <summary>
        /// 系统危险（超过系统上下限）
        /// </summary>
        UNSAFE_SYSTEM = 1,
        /// <summary>
        /// 工步危险（超过设定危险上下限）
        /// </summary>
        UNSAFE_SCHEDULE = 2,
        /// <summary>
        /// 被测电池危险（超过被测电池电量）
        /// </summary>
        UNSAFE_CLAMPVOLTAGE = 3,

        UNSAFE_LIMIT = 7,

        /// <summary>
        /// 逻辑不匹配导致的错误
        /// </summary>
        UNSAFE_LOGIC = 128,
    }

    /// <summary>
    /// Numbered implicitly from STOP_UNKNOWN = 0 to STOP_SMBUS_LOST = 13 in declaration order; for
    /// example STOP_EMERGENCY is 4 and STOP_AUXACKFAIL is 8, and adding a member anywhere but the
    /// end shifts all values after it.
    /// </summary>
    public enum TE_STATUS_CHANNEL_STOP
    {
        STOP_UNKNOWN,

        /// <summary>
        /// 运行结束
        /// </summary>
        STOP_FINISHED,

        /// <summary>
        /// 手动停止
        /// </summary>
        STOP_MANUAL,

        /// <summary>
        /// 危险停止
        /// </summary>
        STOP_UNSAFE,

        /// <summary>
        /// 急停
        /// </summary>
        STOP_EMERGENCY,

        /// <summary>
        /// 启动前停止
        /// </summary>
        STOP_NOTSFTOSTART,

        /// <summary>
        /// 断电停止
        /// </summary>
        STOP_POWER_OFF,

        /// <summary>
        /// 辅助板危险
        /// </summary>
        STOP_AUXUNSAFE,

        /// <summary>
        /// 辅助板应答丢失
        /// </summary>
        STOP_AUXACKFAIL,

        /// <summary>
        /// 辅助板启动前应答丢失
        /// </summary>
        STOP_AUXACKFAILINSTART,

        /// <summary>
        /// 下位机通道异常态（Error态）
        /// </summary>
        STOP_CHANNELABNORMAL,
        /// <summary>
        /// CAN总线失联
        /// </summary>
        STOP_CAN_BMS_LOST,
        /// <summary>
        /// ACR超时
        /// </summary>
        STOP_ACR_OVERTIME,
        /// <summary>
        /// SMBUS失联
        /// </summary>
        STOP_SMBUS_LOST,
    }

    /// <summary>
    /// Each stop source has an explicit number from 0 to 9, so its value does not depend on member
    /// order.
    /// </summary>
    public enum TE_STOP_SOURCE
    {
        ST_UNKNOWN = 0,
        ST_SCHMANAGE = 1,
        ST_THIRDPARTY = 2,
        ST_STEPMANAGE = 3,
        ST_SAFECHECK = 4,
        ST_CHECKLIMIT = 5,
        ST_ETHERNETPARSE = 6,
        ST_CANPARSE = 7,
        ST_AUXCHANNEL = 8,
        ST_SMBPARSE = 9,
    }

    //通道全模式的运行状态的
    public enum TE_SCH_SOURCE_EVENT
    {
        /// <summary>
        /// UNKNOWN is 0 and S_IDLE_RUNMSG_LOCK is pinned to 1; every later member takes the
        /// previous value plus one, so S_RUNNING_LIMITARRIVEMSG_GOTONEXTSTEP is 7 and
        /// S_GOSTOP_OVERTIME is 24. Only this member is pinned, so inserting one after it renumbers
        /// everything below.
        /// </summary>
        UNKNOWN,
        //在空闲态下通过运行指令(源事件 Event_Msg_Run)启动之后要锁住工步表，防止启动完之后状态没有切换到运行态的时候又解锁了
        //同时强行将过滤掉对源事件 Event_Msg_Resume 的处理逻辑
        S_IDLE_RUNMSG_LOCK = 1,

        //在空闲态下通过复用指令(源事件 Event_Msg_Resume)启动之后要锁住工步表，防止启动完之后状态没有切换到运行态的时候又解锁了
        S_IDLE_RESUMEMSG_LOCK,

        //在启动前阶段关于跳转到此步工步对应的处理事件
        S_START_JUMPMMSG,

        //在启动阶段关于发现通道为危险态的情况下的对应的处理事件
        S_START_ONUNSAFEMSG,

        //在工步运行阶段发生了跳转至下一个工步对应的处理源事件
        S_RUNNING_JUMPAMSG,

        //在工步运行阶段发生了跳转至此步工步对应的处理源事件
        S_RUNNING_JUMPMMSG,

        //在工步运行阶段接收到了相关工步的限制到达，此时要根据相关的配置表设置下一步应该走向哪里
        S_RUNNING_LIMITARRIVEMSG_GOTONEXTSTEP,

        //在工步运行阶段接收到了相关工步的限制到达，此时要根据相关的配置表设置下一步应该走向哪里
        S_RUNNING_LIMITARRIVEMSG_GOTOSTEP,

        //在工步运行阶段接收到了相关工步的限制到达 且 工步有有效的Set Variable,需要根据相关的触发条件做更新starteds的值
        S_RUNNING_LIMITARRIVEMSG_SETVARIABLE_STARTED,

        //在工步运行阶段接收到了相关工步的限制到达 且 工步有有效的Set Variable,需要根据相关的触发条件做更新GotoNextStep
        S_RUNNING_LIMITARRIVEMSG_SETVARIBALE_GOTONEXTSTEP,

        //在工步运行阶段接收到了相关工步的限制到达 且 工步有有效的Set Variable,需要根据相关的触发条件做更新GotoStep
        S_RUNNING_LIMITARRIVEMSG_SETVARIABLE_GOTOSTEP,
        // 临时增加，需要更老的导出阶段做额外处理
        S_RUNNING_LIMITARRIVEMSG_SETVARIABLE_NOLIMITARRIVEANDGOTONEXT,

        //在工步运行阶段接收到了相关工步的限制状态的改变
        S_RUNNING_LIMITSTATUSCHANGEMSG,

        //在工步运行阶段发生了相关工步的开始运行
        S_RUNNING_STARTEDMSG,

        //在工步运行阶段发生了危险相关的事件
        S_RUNNING_ONUNSAGEMSG,

        //在暂停状态阶段触发了相应的工步停止
        S_GOPAUSE_STOPPEDMSG,

        //在暂停状态阶段触发了相关的不安全事件，暂不考虑
        S_GOPAUSE_ONUNSAGEMSG,

        //在回复状态阶段触发了相关的不安全事件，暂不考虑
        S_RESUME_ONUNSAFEMSG,

        //在停止状态阶段触发了相应的工步停止
        S_GOSTOP_STOPPEDMSG,

        //在停止状态阶段触发了相关的不安全事件，暂不考虑
        S_GOSTOP_ONUNSAFEMSG,
        // 通道被时控管理模式下被设置到维护模式

        // 为了解决时控和不周期在FW等待连接PC时，VBUF并未锁表，导致锁表后中断中更新VBUF
        // 指针，从而导致指针更新错误出现POINT1STATUS和POINT2STATUS值多一笔的问题
        S_GOSTOP_MAINTAINCE,

        /// <summary>
        /// 不安全事件引起的停止
        /// </summary>
        S_FIXEDUNSAFE_STOPMSG,

        /// <summary>
        /// DELAY过程中的不安全事件导致时控失败
        /// </summary>
        S_DYNAMICUNSAGE_RUNMSG,
        /// <summary>
        /// 通道机内部超时导致时控失败
        /// </summary>
        S_GOSTOP_OVERTIME,
    }

    //(A Class)错误点的相关Union
    [StructLayout(LayoutKind.Explicit)]
    public struct Un_ERROR_MESSAGE
    {
        /// <summary>
        /// Both members start at byte 0 and overlap, so the struct is as large as the bigger one
        /// and writing either overwrites the other.
        /// </summary>
        [FieldOffset(0)]
        public St_AUXBOARD_ERROR m_AuxBoard;
        [FieldOffset(0)]
        public St_IV_ERROR m_IV_ERROR;
    }

    //(A Class)工步设置点数据的相关Union
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct UN_DATA_POINT
    {
        /// <summary>
        /// The six floats lie back to back in four-byte steps, filling bytes 0 to 23.
        /// </summary>
        [FieldOffset(0)]
        public float fValue1;
        [FieldOffset(4)]
        public float fValue2;
        [FieldOffset(8)]
        public float fValue3;
        [FieldOffset(12)]
        public float fValue4;
        [FieldOffset(16)]
        public float fValue5;
        [FieldOffset(20)]
        public float fValue6;

        /// <summary>
        /// The sample views start at bytes 0, 5 and 10, so they do not line up with the four-byte
        /// float slots: sampleData2 begins inside fValue2, which spans bytes 4 to 7. Writing a
        /// sample view therefore rewrites bytes of the float that starts before it.
        /// </summary>
        [FieldOffset(0)]
        public SampleDataType sampleData1;
        [FieldOffset(5)]
        public SampleDataType sampleData2;
        [FieldOffset(10)]
        public SampleDataType sampleData3;
    }

    // 通道自动量程相关变量
    [StructLayout(LayoutKind.Explicit)]
    public struct UN_RangeCFG_NonLinear
    {
        /// <summary>
        /// The three range configurations share offset 0, so the union takes the size of the
        /// largest, and data written through one view is seen by the others as raw bytes.
        /// </summary>
        [FieldOffset(0)]
        public ST_CURRENT_RANGE_EXPENDABLE CurrRange;
        [FieldOffset(0)]
        public ST_VOLTAGE_RANGE_EXPENDABLE VoltRange;
        [FieldOffset(0)]
        public ST_CALIB_RANGE_EXPENDABLE CaliBoardRange;
    }

    //IV_BOARDInfo和AUX_BOARDInfo共用的联合体
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public unsafe struct Un_BOARDInfo
    {
        /// <summary>
        /// iv and aux both start at byte 0, so the same bytes are read as IV or AUX board
        /// information, and writing one overwrites the other.
        /// </summary>
        [FieldOffset(0)]
        public IV_BOARDInfo iv;

        [FieldOffset(0)]
        public AUX_BOARDInfo aux;

        /// <summary>
        /// The fixed 256-byte buffer makes the union at least 256 bytes long whatever the sizes of
        /// the two board views, and gives raw byte access to the block; the fixed buffer is why the
        /// struct is marked unsafe.
        /// </summary>
        [FieldOffset(0)]
        public fixed byte Reserved[256];
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct Un_UnsafeSpecialInfo
    {
        /// <summary>
        /// St_UnsafeInfo starts at the same byte as the three floats and three uints, which
        /// together cover bytes 0 to 11, so one region is read as a structure, as floats or as raw
        /// integers.
        /// </summary>
        [FieldOffset(0)]
        public St_UnsafeInfo st_UnsafeInfo;
        [FieldOffset(0)]
        public fixed float f_UnsafeSpecial[3];
        /// <summary>
        /// Each uint shares its four bytes with the float at the same index of f_UnsafeSpecial, so
        /// u32Data1 reads the IEEE 754 bit pattern of f_UnsafeSpecial[0] without conversion;
        /// storing 1.0f there makes u32Data1 equal 0x3F800000.
        /// </summary>
        [FieldOffset(0)]
        public uint u32Data1;
        [FieldOffset(4)]
        public uint u32Data2;
        [FieldOffset(8)]
        public uint u32Data3;
    }


    // 看门狗报警
    public enum eCANBUSWATCHDOG_ERROR
    {
        /// <summary>
        /// Implicitly numbered 0 to 3, with the Null member as 0.
        /// </summary>
        eCANBUSWATCHDOG_ERROR_Null,
        eCANBUSWATCHDOG_ERROR_StatusSync,
        eCANBUSWATCHDOG_ERROR_Connection,
        eCANBUSWATCHDOG_ERROR_DoMasterAckCheck,
    }

    //急停对应不安全事件的枚举
    public enum eEMERGENCYSTOP_ERROR
    {
        /// <summary>
        /// The trailing numbers in the comments match the implicit values only while the order
        /// stays as written, from Null = 0 to Channel_Relay_Close = 17.
        /// </summary>
        eEMERGENCYSTOP_ERROR_Null,
        eEMERGENCYSTOP_ERROR_WatchDogOverTime,            //1 看门狗超时 
        eEMERGENCYSTOP_ERROR_TokenBroken,             //2 令牌丢失
        eEMERGENCYSTOP_ERROR_SendEventBufFULL,        //3 发送给PC的EVENT缓冲区已满
        eEMERGENCYSTOP_ERROR_SendEventBufNotEnough,       //4 发送给PC的EVENT缓冲区容量不足
        eEMERGENCYSTOP_ERROR_SendDataBufFULL,             //5 发送给PC的Data缓冲区已满
        eEMERGENCYSTOP_ERROR_SendDataBufNotEnough,       //6 发送给PC的Data缓冲区容量不足
        eEMERGENCYSTOP_ERROR_SchOverTime,           //7 加载调度模块超时                
        eEMERGENCYSTOP_ERROR_SchOnlineupdate,       //8 动态下发错误        
        eEMERGENCYSTOP_ERROR_AdcCRCError,      //9 ADC CRC错误
        eEMERGENCYSTOP_ERROR_PulseWaitOvertime,           //10 PULSE采样等待超时
        
        eEMERGENCYSTOP_ERROR_IrWaitTimeOut,            //11 IR采样 等待超时
        eEMERGENCYSTOP_ERROR_WithoutIr,                //12 PULSE WITHOUT IR
        eEMERGENCYSTOP_ERROR_PulseStageTimeTooShort,     //13 PULSE时间太短
        eEMERGENCYSTOP_ERROR_PulseStageTimeCycle,        //14 PULSE Cycle超时

        eEMERGENCYSTOP_ERROR_SampleOverTime,       //15 采样WDT
        eEMERGENCYSTOP_ERROR_Leakage_Current,             //16 漏电流
        eEMERGENCYSTOP_ERROR_Channel_Relay_Close,         //17 通道开关关闭
    }


    //IR采样警告的枚举
    public enum eIRCHECK_ERROR
    {
        /// <summary>
        /// Safe is 0 and Unsafe is 1, so a default-initialized field reads as Safe.
        /// </summary>
        eIRCHECK_ERROR_Safe,               //0 安全
        eIRCHECK_ERROR_Unsafe,             //1 不安全
    }

    //控制值异常的枚举
    public enum eCTRL_VALUE_ERROR
    {
        /// <summary>
        /// Null is 0 and the four kinds take 1 to 4 in order, matching the trailing comments.
        /// </summary>
        CTRL_VALUE_ERROR_Null,
        CTRL_VALUE_ERROR_Current,                //1
        CTRL_VALUE_ERROR_Voltage,                 //2
        CTRL_VALUE_ERROR_Power,                   //3
        CTRL_VALUE_ERROR_Load,                    //4
    }

    //不规则错误的枚举
    public enum eIRREGULAR_ERROR
    {
        /// <summary>
        /// Only two values: 0 for none and 1 for voltage.
        /// </summary>
        IRREGULAR_ERROR_Null,
        IRREGULAR_ERROR_Voltage,                                //1   回读电压超出控制范围       
    }


    ////////////////////CAN FW的状态机枚举
    //CAN驱动子发出的警告的枚举
    public enum TE_IV_ERROR_TYPE
    {
        /// <summary>
        /// NORMAL is 0, so a zeroed field defaults to it.
        /// </summary>
        IV_ERROR_TYPE_NORMAL,                                  //0	
        IV_ERROR_TYPE_WARNNING,                                //1   
    }

    //CAN驱动子发出的警告的枚举
    public enum TE_IV_ERROR_CODE
    {
        /// <summary>
        /// IV_ERROR_WARNNING_NONE is 0, so a default code means no warning; the others take 1 to 4
        /// in the order listed.
        /// </summary>
        IV_ERROR_WARNNING_NONE,                            //0	
        IV_ERROR_WARNNING_CTRL_VALUE_CHK,                  //1   控制值校差

        IV_ERROR_WARNNING_IRREGULAR,                       //2   未校电压控制模式下，不规则电压

        IV_ERROR_WARNNING_IR,                              //3   IR采样等待超时
        IV_ERROR_WANRING_MTC,                              //4   Mutil Control Condition
    }
    }
}
