/*
 * Forwards every logging call to CLogHelper.OutputLog by packing the text, level, optional filter
 * keywords, optional unit and channel info, exception and caller name into a CBelbeTecLogMessage.
 * The overloads differ only in how keywords and units are supplied: as one to three strings, one
 * to three EFilterMainKeywords values turned into text by CEnumUtil.GetDescription, single units,
 * arrays or sequences. Each overload reaches the logger through the virtual Log property, so a
 * subclass that overrides it redirects them all. The compiler fills callerMemberName with the
 * calling member's name when the caller leaves it out.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate;
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom
{
	/// <remarks>
	/// このクラスにはロジックを付与しないこと。
	/// このクラスは委譲専用クラスです。
	/// </remarks>
	public class CBelbeTecLogImpl : IBelbeTecLogImpl
	{
        /// <summary>
        /// <see cref="CBelbeTecLog"/>
        /// </summary>
        public virtual CBelbeTecLog Log => CLogHelper.MainProjectLogger;

        /// <summary>
        /// Keyword-free form. Log is read again on each call, so the target is whatever
        /// CLogHelper.MainProjectLogger (or an override) returns at that moment, and its inner Log
        /// member is what CLogHelper.OutputLog receives.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, ex, callerMemberName));
        }

        /// <summary>
        /// String keyword forms with a required exception put one to three keywords into a new
        /// array in argument order; OutputLog(level, "msg", "A", "B", ex) sends {"A", "B"}, and a
        /// null keyword goes into the array as is. Calls that leave out the exception, such as
        /// OutputLog(level, "msg", "A"), bind to the keyword overloads further down that take
        /// logUnitInfos.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, Exception ex, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { keyword1 }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, Exception ex, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { keyword1, keyword2 }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, string keyword3, Exception ex, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { keyword1, keyword2, keyword3 }, ex, callerMemberName));
        }

        /// <summary>
        /// Same keyword packing with an optional unit sequence; when logUnitInfos is omitted, null
        /// is what reaches the CBelbeTecLogMessage constructor.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { keyword1 }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { keyword1, keyword2 }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string keyword1, string keyword2, string keyword3, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { keyword1, keyword2, keyword3 }, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Enum keyword forms turn each EFilterMainKeywords value into text with
        /// CEnumUtil.GetDescription, in argument order, and then build the message the way the
        /// string forms do. As with those, the exception is required here, and a call that omits it
        /// binds to the variants that take logUnitInfos.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, Exception ex, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { CEnumUtil.GetDescription(keyword1) }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, Exception ex, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2) }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, EFilterMainKeywords keyword3, Exception ex, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2), CEnumUtil.GetDescription(keyword3) }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { CEnumUtil.GetDescription(keyword1) }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2) }, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, EFilterMainKeywords keyword2, EFilterMainKeywords keyword3, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { CEnumUtil.GetDescription(keyword1), CEnumUtil.GetDescription(keyword2), CEnumUtil.GetDescription(keyword3) }, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Unit forms wrap one to three CBelbeTecLogUnitInfo values into a new array and pass no
        /// keyword argument. For example, OutputLog(level, "msg", new CBelbeTecLogUnitInfo(0, 1,
        /// 2)) sends a one-element array.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo unit1, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { unit1 }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo unit1, CBelbeTecLogUnitInfo unit2, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { unit1, unit2 }, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo unit1, CBelbeTecLogUnitInfo unit2, CBelbeTecLogUnitInfo unit3, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { unit1, unit2, unit3 }, ex, callerMemberName));
        }

        /// <summary>
        /// A caller-built sequence or array is passed on as the same object, not copied into a new
        /// array here.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, CBelbeTecLogUnitInfo[] logUnitInfos, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Keyword and unit collections are forwarded without any check here, so empty or null
        /// collections reach the CBelbeTecLogMessage constructor unchanged.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, string[] filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, string[] filterKeywords, CBelbeTecLogUnitInfo[] logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<string> filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, logUnitInfos, ex, callerMemberName));
        }

        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<string> filterKeywords, CBelbeTecLogUnitInfo[] logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            // The cast makes overload resolution treat the array as
            // IEnumerable<CBelbeTecLogUnitInfo> when it picks the CBelbeTecLogMessage constructor.
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, filterKeywords, (IEnumerable<CBelbeTecLogUnitInfo>)logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Unlike the fixed-count enum overloads, no CEnumUtil.GetDescription call happens here;
        /// the EFilterMainKeywords values themselves reach the CBelbeTecLogMessage constructor.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, IEnumerable<EFilterMainKeywords> filterMainKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, filterMainKeywords, logUnitInfos, ex, callerMemberName));
        }

        /// <summary>
        /// Pairs one enum keyword with a single unit by wrapping each in a one-element array. For
        /// example, (key, unit) sends {GetDescription(key)} and {unit}; without this overload that
        /// argument list would match none of the others.
        /// </summary>
        public void OutputLog(ELogLevel logLevel, string Message, EFilterMainKeywords keyword1, CBelbeTecLogUnitInfo logUnitInfo1, Exception ex = null, [CallerMemberName()] string callerMemberName = "")
        {
            CLogHelper.OutputLog(Log.Log, new CBelbeTecLogMessage(Message, logLevel, new[] { CEnumUtil.GetDescription(keyword1) }, new[] { logUnitInfo1 }, ex, callerMemberName));
        }

        /// <summary>
        /// Prebuilt path: the caller's CBelbeTecLogMessage goes to the same logger as is, so its
        /// caller name is whatever was set when it was built and is not filled in here.
        /// </summary>
        public void OutputLog(CBelbeTecLogMessage message)
        {
            CLogHelper.OutputLog(Log.Log, message);
        }
    }
}
