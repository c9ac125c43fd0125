/*
 * Holds per-channel start data. Each StartDatalInfo has the channel and channel code, lists of
 * test names and steps, a schedule path and sixteen float user MV values. Unlike resume data it
 * holds a list of test names and has no reset method.
 */
using System.Collections.Generic;

namespace SoltaDor.Core
{
	public class VelnorioCommandGetStartDataFeed : VelnorioCommand
	{
		public class StartDatalInfo
		{
            /// <summary>
            /// One shared static instance with writable public fields, so any write made through it
            /// is seen wherever Empty is read.
            /// </summary>
            public static readonly StartDatalInfo Empty = new StartDatalInfo();

            /// <summary>
            /// Starts at 0xFFFFFFFF instead of 0, so an entry whose channel was never set does not
            /// look like channel 0.
            /// </summary>
            public uint Channel = 0xFFFFFFFF;                       // Channel
            public uint channelCode;                                // Specific D/A channel code for monitoring
            /// <summary>
            /// TestNames and Steps both start null, so check each one for null before reading it.
            /// </summary>
            public List<string> TestNames = null;                   // TestName of StartData
            public List<string> Steps = null;                       // Step of StartData
            public string Schedule;                                 // Schedule file path of StartData
            public float fMV_UD1;
            public float fMV_UD2;
            public float fMV_UD3;
            public float fMV_UD4;
            public float fMV_UD5;
            public float fMV_UD6;
            public float fMV_UD7;
            public float fMV_UD8;
            public float fMV_UD9;
            public float fMV_UD10;
            public float fMV_UD11;
            public float fMV_UD12;
            public float fMV_UD13;
            public float fMV_UD14;
            public float fMV_UD15;
            public float fMV_UD16;
        }

        public List<StartDatalInfo> m_Channels = new List<StartDatalInfo>();
	}
}
