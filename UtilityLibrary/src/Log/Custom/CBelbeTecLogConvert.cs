/*
 * Pattern converter that writes a log4net event's message object as text and writes nothing when
 * the message object is null.
 */
using log4net.Layout.Pattern;
using System.IO;
using log4net.Core;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom
{
    public class CBelbeTecLogConvert : PatternLayoutConverter
    {
        public CBelbeTecLogConvert()
        {

        }

        protected override void Convert(TextWriter writer, LoggingEvent loggingEvent)
        {
            if (loggingEvent.MessageObject != null)
            {
                // TextWriter.Write(object) writes the object's ToString() text, so the message
                // object's own ToString decides what appears in the log line.
                writer.Write(loggingEvent.MessageObject);
            }
        }


    }
}
