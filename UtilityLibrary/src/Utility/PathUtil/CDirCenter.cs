/*
 * Maps one base directory onto the fixed folder and file layout the application uses, and converts
 * file names between full paths and paths relative to those folders. Setting BasePath, directly or
 * through a constructor, stores it with a trailing separator and calls ReBindPath. ReBindPath
 * recomputes every cached path field other than the base through the overridable Get* methods and
 * then, unless disabled, creates the folders on disk. Instance lookups read only those cached
 * fields, so they return empty strings until a base is bound. Static helpers extract suffixes,
 * match prefixes regardless of separator style, map suffixes and folder names to file kinds, and
 * reject '..' segments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Enumerate;


namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil
{
    /// <summary>
    /// Derives logging from CBelbeTecLogImpl; ReBindPath uses the inherited OutputLog to report
    /// folder-creation failures instead of throwing them to whoever assigned BasePath.
    /// </summary>
    public class CDirCenter : CBelbeTecLogImpl
    {
        /// <summary>
        /// Folder name under BasePath that holds the logs. GetLogsPath appends it and a separator,
        /// so with AppLog 'HostLogs' and base 'D:\App\' the logs folder is 'D:\App\HostLogs\'.
        /// Overriding this property changes that folder without overriding GetLogsPath.
        /// </summary>
        public virtual string ProjectLogBasePath { get { return AppLog; } }

        #region Private Member Variable

        /// <summary>
        /// Empty until BasePath is first set; after that it always ends with a directory separator,
        /// which lets the Get* methods append folder and file names by plain concatenation.
        /// </summary>
        private string m_strBasePath = String.Empty;

        /// <summary>
        /// Cached absolute paths filled by ReBindPath. Most folder fields end with a separator, and
        /// file fields are the base or a folder plus a file name. All stay empty for an instance
        /// built with the parameterless constructor until BasePath is assigned.
        /// </summary>
        private string m_strWorkPath = String.Empty;
        private string m_strProfilesTestObjectPath = String.Empty;
        private string m_strProfilesCANBMSPath = String.Empty;
        private string m_strProfilesSMBPath = String.Empty;
        private string m_strProfilesSimulationPath = String.Empty;
        private string m_strProfilesBatterySimulationPath = String.Empty;
        private string m_strSettingsPath = String.Empty;
        private string m_strChannelsTestSettingPath = String.Empty;
        private string m_strChannelsTestSettingCachePath = String.Empty;
        private string m_strWinDAQLogFilesPath = String.Empty;

        private string m_strSystemConfigFilePath = String.Empty;
        private string m_strAdvSystemConfigFilePath = String.Empty;
        private string m_strUserManagementFilePath = String.Empty;
        private string m_strMappingFilePath = String.Empty;
        private string m_strMetaCodeFilePath = String.Empty;
        private string m_strSettingsFilePath = String.Empty;
        private string m_strMonitorSettingsFilePath = String.Empty;
        private string m_strMcuSystemConfigFilePath = String.Empty;
        private string m_strVelnorioAcimIniFilePath = String.Empty;
        /// <summary>
        /// The AutoLab and Gamry ACIM fields come from fixed absolute locations rather than from
        /// BasePath, so rebinding leaves their values the same.
        /// </summary>
        private string m_strAutoLabAcimIniFilePath = String.Empty;
        private string m_strGamryAcimIniFilePath = String.Empty;
        private string m_strVelnorioAcimDataFilePath = String.Empty;
        private string m_strAutoLabAcimDataFilePath = String.Empty;
        private string m_strGamryAcimDataFilePath = String.Empty;
        private string m_strLogsPath = String.Empty;

        private string m_strStatisticReport = String.Empty;

        private string m_strDataChart = String.Empty;

        private string m_strReportProblemPath = String.Empty;

        private string m_strDbcfConfigFilePath = String.Empty;

        /// <summary>
        /// Unlike most folder fields this one has no trailing separator (base +
        /// 'Auto_Calibration'), so it is combined with Path.Combine rather than by concatenation.
        /// </summary>
        private string m_strAutoCalibrationFilePath = String.Empty;
        /// <summary>
        /// The bat and backup folder fields can also be replaced through their public setters, but
        /// any later BasePath assignment recomputes them and discards such values.
        /// </summary>
        private string m_strBatFilePath = String.Empty;
        private string m_strBackupfiles = String.Empty;

        /// <summary>
        /// Decides whether ReBindPath creates the folder layout on disk. Only the two-argument
        /// constructor sets it, and it does so before the base is bound; every other path leaves it
        /// true.
        /// </summary>
        private bool m_bCreateMitsDirectory = true;
        #endregion Private Member Variable

        #region Public Member Variable

        public const string ProfilesPrefixName = "Profiles_";

        public const string WorkName = "Work";
        public const string ProfilesTestObject = "Profiles_TestObject";
        /// <summary>
        /// StatisticReport and DataChart share the value 'Profiles_ReportChart', so the statistic
        /// report and data chart fields resolve to the same folder, whichever of the two a lookup
        /// uses.
        /// </summary>
        public const string StatisticReport = "Profiles_ReportChart";
        public const string DataWatcher = "DataWatcher";
        public const string DataChart = "Profiles_ReportChart";
        public const string ProfilesCANBMSName = "Profiles_CANBMS";
        public const string ProfilesSMBName = "Profiles_SMB";
        public const string ProfilesSimulation = "Profiles_Simulation";
        public const string ProfilesBatterySimulation = "Profiles_BatterySimulation";
        /// <summary>
        /// ProfilesSchedule aliases WorkName, so schedules live in the 'Work' folder and the
        /// folder-name lookup maps 'Work' to the Schedule kind.
        /// </summary>
        public const string ProfilesSchedule = WorkName;
        public const string SettingsName = "Settings";
        public const string ChannelsTestSettingName = "Channels_Test_Setting";
        public const string ChannelsTestSettingCacheName = "Channels_Test_Setting_Content";
        public const string LogsName = "Logs";
        public const string AutoCalibrationName = "Auto_Calibration";
        public const string SystemConfigFileName = "VelnorioSys.cfg";
        public const string AdvanceSystemConfigFileName = "VelnorioAdvSys.cfg";
        public const string UserManagementFileName = "UserManagement.cfg";
        public const string MappingFileName = @"VelnorioSys.bth";
        /// <summary>
        /// Relative form of the mapping file under the work folder, written with a backslash.
        /// GetMappingPath appends it to BasePath, which gives the same path as MappingFilePath when
        /// the platform separator is a backslash.
        /// </summary>
        public const string RelativeMappingFileName = @"Work\VelnorioSys.bth";
        public const string MetaCodeFileName = @"VelnorioSduModel.xml";
        public const string SettingsFileName = @"Settings.settings";
        public const string MonitorSettingsFileName = @"MonitorSettings.xml";
        public const string McuSystemConfigFileName = @"McuSys.cfg";
        public const string FileAssignRecentListName = @"FileAssignRecentList.dat";
        public const string ScheduleViewJumpConditionHistoryName = @"ScheduleViewJumpConditionHistory.dat";
        public const string AutoCalibrationTaskDataFileName = "AutoCalibrationTaskData.json";
        public const string VelnorioTestingConfigFileName = "VelnorioTestCert.atc";
        public const string VelnorioDataFilePath = "Data";

        public const string DbcfBufferFilePath = "Buffer";
        public const string DbcfCsvFilePath = "Test_CSV_Result";

        public const string Batfiles = "BatFiles";
        public const string Backupfiles = "BackupFiles";

        public const string DaqInfoLogName = "InfoLog";

        public const string Cmd1Name = "Cmd1";
        public const string Cmd2Name = "Cmd2";

        public const string SystemInfoFileName = "SystemVersionInfo.sysinfo";

        public const string LastSystemInfoFileName	= "LastOneSystemVersionInfo.sysinfo";
        /// <summary>
        /// Holds a relative path with a backslash separator, whereas LastSystemInfoFileName is only
        /// the bare file name.
        /// </summary>
        public const string LastSystemInfoDir		= @"SystemVersionInfo\LastOneSystemVersionInfo.sysinfo";

        public const string WinDaqLogName       = "WinDaqLogs";
        public const string DaqCacheName        = "DaqCache";

        public const string TaskFileXMLName         = @"TaskSchedules.xml";

        public const string DbcfConfigFileName = @"VelnorioSys.DBCF";

        public const string AcimFileName = "ACIM.ini";

        /// <summary>
        /// Cached platform separator, a backslash on Windows; the alternate separator there is '/',
        /// and the separator checks in this class accept both.
        /// </summary>
        public static readonly char DirectorySeparatorChar = Path.DirectorySeparatorChar;

        public const string ReportChartName = "Vol&Cur_VS_Testtime.cht";

        public const string ReportProblem = @"ReportProblem";

        /// <summary>
        /// Absolute locations for the Gamry and AutoLab ACIM files. Each ends with a backslash, so
        /// names are appended to them directly.
        /// </summary>
        public const string GAMRY_DATA_FILE_PATH = @"C:\Users\Public\Documents\My Gamry Data\";
        public const string GAMRY_FOLDER_PATH = @"C:\ProgramData\Gamry Instruments\Framework\Sets\";
        public const string AUTOLAB_FOLDER_PATH = @"C:\Metrohm Autolab\";

        public const string BAR_CODE_FILE_NAME = "BarCode.xml";
        public const string ANONYMOUS_TEST_OBJECTS_File = "AnonymousTestObjectsFile.tom";
        #endregion Public Member Variable

        #region Public Property

        public string BasePath
        {
            get
            {
                return m_strBasePath;
            }

            set
            {
                // Null and empty bases are rejected with ArgumentException before the last
                // character is read, so once a base is bound m_strBasePath never lacks a trailing
                // separator.
                if(string.IsNullOrEmpty(value))
                    throw new ArgumentException("'" + value + "' Invalid.");

                // Either separator counts as a terminator: 'D:\App' becomes 'D:\App\', while
                // 'D:/App/' is kept as given, so later concatenations onto it mix '/' and '\'.
                char ch = value[value.Length - 1];
                if( ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar)
                {
                    m_strBasePath = value;
                }
                else
                {
                    m_strBasePath = value + DirectorySeparatorChar;
                }

                // Every assignment rebinds, even to an unchanged value. It recomputes all derived
                // paths and creates any folders that are missing. Folder-creation errors are
                // logged, not thrown.
                ReBindPath();
            }
        }

        public string WorkPath
        {
            get { return m_strWorkPath; }
        }

        /// <summary>
        /// Returns the same field as WorkPath because schedules are stored in the work folder.
        /// </summary>
        public string SchedulePath
        {
            get { return m_strWorkPath; }
        }

        public string TestObjectPath
        {
            get {return m_strProfilesTestObjectPath; }
        }

        public string ProfilesSimulationPath
        {
            get { return m_strProfilesSimulationPath; }
        }

        public string ProfilesBatterySimulationPath
        {
            get { return m_strProfilesBatterySimulationPath; }
        }

        public string ProfilesCANBMSPath
        {
            get { return m_strProfilesCANBMSPath; }
        }

        public string ProfilesSMBPath
        {
            get { return m_strProfilesSMBPath; }
        }

        public string SettingsPath
        {
            get { return m_strSettingsPath; }
        }

        public string ChannelsTestSetting
        {
            get { return m_strChannelsTestSettingPath; }
        }

        public string ChannelsTestSettingCache
        {
            get { return m_strChannelsTestSettingCachePath; }
        }

        public string WinDAQLogFilePath
        {
            get { return m_strWinDAQLogFilesPath; }
        }

        public string SystemConfigFilePath
        {
            get { return m_strSystemConfigFilePath; }
        }

        public string AdvSystemConfigFilePath
        {
            get { return m_strAdvSystemConfigFilePath; }
        }

        public string UserManagementFilePath
        {
            get { return m_strUserManagementFilePath; }
        }

        public string MappingFilePath
        {
            get { return m_strMappingFilePath; }
        }

        public string MetaCodeFilePath
        {
            get { return m_strMetaCodeFilePath; }
        }

        public string SettingsFilePath
        {
            get { return m_strSettingsFilePath; }
        }

        public string MonitorSettingsFilePath
        {
            get { return m_strMonitorSettingsFilePath; }
        }

        public string McuSystemConfigFilePath
        {
            get { return m_strMcuSystemConfigFilePath; }
        }

        public string VelnorioAcimIniFilePath
        {
            get { return m_strVelnorioAcimIniFilePath; }
        }

        public string AutoLabAcimIniFilePath
        {
            get { return m_strAutoLabAcimIniFilePath; }
        }

        public string GamryAcimIniFilePath
        {
            get { return m_strGamryAcimIniFilePath; }
        }

        public string VelnorioAcimDataFilePath
        {
            get { return m_strVelnorioAcimDataFilePath; }
        }

        public string AutoLabAcimDataFilePath
        {
            get { return m_strAutoLabAcimDataFilePath; }
        }

        public string GamryAcimDataFilePath
        {
            get { return m_strGamryAcimDataFilePath; }
        }

        public string LogsPath
        {
            get { return m_strLogsPath; }
        }

        public string StatisticReportPath
        {
            get { return m_strStatisticReport; }
        }

        public string DataChartPath
        {
            get { return m_strDataChart; }
        }

        public string DbcfConfigFilePath
        {
            get
            {
                return m_strDbcfConfigFilePath;
            }
        }

        public string ReportProblemPath
        {
            get { return m_strReportProblemPath; }
        }

        public string BatFilePath
        {
            get
            {
                return m_strBatFilePath;
            }

            set
            {
                m_strBatFilePath = value;
            }
        }

        public string BackupFilePath
        {
            get
            {
                return m_strBackupfiles;
            }

            set
            {
                m_strBackupfiles = value;
            }
        }

        #endregion Public Property

        #region Public Method

        /// <summary>
        /// Leaves every path empty and creates nothing. Until BasePath is assigned, the instance
        /// lookups return empty roots, and the Get*FullPath methods hand back relative names
        /// unchanged because Path.Combine with an empty first argument returns the second.
        /// </summary>
        public CDirCenter()
        {
        }

        /// <summary>
        /// Binds the base and creates the folder layout. A one-argument call prefers this overload
        /// over the optional-parameter one, so it forwards true explicitly.
        /// </summary>
        public CDirCenter(string strBasePath)
            : this(strBasePath, true)
        {
        }

        /// <param name="strBasePath">绑定的位置</param>
        /// <param name="bCreateMitsDirectory">是否创建默认文件夹规则</param>
        public CDirCenter(string strBasePath, bool bCreateMitsDirectory = true)
        {
            // The flag must be stored before BasePath is assigned, because the setter's ReBindPath
            // reads it to decide whether to create folders.
            m_bCreateMitsDirectory = bCreateMitsDirectory;

            // Assigning the property here runs ReBindPath and its virtual Get* calls during base
            // construction. Overrides in a derived class therefore run before that class's
            // constructor body and must not depend on state that body sets.
            BasePath = strBasePath;
        }

        /// <summary>
        /// Ensures a leading separator: 'Work' becomes '\Work' on Windows and '/Work' is left as
        /// is. Null or empty input yields an empty string rather than a lone separator.
        /// </summary>
        public static string StartNotSeparatorInsertSeparator(string _strPath)
        {
            if (string.IsNullOrEmpty(_strPath))
                return string.Empty;

            if (!IsDirectorySeparatorChar(_strPath[0]))
            {
                return DirectorySeparatorChar + _strPath;
            }

            return _strPath;
        }

        /// <summary>
        /// Removes at most one leading separator: '\Work' gives 'Work' and '\\Work' gives '\Work'.
        /// Null or empty input gives an empty string.
        /// </summary>
        public static string StartSeparatorRemoveSeparator(string _strPath)
        {
            if (string.IsNullOrEmpty(_strPath))
                return string.Empty;

            if (IsDirectorySeparatorChar(_strPath[0]))
            {
                return _strPath.Substring(1);
            }

            return _strPath;
        }

        /// <summary>
        /// Strips basePath from the front of fullPath, matching case-insensitively and treating '\'
        /// and '/' as equal; a fullPath that does not start with basePath comes back unchanged. An
        /// empty basePath also returns fullPath, and a non-empty basePath needs a non-null
        /// fullPath.
        /// </summary>
        public static string HasStartWithPathRemove(string basePath, string fullPath)
        {
            if (string.IsNullOrEmpty(basePath))
                return fullPath;

            if (StartWithIgnoreDifferenceSeparator(basePath, fullPath))
            {
                int len = basePath.Length;
                // An exact match, ignoring case and separator style, leaves nothing relative, so
                // the result is empty.
                if (fullPath.Length == len)
                    return string.Empty;

                // When the base ends with a separator, the remainder already starts after that
                // separator. When the base lacks one and the next character of fullPath is a
                // separator, that separator is skipped as well.
                if (IsDirectorySeparatorChar(basePath[len - 1]) || 
                    !IsDirectorySeparatorChar(fullPath[len]))
                    return fullPath.Substring(len);

                // Example: base 'C:\App\Work' and full 'C:\App\Work\a.sdx' give len 11, full[11]
                // is '\', len becomes 12 and the result is 'a.sdx'.
                ++len;

                return fullPath.Substring(len);
            }

            return fullPath;
        }

        /// <summary>
        /// Strips the prefix exactly as the overload above and reports through hasRemove whether
        /// the prefix matched. It has no early return for an empty basePath, so the prefix test
        /// runs directly. A path equal to the base returns empty with hasRemove true.
        /// </summary>
        public static string HasStartWithPathRemove(string basePath, string fullPath, out bool hasRemove)
        {
            if (StartWithIgnoreDifferenceSeparator(basePath, fullPath))
            {
                hasRemove = true;

                int len = basePath.Length;
                if (fullPath.Length == len)
                    return string.Empty;

                if (IsDirectorySeparatorChar(basePath[len - 1]) ||
                    !IsDirectorySeparatorChar(fullPath[len]))
                    return fullPath.Substring(len);

                ++len;

                return fullPath.Substring(len);
            }

            hasRemove = false;

            return fullPath;
        }

        /// <summary>
        /// Returns the text after the last dot of the final path segment, without the dot. The
        /// backward scan stops at the first separator or volume separator, so 'C:\v1.2\file' yields
        /// empty rather than '2\file'. Other examples: 'a\b.SDX' gives 'SDX' with its case kept,
        /// 'name.' gives empty, and null gives empty.
        /// </summary>
        public static string GetFileSuffix(string path)
        {
            if (null == path)
                return string.Empty;

            int insertPos = path.Length;
            int ptr = insertPos;
            while (--ptr >= 0)
            {
                char ch = path[ptr];

                if (ch == '.')
                {
                    // Counts the characters after the dot; the count is zero when the dot is the
                    // last character, as in 'name.'.
                    int resLen = insertPos - ptr - 1;

                    if (resLen <= 0)
                        return string.Empty;

                    return path.Substring(ptr + 1, resLen);
                }
                else if (ch == DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar || ch == Path.VolumeSeparatorChar)
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Lower-cases through ToLower(), which uses the current culture; the suffix switches below
        /// compare against lower-case literals.
        /// </summary>
        public static string GetFileSuffixLower(string path)
        {
            return GetFileSuffix(path).ToLower();
        }

        /// <summary>
        /// Returns everything up to and including the first volume separator, which is ':' on
        /// Windows, so 'C:\a\b' gives 'C:'. Paths without one, such as relative or UNC paths, give
        /// an empty string.
        /// </summary>
        public static string GetVolume(string path)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;

            int ptr = path.IndexOf(Path.VolumeSeparatorChar);
            if (ptr == -1)
                return string.Empty;

            return path.Substring(0, ptr + 1);
        }

        /// <summary>
        /// Checks each character against InvalidFileNameChars, a set built from
        /// Path.GetInvalidPathChars. filePath must not be null, since its Length is read directly.
        /// </summary>
        public static bool ContainsInvalidPathCharacters(string filePath)
        {
            for (int i = 0; i < filePath.Length; ++i)
            {
                if (HasInvalidFileNameChar(filePath[i]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same trailing-separator rule as the BasePath setter but returns empty for
        /// null or empty input instead of throwing: 'D:\App' gives 'D:\App\'.
        /// </summary>
        public static string GetHasLastSeparator(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            char ch = value[value.Length - 1];
            if (ch == Path.AltDirectorySeparatorChar || ch == Path.DirectorySeparatorChar)
                return value;

            return value + DirectorySeparatorChar;
        }

        #endregion Public Method

        #region Private Method

        /// <summary>
        /// Recomputes every cached path from BasePath. Order matters: the work and settings folders
        /// are computed before the mapping, ACIM ini, settings and monitor-settings files, whose
        /// Get* methods read m_strWorkPath and m_strSettingsPath instead of recomputing them.
        /// </summary>
        protected void ReBindPath()
        {
            m_strWorkPath = GetWorkPath();

            m_strProfilesTestObjectPath = GetProfilesTestObjectPath();

            m_strProfilesCANBMSPath = GetProfilesCANBMSPath();
            m_strProfilesSMBPath = GetProfilesSMBPath();

            m_strProfilesSimulationPath = GetProfilesSimulationPath();
            m_strProfilesBatterySimulationPath = GetProfilesBatterySimulationPath();

            m_strSettingsPath = GetSettingsPath();

			m_strChannelsTestSettingPath = GetChannelsTestSettingFilePath();
			m_strWinDAQLogFilesPath = GetWinDAQLogFilePath();
			m_strChannelsTestSettingCachePath = GetChannelsTestSettingCacheFilePath();

			m_strSystemConfigFilePath = GetSystemConfigFilePath();
			m_strAdvSystemConfigFilePath = GetAdvanceSystemConfigFilePath();
			m_strUserManagementFilePath = GetUserManagementFilePath();
			m_strMappingFilePath = GetMappingFilePath();
			m_strMetaCodeFilePath = GetMetaCodeFilePath();
            m_strSettingsFilePath = GetSettingsFilePath();
            m_strMonitorSettingsFilePath = GetMonitorSettingsFilePath();
            m_strMcuSystemConfigFilePath = GetMcuSystemConfigFilePath();
            m_strVelnorioAcimIniFilePath = GetVelnorioACIMIniFilePath();
            m_strAutoLabAcimIniFilePath = GetAutoLabACIMIniFilePath();
            m_strGamryAcimIniFilePath = GetGamryACIMIniFilePath();
            m_strVelnorioAcimDataFilePath = GetVelnorioACIMDataFilePath();
            m_strAutoLabAcimDataFilePath = GetAutoLabACIMDataFilePath();
            m_strGamryAcimDataFilePath = GetGamryACIMDataFilePath();
			m_strLogsPath = GetLogsPath();

			m_strStatisticReport = GetStatisticReportPath();

			m_strDataChart = GetDataChartPath();

			m_strReportProblemPath = GetReportProblemPath();

			m_strDbcfConfigFilePath = GetDBCFConfigFilePath();

			m_strAutoCalibrationFilePath = GetAutoCalibrationFilePath();

			m_strBatFilePath = GetBatFilesPath();
			m_strBackupfiles = GetBackupFilesPath();

			// Folder creation runs only after all fields are assigned, so a disk failure cannot
			// leave paths half-bound. Any exception is logged under the Path filter keyword and
			// swallowed, so the BasePath setter does not throw for disk errors.
			try
			{
				if(m_bCreateMitsDirectory)
					CreateMitsDirectory();
			}
			catch(Exception exc)
			{
				this.OutputLog(ELogLevel.Error, "create mits directory error!", EFilterMainKeywords.Path, exc, "ReBindPath");
			}
		}

		/// <summary>
		/// Creates, one after another, the bound folders that do not exist yet;
		/// Directory.CreateDirectory also creates missing parents. The first failure skips the
		/// remaining folders, because the exception propagates to ReBindPath. The AutoLab and Gamry
		/// data folders are fixed absolute locations, so they are created outside BasePath. The
		/// statistic report and data chart steps target the same folder, so the second step finds
		/// it already present.
		/// </summary>
		private void CreateMitsDirectory()
		{
			string strDirPath = m_strWorkPath;
			// An empty field is skipped; this can happen only when an overridden Get* method
			// returns an empty string.
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strProfilesTestObjectPath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strProfilesCANBMSPath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strProfilesSMBPath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strProfilesSimulationPath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strProfilesBatterySimulationPath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strSettingsPath;
			if (!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strChannelsTestSettingPath;
			if (!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strChannelsTestSettingCachePath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strVelnorioAcimDataFilePath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strAutoLabAcimDataFilePath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strGamryAcimDataFilePath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strStatisticReport;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strDataChart;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strReportProblemPath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strAutoCalibrationFilePath;
			if(!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strBatFilePath;
			if (!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}

			strDirPath = m_strBackupfiles;
			if (!string.IsNullOrEmpty(strDirPath) && !Directory.Exists(strDirPath))
			{
				Directory.CreateDirectory(strDirPath);
			}
		}

		#endregion Private Method

		#region Special Path

		/// <summary>
		/// Concatenates the backslash-relative mapping name to the current BasePath rather than
		/// reading the cached field. With no base bound it returns only the relative part.
		/// </summary>
		public string GetMappingPath()
        {
            return BasePath + RelativeMappingFileName;
        }

		/// <summary>
		/// Places VelnorioTestingConfigFileName directly in the base folder; unlike most paths,
		/// ReBindPath does not cache it.
		/// </summary>
		public string GetVelnorioTestingPath()
		{
			return BasePath + VelnorioTestingConfigFileName;
		}

		#endregion Special Path

		#region Get Method

		/// <summary>
		/// Reads the virtual ProjectLogBasePath, so the logs folder follows an override of that
		/// property as well as an override of this method.
		/// </summary>
		protected virtual string GetLogsPath()
        {
            return string.Concat(BasePath, ProjectLogBasePath, DirectorySeparatorChar);
        }

		/// <summary>
		/// Folder Get* methods return the base plus a name plus the platform separator, e.g.
		/// 'D:\App\' + 'Work' + '\' = 'D:\App\Work\'; file Get* methods omit the trailing
		/// separator. All are virtual, so a derived class can relocate any entry and ReBindPath
		/// picks up the override.
		/// </summary>
		protected virtual string GetWorkPath()
		{
			return string.Concat(BasePath, WorkName, DirectorySeparatorChar);
		}

		protected virtual string GetProfilesTestObjectPath()
		{
			return string.Concat(BasePath, ProfilesTestObject, DirectorySeparatorChar);
		}

		protected virtual string GetStatisticReportPath()
		{
			return string.Concat(BasePath, StatisticReport, DirectorySeparatorChar);
		}

		protected virtual string GetDataChartPath()
		{
			return string.Concat(BasePath, DataChart, DirectorySeparatorChar);
		}

		protected virtual string GetProfilesCANBMSPath()
		{
			return string.Concat(BasePath, ProfilesCANBMSName, DirectorySeparatorChar);
		}

		protected virtual string GetProfilesSMBPath()
		{
			return string.Concat(BasePath, ProfilesSMBName, DirectorySeparatorChar);
		}

		protected virtual string GetProfilesSimulationPath()
		{
			return string.Concat(BasePath, ProfilesSimulation, DirectorySeparatorChar);
		}

        protected virtual string GetProfilesBatterySimulationPath()
        {
            return string.Concat(BasePath, ProfilesBatterySimulation, DirectorySeparatorChar);
        }

        protected virtual string GetSettingsPath()
		{
			return string.Concat(BasePath, SettingsName, DirectorySeparatorChar);
		}

		protected virtual string GetChannelsTestSettingFilePath()
		{
			return string.Concat(BasePath, ChannelsTestSettingName, DirectorySeparatorChar);
		}

		protected virtual string GetChannelsTestSettingCacheFilePath()
		{
			return string.Concat(BasePath, ChannelsTestSettingCacheName, DirectorySeparatorChar);
		}

		protected virtual string GetWinDAQLogFilePath()
		{
			return string.Concat(BasePath, WinDaqLogName, DirectorySeparatorChar);
		}

		/// <summary>
		/// File paths sit directly in the base folder, e.g. 'D:\App\VelnorioSys.cfg'.
		/// </summary>
		protected virtual string GetSystemConfigFilePath()
		{
			return BasePath + SystemConfigFileName;
		}

		protected virtual string GetDBCFConfigFilePath()
		{
			return BasePath + DbcfConfigFileName;
		}

		/// <summary>
		/// Returns a folder without a trailing separator; CreateMitsDirectory and
		/// GetAutoCalibrationTaskDataFullPath both accept that form.
		/// </summary>
		protected virtual string GetAutoCalibrationFilePath()
		{
			return BasePath + AutoCalibrationName;
		}

		protected virtual string GetAdvanceSystemConfigFilePath()
        {
            return BasePath + AdvanceSystemConfigFileName;
        }

        protected virtual string GetUserManagementFilePath()
		{
			return BasePath + UserManagementFileName;
		}

		protected virtual string GetMetaCodeFilePath()
		{
			return BasePath + MetaCodeFileName;
		}

		/// <summary>
		/// Builds on the cached work folder, so ReBindPath must set m_strWorkPath first. Called any
		/// earlier, it would append to a stale or empty folder.
		/// </summary>
		protected virtual string GetMappingFilePath()
		{
			return m_strWorkPath + MappingFileName;
		}

		/// <summary>
		/// Both settings files derive from the cached settings folder, so ReBindPath must compute
		/// them after that folder.
		/// </summary>
		protected virtual string GetSettingsFilePath()
		{
			return m_strSettingsPath + SettingsFileName;
		}

		protected virtual string GetMonitorSettingsFilePath()
		{
			return m_strSettingsPath + MonitorSettingsFileName;
		}

		protected virtual string GetMcuSystemConfigFilePath()
		{
			return BasePath + McuSystemConfigFileName;
		}

		/// <summary>
		/// Appends a literal backslash rather than DirectorySeparatorChar. On Windows the result
		/// has the same form as the other folder paths, e.g. 'D:\App\Data\'.
		/// </summary>
		protected virtual string GetVelnorioACIMDataFilePath()
		{
			return BasePath + VelnorioDataFilePath + "\\";
		}

		/// <summary>
		/// The Velnorio ini sits in the work folder, while the AutoLab and Gamry ini and data paths
		/// below ignore BasePath entirely.
		/// </summary>
		protected virtual string GetVelnorioACIMIniFilePath()
		{
			return m_strWorkPath + AcimFileName;
		}

		protected virtual string GetAutoLabACIMDataFilePath()
		{
			return AUTOLAB_FOLDER_PATH + "Data\\";
		}

		protected virtual string GetAutoLabACIMIniFilePath()
		{
			return AUTOLAB_FOLDER_PATH + AcimFileName;
		}

		protected virtual string GetGamryACIMDataFilePath()
		{
			return GAMRY_DATA_FILE_PATH;
		}

		protected virtual string GetGamryACIMIniFilePath()
		{
			return GAMRY_FOLDER_PATH + AcimFileName;
		}

		protected virtual string GetReportProblemPath()
		{
			return string.Concat(BasePath, ReportProblem, DirectorySeparatorChar);
		}

		protected virtual string GetBatFilesPath()
		{
			return string.Concat(BasePath, Batfiles, DirectorySeparatorChar);
		}

		protected virtual string GetBackupFilesPath()
		{
			return string.Concat(BasePath, Backupfiles, DirectorySeparatorChar);
		}

		/// <summary>
		/// Cuts at the last backslash and drops the trailing name: 'C:\a\b.txt' gives 'C:\a'.
		/// Forward slashes are not recognised, a string without a backslash is returned unchanged,
		/// and null throws.
		/// </summary>
		public static string GetDirectoryPath(string _strFullName)
		{
			string strDirector = _strFullName;
			int pos = strDirector.LastIndexOf('\\');
			if (pos >= 0)
			{
				strDirector = strDirector.Substring(0, pos);
			}

			return strDirector;
		}

		#endregion

        /// <summary>
        /// Rooted names pass through untouched; others are joined to the work folder. On Windows
        /// '\x.sdx' counts as rooted, so it is returned as is rather than combined.
        /// </summary>
        public string GetScheduleFullPath(string scheduleName)
        {
            if(Path.IsPathRooted(scheduleName))
                return scheduleName;           

            return Path.Combine(m_strWorkPath, scheduleName);
        }

        /// <summary>
        /// Reverses GetScheduleFullPath: with base 'D:\App\', 'D:\App\Work\a.sdx' gives 'a.sdx'. A
        /// path outside the work folder is returned unchanged.
        /// </summary>
        public string SchedulePathConvertRelativePath(string scheduleName)
        {
            return HasStartWithPathRemove(m_strWorkPath, scheduleName);
        }

        public string SchedulePathConvertRelativePath(string scheduleName, out bool relative)
        {
            return HasStartWithPathRemove(m_strWorkPath, scheduleName, out relative);
        }

        /// <summary>
        /// Takes the file name without folder and extension and splits it on '+'. 'C:\W\a+b.sdx'
        /// gives ['a', 'b'], a name without '+' gives one element, and 'a++b' includes an empty
        /// element.
        /// </summary>
        public string[] GetFileNamsFromScheduleFileName(string _strScheduleFileName)
        {
            string strFileName = Path.GetFileNameWithoutExtension(_strScheduleFileName);
            string[] astrFileNameElements = strFileName.Split(new []{'+'});
            return astrFileNameElements;
        }

        /// <summary>
        /// The Get*FullPath methods below follow the schedule pattern: rooted names are returned
        /// unchanged and relative ones are combined with the matching cached folder.
        /// </summary>
        public string GetProfilesTestObjectFullPath(string testObjectName)
        {
            if(Path.IsPathRooted(testObjectName))
                return testObjectName;

            return Path.Combine(m_strProfilesTestObjectPath, testObjectName);
        }

        public string GetLogFullPath(string logName)
        {
            if (Path.IsPathRooted(logName))
                return logName;

            return Path.Combine(m_strLogsPath, logName);
        }

        /// <summary>
        /// The *ConvertRelativePath methods below strip their cached folder from the front of a
        /// path through HasStartWithPathRemove; the out overloads also report whether the prefix
        /// was found.
        /// </summary>
        public string ProfilesTestObjectPathConvertRelativePath(string testObjectName)
        {
            return HasStartWithPathRemove(m_strProfilesTestObjectPath, testObjectName);
        }

        public string ProfilesTestObjectPathConvertRelativePath(string testObjectName, out bool relative)
        {
            return HasStartWithPathRemove(m_strProfilesTestObjectPath, testObjectName, out relative);
        }

        public string LogPathConvertRelativePath(string logName, out bool relative)
        {
            return HasStartWithPathRemove(m_strLogsPath, logName, out relative);
        }

        /// <summary>
        /// System-info files are made relative to the WinDAQ log folder, the same folder
        /// GetSystemVersionInfoFullPath resolves them against.
        /// </summary>
        public string SystemInfoPathConvertRelativePath(string sysinfoName, out bool relative)
        {
            return HasStartWithPathRemove(m_strWinDAQLogFilesPath, sysinfoName, out relative);
        }

        public string TSCFilePathConvertRelativePath(string tscName, out bool relative)
        {
            return HasStartWithPathRemove(m_strChannelsTestSettingCachePath, tscName, out relative);
        }

        public string TSFilePathConvertRelativePath(string tsName, out bool relative)
        {
            return HasStartWithPathRemove(m_strChannelsTestSettingPath, tsName, out relative);
        }

        public string GetProfilesCANBMSFullPath(string _strCANBMSName)
        {
            if(Path.IsPathRooted(_strCANBMSName))
                return _strCANBMSName;

            return Path.Combine(m_strProfilesCANBMSPath, _strCANBMSName);
        }

        public string ProfilesCANBMSPathConvertRelativePath(string canBMSName)
        {
            return HasStartWithPathRemove(m_strProfilesCANBMSPath, canBMSName);
        }

        public string ProfilesCANBMSPathConvertRelativePath(string canBMSName, out bool relative)
        {
            return HasStartWithPathRemove(m_strProfilesCANBMSPath, canBMSName, out relative);
        }

        public string ProfilesStatisticReportPathConvertRelativePath(string statisticReport)
        {
            return HasStartWithPathRemove(m_strStatisticReport, statisticReport);
        }

        public string ProfilesStatisticReportPathConvertRelativePath(string statisticReport, out bool relative)
        {
            return HasStartWithPathRemove(m_strStatisticReport, statisticReport, out relative);
        }

        public string GetProfilesSMBFullPath(string _strSMBName)
        {
            if(Path.IsPathRooted(_strSMBName))
                return _strSMBName;

            return Path.Combine(m_strProfilesSMBPath, _strSMBName);
        }

        public string ProfilesSMBPathConvertRelativePath(string smbName)
        {
            return HasStartWithPathRemove(m_strProfilesSMBPath, smbName);
        }

        public string ProfilesSMBPathConvertRelativePath(string smbName, out bool relative)
        {
            return HasStartWithPathRemove(m_strProfilesSMBPath, smbName, out relative);
        }

        public string GetProfilesSimulationFullPath(string _strSimulationName)
        {
            if(Path.IsPathRooted(_strSimulationName))
                return _strSimulationName;

            return Path.Combine(m_strProfilesSimulationPath, _strSimulationName);
        }

        public string GetProfilesBatterySimulationFullPath(string strBatterySimulationName)
        {
            if (Path.IsPathRooted(strBatterySimulationName))
                return strBatterySimulationName;

            return Path.Combine(m_strProfilesBatterySimulationPath, strBatterySimulationName);
        }

        public string GetProfilesReportChartFullPath(string _Name)
        {
            if (Path.IsPathRooted(_Name))
                return _Name;

            return Path.Combine(m_strStatisticReport, _Name);
        }

        /// <summary>
        /// Builds the path from the parent of the process's current directory, not from BasePath,
        /// so the result changes with the current directory. With a current directory of
        /// 'D:\Apps\Main' it gives 'D:\Apps\DataWatcher\Profiles_ReportChart\' followed by the
        /// relative path.
        /// </summary>
        public static string GetDWChartFullPath(string strRelativePath)
        {
            //不该写的地址，数据库不应该依赖于DataWatcher这种类似的程序
            return Path.GetFullPath("..") + "\\" + DataWatcher + "\\" + StatisticReport + "\\" + strRelativePath;
        }

        /// <summary>
        /// Path.Combine adds the separator the auto-calibration folder lacks:
        /// 'D:\App\Auto_Calibration' gives 'D:\App\Auto_Calibration\AutoCalibrationTaskData.json'.
        /// </summary>
        public string GetAutoCalibrationTaskDataFullPath()
        {
            return Path.Combine(m_strAutoCalibrationFilePath, AutoCalibrationTaskDataFileName);
        }

        public string ProfilesSimulationPathConvertRelativePath(string simulationName)
        {
            return HasStartWithPathRemove(m_strProfilesSimulationPath, simulationName);
        }

		public string ProfilesSimulationPathConvertRelativePath(string simulationName, out bool relative)
		{
			return HasStartWithPathRemove(m_strProfilesSimulationPath, simulationName, out relative);
		}

		public string ProfilesBatterySimulationPathConvertRelativePath(string batterySimulationPath)
		{
			return HasStartWithPathRemove(m_strProfilesBatterySimulationPath, batterySimulationPath);
		}

		public string ProfilesBatterySimulationPathConvertRelativePath(string batterySimulationPath, out bool relative)
		{
			return HasStartWithPathRemove(m_strProfilesBatterySimulationPath, batterySimulationPath, out relative);
		}

		public string GetSettingsFullPath(string _strSettingName)
        {
            if(Path.IsPathRooted(_strSettingName))
                return _strSettingName;

            return Path.Combine(m_strSettingsPath, _strSettingName);
        }

        public string GetChannelsTestSettingFullPath(string strTestSettingName)
        {
            if (Path.IsPathRooted(strTestSettingName))
                return strTestSettingName;

            return Path.Combine(m_strChannelsTestSettingPath, strTestSettingName);
        }

        public string GetChannelsTestSettingCacheFullPath(string fileName)
        {
            if (Path.IsPathRooted(fileName))
                return fileName;

            return Path.Combine(m_strChannelsTestSettingCachePath, fileName);
        }

        public string GetSystemVersionInfoFullPath(string fileName)
        {
            if (Path.IsPathRooted(fileName))
                return fileName;

            return Path.Combine(m_strWinDAQLogFilesPath, fileName);
        }

        public string SettingFilePathConvertRelativePath(string settingName)
        {
            return HasStartWithPathRemove(m_strSettingsPath, settingName);
        }

        public string SettingFilePathConvertRelativePath(string settingName, out bool relative)
        {
            return HasStartWithPathRemove(m_strSettingsPath, settingName, out relative);
        }

        /// <summary>
        /// Plain concatenation is enough here because the cached settings folder ends with a
        /// separator.
        /// </summary>
        public string GetFileAssignRecentFullPath()
        {
            return m_strSettingsPath + FileAssignRecentListName;
        }

        public string GetScheduleViewJumpConditionHistoryFullPath()
        {
            return m_strSettingsPath + ScheduleViewJumpConditionHistoryName;
        }

        /// <summary>
        /// Maps a file kind to its folder name relative to the base, not to an absolute path; kinds
        /// not listed give an empty string.
        /// </summary>
        public static string GetBaseRelativePath(CFileExtension.EFileKind fileKind)
        {
            switch (fileKind)
            {
                case CFileExtension.EFileKind.Schedule: return WorkName;
                case CFileExtension.EFileKind.CANBMS: return CDirCenter.ProfilesCANBMSName;
                case CFileExtension.EFileKind.SMB: return CDirCenter.ProfilesSMBName;
                case CFileExtension.EFileKind.Simulation: return CDirCenter.ProfilesSimulation;
                case CFileExtension.EFileKind.BatterySimulation: return CDirCenter.ProfilesBatterySimulation;
                case CFileExtension.EFileKind.TestObject: return CDirCenter.ProfilesTestObject;
                case CFileExtension.EFileKind.Chart: return CDirCenter.StatisticReport;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Takes the suffix without its dot and compares it after lower-casing, so 'SDX' and 'sdx'
        /// both give Schedule; a null suffix throws. Unknown suffixes, including 'fm' and 'tom',
        /// give None.
        /// </summary>
        public static CFileExtension.EFileKind FromSuffixGetFileKind(string suffix)
        {
            switch (suffix.ToLower())
            {
                case "sdx": return CFileExtension.EFileKind.Schedule;
                case "can": return CFileExtension.EFileKind.CANBMS;
                case "smb": return CFileExtension.EFileKind.SMB;
                case "txt": return CFileExtension.EFileKind.Simulation;
                case "bts": return CFileExtension.EFileKind.BatterySimulation;
                case "to": return CFileExtension.EFileKind.TestObject;
                case "cht": return CFileExtension.EFileKind.Chart;
                default:
                    return CFileExtension.EFileKind.None;
            }
        }

        /// <summary>
        /// Reverses FromSuffixGetFileKind but includes the leading dot: Schedule gives '.sdx', and
        /// passing 'sdx' back yields Schedule again.
        /// </summary>
        public static string FromFileKindGetExt(CFileExtension.EFileKind kind)
        {
            switch (kind)
            {
                case CFileExtension.EFileKind.Schedule: return ".sdx";
                case CFileExtension.EFileKind.CANBMS: return ".can";
                case CFileExtension.EFileKind.SMB: return ".smb";
                case CFileExtension.EFileKind.Simulation: return ".txt";
                case CFileExtension.EFileKind.BatterySimulation: return ".bts";
                case CFileExtension.EFileKind.TestObject: return ".to";
                case CFileExtension.EFileKind.Chart: return ".cht";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 'D:\App\Work\a.SDX' gives the suffix 'SDX' and so Schedule; a name without an extension
        /// gives None.
        /// </summary>
        public static CFileExtension.EFileKind GetFileKind(string filePathName)
        {
            return FromSuffixGetFileKind(GetFileSuffix(filePathName));
        }

        /// <summary>
        /// String-based form of the folder lookup that also accepts 'tom', which shares the
        /// test-object folder with 'to'.
        /// </summary>
        public static string GetBaseRelativePath(string filePathName)
        {
            switch (GetFileSuffix(filePathName).ToLower())
            {
                case "sdx": return WorkName;
                case "can": return CDirCenter.ProfilesCANBMSName;
                case "smb": return CDirCenter.ProfilesSMBName;
                case "txt": return CDirCenter.ProfilesSimulation;
                case "bts": return CDirCenter.ProfilesBatterySimulation;
                case "to": return CDirCenter.ProfilesTestObject;
                case "cht": return CDirCenter.StatisticReport;
                case "tom": return CDirCenter.ProfilesTestObject;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the absolute cached folder for a kind, so it is empty before a base is bound. It
        /// also covers TSCFiles, TSFiles and DAQLog; kinds not listed give an empty string.
        /// </summary>
        public string GetRootPath(CFileExtension.EFileKind fileKind)
        {
            switch (fileKind)
            {
                case CFileExtension.EFileKind.Schedule: return m_strWorkPath;
                case CFileExtension.EFileKind.CANBMS: return m_strProfilesCANBMSPath;
                case CFileExtension.EFileKind.SMB: return m_strProfilesSMBPath;
                case CFileExtension.EFileKind.Simulation: return m_strProfilesSimulationPath;
                case CFileExtension.EFileKind.BatterySimulation: return m_strProfilesBatterySimulationPath;
                case CFileExtension.EFileKind.TestObject: return m_strProfilesTestObjectPath;
                case CFileExtension.EFileKind.Chart: return m_strDataChart;
                case CFileExtension.EFileKind.TSCFiles: return m_strChannelsTestSettingCachePath;
                case CFileExtension.EFileKind.TSFiles: return m_strChannelsTestSettingPath;
                case CFileExtension.EFileKind.DAQLog: return m_strWinDAQLogFilesPath;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Gives the folder name relative to the base for each kind, including the two
        /// channel-test-setting kinds for which GetBaseRelativePath(EFileKind) returns empty.
        /// </summary>
        public static string GetFileRelativeRootPathName(CFileExtension.EFileKind fileKind)
        {
            switch (fileKind)
            {
                case CFileExtension.EFileKind.Schedule: return WorkName;
                case CFileExtension.EFileKind.CANBMS: return CDirCenter.ProfilesCANBMSName;
                case CFileExtension.EFileKind.SMB: return CDirCenter.ProfilesSMBName;
                case CFileExtension.EFileKind.Simulation: return CDirCenter.ProfilesSimulation;
                case CFileExtension.EFileKind.BatterySimulation: return CDirCenter.ProfilesBatterySimulation;
                case CFileExtension.EFileKind.TestObject: return CDirCenter.ProfilesTestObject;
                case CFileExtension.EFileKind.Chart: return CDirCenter.StatisticReport;
                case CFileExtension.EFileKind.TSCFiles: return CDirCenter.ChannelsTestSettingCacheName;
                case CFileExtension.EFileKind.TSFiles: return CDirCenter.ChannelsTestSettingName;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the parent of a path without its trailing separator. It first skips trailing
        /// separators, then walks back to the previous separator and returns everything before it.
        /// Example: 'C:\a\b\' skips back to 'b' at index 5, reaches the '\' at index 4 and returns
        /// 'C:\a'; 'C:\a' gives 'C:'. A path with no earlier separator, such as 'abc' or '\abc',
        /// gives empty.
        /// </summary>
        public static string GetPathPrefix(string path)
        {
            if (string.IsNullOrEmpty(path))
                return string.Empty;

            int ptr = path.Length - 1;

            char ch;
            // skip path separator.
            while ((ch = path[ptr]) == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar)
            {
                // no path
                if (--ptr == 0)
                    return string.Empty;
            }

            // The ptr == 0 check runs before each read, so index 0 is never examined and a
            // separator there does not count as a parent boundary.
            while (true)
            {
                if (ptr == 0)
                    return string.Empty;

                ch = path[ptr--];

                if (ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar)
                {
                    // no path
                    if(ptr < 0)
                        return string.Empty;

                    return path.Substring(0, ptr + 1);
                }
            }
        }

        /// <summary>
        /// Looks up a folder name such as 'Profiles_SMB' or 'work' case-insensitively. An unknown
        /// name leaves the enum's default value, because TryGetValue sets the out parameter to
        /// default on a miss; a null name throws.
        /// </summary>
        public static CFileExtension.EFileKind FromProFilePathGetFileKind(string pathWord)
        {
            CFileExtension.EFileKind kind;
            ProFilePathToKind.TryGetValue(pathWord, out kind);

            return kind;
        }

        /// <summary>
        /// Filled once by the static constructor; static field initializers run before its body, so
        /// the dictionary already exists when it is populated.
        /// </summary>
        private static Dictionary<string, CFileExtension.EFileKind> ProFilePathToKind = new Dictionary<string, CFileExtension.EFileKind>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Adds seven entries, one per folder-backed kind; Chart is keyed by the shared
        /// report-chart folder name.
        /// </summary>
        static CDirCenter()
        {
            ProFilePathToKind[CDirCenter.StatisticReport] = CFileExtension.EFileKind.Chart;
            ProFilePathToKind[CDirCenter.ProfilesTestObject] = CFileExtension.EFileKind.TestObject;
            ProFilePathToKind[CDirCenter.ProfilesBatterySimulation] = CFileExtension.EFileKind.BatterySimulation;
            ProFilePathToKind[CDirCenter.ProfilesSimulation] = CFileExtension.EFileKind.Simulation;
            ProFilePathToKind[CDirCenter.ProfilesSchedule] = CFileExtension.EFileKind.Schedule;
            ProFilePathToKind[CDirCenter.ProfilesCANBMSName] = CFileExtension.EFileKind.CANBMS;
            ProFilePathToKind[CDirCenter.ProfilesSMBName] = CFileExtension.EFileKind.SMB;
        }

        /// <summary>
        /// Scans for '..' directly followed by '/' or '\' with three states: 0 no dot pending, 1
        /// one dot, 2 two or more dots. Trace of 'a/../b': 'a' and '/' keep state 0, the dots move
        /// it to 1 and then 2, and the next '/' returns InvalidArg. 'a..b' resets at 'b', and a
        /// trailing '..' without a separator passes. Null or empty input passes.
        /// </summary>
        public static KeyValuePair<CFileCode.EFileCode, string> CheckRelativePathSafe(string path)
        {
            int ptr = 0;

            int len = path == null ? 0 : path.Length;

            int state = 0;
            while (ptr < len)
            {
                char ch = path[ptr];

                switch (state)
                {
                    // Not Found
                    case 0:
                        if (ch == '.')
                            state = 1;
                        break;
                    // .
                    case 1:
                        if (ch == '.')
                            state = 2;
                        // 有可能出现  ./../..  .:Desktop这样的情况，直接认为没有问题
                        else
                            state = 0;
                        break;
                    // ..
                    default:
                        if(ch == '/' || ch == '\\')
                            return new KeyValuePair<CFileCode.EFileCode, string>(CFileCode.EFileCode.InvalidArg, "Contains the illegal text '.. /'.");
                        // Further dots keep state 2, so '.../' is rejected as well; any other
                        // character resets the scan.
                        if(ch != '.')
                            state = 0;
                        break;
                }

                ++ptr;
            }

            // On success the message is null; only the InvalidArg result carries text.
            return new KeyValuePair<CFileCode.EFileCode, string>(CFileCode.EFileCode.SuccessNewest, null);
        }

        /// <summary>
        /// Unrooted input counts as already relative and is returned unchanged with relative true.
        /// Rooted input is routed by its lower-cased suffix to the folder that owns that kind, with
        /// 'fm' sharing the CANBMS folder. Example with base 'D:\App\': 'D:\App\Profiles_SMB\x.smb'
        /// gives 'x.smb' with relative true, while 'E:\x.smb' is returned unchanged with relative
        /// false.
        /// </summary>
        public string ConvertToRelativePath(string rootPathFileName, out bool relative)
        {
            if(!Path.IsPathRooted(rootPathFileName))
            {
                relative = true;
                return rootPathFileName;
            }

            string rootPath;
            switch (GetFileSuffix(rootPathFileName).ToLower())
            {
                case "sdx": return SchedulePathConvertRelativePath(rootPathFileName, out relative);
                case "fm": return ProfilesCANBMSPathConvertRelativePath(rootPathFileName, out relative);
                case "can": return ProfilesCANBMSPathConvertRelativePath(rootPathFileName, out relative);
                case "smb": return ProfilesSMBPathConvertRelativePath(rootPathFileName, out relative);
                case "to": return ProfilesTestObjectPathConvertRelativePath(rootPathFileName, out relative);
                case "txt": return ProfilesSimulationPathConvertRelativePath(rootPathFileName, out relative);
                case "bts": return ProfilesBatterySimulationPathConvertRelativePath(rootPathFileName, out relative);
                case "cht": return ProfilesStatisticReportPathConvertRelativePath(rootPathFileName, out relative);
                case "tom": return ProfilesTestObjectPathConvertRelativePath(rootPathFileName, out relative);
                case "log": return LogPathConvertRelativePath(rootPathFileName, out relative);
                case "tsc": return TSCFilePathConvertRelativePath(rootPathFileName, out relative);
                case "ts": return TSFilePathConvertRelativePath(rootPathFileName, out relative);
                case "sysinfo": return SystemInfoPathConvertRelativePath(rootPathFileName, out relative);
                default:
                    // Any other suffix, including none, is made relative to the base itself:
                    // 'D:\App\VelnorioSys.cfg' gives 'VelnorioSys.cfg'.
                    rootPath = BasePath;
                    break;
            }

            return HasStartWithPathRemove(rootPath, rootPathFileName, out relative);
        }

        /// <summary>
        /// The base implementation makes nothing relative: it returns the input unchanged with
        /// relative false. It is virtual, so a derived class may override it.
        /// </summary>
        public virtual string ConvertToDAQCacheRelativePath(string rootPathFileName, out bool relative)
        {
            relative = false;
            return rootPathFileName;
        }

        /// <summary>
        /// Reverses ConvertToRelativePath: the suffix picks the folder a relative name is resolved
        /// against, so with base 'D:\App\', 'x.can' gives 'D:\App\Profiles_CANBMS\x.can'. Every
        /// branch returns a rooted name unchanged.
        /// </summary>
        public string ConvertToRootPath(string filePathName)
        {
            switch (GetFileSuffix(filePathName).ToLower())
            {
                case "sdx":
                {
                    return GetScheduleFullPath(filePathName);
                }
                case "fm":
                case "can":
                {
                    return GetProfilesCANBMSFullPath(filePathName);
                }
                case "smb":
                {
                    return GetProfilesSMBFullPath(filePathName);
                }
                case "to":
                {
                    return GetProfilesTestObjectFullPath(filePathName);
                }
                case "txt":
                {
                    return GetProfilesSimulationFullPath(filePathName);
                }
                case "bts":
                {
                    return GetProfilesBatterySimulationFullPath(filePathName);
                }
                case "cht":
                {
                    return GetProfilesReportChartFullPath(filePathName);
                }
                case "tom":
                {
                    return GetProfilesTestObjectFullPath(filePathName);
                }
                case "log":
                {
                    return GetLogFullPath(filePathName);
                }
                case "tsc":
                {
                    return GetChannelsTestSettingCacheFullPath(filePathName);
                }
                case "ts":
                {
                    return GetChannelsTestSettingFullPath(filePathName);
                }
                case "sysinfo":
                {
                    return GetSystemVersionInfoFullPath(filePathName);
                }
                default:
                {
                    // Unknown suffixes resolve against the base folder: 'VelnorioSys.cfg' gives
                    // 'D:\App\VelnorioSys.cfg'.
                    if (Path.IsPathRooted(filePathName))
                        return filePathName;
                    
                    return Path.Combine(BasePath, filePathName);
                }
            }
        }

        /// <summary>
        /// Resolves by kind instead of suffix. Kinds other than the seven listed, including
        /// TSCFiles, TSFiles and DAQLog, resolve against BasePath. Path.Combine returns
        /// filePathName itself when it is rooted, so absolute paths pass through here too.
        /// </summary>
        public string ConvertToRootPath(string filePathName, CFileExtension.EFileKind _fileKind)
        {
            switch (_fileKind)
            {
                case CFileExtension.EFileKind.Schedule: {
                    return GetScheduleFullPath(filePathName);
                }
                case CFileExtension.EFileKind.CANBMS: {
                    return GetProfilesCANBMSFullPath(filePathName);
                }
                case CFileExtension.EFileKind.SMB: {
                    return GetProfilesSMBFullPath(filePathName);
                }
                case CFileExtension.EFileKind.Simulation: {
                    return GetProfilesSimulationFullPath(filePathName);
                }
                case CFileExtension.EFileKind.BatterySimulation: {
                    return GetProfilesBatterySimulationFullPath(filePathName);
                }
                case CFileExtension.EFileKind.TestObject: {
                    return GetProfilesTestObjectFullPath(filePathName);
                }
                case CFileExtension.EFileKind.Chart: {
                    return GetProfilesReportChartFullPath(filePathName);
                }
                default: {
                    return Path.Combine(BasePath, filePathName);
                }
            }
        }

		/// <summary>
		/// Chooses among three ACIM device types by comparing the integer with the enum values. A
		/// control file maps to that device's ini file; otherwise the result is its data folder.
		/// Any other device type yields an empty string in both modes.
		/// </summary>
		public string Get_ACIM_FilePath(int acim_device_type, bool isControlFile)
		{
			string strRes = string.Empty;
			if (isControlFile)
			{
				switch (acim_device_type)
				{
					case (int)EATTACHED_ACIM_DEVICE_TYPE.Gamry:
						strRes = m_strGamryAcimIniFilePath;
						break;
					case (int)EATTACHED_ACIM_DEVICE_TYPE.AutoLab:
						strRes = m_strAutoLabAcimIniFilePath;
						break;
					case (int)EATTACHED_ACIM_DEVICE_TYPE.Velnorio_ACIM:
						strRes = m_strVelnorioAcimIniFilePath;
						break;
				}
				return strRes;
			}
			else
			{
				switch (acim_device_type)
				{
					case (int)EATTACHED_ACIM_DEVICE_TYPE.Gamry:
						strRes = m_strGamryAcimDataFilePath;
						break;
					case (int)EATTACHED_ACIM_DEVICE_TYPE.AutoLab:
						strRes = m_strAutoLabAcimDataFilePath;
						break;
					case (int)EATTACHED_ACIM_DEVICE_TYPE.Velnorio_ACIM:
						strRes = m_strVelnorioAcimDataFilePath;
						break;
				}
				return strRes;
			}
        }

        /// <summary>
        /// Gives the length the path would have with a trailing separator: 'C:\a' and 'C:\a\' both
        /// give 5, and null or empty gives 0.
        /// </summary>
        public static int GetPathLengthHasSeparator(string path)
        {
            if (string.IsNullOrEmpty(path))
                return 0;

            int len = path.Length;
            char ch = path[len - 1];
            if(ch != Path.DirectorySeparatorChar && ch != Path.AltDirectorySeparatorChar)
                ++len;

            return len;
        }

        public string GetBarCodeFullPath()
        {
            return Path.Combine(m_strSettingsPath, BAR_CODE_FILE_NAME);
        }

        #region Check Character Legitimate

        /// <summary>
        /// Tests membership in InvalidFileNameChars, which holds the characters from
        /// Path.GetInvalidPathChars.
        /// </summary>
        public static bool HasInvalidFileNameChar(char c)
        {
            return InvalidFileNameChars.Contains(c);
        }

        /// <summary>
        /// Returns the index of the first character found in InvalidFileNameChars, or -1 when there
        /// is none or str is null.
        /// </summary>
        public static int FindInvalidFileNameCharIndex(string str)
        {
            if (null == str)
                return -1;

            int len = str.Length;
            for (int i = 0; i < len; ++i)
            {
                if (InvalidFileNameChars.Contains(str[i]))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Gives the same result for any character sequence by counting positions itself; a null
        /// sequence throws when enumerated.
        /// </summary>
        public static int FindInvalidFileNameCharIndex(IEnumerable<char> chars)
        {
            int idx = 0;
            foreach (char ch in chars)
            {
                if(InvalidFileNameChars.Contains(ch))
                    return idx;

                ++idx;
            }

            return -1;
        }

        public static bool IsDirectorySeparatorChar(char ch)
        {
            return ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar;
        }

        /// <summary>
        /// Prefix test that compares lower-cased characters and treats '\' and '/' as
        /// interchangeable, so 'C:\App' matches the start of 'c:/app/x.sdx'. It compares only the
        /// base's length and leaves the caller to check what follows. A base longer than the value
        /// returns false, and null arguments throw.
        /// </summary>
        public static bool StartWithIgnoreDifferenceSeparator(string _strBasePath, string _strValue)
        {
            if (_strValue.Length < _strBasePath.Length)
                return false;

            int len = _strBasePath.Length;
            for (int i = 0; i < len; ++i)
            {
                char ch0 = Char.ToLower(_strBasePath[i]);
                char ch1 = Char.ToLower(_strValue[i]);

                // A mismatch is accepted only when both characters are separators, such as '\'
                // against '/'.
                if (ch0 != ch1 && (!IsDirectorySeparatorChar(ch0) || !IsDirectorySeparatorChar(ch1)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Built once from Path.GetInvalidPathChars and shared by the character checks above; being
        /// internal, it is also visible to other code in the assembly.
        /// </summary>
        internal static readonly HashSet<char> InvalidFileNameChars = new HashSet<char>(Path.GetInvalidPathChars());

        #endregion Check Character Legitimate 

		/// <summary>
		/// Computed once when the type is initialized: the entry assembly's name plus 'Logs', so an
		/// executable named 'Host' gives 'HostLogs'. If the process has no managed entry assembly,
		/// GetEntryAssembly returns null and type initialization fails.
		/// </summary>
		public static readonly string AppLog = Assembly.GetEntryAssembly().GetName().Name + LogsName;
	}
}
