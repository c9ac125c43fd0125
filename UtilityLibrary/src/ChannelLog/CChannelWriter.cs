/*
 * Defines the items passed to channel writers and the writer contract. A CChannelLogData built
 * with the public constructor is a Task record for one channel. One built by CreateChannelChange
 * is a channel-change item: its ChannelIndex carries the new channel count and its LocalTime stays
 * default. Writers receive these items through WriteData and ResetChannels.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.ChannelLog
{
    public abstract class CBaseChannelLogData
    {
        internal CBaseChannelLogData(EAction action)
        {
            Action = action;
        }

        internal EAction Action { get; }

        internal enum EAction
        {
            ChannelChange,
            Task
        }
    }

    public class CChannelLogData : CBaseChannelLogData
    {
        internal static CChannelLogData CreateChannelChange(int channelCount)
        {
            return new CChannelLogData(EAction.ChannelChange, channelCount);
        }

        public CChannelLogData(int channelIndex, DateTime localTime) :
            base(EAction.Task)
        {
            ChannelIndex = channelIndex;

            LocalTime = localTime;
        }

        internal CChannelLogData(EAction action, int channelIndex) :
            base(action)
        {
            ChannelIndex = channelIndex;
        }

        public int ChannelIndex { get; }

        public DateTime LocalTime { get; }
    }

    public abstract class CChannelWriter : IDisposable
    {
        public abstract void Dispose();
        public abstract void ResetChannels(int channelCount);
        public abstract void WriteData(CChannelLogData data);
        public abstract int TaskCount { get; }
    }
}
