/*
 * Forwards setting records and channel-count changes to a CChannelFileAppeder that splits files at
 * 50 MB, and disposes it together with this object. TaskCount reports how many queued items the
 * writer has not yet processed.
 */
using System;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.ChannelLog
{
    public class CChannelTestSettingLog : IDisposable
    {
        public int TaskCount => m_writer.TaskCount;

        private readonly CChannelWriter m_writer;

        public CChannelTestSettingLog(CDirCenter dirCenter)
        {
            m_writer = new CChannelFileAppeder(dirCenter, 50u * 1024u * 1024u/*50MB*/);
        }

        public void Dispose()
        {
            m_writer.Dispose();
        }

        public void ResetChannels(int channelCount)
        {
            m_writer.ResetChannels(channelCount);
        }

        public void WriteData(CChannelLogData data)
        {
            m_writer.WriteData(data);
        }
    }
}
