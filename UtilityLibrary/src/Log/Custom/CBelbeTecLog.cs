/*
 * Wraps a log4net ILog and exposes many OutputLog overloads that all end the same way: they pack
 * the level, message text, optional filter keywords, optional CBelbeTecLogUnitInfo items, optional
 * exception and caller name into one CBelbeTecLogMessage. They then pass it with the stored logger
 * to CLogHelper.OutputLog. The overloads differ only in how keywords and unit infos are gathered
 * into arrays or sequences, and in whether enum keywords are turned into strings here. The only
 * state is the logger, set once in the constructor and never replaced, so instances can be shared
 * by any caller holding one.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Enumerate;
using log4net;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom
{
    /// <summary>
    /// Every logging overload delegates to CLogHelper.OutputLog, so changing how a message is
    /// written belongs there or in CBelbeTecLogMessage, not in these overloads.
    /// </summary>
    public class CBelbeTecLog
    {
        /// <summary>
        /// Read-only after construction; every overload hands this same logger to CLogHelper, so
        /// all output from one instance goes to one log4net logger.
        /// </summary>
        public ILog Log { get; }

        public CBelbeTecLog(ILog log)
        {
            // Rejecting null here is what lets every overload pass Log on without checking it
            // again.
            if (null == log)
                throw new ArgumentNullException(nameof(log));

            Log = log;
        }

        #region Keywords

        /// <summary>
        /// CallerMemberName makes the compiler fill in the calling member's name when the argument
        /// is omitted, so a call from a method named Save records "Save"; passing the argument
        /// explicitly overrides it.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, ex, callerMemberName));
        }

        /// <summary>
        /// In these string-keyword overloads the exception has no default, so a call that supplies
        /// only keywords, such as OutputLog(level, "m", "k"), cannot bind here and resolves to the
        /// overload below that defaults the unit infos and exception instead.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1 }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2 }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, string keyword3, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2, keyword3 }, ex, callerMemberName));
        }

        /// <summary>
        /// The keyword is wrapped in a one-element array; the unit infos and exception default to
        /// null, and those nulls are passed on unchanged to the message constructor.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1 }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2 }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, string keyword3, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { keyword1, keyword2, keyword3 }, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Enum keywords are cast to int and converted by CEnumUtil.FromLinearGetDesc before
        /// logging, so the message receives strings just as with the string overloads above.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            // The single converted string becomes a one-element array, matching the shape the
            // string-keyword overload produces.
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword1) }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            // Each keyword is converted separately and the array keeps argument order: keyword1
            // first, keyword2 second.
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword1), CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword2) }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, EFilterMainKeywords keyword3, Exception ex, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword1), CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword2), CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword3) }, ex, callerMemberName));
        }

        /// <summary>
        /// Same conversion as above, but unit infos and exception are optional, mirroring the
        /// string-keyword overloads that take unit infos.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword1) }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword1), CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword2) }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, EFilterMainKeywords keyword3, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword1), CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword2), CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword3) }, logUnitInfos, ex, callerMemberName));
        }

        #endregion

        #region CBelbeTecLogUnitInfo

        /// <summary>
        /// These overloads carry no filter keywords; the given units are placed in an array in
        /// argument order and passed without keywords.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo unit1, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new CBelbeTecLogUnitInfo[] { unit1 }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo unit1, CBelbeTecLogUnitInfo unit2, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new CBelbeTecLogUnitInfo[] { unit1, unit2 }, ex, callerMemberName));
        }

        /// <summary>
        /// Three units give a three-element array; any unit passed as null stays in the array as a
        /// null element.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo unit1, CBelbeTecLogUnitInfo unit2, CBelbeTecLogUnitInfo unit3, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new CBelbeTecLogUnitInfo[] { unit1, unit2, unit3 }, ex, callerMemberName));
        }

        #region also two set
        /// <summary>
        /// A sequence of unit infos goes to the message constructor as is; it is not copied or
        /// enumerated here.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Takes an array so array arguments bind to this overload directly, not to the IEnumerable
        /// version above.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo[] logUnitInfos, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, logUnitInfos, ex, callerMemberName));
        }
        #endregion

        #endregion

        #region filter

        /// <summary>
        /// Keyword arrays and unit infos go straight to the message constructor, so callers can
        /// pass any number of keywords instead of the fixed one to three above.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, string[] filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string[] filterKeywords, CBelbeTecLogUnitInfo[] logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Accepts any string sequence, such as a List&lt;string&gt;; it is passed on without being
        /// materialised here.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<string> filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// The cast makes the compiler pick a message constructor whose unit-info parameter is
        /// IEnumerable&lt;CBelbeTecLogUnitInfo&gt;; removing it can change which constructor
        /// overload binds.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<string> filterKeywords, CBelbeTecLogUnitInfo[] logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, (IEnumerable<CBelbeTecLogUnitInfo>)logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Unlike the single-enum overloads, the enum sequence is passed unconverted, so turning
        /// these values into strings is left to CBelbeTecLogMessage.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<EFilterMainKeywords> filterMainKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, filterMainKeywords, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Pairs one enum keyword with one unit info: the keyword is converted to a string and both
        /// are wrapped in one-element arrays.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, CBelbeTecLogUnitInfo logUnitInfo1, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log, new CBelbeTecLogMessage(Message, logLevel, new string[] { CEnumUtil.FromLinearGetDesc<EFilterMainKeywords>((int)keyword1) }, new CBelbeTecLogUnitInfo[] { logUnitInfo1 }, ex, callerMemberName));
        }


        #endregion

        #region Log Message

        /// <summary>
        /// The caller builds the message, so no caller name is added here; whatever the message
        /// already holds is logged as given.
        /// </summary>
        public void OutputLog(CBelbeTecLogMessage message)
        {
            CLogHelper.OutputLog(Log, message);
        }

        #endregion
    }
}
