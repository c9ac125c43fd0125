/*
 * Event data for the UI appender: the text the appender's layout rendered plus the raw log4net
 * event, both fixed at construction.
 */
using System;

using log4net.Core;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log
{
    public class CUILogEventArgs : EventArgs
    {
        public String Message { get; private set; }
        public LoggingEvent LoggingEvent { get; private set; }

        public CUILogEventArgs(String message, LoggingEvent loggingEvent)
        {
            Message = message;
            LoggingEvent = loggingEvent;
        }
    }
}
