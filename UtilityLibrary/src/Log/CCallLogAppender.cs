/*
 * Passes each log4net event on to subscribers. Append formats the event with the appender's
 * Layout, then raises OutputMessageEvent with that text and the original event. With no
 * subscribers the event is dropped. Handlers run synchronously on the thread that logged.
 */
using System;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log
{
    public class CCallLogAppender : AppenderSkeleton
    {
        public event EventHandler<CUILogEventArgs> OutputMessageEvent;

        protected override void Append(LoggingEvent loggingEvent)
        {
            string logMessage = base.RenderLoggingEvent(loggingEvent);

            OnOutputMessageEvent(new CUILogEventArgs(logMessage, loggingEvent));
        }

        protected void OnOutputMessageEvent(CUILogEventArgs e)
        {
            if (OutputMessageEvent != null)
            {
                OutputMessageEvent(this, e);
            }
        }
    }
}
