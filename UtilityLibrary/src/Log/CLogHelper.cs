/*
 * Wraps log4net for the library. The OutputLog extension overloads pack a message, an ELogLevel,
 * optional filter keywords, unit infos, an exception and the caller's member name into a
 * CBelbeTecLogMessage. The final OutputLog maps that level onto a log4net Debug, Info, Warn or
 * Error call. Factory methods build rolling-file appenders and UI-event appenders, which receive
 * events only after AddAppender attaches them to a logger. Setup fetches a named logger and opens
 * its level to All, and also marks the shared repository as configured, while the static
 * constructor prepares the wrapper for the logger named Main.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Core;
using log4net.Repository.Hierarchy;

using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log
{
    public static class CLogHelper
    {
        /// <summary>
        /// Logger name used by the static constructor; any other code calling LogManager.GetLogger
        /// with this name in the default repository gets the same log4net logger.
        /// </summary>
        public const string MainProjectLogName = "Main";
        /// <summary>
        /// Values shaped for the maxFileSize and maxSizeRollBackups parameters of
        /// CreateRollingFileAppender; log4net reads the size string as a number with a KB, MB or GB
        /// suffix.
        /// </summary>
        public const string FitMaxFileSize = "10MB";
        public const Int32 FitMaxSizeRollBackups = 202;
        /// <summary>
        /// Marker put in front of the patterns below so every rendered entry begins with the same
        /// four characters, as in "&lt;&lt;&lt;&lt;[date] [thread] [INFO]...".
        /// </summary>
        public const string LogMessageBeginToken = "<<<<";
        /// <summary>
        /// File pattern ends with two %n so each entry is followed by a blank line; the UI pattern
        /// below ends with just one.
        /// </summary>
        public const string LogMessagePattern = "[%date] [%thread] [%level]%Msg%n%n";
        /// <summary>
        /// Concatenated at compile time, so this equals "&lt;&lt;&lt;&lt;[%date] [%thread]
        /// [%level]%Msg%n%n".
        /// </summary>
        public const string LogMessagePatternAddToken = LogMessageBeginToken + LogMessagePattern;
        public const string UILogMessagePattern = "[%date] [%thread] [%level]%Msg%n";
        public const string UILogMessagePatternAddToken = LogMessageBeginToken + UILogMessagePattern;
        /// <summary>
        /// Date pattern template: string.Format puts a name in place of {0}, which sits inside
        /// quotes and so stays literal text; "Main" gives a yyyyMM folder per month holding files
        /// named Main.yyyy-MM-dd.log.
        /// </summary>
        public const string DatePatternFormat = "yyyyMM/'{0}.'yyyy-MM-dd'.log'";

        /// <summary>
        /// Set once in the static constructor and only read afterwards through MainProjectLogger.
        /// </summary>
        private static CBelbeTecLog
            s_mainProjectLogger = null;

        public static CBelbeTecLog MainProjectLogger
        {
            get
            {
                return s_mainProjectLogger;
            }
        }

        /// <summary>
        /// Runs once, before the first use of any CLogHelper member, so MainProjectLogger is
        /// already assigned when it is first read.
        /// </summary>
        static CLogHelper()
        {
            s_mainProjectLogger = new CBelbeTecLog(LogManager.GetLogger(MainProjectLogName));
        }

        /// <summary>
        /// Log.OutputLog(ELogLevel.Information, "UpdateValue", "BookingInfo_Container");
        /// </summary>
        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // Every overload ends in the message overload below; this one carries no keywords or
            // unit infos, and the compiler fills callerMemberName with the calling method or
            // property name.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, String keyword1, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            // String-keyword overloads without unit infos take ex with no default, so a call like
            // OutputLog(level, msg, "k1") that gives no exception binds to the unit-info overloads
            // further down instead.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1 }, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, String keyword1, String keyword2, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2 }, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, String keyword1, String keyword2, String keyword3, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2, keyword3 }, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, String keyword1, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // Keywords are wrapped in a new array in the order given; the unit infos sequence is
            // passed on as it is, null when omitted.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1 }, logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, String keyword1, String keyword2, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2 }, logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, String keyword1, String keyword2, String keyword3, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2, keyword3 }, logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, EFilterMainKeywords keyword1, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            // Enum keywords are turned into strings here with CEnumUtil.GetDescription before the
            // message is built, so the message gets the same string[] form as the string
            // overloads.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.GetDescription(keyword1) }, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[]
                { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2) }
                , ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, EFilterMainKeywords keyword3, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[]
                { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2), CEnumUtil.GetDescription(keyword3) }
                , ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, EFilterMainKeywords keyword1, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[]
                { CEnumUtil.GetDescription(keyword1) }
                , logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[]
                { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2) }
                , logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, EFilterMainKeywords keyword3, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[]
                { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2), CEnumUtil.GetDescription(keyword3) }
                , logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, CBelbeTecLogUnitInfo unit1, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // Unit-info overloads carry no keywords; the units are packed into an array in
            // argument order, null elements included.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new CBelbeTecLogUnitInfo[]
                { unit1 }
                , ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, CBelbeTecLogUnitInfo unit1, CBelbeTecLogUnitInfo unit2, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new CBelbeTecLogUnitInfo[]
                { unit1, unit2 }
                , ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, CBelbeTecLogUnitInfo unit1, CBelbeTecLogUnitInfo unit2, CBelbeTecLogUnitInfo unit3, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new CBelbeTecLogUnitInfo[]
                { unit1, unit2, unit3 }
                , ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // Takes any sequence of unit infos; an argument whose static type is an array goes to
            // the next overload instead.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, logUnitInfos, ex, callerMemberName));
        }
        /// <summary>
        /// For an argument typed as an array this overload is an identity match, so it wins over
        /// the IEnumerable one above and reaches the array constructor of CBelbeTecLogMessage.
        /// </summary>
        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, CBelbeTecLogUnitInfo[] logUnitInfos, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, logUnitInfos, ex, callerMemberName));
        }
        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, string[] filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // The four overloads here cover array or sequence for keywords and for unit infos;
            // each forwards with its parameter types intact, so the matching message constructor
            // is chosen.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }
        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, string[] filterKeywords, CBelbeTecLogUnitInfo[] logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }
        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, IEnumerable<string> filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }
        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, IEnumerable<string> filterKeywords, CBelbeTecLogUnitInfo[] logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, IEnumerable<EFilterMainKeywords> filterMainKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // Unlike the single-keyword enum overloads, the enum sequence is handed to the message
            // constructor unconverted.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, filterMainKeywords, logUnitInfos, ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, ELogLevel logLevel, String Message, EFilterMainKeywords keyword1, CBelbeTecLogUnitInfo logUnitInfo1, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // Mixed form: one enum keyword, converted like the others, plus a single unit info,
            // each wrapped in a one-element array.
            log.OutputLog(new CBelbeTecLogMessage(Message, logLevel, new string[]
                { CEnumUtil.GetDescription(keyword1) }
                , new CBelbeTecLogUnitInfo[] { logUnitInfo1 }
                , ex, callerMemberName));
        }

        public static void OutputLog(this ILog log, CBelbeTecLogMessage message)
        {
            // Maps the library levels onto four log4net calls; whether an entry is then written
            // depends on the logger's effective level and attached appenders, and ResetLog sets
            // that level to All.
            switch (message.LogLevel)
            {
                // C# checks default only after every case label, whatever its position, so only
                // levels not named below go to Debug.
                default:
                    // The message object is handed over unrendered; log4net turns it into text
                    // when a layout renders the event's message.
                    log.Debug(message);
                    break;
                // None is logged at Info, not suppressed.
                case ELogLevel.None:
                case ELogLevel.Information:
                case ELogLevel.InformationTrace:
                case ELogLevel.Notify:
                    log.Info(message);
                    break;
                case ELogLevel.Warning:
                case ELogLevel.WarningNoTrace:
                // UnsafeError goes out as a warning, not an error.
                case ELogLevel.UnsafeError:
                    log.Warn(message);
                    break;
                // Alert and all error kinds share Error; this switch never uses log4net Fatal.
                case ELogLevel.Alert:
                case ELogLevel.Error:
                case ELogLevel.ErrorNoTrace:
                case ELogLevel.ConfigError:
                case ELogLevel.DatabaseError:
                    log.Error(message);
                    break;
            }
        }

        public static void AddAppender(string loggerName, IAppender appender)
        {
            // GetLogger creates the logger on the first request for a name and returns that same
            // logger on later calls.
            ILog log = LogManager.GetLogger(loggerName);
            AddAppender(log, appender);
        }

        public static void AddAppender(ILog log, IAppender appender)
        {
            // The cast needs log.Logger to be a hierarchy Logger; any other implementation makes
            // it throw InvalidCastException.
            Logger logger = ((Logger)log.Logger);
            // Events logged on this logger, and on child loggers whose additivity is on, then
            // reach the appender.
            logger.AddAppender(appender);
        }

        public static log4net.Appender.IAppender FindAppender(string appenderName)
        {
            // Scans the appenders attached to loggers in the default repository; an appender built
            // here but never attached is not found.
            foreach (log4net.Appender.IAppender appender in log4net.LogManager.GetRepository().GetAppenders())
            {
                // Case-sensitive comparison; the first appender with the name is returned, and
                // null when none matches.
                if (appender.Name == appenderName)
                {
                    return appender;
                }
            }

            return (null);
        }

        /// <summary>
        /// 建立Log4Net的常用檔案型Appender(若有自定義LayoutType，請呼叫另一個多型方法)
        /// </summary>
        /// <param name="datePattern">Path中的日期時間格式</param>
        /// <param name="maxFileSize">最大檔案大小</param>
        /// <param name="maxSizeRollBackups">超過檔案大小的Log檔之後綴碼序號的上限值</param>
        /// <param name="layoutConversionPattern">Log Message格式</param>
        public static RollingFileAppender CreateRollingFileAppender(string appenderName, string path = @"./Logs/", string datePattern = @"yyyy/'Log.'yyyy-MM-dd'.log'", string maxFileSize = "10MB", int maxSizeRollBackups = 12, string layoutConversionPattern = @"[%date] [%thread] [%-5level] %message%newline", RollingFileAppender.IDateTime dateTime = null)
        {
            // Shortcut that fixes the layout type to PatternLayout.
            return CreateRollingFileAppender<PatternLayout>(appenderName, path, datePattern, maxFileSize, maxSizeRollBackups, layoutConversionPattern, dateTime);
        }

        /// <summary>
        /// 建立Log4Net的常用檔案型Appender
        /// </summary>
        /// <typeparam name="LayoutType">Layout Type，限定為PatternLayout類型或子類型</typeparam>
        /// <param name="datePattern">Path中的日期時間格式</param>
        /// <param name="maxFileSize">最大檔案大小</param>
        /// <param name="maxSizeRollBackups">超過檔案大小的Log檔之後綴碼序號的上限值</param>
        /// <param name="layoutConversionPattern">Log Message格式</param>
        public static RollingFileAppender CreateRollingFileAppender<LayoutType>(string appenderName, string path = @"./Logs/", string datePattern = @"yyyy/'Log.'yyyy-MM-dd'.log'", string maxFileSize = "10MB", int maxSizeRollBackups = 12, string layoutConversionPattern = @"[%date] [%thread] [%-5level] %message%newline", RollingFileAppender.IDateTime dateTime = null)
        where LayoutType : PatternLayout, new()
        {
            // Passes isUtcDateTime as false, so both public overloads use local time unless a
            // dateTime strategy is supplied.
            return CreateRollingFileAppender(typeof(LayoutType), false, appenderName, path, datePattern, maxFileSize, maxSizeRollBackups, layoutConversionPattern, dateTime);
        }

        private static RollingFileAppender CreateRollingFileAppender(
            Type typePatternLayoutLayout, bool isUtcDateTime, string appenderName, string path = @"./Logs/", string datePattern = @"yyyy/'Log.'yyyy-MM-dd'.log'", string maxFileSize = "10MB", int maxSizeRollBackups = 12, string layoutConversionPattern = @"[%date] [%thread] [%-5level] %message%newline", RollingFileAppender.IDateTime dateTime = null)
        {
            RollingFileAppender appender = new RollingFileAppender();
            appender.Name = appenderName;
            // [宣告log檔的管理方式]
            appender.File = path;
            // With StaticLogFileName false below, the file name is File followed by the date
            // pattern, so the defaults give ./Logs/<yyyy>/Log.<yyyy-MM-dd>.log; AppendToFile keeps
            // earlier entries when that file already exists.
            appender.AppendToFile = true;
            // Composite rolls on both date and size: a new file for each date-pattern period, and
            // numbered backups within it once a file passes MaximumFileSize.
            appender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Composite;
            appender.DatePattern = datePattern;
            // Upper limit on the size-roll numbers kept within one period, 12 by default.
            appender.MaxSizeRollBackups = maxSizeRollBackups;
            appender.MaximumFileSize = maxFileSize;
            appender.StaticLogFileName = false;
            // Backup numbers go before the extension, as Log.<date>.1.log rather than
            // Log.<date>.log.1, so files keep the .log extension.
            appender.PreserveLogFileNameExtension = true;
            // A positive direction gives each new backup the next higher number instead of
            // renaming the existing files.
            appender.CountDirection = 1;
            appender.Encoding = System.Text.Encoding.UTF8;

            // log4net's LocalDateTime and UniversalDateTime strategies are nested inside
            // RollingFileAppender, so they are looked up by name in its assembly; '+' separates
            // nested type names in reflection.
            System.Reflection.Assembly a = typeof(RollingFileAppender).Assembly;
            RollingFileAppender.IDateTime dateTimeStrategy;
            // A supplied strategy takes priority over isUtcDateTime.
            if (dateTime != null)
                dateTimeStrategy = dateTime;
            else if (isUtcDateTime)
            {
                Type universalDateTimeType = a.GetType("log4net.Appender.RollingFileAppender+UniversalDateTime");
                // If the nested type is not found, GetType returns null and CreateInstance throws,
                // so creating the appender fails.
                dateTimeStrategy = (RollingFileAppender.IDateTime)Activator.CreateInstance(universalDateTimeType);
            }
            else
            {
                Type localDateTimeType = a.GetType("log4net.Appender.RollingFileAppender+LocalDateTime");
                dateTimeStrategy = (RollingFileAppender.IDateTime)Activator.CreateInstance(localDateTimeType);
            }
            // The strategy sets which clock the date rolls and file names follow.
            appender.DateTimeStrategy = dateTimeStrategy;

            // The public generic overload limits the type to PatternLayout or a subclass with a
            // public parameterless constructor, so on that path this cast holds.
            PatternLayout layout = (PatternLayout)Activator.CreateInstance(typePatternLayoutLayout);
            layout.ConversionPattern = layoutConversionPattern;
            // ActivateOptions parses ConversionPattern, so it must run after the pattern is set
            // and before the layout formats anything.
            layout.ActivateOptions();

            appender.Layout = layout;
            // Called last because log4net applies File, the rolling settings and Layout only on
            // activation, which also opens the file.
            appender.ActivateOptions();

            return (appender);
        }

        /// <summary>
        /// Plain pair of level and text; a default instance holds the default ELogLevel and a null
        /// Message.
        /// </summary>
        public struct LogMessage
        {
            public ELogLevel Level { get; set; }
            public string Message { get; set; }
        }

        public static CCallLogAppender CreateCallLogAppender<LayoutType>(string appenderName, string layoutConversionPattern = @"[%date] [%thread] [%-5level] %message%newline%newline")
            where LayoutType : PatternLayout, new()
        {
            // Builds the UI-event appender without attaching it; AddAppender is needed before it
            // receives anything.
            CCallLogAppender appender = new CCallLogAppender();
            appender.Name = appenderName;

            // The default pattern ends with two newlines, so each raised message text ends with a
            // blank line.
            PatternLayout layout = new LayoutType();
            layout.ConversionPattern = layoutConversionPattern;
            layout.ActivateOptions();

            appender.Layout = layout;
            // Activated after Layout is set so that RenderLoggingEvent in Append can format with
            // it.
            appender.ActivateOptions();

            return (appender);
        }

        public static ILog Setup(string logName)
        {
            // Calling this again with the same name returns the same logger and repeats the reset.
            ILog logProject = LogManager.GetLogger(logName);

            ResetLog(logProject);

            return (logProject);
        }

        public static void ResetLog(ILog log)
        {
            Logger log4Net = ((Logger)log.Logger);

            // All lets every level through this logger; a logger without its own level inherits
            // one from its ancestors.
            log4Net.Level = Level.All;
            // Configured belongs to the repository, so this flags the whole shared hierarchy as
            // configured, not just this logger.
            log4Net.Repository.Configured = true;
        }
    }
}
