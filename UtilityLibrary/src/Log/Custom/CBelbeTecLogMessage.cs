/*
 * Builds a log record from a message, a level, the caller's member name, optional filter keywords,
 * optional unit and channel descriptors and an optional exception, and renders it as one text
 * entry. Every constructor rejects a null message and sets LogLevel before calling
 * GetExceptionText, because that method picks its format from LogLevel. The exception or
 * call-stack text comes from GetStackFrameText, which formats up to nine frames of a StackTrace.
 * ToString then writes caller, keywords and units as bracketed groups, with MakeFilterText and
 * MakeUnitText filling the last two, followed by the message and the exception text.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom
{
    using UtilityLibrary.Enumerate;
    using UtilityLibrary.Utility;
    using Log.Enumerate;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;

    public class CBelbeTecLogMessage
    {
        public string Message { get; }
        public ELogLevel LogLevel { get; }
        public string CallerMemberName { get; }
        /// <summary>
        /// Null when no keywords were given. The string[] overloads keep the caller's array itself,
        /// so later changes to it show here, while the IEnumerable overloads store a new array from
        /// ToArray.
        /// </summary>
        public string[] FilterKeywords { get; }
        /// <summary>
        /// Null when no units were given, with the same by-reference rule for the array overloads.
        /// </summary>
        public CBelbeTecLogUnitInfo[] LogUnitInfos { get; }
        /// <summary>
        /// Never null after construction: GetExceptionText returns an empty string when the level
        /// or a missing exception yields no text, and ToString then leaves it out.
        /// </summary>
        public string ExceptionText { get; }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            // Only the message is checked; every other argument may be null or left at its
            // default.
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            // LogLevel must already be assigned here, since GetExceptionText reads the property;
            // if the two lines were swapped, the text would follow the property's default value
            // instead of logLevel.
            ExceptionText = GetExceptionText(ex);
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, IEnumerable<EFilterMainKeywords> filterMainKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);
            // A null keyword list leaves FilterKeywords null, which ToString treats like an empty
            // list.
            if (filterMainKeywords != null) FilterKeywords = ConvertKeywords(filterMainKeywords);
            if (logUnitInfos != null) LogUnitInfos = logUnitInfos.ToArray();
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, IEnumerable<string> filterKeywords, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);
            if (filterKeywords != null) FilterKeywords = filterKeywords.ToArray();
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, string[] filterKeywords, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);
            FilterKeywords = filterKeywords;
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, IEnumerable<EFilterMainKeywords> filterMainKeywords, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);

            if (filterMainKeywords != null) FilterKeywords = ConvertKeywords(filterMainKeywords);
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, IEnumerable<string> filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);

            if (filterKeywords != null) FilterKeywords = filterKeywords.ToArray();
            if (logUnitInfos != null) LogUnitInfos = logUnitInfos.ToArray();
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, string[] filterKeywords, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos = null, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);
            FilterKeywords = filterKeywords;

            if (logUnitInfos != null) LogUnitInfos = logUnitInfos.ToArray();
        }

        /// <summary>
        /// Both arrays are kept by reference; nothing is copied.
        /// </summary>
        public CBelbeTecLogMessage(string message, ELogLevel logLevel, string[] filterKeywords, CBelbeTecLogUnitInfo[] logUnitInfos, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);
            FilterKeywords = filterKeywords;
            LogUnitInfos = logUnitInfos;
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, IEnumerable<CBelbeTecLogUnitInfo> logUnitInfos, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);

            if (logUnitInfos != null) LogUnitInfos = logUnitInfos.ToArray();
        }

        public CBelbeTecLogMessage(string message, ELogLevel logLevel, CBelbeTecLogUnitInfo[] logUnitInfos, Exception ex = null, [CallerMemberName] string callerMemberName = "")
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            Message = message;
            LogLevel = logLevel;
            CallerMemberName = callerMemberName;
            ExceptionText = GetExceptionText(ex);
            LogUnitInfos = logUnitInfos;
        }

        /// <summary>
        /// Maps each enum keyword to the text from CEnumUtil.GetDescription and keeps the input
        /// order.
        /// </summary>
        private static string[] ConvertKeywords(IEnumerable<EFilterMainKeywords> keywords)
        {
            return keywords.Select(k => CEnumUtil.GetDescription(k)).ToArray();
        }

        /// <summary>
        /// Writes an optional "TypeName:message" header line, then one "  at
        /// Type.Method(ParamTypes)" line per frame with no line break after the last, adding " in
        /// file:line N" to at most three frames.
        /// </summary>
        public static string GetStackFrameText(Exception ex, StackTrace st)
        {
            // At most nine frames are written; the 42 below is a per-frame size estimate for the
            // builder's initial capacity.
            int traceFrameCount = Math.Min(9, st.FrameCount);
            const string strAt = "at";

            StringBuilder sb;
            if (ex != null)
            {
                var msg = ex.Message;
                var exName = ex.GetType().Name;

                sb = new StringBuilder(42 * traceFrameCount + msg.Length + exName.Length);

                sb.Append(exName);
                sb.Append(':');
                sb.AppendLine(msg);
            }
            else
            {
                sb = new StringBuilder(42 * traceFrameCount);
            }

            // Holds the declaring type last written in full, so consecutive frames of the same
            // type print "^." instead, e.g. Foo.A then Foo.B gives "  at Foo.A()" and "  at
            // ^.B()".
            Type nextFrameType = null;
            bool isFirstLine = true;
            // Budget of frames that may still get file and line info; it drops to zero for the
            // rest of the trace if reading a file name throws.
            int numOfFileFrames = 3;

            for (int i = 0; i < traceFrameCount; i++)
            {
                StackFrame sf = st.GetFrame(i);
                MethodBase mb = sf.GetMethod();

                // A frame without a method adds no line and leaves nextFrameType as it was.
                if (mb == null) continue;

                if (isFirstLine) isFirstLine = false;
                else sb.Append(Environment.NewLine);

                sb.AppendFormat(CultureInfo.InvariantCulture, "  {0} ", strAt);

                Type t = mb.DeclaringType;

                if (t != null)
                {
                    if (nextFrameType == t)
                    {
                        sb.Append("^.");
                    }
                    else
                    {
                        sb.Append(t.Name.Replace('+', '.'));
                        sb.Append('.');
                        nextFrameType = t;
                    }
                }
                else
                {
                    // A frame with no declaring type resets the comparison, so the next typed
                    // frame prints its name in full.
                    nextFrameType = null;
                }

                sb.Append(mb.Name);

                // Generic methods list their type arguments in square brackets, e.g.
                // Convert[Int32,String].
                if (mb is MethodInfo minfo && minfo.IsGenericMethod)
                {
                    var gargs = minfo.GetGenericArguments();

                    sb.Append("[");

                    for (int j = 0, isFirst = 1; j < gargs.Length; j++, isFirst = 0)
                    {
                        if (isFirst == 0) sb.Append(",");
                        sb.Append(gargs[j].Name);
                    }

                    sb.Append("]");
                }

                sb.Append("(");
                var prmInfos = mb.GetParameters();

                // k becomes 1 after the first pass, so commas go only between names, e.g.
                // (String,Int32).
                for (int j = 0, k = 0; j < prmInfos.Length; j++, k = 1)
                {
                    if (k == 1) sb.Append(',');

                    var typeName = "<UnknownType>";
                    if (prmInfos[j].ParameterType != null)
                        typeName = prmInfos[j].ParameterType.Name;

                    sb.Append(typeName);
                }
                sb.Append(")");

                // An IL offset of -1 means the offset is unknown; such frames, and every frame
                // once the budget is used up, get no file part.
                if (numOfFileFrames == 0 || sf.GetILOffset() == -1) continue;

                string filename = null;

                try
                {
                    filename = sf.GetFileName();
                }
                catch
                {
                    numOfFileFrames = 0;
                }

                // A frame without a file name does not use up the budget.
                if (filename == null) continue;

                if (numOfFileFrames != 0) numOfFileFrames--;

                sb.Append(' ');
                sb.AppendFormat(CultureInfo.InvariantCulture, "in {0}:line {1}", filename, sf.GetFileLineNumber());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Chooses the text by LogLevel: a full trace, the exception message alone, a trace of the
        /// current call stack, or an empty string.
        /// </summary>
        private string GetExceptionText(Exception ex)
        {
            string exceptionText = "";

            switch (LogLevel)
            {
                // These levels produce a trace only when an exception is supplied and an empty
                // string otherwise.
                case ELogLevel.None:
                case ELogLevel.Information:
                case ELogLevel.Notify:
                case ELogLevel.Debug:
                    if (ex == null) break;
                    var stExceptionNoCaller = new StackTrace(ex, true);
                    exceptionText = GetStackFrameText(ex, stExceptionNoCaller);
                    break;
                // These levels keep just the exception message and never a stack trace.
                case ELogLevel.DebugNoTrace:
                case ELogLevel.WarningNoTrace:
                case ELogLevel.ErrorNoTrace:
                case ELogLevel.ConfigError:
                case ELogLevel.UnsafeError:
                case ELogLevel.DatabaseError:
                    if (ex != null) exceptionText = ex.Message;
                    break;
                case ELogLevel.InformationTrace:
                case ELogLevel.Alert:
                case ELogLevel.Warning:
                case ELogLevel.Error:
                    // Without an exception the current call stack is traced instead, skipping its
                    // innermost three frames; with one, the exception's own frames are used.
                    if (ex == null)
                    {
                        var stLogCaller = new StackTrace(3, true);
                        exceptionText = GetStackFrameText(null, stLogCaller);
                    }
                    else
                    {
                        var stException = new StackTrace(ex, true);
                        exceptionText = GetStackFrameText(ex, stException);
                    }
                    break;
            }

            // Levels not named in the switch return the empty string.
            return exceptionText;
        }

        /// <summary>
        /// Joins the keywords with ';' and no trailing separator, e.g. {A, B, C} gives "A;B;C";
        /// FilterKeywords must not be null, which ToString checks before calling.
        /// </summary>
        private void MakeFilterText(StringBuilder sb)
        {
            int length = FilterKeywords.Length;
            int last = length - 1;
            for (int i = 0; i != length; ++i)
            {
                sb.Append(FilterKeywords[i]);
                if (i != last)
                {
                    sb.Append(';');
                }
            }
        }

        /// <summary>
        /// Writes each unit as its one-based number, then a colon and the channel list in
        /// parentheses when both exist, e.g. "3:(...)", separating units with ';'; LogUnitInfos
        /// must not be null.
        /// </summary>
        private void MakeUnitText(StringBuilder sb)
        {
            var count = LogUnitInfos.Length;
            var max = count - 1;
            for (int i = 0; i < count; i++)
            {
                var unit = LogUnitInfos[i];
                var chs = unit.Channels;

                // A negative UnitIndex or a null or empty channel list leaves that part out; a
                // unit with neither writes nothing.
                bool isValidUnit = unit.UnitIndex >= 0;
                bool isValidChs = chs != null && chs.Count > 0;

                if (isValidUnit)
                {
                    sb.Append(unit.UnitIndex + 1); // index to serial
                }
                if (isValidChs)
                {
                    if (isValidUnit) sb.Append(':');
                    sb.Append("(");
                    // The channel text is produced by StringHelper.AppendSerialNumber with ", " as
                    // separator, 1 as start and "-" as the range mark.
                    StringHelper.AppendSerialNumber(sb, chs, ", ", 1, "-");
                    sb.Append(")");
                }

                // A separator follows a unit only if it wrote something and is not the last, e.g.
                // indexes 0 and 2 with no channels give "1;3".
                if (i != max && (isValidUnit|isValidChs))
                {
                    sb.Append(';');
                }
            }
        }

        /// <summary>
        /// Example: caller "Run", keywords {A, B}, one unit with index 0 and no channels, and
        /// message "done" give " [Run] [A;B] [1] done".
        /// </summary>
        public override string ToString()
        {
            int filterLen = FilterKeywords == null ? 0 : FilterKeywords.Length;
            int unitLen = LogUnitInfos == null ? 0 : LogUnitInfos.Length;
            int exceptionLen = ExceptionText == null ? 0 : ExceptionText.Length;
            int callerLen = CallerMemberName == null ? 0 : CallerMemberName.Length;
            int messageLen = Message == null ? 0 : Message.Length;

            // The capacity adds four characters per keyword and per unit to the exact string
            // lengths; the builder grows if that is too small.
            var formatted = new StringBuilder(messageLen + callerLen + exceptionLen + (filterLen << 2) + (unitLen << 2));

            // Every result starts with a single space, even when nothing else is written.
            formatted.Append(' ');

            var isBrocken = false;

            // The caller group is written whenever any group follows, so an empty caller name
            // still yields "[]".
            if (callerLen != 0 || filterLen != 0 || unitLen != 0)
            {
                formatted.Append('[');

                formatted.Append(CallerMemberName);
                formatted.Append("]");
                isBrocken = true;
            }

            // The keyword brackets also appear when only units are present, giving an empty "[]"
            // before the unit group.
            if (filterLen != 0 || unitLen != 0)
            {
                if (isBrocken) formatted.Append(' ');
                formatted.Append('[');

                if (filterLen != 0) MakeFilterText(formatted);

                formatted.Append(']');

            }

            if (unitLen != 0)
            {
                if (isBrocken) formatted.Append(' ');
                formatted.Append('[');
                MakeUnitText(formatted);
                formatted.Append(']');
            }

            // One space separates the last group from the message.
            if (isBrocken) formatted.Append(' ');

            if (messageLen != 0)
            {
                formatted.Append(Message);
            }

            // The exception text starts on its own line after a non-empty message and always ends
            // with a line break.
            if (exceptionLen != 0)
            {
                if (messageLen != 0) formatted.AppendLine();

                formatted.AppendLine(ExceptionText);
            }

            return formatted.ToString();
        }
    }
}
