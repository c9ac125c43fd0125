namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Enumerate
{
    using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes;

    /// <summary>
    /// 档主Key值枚举类/日志内容的首组合内容
    /// </summary>
    public enum EFilterMainKeywords : int
    {

        /// <summary>
        /// 程序初始化
        /// </summary>
        [EnumDescription(Desc = "Program Init")]
        ProjectInit = 0,

        /// <summary>
        /// 主任务
        /// </summary>
        [EnumDescription(Desc = "Main Task")]
        ProjectMainTask,

        /// <summary>
        /// 异常函数
        /// </summary>
        [EnumDescription(Desc = "AppThrow")]
        AppException,

        /// <summary>
        /// 程序退出
        /// </summary>
        [EnumDescription(Desc = "Program Exit")]
        ProjectExit,

        /// <summary>
        /// 台式机封装的检测时区类
        /// </summary>
        [EnumDescription(Desc = "TimeZone")]
        TimeZone,

        /// <summary>
        /// 台式机获取时间的类
        /// </summary>
        [EnumDescription(Desc = "Time")]
        Time,

        /// <summary>
        /// 发送控制指令
        /// </summary>
        [EnumDescription(Desc = "SendCtrl")]
        Send,

        /// <summary>
        /// 接受的控制指令
        /// </summary>
        [EnumDescription(Desc = "RecvCtrl")]
        Recv,

        /// <summary>
        /// MCU
        /// </summary>
        [EnumDescription(Desc = "MCU")]
        MCU,

        /// <summary>
        /// 解锁台式机模块统一标签名
        /// </summary>
        [EnumDescription(Desc = "UI")]
        UI,

        /// <summary>
        /// 台式机打开事件
        /// </summary>
        [EnumDescription(Desc = "Open")]
        Open,

        /// <summary>
        /// 台式机关闭事件
        /// </summary>
        [EnumDescription(Desc = "Close")]
        Close,

        /// <summary>
        /// Network 不带时间戳
        /// </summary>
        [EnumDescription(Desc = "Network")]
        Network,

        /// <summary>
        /// Network 带时间戳
        /// </summary>
        [EnumDescription(Desc = "PCNetwork")]
        PCNetwork,

        /// <summary>
        /// 校准
        /// </summary>
        [EnumDescription(Desc = "Calibration")]
        Calibration,

        /// <summary>
        /// 远程连接
        /// </summary>
        [EnumDescription(Desc = "Remote")]
        Remote,

        /// <summary>
        /// 台式机文件服务
        /// </summary>
        [EnumDescription(Desc = "File")]
        File,

        /// <summary>
        /// EIS
        /// </summary>
        [EnumDescription(Desc = "EIS")]
        EIS,

        /// <summary>
        /// Buffer
        /// </summary>
        [EnumDescription(Desc = "Buffer")]
        Buffer,

        /// <summary>
        /// 自动校准
        /// </summary>
        [EnumDescription(Desc = "Auto Calibration")]
        AutoCalibration,

        /// <summary>
        /// 第一个校准设置程序
        /// </summary>
        [EnumDescription(Desc = "First CalibSet")]
        FirstCalibSet,

        /// <summary>
        /// 校准设置程序
        /// </summary>
        [EnumDescription(Desc = "CalibSet")]
        CalibSet,

        /// <summary>
        /// 关闭校准
        /// </summary>
        [EnumDescription(Desc = "CloseCalib")]
        CloseCalib,

        /// <summary>
        /// 校准参数
        /// </summary>
        [EnumDescription(Desc = "CalibParam")]
        CalibParam,

        /// <summary>
        /// CSV数据
        /// </summary>
        [EnumDescription(Desc = "CSVData")]
        CSVData,

        /// <summary>
        /// 用户信息
        /// </summary>
        [EnumDescription(Desc = "User")]
        User,

        /// <summary>
        /// 系统配置文件设置
        /// </summary>
        [EnumDescription(Desc = "SystemConfig")]
        SystemConfig,

        /// <summary>
        /// 文件映射属性
        /// </summary>
        [EnumDescription(Desc = "MappingFile")]
        MappingFile,

        /// <summary>
        /// MCU 通道的单元设置
        /// </summary>
        [EnumDescription(Desc = "UnitSettings")]
        UnitSettings,

        /// <summary>
        /// MCU 网络
        /// </summary>
        [EnumDescription(Desc = "MCUNetwork")]
        MCUNetwork,

        /// <summary>
        /// CTI
        /// </summary>
        [EnumDescription(Desc = "CTI")]
        CTI,

        /// <summary>
        /// 分解指令接口
        /// </summary>
        [EnumDescription(Desc = "DTI")]
        DTI,

        /// <summary>
        /// MCU数据库
        /// </summary>
        [EnumDescription(Desc = "Database")]
        Database,

        /// <summary>
        /// ControlChannel
        /// </summary>
        [EnumDescription(Desc = "Control Channel")]
        ControlChannel,

        /// <summary>
        /// StartChannel
        /// </summary>
        [EnumDescription(Desc = "Start Channel")]
        StartChannel,

        /// <summary>
        /// ResumeChannel
        /// </summary>
        [EnumDescription(Desc = "Resume Channel")]
        ResumeChannel,

        /// <summary>
        /// StopChannel
        /// </summary>
        [EnumDescription(Desc = "Stop Channel")]
        StopChannel,

        /// <summary>
        /// Jump
        /// </summary>
        [EnumDescription(Desc = "Jump")]
        Jump,

        /// <summary>
        /// Schedule
        /// </summary>        
        [EnumDescription(Desc = "Schedule")]
        Schedule,

        /// <summary>
        /// CAN BMS
        /// </summary>
        [EnumDescription(Desc = "CANBMS")]
        CANBMS,

        /// <summary>
        /// SMB
        /// </summary>
        [EnumDescription(Desc = "SMB")]
        SMB,

        /// <summary>
        /// IV数据
        /// </summary>
        [EnumDescription(Desc = "IV")]
        Iv,

        /// <summary>
        /// AUX数据
        /// </summary>
        [EnumDescription(Desc = "Aux")]
        Aux,

        /// <summary>        
        /// PARALLEL        
        /// </summary>        
        [EnumDescription(Desc = "Parallel")] 
        Parallel,

        /// <summary>
        /// LogData
        /// </summary>
        [EnumDescription(Desc = "LogData")]
        LogData,

        /// <summary>        
        /// EventDataset        
        /// </summary>        
        [EnumDescription(Desc = "EventData")]
        EventData,

        /// <summary>        
        /// WatchDog        
        /// </summary>        
        [EnumDescription(Desc = "WatchDog")]
        WatchDog,

        /// <summary>        
        /// AdvanceSystemConfigSettings        
        /// </summary>        
        [EnumDescription(Desc = "AdvanceSystemConfig")]
        AdvanceSystemConfig,

        /// <summary>
        /// DTI Version
        /// </summary>
        [EnumDescription(Desc = "DTIVersion")]
        DTIVersion,

        /// <summary>
        /// Version
        /// </summary>
        [EnumDescription(Desc = "Version")]
        Version,

        /// <summary>
        /// Path
        /// </summary>
        [EnumDescription(Desc = "Path")]
        Path,

        /// <summary>
        /// ContinueChannel
        /// </summary>
        [EnumDescription(Desc = "Continue Channel")]
        ContinueChannel,
        
        /// <summary>
        /// GetDaqData
        /// </summary>
        [EnumDescription(Desc = "GetDaqData")]
        GetDaqData,

        /// <summary>
        /// Frame Status
        /// </summary>
        [EnumDescription(Desc = "Frame Status")]
        FrameStatus,

        /// <summary>
        /// Reset Unit Status
        /// </summary>
        [EnumDescription(Desc = "Reset Unit Status")]
        ResetUnitStatus,

        /// <summary>
        /// TCP1
        /// </summary>
        [EnumDescription(Desc = "TCP1")]
        TCP1,

        /// <summary>
        /// TCP2
        /// </summary>
        [EnumDescription(Desc = "TCP2")]
        TCP2,

        /// <summary>
        /// Thread
        /// </summary>
        [EnumDescription(Desc = "Thread")]
        Thread,

        /// <summary>
        /// Runtime
        /// </summary>
        [EnumDescription(Desc = "Runtime")]
        Runtime,

        /// <summary>
        /// Disk
        /// </summary>
        [EnumDescription(Desc = "Disk")]
        Disk,

        /// <summary>
        /// Memory
        /// </summary>
        [EnumDescription(Desc = "Memory")]
        Memory,

        /// <summary>
        /// BCP File
        /// </summary>
        [EnumDescription(Desc = "BCPFile")]
        BCPFile
    }
    /// <summary>
    /// 日志级别枚举值
    /// </summary>
    public enum ELogLevel : int
    {

        /// <summary>
        /// 空
        /// </summary>
        None = 0,

        /// <summary>
        /// 信息-行号，文件名
        /// </summary>        
        Information,

        /// <summary>
        /// 信息-行号，文件名，调用层级
        /// </summary>        
        InformationTrace,

        /// <summary>
        /// （提供邮件告知）通知-行号，文件名
        /// </summary>        
        Notify,

        /// <summary>
        /// 调试-文件名
        /// </summary>        
        Debug,

        /// <summary>
        /// 调试-文件名
        /// </summary>        
        DebugNoTrace,

        /// <summary>
        /// （提供邮件告知）警示-行号，方法名，文件名
        /// </summary>        
        Alert,

        /// <summary>
        /// 警告-行号，方法名，文件名
        /// </summary>        
        Warning,

        /// <summary>
        /// 警告-行号，文件名
        /// </summary>        
        WarningNoTrace,

        /// <summary>
        /// 错误-行号，方法名，文件名，层级
        /// </summary>        
        Error,

        /// <summary>
        /// 错误-行号，方法名，文件名
        /// </summary>        
        ErrorNoTrace,

        /// <summary>
        /// （提供邮件告知）配置层错误-行号，文件名
        /// </summary>        
        ConfigError,

        /// <summary>
        /// （提供邮件告知）不安全错误-行号，文件名
        /// </summary>        
        UnsafeError,

        /// <summary>
        /// （提供邮件告知）数据库错误-行号，文件名
        /// </summary>       
        DatabaseError
    }
}
