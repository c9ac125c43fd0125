/*
 * Gathers the file-naming vocabulary for the test software as compile-time constants. Each file
 * family starts from one bare suffix with no dot. Its extension and its directory search pattern
 * are built from that suffix by prefixing "." or "*.", so editing a suffix changes all three
 * together. IsScheduleSuffix lets callers accept either schedule suffix with a single check.
 * EFileKind numbers the kinds of user files, and EConfigFileKind gives each fixed configuration
 * file its own bit so several can be selected at once. Nothing here holds state or needs its calls
 * in any order.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using log4net;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil
{
    /// <summary>
    /// Every member is a const or a nested enum, so the compiler copies the values into each
    /// calling assembly at build time. After a suffix or enum value changes, assemblies that use it
    /// keep the old value until they are rebuilt too. Suffix constants carry no dot. Ext constants
    /// carry a leading dot, in the form Path.GetExtension returns. All...Files constants are
    /// wildcard patterns meant for Directory.GetFiles style searches, for example "*." + "can"
    /// gives "*.can". When adding a new family, define the suffix first and build the other two
    /// from it, so they cannot drift apart.
    /// </summary>
    public static class CFileExtension
    {
        /// <summary>
        /// The suffix associated with the old schedule file (FastTest).
        /// </summary>
        public const string OldScheduleSuffix = "sdu";

        /// <summary>
        /// The suffix associated with the file containing the schedule DLL (FastTest).
        /// </summary>
        public const string ScheduleSuffix = "sdx";

        /// <summary>
        /// The suffix associated with the file containing the CAN BMS config DLL (FastTest).
        /// </summary>
        public const string CANBMSSuffix = "can";

        /// <summary>
        /// The suffix associated with the file containing the CAN BMS config DLL (FastTest).
        /// </summary>
        public const string CANBMSFMSuffix = "fm";

        /// <summary>
        /// The suffix associated with the file containing the SMB config DLL.
        /// </summary>
        public const string SMBSuffix = "smb";

        /// <summary>
        /// The suffix associated with the file containing the test object config DLL.
        /// </summary>
        public const string TestObjectSuffix = "to";

        /// <summary>
        /// The suffix associated with the file containing the test object manager.
        /// </summary>
        public const string TestObjectManagerSuffix = "tom";

        /// <summary>
        /// The suffix associated with the file containing the test object configuration.
        /// </summary>
        public const string MapSuffix = "bth";

        /// <summary>
        /// The suffix associated with the file containing the system configuration (FastTest).
        /// </summary>
        public const string SystemConfigSuffix = "cfg";

        /// <summary>
        /// The suffix associated with the file containing the database configuration (FastTest).
        /// </summary>
        public const string DatabaseConfigSuffix = "DBCF";

        /// <summary>
        /// The suffix associated with the file containing the system simulation profile.
        /// </summary>
        public const string SimulationSuffix = "txt";

        /// <summary>
        /// The suffix associated with the file containing the battery system simulation profile.
        /// </summary>
        public const string BatterySimulationSuffix = "bts";

        /// <summary>
        /// The suffix associated with the file containing the chart/plotting configuration (FastTest).
        /// </summary>
        public const string DataChartSuffix = "cht";

        /// <summary>
        /// The suffix associated with a backup file.
        /// </summary>
        public const string BackupOldSuffix = "old";

        /// <summary>
        /// The suffix associated with a batch file.
        /// </summary>
        public const string BatFileSuffix = "bat";

        /// <summary>
        /// The suffix associated with the file containing the test setting file (FastTest).
        /// </summary>
        public const string TestSettingFileSuffix = "ts";

        /// <summary>
        /// The suffix associated with the file containing the test setting cache file (txt).
        /// </summary>
        public const string TestSettingCacheFileSuffix = "tsc";

        /// <summary>
        /// The suffix associated with the file containing the transport layer logs.
        /// </summary>
        public const string LogFileSuffix = "log";

        /// <summary>
        /// The suffix associated with the file containing the system version information for FastTest
        /// </summary>
        public const string SysVersionInfoSuffix = "sysinfo";

        /// <summary>
        /// Schedule Extension Name with Dot (.sdu)
        /// </summary>
        public const string OldScheduleExt = "." + OldScheduleSuffix;

        /// <summary>
        /// Schedule Extension Name with Dot (.sdx)
        /// </summary>
        public const string ScheduleExt = "." + ScheduleSuffix;

        /// <summary>
        /// CAN BMS Extension Name with Dot (.can)
        /// </summary>
        public const string CANBMSExt = "." + CANBMSSuffix;

        /// <summary>
        /// CAN BMS Extension Name with Dot (.fm)
        /// </summary>
        public const string CANBMSFMExt = "." + CANBMSFMSuffix;

        /// <summary>
        /// SMB Extension Name with Dot (.smb)
        /// </summary>
        public const string SMBExt = "." + SMBSuffix;

        /// <summary>
        /// Test Object Extension Name with Dot (.to)
        /// </summary>
        public const string TestObjectExt = "." + TestObjectSuffix;

        /// <summary>
        /// Test Object Manager Extension Name with Dot (.tom)
        /// </summary>
        public const string TestObjectManagerExt = "." + TestObjectManagerSuffix;

        /// <summary>
        /// Map Extension Name with Dot (.bth)
        /// </summary>
        public const string MapExt = "." + MapSuffix;

        /// <summary>
        /// System Configuration Extension Name with Dot (.cfg)
        /// </summary>
        public const string SystemConfigExt = "." + SystemConfigSuffix;

        /// <summary>
        /// Database Configuration Extension Name with Dot (.DBCF)
        /// </summary>
        public const string DatabaseConfigExt = "." + DatabaseConfigSuffix;

        /// <summary>
        /// Simulation Extension Name with Dot (.txt)
        /// </summary>
        public const string SimulationExt = "." + SimulationSuffix;

        /// <summary>
        /// Battery Simulation Extension Name with Dot (.bts)
        /// </summary>
        public const string BatterySimulationExt = "." + BatterySimulationSuffix;

        /// <summary>
        /// Layout Extension Name with Dot (.cht)
        /// </summary>
        public const string DataChartExt = "." + DataChartSuffix;

        /// <summary>
        /// BAT File Extension for FastTest/TestExec (.bat)
        /// </summary>
        public const string BatFileExt = "." + BatFileSuffix;

        /// <summary>
        /// Test seting file extension (.ts)
        /// </summary>
        public const string TestSettingFileExt = "." + TestSettingFileSuffix;

        /// <summary>
        /// Test setting cache file extension (.tsc)
        /// </summary>
        public const string TestSettingCacheFileExt = "." + TestSettingCacheFileSuffix;

        /// <summary>
        /// Logging File Extension Name with Dot (.log)
        /// </summary>
        public const string LogFileExt = "." + LogFileSuffix;

        /// <summary>
        /// logging File Extension Name with Dot (.sysinfo)
        /// </summary>
        public const string SysVersionInfoExt = "." + SysVersionInfoSuffix;

        /// <summary>
        /// The search pattern for all schedule files (*.sdx).
        /// </summary>
        public const string AllScheduleFiles = "*." + ScheduleSuffix;

        /// <summary>
        /// The search pattern for all CAN BMS config files (*.can).
        /// </summary>
        public const string AllCANBMSFiles = "*." + CANBMSSuffix;

        /// <summary>
        /// The search pattern for all CAN BMS config files (*.fm).
        /// </summary>
        public const string AllCANBMSFMFiles = "*." + CANBMSFMSuffix;

        /// <summary>
        /// The search pattern for all SMB config files (*.smb).
        /// </summary>
        public const string AllSMBFiles = "*." + SMBSuffix;

        /// <summary>
        /// The search pattern for all test object files (*.to).
        /// </summary>
        public const string AllTestObjectFiles = "*." + TestObjectSuffix;

        /// <summary>
        /// The test object manager defines the configuration of test channels.
        /// </summary>
        public const string AllTestObjectManagerFiles = "*." + TestObjectManagerSuffix;

        /// <summary>
        /// The layout config file ends with .bth .
        /// </summary>
        public const string AllMapFiles = "*." + MapSuffix;

        /// <summary>
        /// The system config file ends with .cfg .
        /// </summary>
        public const string AllSystemConfigFiles = "*." + SystemConfigSuffix;

        /// <summary>
        /// The database config file ends with .DBCF .
        /// </summary>
        public const string AllDatabaseConfigFiles = "*." + DatabaseConfigSuffix;

        /// <summary>
        /// The simulation profile ends with .txt.
        /// </summary>
        public const string AllSimulationFiles = "*." + SimulationSuffix;

        /// <summary>
        /// The battery system simulation profile ends with .bts.
        /// </summary>
        public const string AllBatterySimulationFiles = "*." + BatterySimulationSuffix;

        /// <summary>
        /// The layout structure ends with .cht .
        /// </summary>
        public const string AllDataChartFiles = "*." + DataChartSuffix;


        /// <summary>
        /// The logging file extension ".log" all files.
        /// </summary>
        public const string AllLogFiles = "*." + LogFileSuffix;

        /// <summary>
        /// Decides whether a bare suffix names a schedule file, accepting both the current and the
        /// old schedule suffix. The argument must come without the leading dot, so strip it first
        /// when it comes from Path.GetExtension: ".sdx" returns false while "sdx" returns true. The
        /// Ext constants cannot be passed here directly for the same reason.
        /// </summary>
        public static bool IsScheduleSuffix(string suffix)
        {
            // Uses string ==, which is ordinal and case-sensitive, so "sdu" and "sdx" match but
            // "SDX" or "Sdx" do not, even though Windows file names ignore case. Lower-case the
            // suffix first if it comes from a user-typed or system-returned path. A null suffix
            // compares unequal to both constants, so the method returns false rather than
            // throwing.
            return suffix == ScheduleSuffix || suffix == OldScheduleSuffix;
        }

        /// <summary>
        /// The file kind of each file kind in the SW.
        /// </summary>
        public enum EFileKind
        {
            /// <summary>
            /// Non specific
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "None")]
            None = -1,

            /// <summary>
            /// The schedule file.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "Schedule")]
            Schedule,
            /// <summary>
            /// The CAN BMS config file.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "CAN BMS")]
            CANBMS,
            /// <summary>
            /// The SMB config file.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "SMB")]
            SMB,

            /// <summary>
            /// The simulation profile file
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "Simulation")]
            Simulation,

            /// <summary>
            /// The battery simulation profile file
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "Battery Simulation")]
            BatterySimulation,

            /// <summary>
            /// The object config file.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "Test Object")]
            TestObject,

            /// <summary>
            /// The chart file.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "Chart")]
            Chart,

            /// <summary>
            /// The WinDaq log file.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "WinDaq Log")]
            DAQLog,

            /// <summary>
            /// The last of the base file kinds.
            /// </summary>
            BaseFileCount = DAQLog,

            /// <summary>
            /// TS Cache file (test setting cache).
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "TSC Files")]
            TSCFiles = 8,

            /// <summary>
            /// TS file (test setting).
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "TS Files")]
            TSFiles,

            /// <summary>
            /// The test result (channel result) file.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "Result Files")]
            Result,

            /// <summary>
            /// The file kind count, used for loop
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "")]
            FileKindCount,
        }

        /// <summary>
        /// The Flags attribute and power-of-two values let callers combine kinds. For example,
        /// SystemConfig | Mapping gives 1 + 8 = 9, and a single kind can be tested with HasFlag or
        /// (mask &amp; kind) != 0. A new kind must take the next unused bit, 0x10, because reusing
        /// a lower value would make two files inseparable inside a mask. ToString on a combined
        /// value lists the names, such as "SystemConfig, Mapping".
        /// </summary>
        [Flags]
        public enum EConfigFileKind
        {
            /// <summary>
            /// Zero means no configuration file is selected. Because it has no bits, HasFlag(None)
            /// is true for every value, so test for None with == instead.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = "None")]
            None = 0,

            /// <summary>
            /// The description holds the file name itself rather than a display label, and its
            /// extension matches SystemConfigSuffix.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = @"VelnorioSys.cfg")]
            SystemConfig = 1,

            /// <summary>
            /// The file name ends in DBCF in the same upper case as DatabaseConfigSuffix, so
            /// case-sensitive comparisons against that constant agree with this name.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = @"VelnorioSys.DBCF")]
            DBCFConfig = 0x2,

            /// <summary>
            /// Shares the .cfg extension with SystemConfig, so only the full file name in the
            /// description, not the extension, tells these two kinds apart.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = @"VelnorioAdvSys.cfg")]
            AdvSystemConfig = 0x4,

            /// <summary>
            /// The mapping file uses the MapSuffix extension and holds bit 0x8, the highest bit
            /// defined here.
            /// </summary>
            [Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes.EnumDescription(Desc = @"VelnorioSys.bth")]
            Mapping = 0x8,

            /// <summary>
            /// MaxCount is an alias with the same value as AdvSystemConfig, 4, so it adds no bit of
            /// its own and leaves a mask unchanged when included. Because two names share that
            /// value, Enum.GetName or ToString for 4 may return either name.
            /// </summary>
            MaxCount = AdvSystemConfig
        }
    }
}
