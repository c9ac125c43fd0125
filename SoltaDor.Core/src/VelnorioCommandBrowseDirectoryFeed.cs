/*
 * Holds the reply to a directory browse: a result code and a list of entries, each with a type, a
 * name, a size and a modified text.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor.Core
{
    public class VelnorioCommandBrowseDirectoryFeed : VelnorioCommand
    {
        public enum BROWSE_DIRECTORY_RESULT : int
        {
            /// <summary>
            /// Values start at 1, so a Result that was never assigned (0) matches no named member.
            /// </summary>
            CTI_BROWSE_DIRECTORY_SUCCESS = 1,

            /// <summary>
            /// Uses of this member still compile but give a warning; VERSION1 (value 3) is the
            /// member to use instead.
            /// </summary>
            [Obsolete("'BROWSE_DIRECTORY_RESULT.CTI_BROWSE_SCHEDULE_SUCCESS' is obsolete, please use 'BROWSE_DIRECTORY_RESULT.CTI_BROWSE_SCHEDULE_VERSION1_SUCCESS' instead.")]
            CTI_BROWSE_SCHEDULE_SUCCESS = 2,
            CTI_BROWSE_SCHEDULE_VERSION1_SUCCESS = 3,
            CTI_BROWSE_DIRECTORY_FAILED = 4
        }

        public BROWSE_DIRECTORY_RESULT Result;

        public struct DirFileInfo
        {
            public uint Type;
            public string DirFileName;
            public int dwSize;
            public string wcModified;
        }

        /// <summary>
        /// Starts null, not empty, so readers must check for null before they loop over it.
        /// </summary>
        public List<DirFileInfo> DirFileInfoList = null;
    }
}
