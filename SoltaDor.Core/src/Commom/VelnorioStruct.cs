/*
 * Defines the byte-packed layouts, buffer-length constants and code enumerations for a binary
 * request/feedback message set; many request structs have a matching FEED or FEED_BACK struct that
 * carries a result byte or uint. Nearly every struct uses sequential or explicit layout with
 * Pack=1, so fields sit back to back with no padding, and multi-byte values often land on
 * unaligned offsets. Text travels in fixed buffers sized by the constants at the top: char buffers
 * hold two-byte UTF-16 units, byte buffers hold raw bytes. The only logic is in
 * THIRD_PARTY_METAVARIABLES_LIST and THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES, which
 * locate and size a variable-length run of DWORD items, then QWORD items, placed directly after a
 * list header in the same memory block. Those items expose their measurement code as
 * ETE_METAVARIABLE_CODE.
 */
using System;
using System.Runtime.InteropServices;

namespace SoltaDor.Core.Commom
{
    partial class VelnorioStruct
    {
        #region 参数定义

        /// <summary>
        ///  用户名最大长度
        /// </summary>
        public const int USER_MAX_LENGHT_CONTAIN_ZERO = 32;
        /// <summary>
        ///  密码最大长度
        /// </summary>
        public const int PASSWORD_MAX_LENGHT_CONTAIN_ZERO = 32;
        /// <summary>
        ///  SN最大长度
        /// </summary>
        public const int SN_MAX_LENGHT_CONTAIN_ZERO = 16;
        /// <summary>
        ///  备注最大长度
        /// </summary>
        public const int NOTE_MAX_LENGHT_CONTAIN_ZERO = 256;
        /// <summary>
        ///  昵称最大长度
        /// </summary>
        public const int NICKNAME_MAX_LENGHT_CONTAIN_ZERO = 1024;
        /// <summary>
        ///  位置最大长度
        /// </summary>
        public const int LOCATION_MAX_LENGHT_CONTAIN_ZERO = 1024;
        /// <summary>
        ///  紧急联系人最大长度
        /// </summary>
        public const int EMERGENCYCONTACT_MAX_LENGHT_CONTAIN_ZERO = 1024;
        /// <summary>
        ///  其它备注最大长度
        /// </summary>
        public const int OTHERCOMMENTS_MAX_LENGHT_CONTAIN_ZERO = 1024;
        /// <summary>
        ///  邮箱最大长度
        /// </summary>
        public const int EMAIL_MAX_LENGHT_CONTAIN_ZERO = 64;
        /// <summary>
        ///  来电显示最大长度
        /// </summary>
        public const int CALL_MAX_LENGHT_CONTAIN_ZERO = 16;

        /// <summary>
        /// Unlike the string lengths above, no fixed buffer or struct in this class takes its size
        /// from this limit or from the two after it, so changing any of the three alters no layout
        /// here.
        /// </summary>
        public const int MAX_METAVARIABLE_SINGLE_PACK = 160;
        /// <summary>
        /// At 128 this is smaller than the 160 above it; the two are independent constants, so
        /// raising one does not raise the other.
        /// </summary>
        public const int MAX_GET_METAVARIABLES_SINGLE_PACK = 128;
        /// <summary>
        /// At 130 this sits between the other two limits, and like them it is a plain constant with
        /// no effect on any struct size declared in this class.
        /// </summary>
        public const int MAX_UDP_THIRD_PARTY_REPORT_METAVARIABLE = 130;

        /// <summary>
        ///  调度文件名最大长度
        /// </summary>
        public const int SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO = 200;
        /// <summary>
        ///  文件名最大长度
        /// </summary>
        public const int FILE_NAME_MAX_LENGHT_CONTAIN_ZERO = 200;

        /// <summary>
        ///  更新原因最大长度
        /// </summary>
        public const int REASON_MAX_LENGHT_CONTAIN_ZERO = 256;

        /// <summary>
        ///  试验数据命名最大长度
        /// </summary>
        public const int TEST_NAME_MAX_LENGHT_CONTAIN_ZERO = 72;
        /// <summary>
        ///  停止条件最大长度
        /// </summary>
        public const int EXIT_CONDITION_MAX_LENGHT_CONTAIN_ZERO = 100;
        /// <summary>
        ///  条码最大长度
        /// </summary>
        public const int BARCODE_MAX_LENGHT_CONTAIN_ZERO = 72;
        /// <summary>
        ///  步骤和循环次数最大长度
        /// </summary>
        public const int STEP_CYCLE_MAX_LENGHT_CONTAIN_ZERO = 64;
        /// <summary>
        ///  创建者最大长度
        /// </summary>
        public const int CREATE_MAX_LENGHT_CONTAIN_ZERO = 64;
        /// <summary>
        ///  点评最大长度
        /// </summary>
        public const int COMMENT_MAX_LENGHT_CONTAIN_ZERO = 64;

        /// <summary>
        ///  文件路径最大长度
        /// </summary>
        public const int THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO = 1024;

        /// <summary>
        ///  用于浏览文件最大路径值
        /// </summary>
        public const int THIRD_PARTY_BROWSE_PATH_MAX_LENGHT_CONTAIN_ZERO = 220;

        /// <summary>
        ///  用于浏览文件最大文件名
        /// </summary>
        public const int THIRD_PARTY_FILENAME_MAX_LENGHT_CONTAIN_ZERO = 64;

        /// <summary>
        ///  文件最近修改时间最大长度
        /// </summary>
        public const int THIRD_PARTY_MODIFIED_MAX_LENGHT_CONTAIN_ZERO = 32;

        /// <summary>
        /// 发送字符串的最大长度
        /// </summary>
        public const int THIRD_PARTY_SEND_MSG_MAX_LENGHT_CONTAIN_ZERO = 1024;

#endregion

        #region 数据结构

        /// <summary>
        /// 计量数据结构--DWORD
        /// 结构中的有效字长度为12字节
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        public struct METAVARIABLE_DWORD
        {
            /// <summary>
            /// The code is kept as a raw Int32 at offset 0 and exposed through MetaCode, so the
            /// stored bytes stay a plain four-byte integer while callers work with the enum. The
            /// enum's underlying type is also int, so conversion in either direction neither
            /// truncates nor checks the value.
            /// </summary>
            [FieldOffset(0)]
            private Int32 metaCode;

            /// <summary>
            /// u32Value, i32Value and fValue all start at offset 4 and share the same four bytes,
            /// forming a union: writing one overwrites the others. Reading u32Value after setting
            /// i32Value = -1 gives 4294967295, because the bits are reinterpreted, not converted.
            /// </summary>
            [FieldOffset(4)]
            public UInt32 u32Value;  //数据值：无符号long类型

            /// <summary>
            /// Shares storage with u32Value, so unsigned values above Int32.MaxValue read back
            /// negative here; for example 0x80000000 reads as -2147483648.
            /// </summary>
            [FieldOffset(4)]
            public Int32 i32Value;  //数据值：有符号long类型

            /// <summary>
            /// This is the IEEE 754 float view of the same four bytes, so storing 1.0f makes
            /// u32Value read 0x3F800000. The struct itself records nothing about which of the three
            /// views is valid for a given item, so the reader must know it from other information.
            /// </summary>
            [FieldOffset(4)]
            public float fValue;  //数据值：float类型

            /// <summary>
            /// Neither accessor validates. Any Int32 round-trips unchanged, including values with
            /// no named member, such as 57 or the 0 found in a zero-initialized item.
            /// </summary>
            public ETE_METAVARIABLE_CODE MetaCode  //编码
            {
                set { metaCode = (int)value; }
                get { return (ETE_METAVARIABLE_CODE)metaCode; }
            }
        }

        /// <summary>
        /// 计量数据结构--QWORD
        /// 结构中的有效字长度为16字节
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        public struct METAVARIABLE_QWORD
        {
            /// <summary>
            /// Same pattern as METAVARIABLE_DWORD, but the value overlay is eight bytes, so the
            /// three value fields span offsets 4 through 11 and a QWORD item is larger than a DWORD
            /// item. The list helpers step between items using sizeof of each struct, so the sizes
            /// must stay as declared.
            /// </summary>
            [FieldOffset(0)]
            private Int32 metaCode;

            /// <summary>
            /// i64Value, u64Value and dValue overlap completely, so writing one rewrites all of
            /// them. For example, u64Value = ulong.MaxValue reads back as i64Value = -1, and dValue
            /// = 1.0 makes u64Value read 0x3FF0000000000000.
            /// </summary>
            [FieldOffset(4)]
            public Int64 i64Value;  //数据值：有符号64bit

            /// <summary>
            /// This is the unsigned view of the same eight bytes, so a negative i64Value reads here
            /// as a number above Int64.MaxValue.
            /// </summary>
            [FieldOffset(4)]
            public UInt64 u64Value;  //数据值：无符号64bit

            /// <summary>
            /// The double shares its bits with both integers. Reading dValue after storing an
            /// integer reinterprets the bit pattern instead of converting, so storing i64Value = 1
            /// makes dValue the smallest positive subnormal double, not 1.0.
            /// </summary>
            [FieldOffset(4)]
            public Double dValue;  //数据值：double类型

            /// <summary>
            /// Uses the same unchecked int-to-enum mapping as the DWORD item, so a code outside the
            /// named members is stored and returned as is.
            /// </summary>
            public ETE_METAVARIABLE_CODE MetaCode  //编码
            {
                set { metaCode = (int)value; }
                get { return (ETE_METAVARIABLE_CODE)metaCode; }
            }
        }
        /// <summary>
        /// 计量数据结构--列表
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe partial struct THIRD_PARTY_METAVARIABLES_LIST
        {
            /// <summary>
            /// 记录计量数量类型为DWORD的计量个数，有效大小为结构 METAVARIABLE_DWORD 大小
            /// </summary>
            public UInt16 dwordCount;
            /// <summary>
            /// 记录计量数量类型为QWORD的计量个数，有效大小为结构 METAVARIABLE_QWORD 大小
            /// </summary>
            public UInt16 qwordCount;

            /// <summary>
            /// 获取QWORD开始的位置
            /// </summary>
            /// <param name="ptr"></param>
            /// <returns></returns>
            public static METAVARIABLE_QWORD* GetQWordBeginPtr(THIRD_PARTY_METAVARIABLES_LIST* ptr)
            {
                // QWORD items begin exactly where the DWORD items end, with no gap or alignment
                // step between the two runs, so this only reinterprets the address from
                // GetDWordEndPtr. With dwordCount 0, the QWORD run starts right after the
                // four-byte list header.
                return (METAVARIABLE_QWORD*)VelnorioStruct.THIRD_PARTY_METAVARIABLES_LIST.GetDWordEndPtr(ptr);
            }
            /// <summary>
            /// 获取到最后的位置
            /// </summary>
            /// <param name="ptr"></param>
            /// <returns></returns>
            public unsafe static METAVARIABLE_QWORD* GetQWordEndPtr(THIRD_PARTY_METAVARIABLES_LIST* ptr)
            {
                // The cast binds tighter than +, so qwordCount is added in QWORD-item units. For
                // example, with dwordCount 3, qwordCount 2 and the header at address H, the DWORD
                // run ends at H + 4 + 3·sizeof(METAVARIABLE_DWORD), and the result is that address
                // plus 2·sizeof(METAVARIABLE_QWORD), one past the last item. The counts are used
                // as read, so the caller must hold a buffer at least that long.
                return (METAVARIABLE_QWORD*)VelnorioStruct.THIRD_PARTY_METAVARIABLES_LIST.GetDWordEndPtr(ptr) + (*ptr).qwordCount;
            }
            /// <summary>
            /// 获取DWORD结束的位置（DWORD项紧跟在列表头之后）
            /// </summary>
            /// <param name="ptr"></param>
            /// <returns></returns>
            public static METAVARIABLE_DWORD* GetDWordEndPtr(THIRD_PARTY_METAVARIABLES_LIST* ptr)
            {
                // ptr + 1 steps over one whole list header (two UInt16 counts, four bytes with
                // Pack=1) and lands on the first DWORD item. The cast then makes + dwordCount
                // advance in DWORD-item units. The items must therefore follow the header in the
                // same block of memory.
                return (METAVARIABLE_DWORD*)(ptr + 1) + (*ptr).dwordCount;
            }
            /// <summary>
            /// DWORD的大小
            /// </summary>
            /// <returns></returns>
            public unsafe int DWordItemSize()
            {
                // Returns the byte length of the DWORD run, computed from the count rather than
                // from pointers; dwordCount 3 gives 3 × sizeof(METAVARIABLE_DWORD). A UInt16 count
                // times this small struct size stays well inside int range.
                return this.dwordCount * sizeof(METAVARIABLE_DWORD);
            }
            /// <summary>
            /// QWORD的大小
            /// </summary>
            /// <returns></returns>
            public unsafe int QWordItemSize()
            {
                // Returns the byte length of the QWORD run in the same way. Adding both run sizes
                // to the fixed part gives the total length of a block, which is what
                // GetSizeNotIncludedLabels does.
                return this.qwordCount * sizeof(METAVARIABLE_QWORD);
            }
        }
        /// <summary>
        /// 恢复参数状态的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public UInt32 Channel;
            /// <summary>
            /// 通道状态
            /// </summary>
            public UInt32 channelCode;
            /// <summary>
            /// 步骤索引
            /// </summary>
            public UInt32 StepNum;
            /// <summary>
            /// ID
            /// </summary>
            public Int32 testID;
            /// <summary>
            /// 对齐处理
            /// </summary>
            private fixed byte reserve1[16];

            /// <summary>
            /// 试验名称
            /// </summary>
            public fixed char TestName[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 调度文件名称
            /// </summary>
            public fixed char Schedule[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 创建者
            /// </summary>
            public fixed char Createor[CREATE_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 评论
            /// </summary>
            public fixed char Comment[COMMENT_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 开始时间
            /// </summary>
            public fixed char StartTime[64];
            /// <summary>
            /// 保留位
            /// </summary>
            private fixed byte reserve2[32];
            /// <summary>
            /// 计量数据结构--列表
            /// </summary>
            public THIRD_PARTY_METAVARIABLES_LIST metaVariables;

            /// <summary>
            /// 获取当前结构包含头的大小(不包含结构体内字符串零时指针结边符)
            /// </summary>
            /// <returns></returns>
            public unsafe int GetSizeNotIncludedLabels()
            {
                // Returns the total bytes of this structure plus the variable-length items that
                // trail it. sizeof already counts the embedded metaVariables header, and because
                // that header is the last field, the items found by the list helpers start right
                // at the end of this struct. With dwordCount 2 and qwordCount 0, the result is
                // sizeof(this struct) + 2·sizeof(METAVARIABLE_DWORD). The counts are read from
                // this copy, so they must be set before the call.
                return sizeof(THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES) + this.metaVariables.DWordItemSize() + this.metaVariables.QWordItemSize();
            }
        }
        /// <summary>
        /// VelnorioViewer用户数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ARBINVIEWER_USER
        {
            /// <summary>
            /// This is a raw byte buffer of 32 bytes, not a char buffer like most text fields here,
            /// so whoever fills it must encode the text to bytes first. Password follows
            /// immediately, making the struct exactly 64 bytes.
            /// </summary>
            public fixed byte User[USER_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// Another 32 bytes, contiguous with User because of Pack=1; the whole 64-byte struct
            /// is embedded by value in THIRD_PARTY_USER_LOGIN_CMD.
            /// </summary>
            public fixed byte Password[PASSWORD_MAX_LENGHT_CONTAIN_ZERO];
        }
        /// <summary>
        /// Declared without an access modifier, so this nested enum is private to VelnorioStruct
        /// and its partial declarations. No member has the value 0, so a zeroed value matches
        /// neither member.
        /// </summary>
        enum AUTOCALI_START_RESULT
        {
            /// <summary>
            /// 启动自检成功
            /// </summary>
            CTI_AUTOCALI_START_SUCCESS = 1,
            /// <summary>
            /// 启动自检失败
            /// </summary>
            CTI_AUTOCALI_START_FAILED = 2,
        };
        /// <summary>
        /// An Int32 followed by one Byte with Pack=1 gives a 5-byte struct. Arrays of it are packed
        /// at 5-byte strides, so ChannelIndex is unaligned in every element after the first.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CHANNEL_RESULT
        {
            /// <summary>
            /// 通道索引
            /// </summary>
            public Int32 ChannelIndex;
            /// <summary>
            /// 结果
            /// </summary>
            public Byte Result;
        }

        /// <summary>
        /// 新建/删除文件/文件夹时返回状态
        /// </summary>
        public enum NEW_OR_DELETE_RESULT
        {
            /// <summary>
            /// 新建成功
            /// </summary>
            CTI_NEW_SUCCESS = 1,
            /// <summary>
            /// 删除成功
            /// </summary>
            CTI_DELETE_SUCCESS = 2,
            /// <summary>
            /// 新建失败
            /// </summary>
            CTI_NEW_FAILED = 3,
            /// <summary>
            /// 新建失败，原因为新建文件添加到Gloabal目录失败
            /// </summary>
            CTI_NEW_FAILED_ADD_FOLDER = 4,
            /// <summary>
            /// 删除失败
            /// </summary>
            CTI_DELETE_FAILED = 5,
            /// <summary>
            /// 删除失败，原因为扩展名不符
            /// </summary>
            CTI_DELETE_FAILED_EXTENSION = 6,
            /// <summary>
            /// 删除失败，原因为使用中，不能删除
            /// </summary>
            CTI_DELETE_FAILED_TEXT_RUNNING = 7,
            /// <summary>
            /// 删除失败，因为主机路径指向的数据不存在
            /// </summary>
            CTI_DELETE_FAILED_EXIST = 8,
        }
        /// <summary>
        /// 新建/删除文件/文件夹
        /// </summary>
        public enum NEW_OR_DELETE_TYPE
        {
            /// <summary>
            /// 删除文件/文件夹
            /// </summary>
            CTI_DELETE = 0,
            /// <summary>
            /// 新建文件/文件夹
            /// </summary>
            CTI_NEW = 1,
        }
        /// <summary>
        /// 浏览文件夹后的结果
        /// </summary>
        public enum BROWSE_DIRECTORY_RESULT
        {
            /// <summary>
            /// 浏览文件夹成功，包含调度文件夹
            /// </summary>
            CTI_BROWSE_DIRECTORY_SUCCESS = 1,
            /// <summary>
            /// 浏览文件夹成功，不含调度文件夹
            /// </summary>
            CTI_BROWSE_SCHEDULE_SUCCESS = 2,
            /// <summary>
            /// 浏览文件夹成功，不含bp文件
            /// </summary>
            CTI_BROWSE_SCHEDULE_VERSION1_SUCCESS = 3,
            /// <summary>
            /// 浏览文件失败
            /// </summary>
            CTI_BROWSE_DIRECTORY_FAILED = 4,
        }

        /// <summary>
        /// Packs, back to back, a UInt32 type, a 64-unit UTF-16 name (128 bytes), an Int32 size and
        /// a 32-unit modified-time string (64 bytes). dwSize is signed, so sizes above
        /// Int32.MaxValue cannot be represented.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct DirFileInfo
        {
            /// <summary>
            /// 查找到的类型
            /// </summary>
            public UInt32 Type;
            /// <summary>
            /// 查找文件、目录名用，里面存储的是Unicode编码名称
            /// </summary>
            public fixed char DirFileName[THIRD_PARTY_FILENAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 查对应文件、目录的大小
            /// </summary>
            public Int32 dwSize;
            /// <summary>
            /// 文件最近修改时间，里面存储的是Unicode编码
            /// </summary>
            public fixed char wcModified[THIRD_PARTY_MODIFIED_MAX_LENGHT_CONTAIN_ZERO];
        }

        /// <summary>
        /// 相对路径的调度文件
        /// </summary>
        public unsafe struct ScheduleFileRelativePath
        {
            /// <summary>
            /// 文件名，里面存储的是Unicode编码
            /// </summary>
            public fixed char FileName[THIRD_PARTY_BROWSE_PATH_MAX_LENGHT_CONTAIN_ZERO];
        }

        /// <summary>
        /// 更新的参数数据
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ParameterData
        {
            /// <summary>
            /// 数据类型
            /// </summary>
            public UInt16 Datatype;
            /// <summary>
            /// 数据值
            /// </summary>
            public double Value;
        }

        /// <summary>
        /// arbin数据测量数据类型
        /// </summary>
        public enum ETE_METAVARIABLE_CODE
        {
            /// <summary>
            /// Codes start at 1, so the zero value has no name here; that is what a freshly zeroed
            /// METAVARIABLE_DWORD or METAVARIABLE_QWORD reports through MetaCode. Every named value
            /// is at most 255, so each fits in the ushort m_MV_MetaCode fields and even in one
            /// byte.
            /// </summary>
            MetaCode_PV_StepIndex = 1,
            MetaCode_PV_CycleIndex = 2,
            MetaCode_PV_Steptime = 3,
            MetaCode_PV_TestTime = 4,
            /// <summary>
            /// The same quantity gets separate codes under different prefixes; AC_Impedance is 5
            /// here, 12 with LS_ and 41 with LC_. These are distinct enum values, not aliases.
            /// </summary>
            MetaCode_PV_AC_Impedance = 5,
            MetaCode_PV_ACR = 6,
            MetaCode_PV_VmaxOnCycle = 7,
            MetaCode_MV_SpecificCapacity = 8,
            MetaCode_MV_NorminalCapacity = 9,
            /// <summary>
            /// dVdt appears as 10 with LS_, 20 with LC_ and 27 with PV_. No two members of this
            /// enum share a value, so Enum.GetName and switch statements treat each as a separate
            /// case.
            /// </summary>
            MetaCode_LS_dVdt = 10,
            MetaCode_LS_dIdt = 11,
            MetaCode_LS_AC_Impedance = 12,
            MetaCode_LS_VmaxOnCycle = 13,
            MetaCode_PV_PulseStageAveVol = 14,
            MetaCode_PV_PulseAveVol = 15,
            /// <summary>
            /// The four DV_ codes run from 16 to 19, but a fifth DV_ member sits far away at 81, so
            /// a range check over 16–19 would miss it.
            /// </summary>
            MetaCode_DV_Time = 16,
            MetaCode_DV_Current = 17,
            MetaCode_DV_Voltage = 18,
            MetaCode_DV_PulseCycle = 19,
            MetaCode_LC_dVdt = 20,
            /// <summary>
            /// PV_Voltage and PV_Current are 21 and 22, their LS_ forms are 121 and 122, and their
            /// LC_ forms are 221 and 222. Across the six suffixes Voltage through DischargeEnergy,
            /// the three prefixes differ by exactly 100. StepIndex (1, 100, 216) does not follow
            /// that pattern.
            /// </summary>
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
            MetaCode_PV_BuildIn_V1 = 48,
            MetaCode_PV_BuildIn_V2 = 49,
            MetaCode_PV_BuildIn_V3 = 50,
            MetaCode_PV_BuildIn_V4 = 51,
            /// <summary>
            /// MV_UD1 to MV_UD4 are 52–55, while MV_UD5 to MV_UD16 continue at 105–116, so the
            /// sixteen user-data codes do not form one contiguous range. The fMV_UD field notes in
            /// THIRD_PARTY_CHANNEL_START_DATA_DESC follow the same split.
            /// </summary>
            MetaCode_MV_UD1 = 52,
            MetaCode_MV_UD2 = 53,
            MetaCode_MV_UD3 = 54,
            MetaCode_MV_UD4 = 55,
            /// <summary>
            /// 56 ends this run. Values 57 to 60 have no member, so casting them gives unnamed enum
            /// values for which Enum.IsDefined returns false.
            /// </summary>
            MetaCode_MV_NorminalCapacitor = 56,
            /// <summary>
            /// The timer, capacity, energy and counter codes form one contiguous block from 61 to
            /// 76.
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
            /// <summary>
            /// Counters 1–4 are 73–76, while Counters 5–8 are 232–235. THIRD_PARTY_RESUME_DATA has
            /// slots for only four counters.
            /// </summary>
            MetaCode_TC_Counter1 = 73,
            MetaCode_TC_Counter2 = 74,
            MetaCode_TC_Counter3 = 75,
            MetaCode_TC_Counter4 = 76,
            MetaCode_PV_CV_StageTime = 77,
            MetaCode_PV_CV_StageCurrent = 78,
            MetaCode_PV_ChargeCapacityTime = 79,
            MetaCode_PV_DischargeCapacityTime = 80,
            MetaCode_DV_CCCV_TB_PulseInterval = 81,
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
            /// <summary>
            /// The value 93 is skipped between BuiltIn_Data8 (92) and Error_IV (94).
            /// </summary>
            MetaCode_PV_BuiltIn_Data8 = 92,
            /// <summary>
            /// The six error codes from 94 to 99 are consecutive.
            /// </summary>
            MetaCode_PV_Error_IV = 94,
            MetaCode_PV_Error_AUX = 95,
            MetaCode_PV_Error_DCDC = 96,
            MetaCode_PV_Error_CANBMS = 97,
            MetaCode_PV_Error_SMB = 98,
            MetaCode_PV_Error_INVERTER = 99,
            /// <summary>
            /// LS_StepIndex is 100 and LS_CycleIndex is 101. No member has the value 102;
            /// LS_StepTime resumes at 103.
            /// </summary>
            MetaCode_LS_StepIndex = 100,
            MetaCode_LS_CycleIndex = 101,
            MetaCode_LS_StepTime = 103,
            MetaCode_LS_TestTime = 104,
            MetaCode_MV_UD5=105,
            MetaCode_MV_UD6=106,
            MetaCode_MV_UD7=107,
            MetaCode_MV_UD8=108,
            MetaCode_MV_UD9=109,
            MetaCode_MV_UD10=110,
            MetaCode_MV_UD11=111,
            MetaCode_MV_UD12=112,
            MetaCode_MV_UD13=113,
            MetaCode_MV_UD14=114,
            MetaCode_MV_UD15=115,
            MetaCode_MV_UD16=116,
            /// <summary>
            /// MV_C_Rate at 120 sits between the user-data block, which ends at 116, and LS_Voltage
            /// at 121; 117 to 119 have no member.
            /// </summary>
            MetaCode_MV_C_Rate = 120,

            MetaCode_LS_Voltage = 121,

            MetaCode_LS_Current = 122,

            MetaCode_LS_ChargeCapacity = 123,

            MetaCode_LS_DischargeCapacity = 124,

            MetaCode_LS_ChargeEnergy = 125,

            MetaCode_LS_DischargeEnergy = 126,

            /// <summary>
            /// After LS_DischargeEnergy (126), the values 127–129 have no member.
            /// LS_InternalResistance and LS_ACR take 130 and 131, and then nothing is named until
            /// 216.
            /// </summary>
            MetaCode_LS_InternalResistance = 130,

            MetaCode_LS_ACR = 131,
            //循环首周期
            MetaCode_LC_StepIndex = 216,

            /// <summary>
            /// The LC_ codes fill 216–226 contiguously, starting with LC_StepIndex at 216.
            /// </summary>
            MetaCode_LC_CycleIndex = 217,

            MetaCode_LC_TestTime = 218,

            MetaCode_LC_InternalResistance = 219,

            MetaCode_LC_ACR = 220,

            MetaCode_LC_Voltage = 221,

            MetaCode_LC_Current = 222,

            MetaCode_LC_ChargeCapacity = 223,

            MetaCode_LC_DischargeCapacity = 224,

            MetaCode_LC_ChargeEnergy = 225,

            MetaCode_LC_DischargeEnergy = 226,

            /// <summary>
            /// The five PV_EIS codes fill 227–231, directly after the LC_ block.
            /// </summary>
            MetaCode_PV_EISTestID = 227,

            MetaCode_PV_EISZmod = 228,

            MetaCode_PV_EISZphz = 229,

            MetaCode_PV_EISZreal = 230,

            MetaCode_PV_EISZimg = 231,
            //新增counter
            MetaCode_TC_Counter5 = 232,
            /// <summary>
            /// Counters 5–8 run from 232 to 235. Values 236 through 251 have no member before
            /// LC_StepTime at 252.
            /// </summary>
            MetaCode_TC_Counter6 = 233,
            MetaCode_TC_Counter7 = 234,
            MetaCode_TC_Counter8 = 235,

            //一个循环的步骤时间
            MetaCode_LC_StepTime = 252,

            /// <summary>
            /// 253 and 254 follow LC_StepTime with no gap.
            /// </summary>
            MetaCode_PV_UNIT_DI1 = 253,

            MetaCode_PV_UNIT_DI2 = 254,

            /// <summary>
            /// 255 is the largest code and the maximum of one unsigned byte. Any stored code above
            /// it, or any value in the gaps, is not a named member.
            /// </summary>
            MetaCode_MV_COUNT = 255
        }
        /// <summary>
        /// 计量数据类型
        /// </summary>
        public enum METAVARIABLE_VALUE_TYPE
        {
            /// <summary>
            /// Zero maps to Long, so a zeroed field of type int or byte, such as the MV_ValueType
            /// fields below, reads as Long when cast to this enum.
            /// </summary>
            Long = 0,
            Double = 1,
            String = 2,
        }

        /// <summary>
        /// 数据结构-用于CTI获取自检的命令代码
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_AUTOCALI_START_CODE
        {
            /// <summary>
            /// 保留位，供以后用于
            /// </summary>
            public fixed byte Reserved[102];
        }
        /// <summary>
        /// 数据结构-CTI反馈给ArbinViewer自检成功通知
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_AUTOCALI_START_FEED_CODE
        {
            /// <summary>
            /// 启动自检是否成功
            /// </summary>
            public uint Result;
        }
        /// <summary>
        /// 数据结构-辅助通道的值
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct THIRD_PARTY_AUX_VALUE
        {
            /// <summary>
            /// 值
            /// </summary>
            public float Value;
            /// <summary>
            /// 变化率
            /// </summary>
            public float dtValue;
        }
        /// <summary>
        /// 数据结构-BMS的值
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct THIRD_PARTY_BMS_VALUE
        {
            /// <summary>
            /// 索引
            /// </summary>
            public uint Index;
            /// <summary>
            /// 值
            /// </summary>
            public double Value;
        }
        /// <summary>
        /// 数据结构-SMB的值
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct THIRD_PARTY_SMB_VALUE
        {
            /// <summary>
            /// 索引
            /// </summary>
            public uint Index;
            /// <summary>
            /// 类型
            /// </summary>
            public uint nType;
        }
        /// <summary>
        /// 数据结构-用于ArbinViewer通知CTI浏览目录
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_BROWSE_DIRECTORY
        {
            /// <summary>
            /// 浏览的路径，里面存储的是utf-8编码
            /// </summary>
            public fixed char DirectoryPath[THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO];
        }
        /// <summary>
        /// 数据结构-CTI通知ArbinViewer浏览目录完成
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_BROWSE_DIRECTORY_FEED
        {
            /// <summary>
            /// 浏览文件夹是否成功 0:浏览文件夹成功，包含调度文件夹。1:浏览文件夹成功，不含调度文件夹（判断有没有bp文件，如果没有就不返回目录），2：浏览文件失败
            /// </summary>
            public uint Result;
            /// <summary>
            /// 反馈多少文件，考虑到下位机内存限制，最多一次50个文件，后续发送多条
            /// </summary>
            public uint nDirFileCount;
        }
        /// <summary>
        /// 数据结构-VelnorioViewer用于告诉CTI需要监控的通道数目
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHANNEL_INFO_FEEDBACK
        {
            /// <summary>
            /// IV通道索引
            /// </summary>
            public uint ChannelNum;
        }
        /// <summary>
        /// 恢复参数状态的数据结构 用于旧A25/C29版本
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHANNEL_RESUME_DATA_DESC
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public UInt32 Channel;
            /// <summary>
            /// 通道状态
            /// </summary>
            public UInt32 channelCode;
            /// <summary>
            /// 步骤索引
            /// </summary>
            public UInt32 StepNum;

            /// <summary>
            /// 试验名称
            /// </summary>
            public fixed char TestName[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 调度文件名称
            /// </summary>
            public fixed char Schedule[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 创建者
            /// </summary>
            public fixed char Createor[CREATE_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 评论
            /// </summary>
            public fixed char Comment[COMMENT_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 开始时间
            /// </summary>
            public fixed char StartTime[64];
            /// <summary>
            /// 恢复参数状态的数据结构,在通信是最后赋值的
            /// </summary>
            public THIRD_PARTY_RESUME_DATA ResumeData;
        }

        /// <summary>
        /// 恢复参数状态的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHANNEL_RESUME_DATA_EX
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public UInt32 Channel;

            /// <summary>
            /// 试验名称
            /// </summary>
            public fixed char TestName[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 调度文件名称
            /// </summary>
            public fixed char Schedule[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 使用第N个调度文件中中定义的TestSettingName
            /// </summary>
            public UInt32 nSelectStep;
            /// <summary>
            /// 恢复参数状态的数据结构,在通信是最后赋值的
            /// </summary>
            public THIRD_PARTY_RESUME_DATA ResumeData;
        }
        /// <summary>
        /// 恢复的数据
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct THIRD_PARTY_RESUME_DATA
        {
            /// <summary>
            /// 循环次数
            /// </summary>
            public UInt32 Cycle;
            /// <summary>
            /// 测试时间
            /// </summary>
            public double TestTime;
            /// <summary>
            /// 步骤时间
            /// </summary>
            public double StepTime;
            /// <summary>
            /// 充电容量
            /// </summary>
            public double CCapacity;
            /// <summary>
            /// 放电容量
            /// </summary>
            public double DCapacity;
            /// <summary>
            /// 充电能量
            /// </summary>
            public double CEnergy;
            /// <summary>
            /// 放电能量
            /// </summary>
            public double DEnergy;
            /// <summary>
            /// With Pack=1 and no char fields, THIRD_PARTY_RESUME_DATA is blittable and its sizeof
            /// is exactly 244 bytes. The layout is Cycle at 0, six doubles from 4, these twelve TC_
            /// doubles from 52, four Single counters from 148, two capacity-time doubles from 164
            /// and sixteen Single MVUD values from 180. Reordering or retyping any field shifts
            /// every later offset.
            /// </summary>
            public double TC_Time1;
            public double TC_Time2;
            public double TC_Time3;
            public double TC_Time4;
            public double TC_CCapacity1;
            public double TC_CCapacity2;
            public double TC_DCapacity1;
            public double TC_DCapacity2;
            public double TC_CEnergy1;
            public double TC_CEnergy2;
            public double TC_DEnergy1;
            public double TC_DEnergy2;
            /// <summary>
            /// The counters are four-byte Single values, unlike the eight-byte doubles before them,
            /// and the four of them fill offsets 148 to 163.
            /// </summary>
            public Single MV_Counter1;
            public Single MV_Counter2;
            public Single MV_Counter3;
            public Single MV_Counter4;
            /// <summary>
            /// 充电容量时间
            /// </summary>
            public double ChargeCapacityTime;
            /// <summary>
            /// 放电容量时间
            /// </summary>
            public double DischargeCapacityTime;
            /// <summary>
            /// Sixteen Single values (64 bytes) end the struct at offset 244. They follow the
            /// MV_UD1–MV_UD16 order of ETE_METAVARIABLE_CODE, but no code is stored beside them, so
            /// position alone distinguishes them.
            /// </summary>
            public Single MVUD1;
            public Single MVUD2;
            public Single MVUD3;
            public Single MVUD4;
            public Single MVUD5;
            public Single MVUD6;
            public Single MVUD7;
            public Single MVUD8;
            public Single MVUD9;
            public Single MVUD10;
            public Single MVUD11;
            public Single MVUD12;
            public Single MVUD13;
            public Single MVUD14;
            public Single MVUD15;
            public Single MVUD16;
        }
        /// <summary>
        /// 启动参数的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHANNEL_START_DATA_DESC
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public UInt32 Channel;
            /// <summary>
            /// 通道状态
            /// </summary>
            public UInt32 channelCode;
            /// <summary>
            /// 启动处理的测试类型，在使用第几次测试中script中TestSetting中定义的testname
            /// </summary>
            public UInt32 TestNameNum;
            /// <summary>
            /// 从第N步开始循环执行，使用nSelectStep
            /// </summary>
            public UInt32 StepNum;

            /// <summary>
            /// 调度文件名称
            /// </summary>
            public fixed char Schedule[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// The number after the dashes on each of these sixteen fields equals the
            /// ETE_METAVARIABLE_CODE value of the matching MV_UD member: 52–55 here and 105–116
            /// below. The fields carry no code themselves, so field order decides which value is
            /// which. They follow the Schedule char buffer directly, with no padding.
            /// </summary>
            public Single fMV_UD1; //0--52
            public Single fMV_UD2; //0--53
            public Single fMV_UD3; //0--54
            public Single fMV_UD4; //0--55
            /// <summary>
            /// From the fifth value on, the noted code jumps from 55 to 105, matching the split
            /// user-data ranges in the enum.
            /// </summary>
            public Single fMV_UD5;//0--105
            public Single fMV_UD6;//0--106
            public Single fMV_UD7;//0--107
            public Single fMV_UD8;//0--108
            public Single fMV_UD9;//0--109
            public Single fMV_UD10;//0--110
            public Single fMV_UD11;//0--111
            public Single fMV_UD12;//0--112
            public Single fMV_UD13;//0--113
            public Single fMV_UD14;//0--114
            public Single fMV_UD15;//0--115
            /// <summary>
            /// This is the last field, so the struct ends after these sixteen four-byte values (64
            /// bytes in all).
            /// </summary>
            public Single fMV_UD16;//0--116
        }
        /// <summary>
        /// 启动参数的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHANNEL_START_DATA_EX
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public UInt32 Channel;
            /// <summary>
            /// 试验名称
            /// </summary>
            public fixed char TestName[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 调度文件名称
            /// </summary>
            public fixed char Schedule[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 创建者
            /// </summary>
            public fixed char Createor[CREATE_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 评论
            /// </summary>
            public fixed char Comment[COMMENT_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 使用第N个调度文件中中定义的TestSettingName
            /// </summary>
            public UInt32 nSelectStep;
            /// <summary>
            /// 启动数据,在通信时最后赋值
            /// </summary>
            public THIRD_PARTY_RESUME_DATA ResumeData;
        }

        /// <summary>
        /// 数据结构-用于ArbinViewer检查文件是否有效
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHECK_FILE
        {
            /// <summary>
            /// 文件路径全路径，里面存储的是Unicode编码
            /// </summary>
            public fixed char FileName[FILE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 保留位，供以后用于
            /// </summary>
            public fixed byte Reserved[24];
        }
        /// <summary>
        /// 数据结构-CTI反馈给ArbinViewer检查文件是否有效的回复信息(文件是否有效，以及无效的原因)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CHECK_FILE_FEED
        {
            /// <summary>
            /// 文件是否有效 1-有效 2-无效
            /// </summary>
            public byte Result;
            /// <summary>
            /// 文件无效的原因，里面存储的是Unicode编码
            /// </summary>
            public fixed char Reason[REASON_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 文件路径全路径，里面存储的是Unicode编码
            /// </summary>
            public fixed char FilePath[THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 保留位，供以后用于
            /// </summary>
            public fixed byte Reserved[24];
        }
        /// <summary>
        /// 数据结构-用于Arbinviewer和CTI通信的所有命令代码
        /// WORD exdesc
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CMD
        {
            /// <summary>
            /// 命令代码
            /// </summary>
            public uint dwCmd;
            /// <summary>
            /// 扩展描述值--结果值
            /// </summary>
            public uint dwCmd_Extend;
        }
        /// <summary>
        /// 数据结构-VelnorioViewer告诉CTI结束通讯,是否强制结束其他程序--连接
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CONNECT
        {
            /// <summary>
            /// 是否踢掉其他的软件连接
            /// </summary>
            public uint dwSetKickOut;
            /// <summary>
            /// 保留位
            /// </summary>
            public fixed byte btReserved1[32];
        }
        /// <summary>
        /// 数据结构-CTI告诉ArbinViewer结束通讯的返回结果,CTI是否允许强制结束其他程序--连接反馈
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CONNECT_FEEDBACK
        {
            /// <summary>
            /// 是否踢掉其他的软件连接
            /// </summary>
            public uint dwSetKickOut;
            /// <summary>
            /// 连接结果
            /// </summary>
            public uint dwConnectResult;
            /// <summary>
            /// 保留位
            /// </summary>
            public fixed byte btReserved1[32];
        }
        /// <summary>
        /// 数据结构-用于ArbinViewer通知CTI Continue通道
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CONTINUE
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public uint ChannelNum;
        }
        /// <summary>
        /// 数据结构-用于CTI返回给ArbinViewer通道Continue结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CONTINUE_FEED_BACK
        {
            /// <summary>
            /// 指定通道号
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 通道状态
            /// </summary>
            public byte btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[101];
        }
        /// <summary>
        /// 要将文件分配给通道的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_ASSIGN_FILE
        {
            /// <summary>
            /// 指定通道数
            /// </summary>
            public int ChannelCount;
            /// <summary>
            /// 文件名
            /// </summary>
            public fixed char FileName[FILE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 是否支持其他特性
            /// </summary>
            public byte IsForAllChans;
            /// <summary>
            /// 文件类型
            /// </summary>
            public byte FileType;
            /// <summary>
            /// 保留位
            /// </summary>
            public fixed byte Reserved1[6];
        }
        /// <summary>
        /// 设置文件，并将反馈的结构发送到ArbinViewer中
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_ASSIGN_FILE_FEED
        {
            /// <summary>
            /// 通道数
            /// </summary>
            public int ChannelCount;
            /// <summary>
            /// 原因
            /// </summary>
            public fixed char Reason[REASON_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[8];
        }
        /// <summary>
        /// 将Sdu分配到通道(Arbinviewer设置通道电池值的信息)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_ASSIGN_SDU
        {
            /// <summary>
            /// 请求开启的通道号
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 分配Sdu文件的给所有分配文件的通道
            /// </summary>
            public byte AssignSduAll;
            /// <summary>
            /// 调度模板名称
            /// </summary>
            public fixed char ScheduleName[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 计算后的容量
            /// </summary>
            public Single flCapacity;
            /// <summary>
            /// 测量ID
            /// </summary>
            public fixed char ItemId[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// These sixteen Single user-data values are the same set as in
            /// THIRD_PARTY_CHANNEL_START_DATA_DESC. They sit after flCapacity and ItemId and before
            /// Reserved1, adding 64 bytes and moving Reserved1 by that amount.
            /// </summary>
            public Single fMV_UD1;
            public Single fMV_UD2;
            public Single fMV_UD3;
            public Single fMV_UD4;

            public Single fMV_UD5;
            public Single fMV_UD6;
            public Single fMV_UD7;
            public Single fMV_UD8;

            public Single fMV_UD9;
            public Single fMV_UD10;
            public Single fMV_UD11;
            public Single fMV_UD12;

            public Single fMV_UD13;
            public Single fMV_UD14;
            public Single fMV_UD15;
            /// <summary>
            /// Reserved1 starts right after this value, because Pack=1 inserts no padding.
            /// </summary>
            public Single fMV_UD16;

            /// <summary>
            /// 保留位
            /// </summary>
            public fixed byte Reserved1[32];
        }
        /// <summary>
        /// 将Sdu分配到通道(Arbinviewer设置通道信息的反馈)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_ASSIGN_SDU_FEED_BACK
        {
            /// <summary>
            /// 分配Sdu文件通道
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 通道状态
            /// </summary>
            public byte btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[101];
        }
        /// <summary>
        /// 修改测量值
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SET_MV_VALUE
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public uint m_dwIvChannelGlobalIndex;
            /// <summary>
            /// 测量结果类型
            /// </summary>
            public int MV_Type;
            /// <summary>
            /// 功能码
            /// </summary>
            public int MV_MetaCode;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[16];
            /// <summary>
            /// 数据类型
            /// </summary>
            public int MV_ValueType;
            /// <summary>
            /// THIRD_PARTY_SET_MV_VALUE is blittable and 52 bytes long: channel at 0, MV_Type at 4,
            /// MV_MetaCode at 8, sixteen reserved bytes at 12, MV_ValueType at 28, this four-byte
            /// METAVARIABLE_DATA at 32 and sixteen more reserved bytes at 36. The payload is only a
            /// Single, whatever MV_ValueType holds.
            /// </summary>
            public METAVARIABLE_DATA MV_Data;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved2[16];
        }
        /// <summary>
        /// 修改测量值反馈
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SET_MV_Value_FEED_BACK
        {
            /// <summary>
            /// The channel index is a signed int, followed by a one-byte result and 101 reserved
            /// bytes, 106 bytes in all. Many other feedback structs in this class share this exact
            /// 4 + 1 + 101 shape, including those for continue, SDU assignment, jump, resume, start
            /// and schedule stop.
            /// </summary>
            public int m_dwIvChannelGlobalIndex;
            /// <summary>
            /// 结果 仅仅只有CTI_IPC_ITEM_MV_VALUE_SUCCESS
            /// </summary>
            public byte m_btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }
        /// <summary>
        /// 数据结果-VelnorioViewer向CTI发出获取序列号请求的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_SERIAL
        {
            /// <summary>
            /// 获取的序列号
            /// </summary>
            public uint m_dwGetSerialNum;
            /// <summary>
            /// 获取结果
            /// </summary>
            public byte m_btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }
        /// <summary>
        /// 数据结果-CTI通知ArbinViewer序列号反馈数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_SERIAL_FEED_BACK
        {
            /// <summary>
            /// 通道的测量序列号(请求中序列号)
            /// </summary>
            public int m_dwGetSerialNum;
            /// <summary>
            /// 获取结果
            /// </summary>
            public byte m_btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }

        /// <summary>
        /// 数据结构-用于ArbinViewer通知CTI跳通道，停制定步骤
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_JUMP_CHANNEL
        {
            /// <summary>
            /// 步骤索引
            /// </summary>
            public int m_stepNum;
            /// <summary>
            /// 指定通道号
            /// </summary>
            public int m_channelIndex;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }
        /// <summary>
        /// 数据结构-用于CTI返回给ArbinViewer通道跳通道和停指定步骤结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_JUMP_CHANNEL_FEED_BACK
        {
            /// <summary>
            /// 指定通道号
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 通道状态
            /// </summary>
            public byte m_btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }
        /// <summary>
        /// 数据结构-VelnorioViewer告诉CTI新建文件夹-THIRD_PARTY_NEW_FOLDER_CODE
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_NEW_FOLDER_CODE
        {
            /// <summary>
            /// 新建文件路径，里面存储的是Unicode编码
            /// </summary>
            public fixed char FilePath[THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO];
        }
        /// <summary>
        /// 数据结构-用于CTI返回给ArbinViewer THIRD_PARTY_NEW_FOLDER_FEED_CODE
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_NEW_FOLDER_FEED_CODE
        {
            /// <summary>
            /// 新建文件夹结果  NEW_OR_DELETE_RESULT
            /// </summary>
            public uint Result;
        }
        /// <summary>
        /// 数据结构-Arbinviewer发送到CTI删除/新建文件数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_NEW_OR_DELETE_CODE
        {
            /// <summary>
            /// 删除/新建文件的标志
            /// </summary>
            public uint Type;
            /// <summary>
            /// 全路径,FilePath中存储的是utf-8编码
            /// </summary>
            public fixed char FilePath[THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO];
        }

        /// <summary>
        /// 数据结构-CTI返回给Arbin删除文件夹反馈
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_NEW_OR_DELETE_FEED_CODE
        {
            /// <summary>
            /// 删除结果  NEW_OR_DELETE_RESULT 
            /// </summary>
            public uint Result;
        }
        /// <summary>
        /// 数据结构-VelnorioViewer告诉CTI恢复通道数据
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_RESUME
        {
            /// <summary>
            /// CTI根据IV模块值反算出的Slot,B口以上存在IV和ICC的索引值不同，CTI需要通过IV模块值反算出Slot,Slot未命中返回操作失败，最大16个Slot，保留0Slot不用,有效为-1
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 是否恢复通道的所有参数
            /// </summary>
            public byte ResumeAll;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[101];
        }
        /// <summary>
        /// 数据结构-用于CTI返回ArbinViewer恢复参数状态的结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_RESUME_FEED_BACK
        {
            /// <summary>
            /// CTI根据IV模块值反算出的Slot,B口以上存在IV和ICC的索引值不同，CTI需要通过IV模块值反算出Slot,Slot未命中返回操作失败，最大16个Slot，保留0Slot不用
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 结果值
            /// </summary>
            public byte btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[101];
        }
        /// <summary>
        /// 数据结构-VelnorioViewer告诉CTI恢复通道数据(扩展)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct THIRD_PARTY_RESUME_EX
        {
            /// <summary>
            /// 通道索引
            /// </summary>
            public uint ChannelNum;
        }
        /// <summary>
        /// 数据结构-用于CTI返回ArbinViewer恢复参数状态的结果(扩展)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_RESUME_EX_FEED_BACK
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 结果值
            /// </summary>
            public byte btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[101];
        }
        /// <summary>
        /// 数据结构-向CTI获取扩展信息的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_STATUS_EXTEND_INFOMATION
        {
            /// <summary>
            /// 通道编号
            /// </summary>
            public ushort ChannelIndex;
            /// <summary>
            /// 调度文件名称
            /// </summary>
            public fixed char TestObjectName[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 试验名称
            /// </summary>
            public fixed char ChartName[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 额定容量
            /// </summary>
            public float NorminalCapacity;
            /// <summary>
            /// 最高充电电流
            /// </summary>
            public float MaxCurrentCharge;
            /// <summary>
            /// 最低充电电压
            /// </summary>
            public float MinVoltageCharge;
            /// <summary>
            /// 最高充电电压
            /// </summary>
            public float MaxVoltageCharge;
            /// <summary>
            /// 额定电压
            /// </summary>
            public float NominalVoltage;
            /// <summary>
            /// 额定电容
            /// </summary>
            public float NominalCapacitance;
            /// <summary>
            /// 额定内阻
            /// </summary>
            public float NominalIR;
            /// <summary>
            /// 比容量
            /// </summary>
            public float SpecificCapacity;
            /// <summary>
            /// 是否自动更新额定容量
            /// </summary>
            public byte AutoCalculate;
            /// <summary>
            /// 质量
            /// </summary>
            public float Mass;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[256];
        }
        /// <summary>
        /// 数据架构-VelnorioViewer向CTI获取信息的数据结构-简单类型(内部测试使用)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_CHANNELS_INFO
        {
            /// <summary>
            /// 仅仅通道序号
            /// </summary>
            public Int16 OnlyChannel;
            /// <summary>
            /// 信息类型
            /// </summary>
            public Int16 InfoType;
            /// <summary>
            /// 是否要某种类型
            /// </summary>
            public UInt32 NeedTypeSet;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte btReserved1[32];
        }

        /// <summary>
        /// 数据架构-VelnorioViewer向CTI获取信息的数据结构-简单类型(最新的支持新Item的通道信息)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_CHANNELS_INFO_SIMPLE_MODE
        {
            /// <summary>
            /// 仅仅通道序号
            /// </summary>
            public Int16 OnlyChannel;
            /// <summary>
            /// 信息类型
            /// </summary>
            public Int16 InfoType;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte btReserved1[36];
        }

        /// <summary>
        /// 数据架构-VelnorioViewer向CTI获取信息的数据结构-简单类型(最新的支持新Item的通道信息)
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_CHANNELS_EXTEND_INFO
        {
            /// <summary>
            /// 仅仅通道序号
            /// </summary>
            public Int16 OnlyChannel;
            /// <summary>
            /// 信息类型
            /// </summary>
            public Int16 InfoType;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[32];
        }

        /// <summary>
        /// 数据架构-VelnorioViewer向CTI获取信息的数据结构-简单类型(最新的支持新Item的通道信息)--反馈
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_CHANNELS_EXTEND_INFO_FEED
        {
            /// <summary>
            /// 总共的（每次XX个包）
            /// </summary>
            public int ChannelCount;
        }
        /// <summary>
        /// 数据结构-通信数据包头
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_HEADER
        {
            /// <summary>
            /// 校验和
            /// </summary>
            public UInt64 Token;
            /// <summary>
            /// 数据包的长度
            /// </summary>
            public uint dwLen;
        }
        /// <summary>
        /// 数据结构-VelnorioViewer启动通道的命令参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_START
        {
            /// <summary>
            /// 通道测量
            /// </summary>
            public fixed char TestName[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 通道索引
            /// </summary>
            public uint ChannelNum;
        }
        /// <summary>
        /// 数据结构-VelnorioViewer启动通道的命令参数
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_START_EX
        {
            /// <summary>
            /// 通道索引
            /// </summary>
            public uint ChannelNum;
        }
        /// <summary>
        /// 数据结构-VelnorioViewer通知CTI启动通道 - 启动通道反馈
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_START_FEED_BACK
        {
            /// <summary>
            /// CTI根据IV模块值反算出的Slot,B口以上存在IV和ICC的索引值不同，CTI需要通过IV模块值反算出Slot,Slot未命中返回操作失败，最大16个Slot，保留0Slot不用
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 通道状态
            /// </summary>
            public byte btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[101];
        }
        /// <summary>
        /// 数据结构-VelnorioViewer通知CTI启动通道 - 启动通道反馈
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_START_EX_FEED_BACK
        {
            /// <summary>
            /// CTI根据IV模块值反算出的Slot,B口以上存在IV和ICC的索引值不同，CTI需要通过IV模块值反算出Slot,Slot未命中返回操作失败，最大16个Slot，保留0Slot不用
            /// </summary>
            public int dwIvChannelGlobalIndex;
            /// <summary>
            /// 通道状态
            /// </summary>
            public byte btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[101];
        }
        /// <summary>
        /// 数据结构-VelnorioViewer通知CTI停止通道
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_STOP
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public uint m_dwIvChannelGlobalIndex;
            /// <summary>
            /// 是否停止所有通道
            /// </summary>
            public byte m_btStopAll;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }
        /// <summary>
        /// Result codes start at 1, so a zero result matches no member. The uint Result fields of
        /// the upload and download feedback structs need an explicit cast before they can be
        /// compared with these int-based values.
        /// </summary>
        public enum UPLOAD_RESULT
        {
            CTI_UPLOAD_SUCCESS = 1,
            CTI_UPLOAD_FAILED = 2,
            /// <summary>
            /// An MD5 mismatch gets its own code; the 16-byte m_MD5 buffers in the upload and
            /// download structs match the size of an MD5 digest.
            /// </summary>
            CTI_UPLOAD_MD5_ERR = 3,
        }

        /// <summary>
        /// Values 1–3 are numbered the same as in UPLOAD_RESULT, and 4 adds a length error that has
        /// no upload counterpart.
        /// </summary>
        public enum DOWNLOAD_RESULT
        {
            CTI_DOWNLOAD_SUCCESS = 1,
            CTI_DOWNLOAD_FAILED = 2,
            CTI_DOWNLOAD_MD5_ERR = 3,
            CTI_DOWNLOAD_MAX_LENGTH_ERR = 4,
        }

        /// <summary>
        /// This private nested enum is visible only inside VelnorioStruct. The uint Result of
        /// THIRD_PARTY_SEND_MSG_TO_CTI_FEED_CODE is not typed with it.
        /// </summary>
        private enum SEND_MSG_TO_CTI_RESULT
        {
            SEND_MSG_TO_CTI_SUCCESS = 1,
            SEND_MSG_TO_CTI_FAILED = 2,
        }

        /// <summary>
        /// 数据结构-VelnorioViewer向CTI发送字符串
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SEND_MSG_TO_CTI_CODE
        {
            /// <summary>
            /// 发送的字符串，里面存储的是Unicode编码
            /// </summary>
            public fixed char Msg[THIRD_PARTY_SEND_MSG_MAX_LENGHT_CONTAIN_ZERO];
        }
        /// <summary>
        /// 数据结构-CTI给ArbinViewer反馈发送字符串结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct THIRD_PARTY_SEND_MSG_TO_CTI_FEED_CODE
        {
            /// <summary>
            /// 结果
            /// </summary>
            public uint Result;
        }

        /// <summary>
        /// 数据结构-字符串长度
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct THIRD_PARTY_STRING
        {
            /// <summary>
            /// 长度
            /// </summary>
            public uint Length;
        }

        /// <summary>
        /// 数据结构-VelnorioViewer告诉CTI upload文件
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_UPLOAD_CODE
        {
            /// <summary>
            /// 路径，里面存储的是Unicode编码
            /// </summary>
            public fixed char FilePath[THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 文件大小
            /// </summary>
            public UInt64 ulFileLength;
            /// <summary>
            /// 文件包长度
            /// </summary>
            public uint uGeneralPackage;
            /// <summary>
            /// 文件包个数
            /// </summary>
            public uint uPackageIndex;
            /// <summary>
            /// 接受的时间，用于进行double判断属性是否一致，根据GetSystemTime(st);SystemTimeToFileTime(&st, &ft);ulTime = FILETIME(ft);得出的时间
            /// </summary>
            public double UploadTime;
            /// <summary>
            /// 文件的md5
            /// </summary>
            public fixed byte m_MD5[16];
        }
        /// <summary>
        /// 数据结构-CTI给ArbinViewer反馈UPLOAD文件结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_UPLOAD_FEED_CODE
        {
            /// <summary>
            /// 接受到的时间，用于进行double判断属性是否一致
            /// </summary>
            public double UploadTime;
            /// <summary>
            /// 文件包长度
            /// </summary>
            public uint uGeneralPackage;
            /// <summary>
            /// 文件包个数
            /// </summary>
            public uint uPackageIndex;
            /// <summary>
            /// 结果
            /// </summary>
            public uint Result;
        }

        /// <summary>
        /// 数据结构-VelnorioViewer告诉CTI download文件
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_DOWNLOAD_CODE
        {
            /// <summary>
            /// 路径，里面存储的是Unicode编码
            /// </summary>
            public fixed char FilePath[THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 接受的时间，用于进行double判断属性是否一致，根据GetSystemTime(st);SystemTimeToFileTime(&st, &ft);ulTime = FILETIME(ft);得出的时间
            /// </summary>
            public double DownloadTime;
        }
        /// <summary>
        /// 数据结构-CTI给ArbinViewer反馈Download文件结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_DOWNLOAD_FEED_CODE
        {
            /// <summary>
            /// 结果
            /// </summary>
            public uint Result;
            /// <summary>
            /// 接受到的时间，用于进行double判断属性是否一致
            /// </summary>
            public double DownloadTime;
            /// <summary>
            /// 文件包长度
            /// </summary>
            public uint uGeneralPackage;
            /// <summary>
            /// 文件包个数
            /// </summary>
            public uint uPackageIndex;
            /// <summary>
            /// 文件的md5
            /// </summary>
            public fixed byte m_MD5[16];
            /// <summary>
            /// 文件大小
            /// </summary>
            public UInt64 ulFileLength;
        }
        /// <summary>
        /// 计量数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct METAVARIABLE_DATA
        {
            /// <summary>
            /// 计量数据float值
            /// </summary>
            public Single fMV_Data;
        }
        /// <summary>
        /// 数据结构-CTI获取数据添加到ArbinViewer描述结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_META_VARIABLES_CODE
        {
            /// <summary>
            /// 数据实际有效长度  METAVIARIABLE的数据个数
            /// </summary>
            public ushort m_nMV_Total;
            /// <summary>
            /// 版本号
            /// </summary>
            public ushort m_nVersion;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[16];
        }
        /// <summary>
        /// 数据结果-CTI向ArbinViewer发送当前ChannelNum数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_STATUS_INFOMATION
        {
            /// <summary>
            /// 通道状态
            /// </summary>
            public Int16 Status;
            /// <summary>
            /// CAN通讯是否失败
            /// </summary>
            public byte m_bCommFailure;
            /// <summary>
            /// 调度文件名
            /// </summary>
            public fixed char Schedule[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 试验数据名
            /// </summary>
            public fixed char Testname[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 停止条件
            /// </summary>
            public fixed byte ExitCondition[EXIT_CONDITION_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 步骤和循环序号
            /// </summary>
            public fixed byte StepAndCycleformat[STEP_CYCLE_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 条码号
            /// </summary>
            public fixed char Barcode[BARCODE_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// CAN配置文件
            /// </summary>
            public fixed char CANCfgName[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// BMS配置文件
            /// </summary>
            public fixed char SMBCfgName[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 在并联情况下的主通道的索引
            /// </summary>
            public UInt16 MasterChannel;
            /// <summary>
            /// 测试时间
            /// </summary>
            public double TestTime;
            /// <summary>
            /// 步骤时间
            /// </summary>
            public double StepTime;
            /// <summary>
            /// 电压
            /// </summary>
            public Single Voltage;
            /// <summary>
            /// 电流
            /// </summary>
            public Single Current;
            /// <summary>
            /// 功率
            /// </summary>
            public Single Power;
            /// <summary>
            /// 充电容量
            /// </summary>
            public Single ChargeCapacity;
            /// <summary>
            /// 放电容量
            /// </summary>
            public Single DischargeCapacity;
            /// <summary>
            /// 充电能量
            /// </summary>
            public Single ChargeEnergy;
            /// <summary>
            /// 放电能量
            /// </summary>
            public Single DishargeEnergy;
            /// <summary>
            /// 内阻
            /// </summary>
            public Single InternalResistance;
            /// <summary>
            /// dvlt
            /// </summary>
            public Single dvdt;
            /// <summary>
            /// ACR
            /// </summary>
            public Single ACR;
            /// <summary>
            /// ACI
            /// </summary>
            public Single ACI;
            /// <summary>
            /// ACI相位
            /// </summary>
            public Single ACIPhase;
            /// <summary>
            /// 辅助电压数量
            /// </summary>
            public UInt16 nAuxVoltageCount;
            /// <summary>
            /// 辅助温度数量
            /// </summary>
            public UInt16 nAuxTemperatureCount;
            /// <summary>
            /// 辅助压力数量
            /// </summary>
            public UInt16 nAuxPressureCount;
            /// <summary>
            /// 辅助外部数量
            /// </summary>
            public UInt16 nAuxExternalCount;
            /// <summary>
            /// 辅助流量数量
            /// </summary>
            public UInt16 nAuxFlowCount;
            /// <summary>
            /// 辅助模块输入1数量
            /// </summary>
            public UInt16 nAuxAoCount;
            /// <summary>
            /// 辅助模块输出1数量
            /// </summary>
            public UInt16 nAuxDiCount;
            /// <summary>
            /// 辅助模块输出1数量
            /// </summary>
            public UInt16 nAuxDoCount;
            /// <summary>
            /// 辅助湿度数量
            /// </summary>
            public UInt16 nAuxHumidityCount;
            /// <summary>
            /// 辅助安全通道数量
            /// </summary>
            public UInt16 nAuxSafetyCount;
            /// <summary>
            /// 辅助pH数量
            /// </summary>
            public UInt16 nAuxPhCount;
            /// <summary>
            /// 辅助密度数量
            /// </summary>
            public UInt16 nAuxDensityCount;
            /// <summary>
            /// BMS模块的总数
            /// </summary>
            public UInt16 BMSNum;
            /// <summary>
            /// SMB模块的总数
            /// </summary>
            public UInt16 SMBNum;
        }
        /// <summary>
        /// 数据结果-CTI向ArbinViewer发送当前ChannelNum数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_STATUS_INFOMATION_SIMPLE_MODE
        {
            /// <summary>
            /// 通道实际的IV通道索引
            /// </summary>
            public UInt32 ChannelIndex;
            /// <summary>
            /// 在并联情况下的主通道的索引
            /// </summary>
            public UInt16 MasterChannel;
            /// <summary>
            /// 步骤编号
            /// </summary>
            public UInt16 StepNumber;
            /// <summary>
            /// 通道状态
            /// </summary>
            public Int16 Status;
            /// <summary>
            /// CAN通讯是否失败
            /// </summary>
            public byte m_bCommFailure;
            /// <summary>
            /// 测试时间
            /// </summary>
            public double TestTime;
            /// <summary>
            /// 步骤时间
            /// </summary>
            public double StepTime;
            /// <summary>
            /// 电压
            /// </summary>
            public Single Voltage;
            /// <summary>
            /// 电流
            /// </summary>
            public Single Current;
            /// <summary>
            /// 辅助电压数量
            /// </summary>
            public UInt16 nAuxVoltageCount;
            /// <summary>
            /// 辅助温度数量
            /// </summary>
            public UInt16 nAuxTemperatureCount;
            /// <summary>
            /// 辅助压力数量
            /// </summary>
            public UInt16 nAuxPressureCount;
            /// <summary>
            /// 辅助外部数量
            /// </summary>
            public UInt16 nAuxExternalCount;
            /// <summary>
            /// 辅助流量数量
            /// </summary>
            public UInt16 nAuxFlowCount;
            /// <summary>
            /// 辅助模块输入1数量
            /// </summary>
            public UInt16 nAuxAoCount;
            /// <summary>
            /// 辅助模块输出1数量
            /// </summary>
            public UInt16 nAuxDiCount;
            /// <summary>
            /// 辅助模块输出1数量
            /// </summary>
            public UInt16 nAuxDoCount;
            /// <summary>
            /// 辅助湿度数量
            /// </summary>
            public UInt16 nAuxHumidityCount;
            /// <summary>
            /// 辅助安全通道数量
            /// </summary>
            public UInt16 nAuxSafetyCount;
            /// <summary>
            /// 辅助pH数量
            /// </summary>
            public UInt16 nAuxPhCount;
            /// <summary>
            /// 辅助密度数量
            /// </summary>
            public UInt16 nAuxDensityCount;
        }
        /// <summary>
        /// 数据结构-用于ArbinViewer写停止通道结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SCHEDULE_STOP_FEED_BACK
        {
            /// <summary>
            /// Same 106-byte layout as the other index/result feedback structs: Int32 index at 0,
            /// result byte at 4 and 101 reserved bytes from 5.
            /// </summary>
            public Int32 m_dwIvChannelGlobalIndex;
            /// <summary>
            /// 获取结果
            /// </summary>
            public byte m_btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }
        /// <summary>
        /// Twenty reserved bytes come first, so the interval float sits at offset 20 and the struct
        /// is 24 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SET_INTERVALTIME_LOGDATA
        {
            /// <summary>
            /// This leading reserved block fixes where the interval lands; changing its length
            /// moves m_fSetIntervalTimeLog off offset 20.
            /// </summary>
            public fixed byte m_btReserved2[20];
            /// <summary>
            /// A single-precision interval and the only named value in the struct; its four bytes
            /// end the struct at 24.
            /// </summary>
            public float m_fSetIntervalTimeLog;
        }
        /// <summary>
        /// A result byte, then 15 reserved bytes, so the reason text starts at offset 16. The
        /// 220-unit char buffer occupies 440 bytes, because each C# char is a two-byte UTF-16 unit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEED_BACK
        {
            public byte m_btResult;
            public fixed byte m_btReserved1[15];
            /// <summary>
            /// The length is a literal 220, not a named constant. It equals
            /// THIRD_PARTY_BROWSE_PATH_MAX_LENGHT_CONTAIN_ZERO only numerically, so changing that
            /// constant leaves this buffer unchanged.
            /// </summary>
            public fixed char m_strReason[220];
        }
        /// <summary>
        /// A UInt32 count followed by 24 reserved bytes, 28 bytes in all. It shares the field name
        /// m_Map_MV_Total with THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_FEED_BACK
        {
            public UInt32 m_Map_MV_Total;
            public fixed byte m_btReserved1[24];
        }
        /// <summary>
        /// With Pack=1 the byte offsets are: cancel flag 0, reserved 1, port 2, six address bytes
        /// 4–9, m_MV_Total 10, the double interval 14 and 24 reserved bytes from 22, 46 bytes in
        /// total. The double starts at an offset that is not a multiple of 8, so pointer reads of
        /// it are unaligned.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_SUBSCRIBE_LOGDATA_TIME_UDP_COMMUNICATION_CODE
        {
            /// <summary>
            /// 是否取消订阅全局日志 -- 置1就是取消订阅，发0才有效 
            /// </summary>
            public byte m_btCancelAllLogData;
            /// <summary>
            /// 对齐
            /// </summary>
            public byte m_btReserved1;
            /// <summary>
            /// UDP 通讯要发送端口 16位有效可以对付DUAL主机模式
            /// </summary>
            public UInt16 m_UDP_ClientPort;
            /// <summary>
            /// 被Man in Middle攻击避免用的IP地址，不能设置成广播地址
            /// </summary>
            public fixed byte m_UDP_Client_IP[6];
            /// <summary>
            /// 总计要发回的UDP包数量（0表示不支持此功能,278端口UDP请求条数限制为90）
            /// 目前的实验发现一个UDP请求最多处理90条，多瞬一条都不传输，端口无应答
            /// </summary>
            public UInt32 m_MV_Total;
            /// <summary>
            /// 监控的时间间隔
            /// </summary>
            public double m_Subscribe_LogData_Time;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved2[24];
        }
        /// <summary>
        /// A lone UInt16, so this trailer adds exactly two bytes to whatever it is placed after.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_TAIL_CHECK_CODE
        {
            /// <summary>
            /// CRC校验值（length，sequence and 数据存储校验值）
            /// </summary>
            public UInt16 CheckSum;
        }

        /// <summary>
        /// 数据结构-CTI返回给ArbinViewer用户登陆结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_USER_LOGIN_FEEDBACK
        {
            /// <summary>
            /// Result comes first. With Pack=1 the next fields follow at offset 4 (four IP bytes,
            /// the size of an IPv4 address), 8 (SN, 16 bytes) and 24 (Note, 256 bytes), so the char
            /// fields begin at offset 280.
            /// </summary>
            public uint Result;
            public fixed byte IP_Address[4];
            /// <summary>
            /// SN and Note are byte buffers, while the name, location, contact, comment, email and
            /// call fields are char buffers. The first two hold encoded bytes, and the rest hold
            /// UTF-16 text.
            /// </summary>
            public fixed byte SN[SN_MAX_LENGHT_CONTAIN_ZERO];
            public fixed byte Note[NOTE_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// The nickname, location, emergency contact and other-comments fields hold 1024 chars
            /// each: 2048 bytes per field and 8192 bytes for the four.
            /// </summary>
            public fixed char NickName[NICKNAME_MAX_LENGHT_CONTAIN_ZERO];
            public fixed char Location[LOCATION_MAX_LENGHT_CONTAIN_ZERO];
            public fixed char EmergencyContactNameAndPhoneNumber[EMERGENCYCONTACT_MAX_LENGHT_CONTAIN_ZERO];
            public fixed char OtherComments[OTHERCOMMENTS_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// Email holds 64 chars (128 bytes) and Call holds 16 chars (32 bytes).
            /// </summary>
            public fixed char Email[EMAIL_MAX_LENGHT_CONTAIN_ZERO];
            public fixed char Call[CALL_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// Six uint fields close the struct, starting right after Call. As sizeof and pointers
            /// see the layout, ITAC lands at 280 + 8192 + 128 + 32 = 8632, and the struct ends 24
            /// bytes later at 8656.
            /// </summary>
            public uint ITAC;
            public uint Version;
            public uint IsAllowToControl;
            public uint dwChannelLength;
            public uint dwUserType;
            public uint dwPicLength;
        }
        /// <summary>
        /// 数据结构-Arbinviewer告诉CTI用户登陆命令，带来用户结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_USER_LOGIN_CMD
        {
            /// <summary>
            /// Embeds ARBINVIEWER_USER by value, so this command is exactly the 64 bytes of User
            /// and Password, with nothing before or after.
            /// </summary>
            public ARBINVIEWER_USER UserInfo;
        }
        /// <summary>
        /// 数据结构-Arbinviewer发送到CTI删除/新建文件数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_DELETE_FOLDER_CODE
        {
            /// <summary>
            /// 删除文件路径，里面存储的是Unicode编码
            /// </summary>
            public fixed char FilePath[THIRD_PARTY_PATH_MAX_LENGHT_CONTAIN_ZERO];
        }
        /// <summary>
        /// 数据结构-CTI返回给Arbin删除文件夹反馈
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_DELETE_FOLDER_FEED_CODE
        {
            /// <summary>
            /// 删除结果
            /// </summary>
            public uint Result;
        }
        /// <summary>
        /// 数据结构-用于将测试对象转换为匿名或具名的结构体
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT
        {
            /// <summary>
            /// 指定通道数
            /// </summary>
            public int ChannelCount;
            /// <summary>
            /// 是否转变为匿名或者命名成 0为转变为具名的，1为转变为匿名的
            /// </summary>
            public byte IsToAnonymous;
            /// <summary>
            /// 是否支持其他特性
            /// </summary>
            public byte IsForAllChans;
            /// <summary>
            /// 保证8字节的长度
            /// </summary>
            public fixed byte Reserved1[7];
        }
        /// <summary>
        /// An int channel count, a 256-unit reason (512 bytes) and 8 reserved bytes. This is the
        /// same shape as THIRD_PARTY_ASSIGN_FILE_FEED.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED_CODE
        {
            /// <summary>
            /// 指定通道数
            /// </summary>
            public int ChannelCount;
            /// <summary>
            /// 原因
            /// </summary>
            public fixed char Reason[REASON_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[8];
        }
        /// <summary>
        /// This request and the start-data, resume-data and by-metavariables request/feedback types
        /// below are each a single UInt32 of four bytes. They are distinct types, so the compiler
        /// keeps them apart even though their bytes are identical.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_START_DATA
        {
            public UInt32 ChannelNum;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_START_DATA_FEED_BACK
        {
            public UInt32 ChannelNum;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_RESUME_DATA
        {
            public UInt32 ChannelNum;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_RESUME_DATA_FEED_BACK
        {
            public UInt32 ChannelNum;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_RESUME_DATA_BY_META_VARIABLES
        {
            public UInt32 ChannelNum;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_GET_RESUME_DATA_BY_META_VARIABLES_FEED_BACK
        {
            public UInt32 ChannelNum;
        }
        /// <summary>
        /// Like THIRD_PARTY_CHANNEL_RESUME_DATA_BY_META_VARIABLES, this ends with a
        /// THIRD_PARTY_METAVARIABLES_LIST header, so its DWORD and QWORD items follow the struct
        /// directly in the same buffer. Its full length is sizeof of this struct plus
        /// metaVariables.DWordItemSize() and QWordItemSize(). That sum has to be computed by the
        /// caller, because this struct has no size method of its own.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_RESUME_BY_METAVARIABLES_DATA
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public UInt32 Channel;

            /// <summary>
            /// 测试名称
            /// </summary>
            public fixed char TestName[TEST_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 调度文件名称
            /// </summary>
            public fixed char Schedule[SCHEDULE_NAME_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// ID
            /// </summary>
            public Int32 testID;
            /// <summary>
            /// 对齐处理
            /// </summary>
            private fixed byte reserve[64];
            /// <summary>
            /// 计量数据结构--计量数据结构--列表
            /// </summary>
            public THIRD_PARTY_METAVARIABLES_LIST metaVariables;
        }

        /// <summary>
        /// A single UInt32 channel number of four bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_RESUME_BY_METAVARIABLES
        {
            public UInt32 ChannelNum;
        }

        /// <summary>
        /// An index/result feedback with the common 106-byte shape: Int32 at 0, result byte at 4
        /// and 101 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_RESUME_BY_METAVARIABLES_FEED_BACK
        {
            public Int32 dwIvChannelGlobalIndex;
            public byte btResult;
            public fixed byte Reserved1[101];
        }

        /// <summary>
        /// Pack=1 puts ChannelCount at 0, IsForAllChans at 4, ParameterCount at 5 (unaligned) and
        /// 124 reserved bytes from 9, 133 bytes in all. The struct has no field that holds the
        /// parameters themselves; ParameterCount is a plain signed count.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_UPDATE_PARAMETER
        {
            /// <summary>
            /// 指定通道数
            /// </summary>
            public int ChannelCount;
            /// <summary>
            /// 是否支持其他特性
            /// </summary>
            public byte IsForAllChans;
            /// <summary>
            /// 数据个数
            /// </summary>
            public int ParameterCount;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved[124];
        }

        /// <summary>
        /// ChannelCount at 0, Result at 4, IsForAllChans at 5, then a 256-unit UTF-16 reason (512
        /// bytes) from offset 6, followed by 8 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_UPDATE_PARAMETER_FEED
        {
            /// <summary>
            /// 指定通道数
            /// </summary>
            public int ChannelCount;
            /// <summary>
            /// 操作是否成功 0-成功 != 0 失败 见如下错误码 【更改以太网分配错误】
            /// </summary>
            public byte Result;
            /// <summary>
            /// 是否支持其他特性
            /// </summary>
            public byte IsForAllChans;
            /// <summary>
            /// 原因
            /// </summary>
            public fixed char Reason[REASON_MAX_LENGHT_CONTAIN_ZERO];
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte Reserved1[8];
        }

        /// <summary>
        /// 数据结构-用于降低3K带宽消耗来订阅的的结构定义
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_APPLY_UDP_COMMUNICATION_CODE
        {
            /// <summary>
            /// redrun_SendMetaDataPacket用到的MV_TOTAL数量
            /// </summary>
            public UInt32 m_MV_Total;
            /// <summary>
            /// UDP 通讯要发送端口 16位有效可以对付DUAL主机模式
            /// </summary>
            public UInt16 m_UDP_ClientPort;
            /// <summary>
            /// 被Man in Middle攻击避免用的IP地址，不能设置成广播地址
            /// </summary>
            public fixed byte m_UDP_Client_IP[6];
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[204];
        }

        /// <summary>
        /// 数据结构-用于降低3K带宽消耗来订阅的的结构定义
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK
        {
            /// <summary>
            /// redrun_SendMetaDataPacket用到的MV_TOTAL数量
            /// </summary>
            public uint m_Map_MV_Total;
            /// <summary>
            /// 结果值
            /// </summary>
            public byte m_btResult;
            /// <summary>
            /// 对齐
            /// </summary>
            public fixed byte m_btReserved1[7];
        }
        /// <summary>
        /// CTI通知ArbinViewer开始获取测量数据 
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct METAVARIABLE_DATA_CH_CODE_APPLY
        {
            /// <summary>
            /// 指定通道的索引
            /// </summary>
            public ushort m_ChannelIndexInGlobal;
            /// <summary>
            /// 将 enumMetaCode 分割为 2字节不对齐的结构
            /// </summary>
            public ushort m_MV_MetaCode;

            /// <summary>
            /// With Pack=1 this struct is 12 bytes: channel at 0, code at 2, m_IfAux at 4,
            /// m_Aux_Type at 5, m_AuxiliaryVirtualIndex at 6, m_MV_ValueType at 8 and three
            /// reserved bytes at 9–11.
            /// </summary>
            public byte m_IfAux;
            public byte m_Aux_Type;
            /// <summary>
            /// Only the virtual auxiliary index is carried here; MAP_MV_CODE has both a physical
            /// and a virtual one.
            /// </summary>
            public ushort m_AuxiliaryVirtualIndex;
            /// <summary>
            /// Declared as byte rather than as METAVARIABLE_VALUE_TYPE, so reading it as that enum
            /// needs a cast; the enum's values 0–2 fit.
            /// </summary>
            public byte m_MV_ValueType;
            /// <summary>
            /// 2字节对齐需要3字节保留位
            /// </summary>
            public fixed byte btReserved1[3];
        }
        /// <summary>
        /// 数据结构-用于灵活的使用测量ID类对应解析
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct MAP_MV_CODE
        {
            /// <summary>
            /// 将 enumMetaCode 分割为 2字节不对齐的结构
            /// </summary>
            public ushort m_MV_MetaCode;
            /// <summary>
            /// Six address bytes follow the two-byte code at offsets 2–7, the same length as the
            /// m_UDP_Client_IP fields of the UDP subscription structs.
            /// </summary>
            public fixed byte m_btUDP_MCU_IP[6];
            /// <summary>
            /// Global index at 8 and physical index at 10. This struct keeps both channel
            /// numberings, unlike METAVARIABLE_DATA_CH_CODE_APPLY, which has only the global one.
            /// </summary>
            public ushort m_IV_Channel_Global;//m_ChannelIndexInGlobal
            public ushort m_IV_Channel_Physical;
            /// <summary>
            /// m_IfAux and m_Aux_Type sit at 13 and 12 respectively? No: m_IfAux is at 12 and
            /// m_Aux_Type at 13, followed by the physical and virtual auxiliary indices as ushorts
            /// at 14 and 16.
            /// </summary>
            public byte m_IfAux;
            public byte m_Aux_Type;
            public ushort m_AuxiliaryPhysicalIndex;
            public ushort m_AuxiliaryVirtualIndex;
            /// <summary>
            /// Result byte at 18 and value type at 19; the four reserved bytes at 20–23 bring the
            /// struct to 24 bytes.
            /// </summary>
            public byte m_Result;

            public byte m_MV_ValueType;
            /// <summary>
            /// 四字节保留对齐
            /// </summary>
            public fixed byte m_btReserved1[4];
        }
        /// <summary>
        /// 数据结构-用于传送单值测量值
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct METAVARIABLE_DATA_CH_CODE
        {
            /// <summary>
            /// 指定通道的索引
            /// </summary>
            public ushort m_ChannelIndexInGlobal;
            /// <summary>
            /// 将 enumMetaCode 分割为 2字节不对齐的结构
            /// </summary>
            public ushort m_MV_MetaCode;
            /// <summary>
            /// 指定通道的测量数据
            /// </summary>
            public float fMV_Value;
        }
        /// <summary>
        /// 数据结构-用于传送的成组的测量值
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct METAVARIABLE_DATA_CODE
        {
            /// <summary>
            /// METAVARIABLE_DATA_CODE is 10 bytes: channel at 0, error byte at 2, data-type byte at
            /// 3, code at 4 and the Single value at 6. Because the value is not four-byte aligned,
            /// every value in an array of these sits at an unaligned address.
            /// </summary>
            public UInt16 m_Channel;//m_ChannelIndexInGlobal
            public byte m_MV_Error;
            public byte m_MV_DataType;
            /// <summary>
            /// The code is stored as UInt16, enough for every ETE_METAVARIABLE_CODE member (maximum
            /// 255), whereas METAVARIABLE_DWORD stores it as Int32.
            /// </summary>
            public UInt16 m_MV_MetaCode;
            /// <summary>
            /// Holds a four-byte Single, so an eight-byte double stored here loses precision in the
            /// conversion.
            /// </summary>
            public Single m_Value;
        }

        /// <summary>
        /// 数据架构-VelnorioViewer向CTI获取测量数据的数据结构。单值测量
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_THIRD_PARTY_GET_META_VARIABLES_CODE_FEED_CODE
        {
            /// <summary>
            /// 数据实际有效长度  METAVIARIABLE的数据个数
            /// </summary>
            public ushort m_nMV_Total;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[18];
        }
        /// <summary>
        /// 数据架构-VelnorioViewer向CTI更新测量数据的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_CODE
        {
            /// <summary>
            /// 数据实际有效长度  METAVIARIABLE的数据个数
            /// </summary>
            public ushort m_nMV_Total;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[18];
        }
        /// <summary>
        /// 数据架构-CTI返回给ArbinViewer更新测量数据的结果
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct THIRD_PARTY_UPDATE_META_VARIABLE_ADVANCED_FEED_CODE
        {
            /// <summary>
            /// 通道号
            /// </summary>
            public int m_dwIvChannelGlobalIndex;
            /// <summary>
            /// 结果
            /// </summary>
            public byte m_btResult;
            /// <summary>
            /// 保留
            /// </summary>
            public fixed byte m_btReserved1[101];
        }
    #endregion
    }
}
