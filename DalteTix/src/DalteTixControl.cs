/*
 * Extends VelnorioControl to receive command feedback on the controller's side. For login, channel
 * data, schedule assignment, channel start, file upload, new folder and new-or-delete replies, it
 * first stores the reply in the matching m_...Last field and then sets the matching
 * AutoResetEvent, so a thread that blocked on that event reads the stored reply after it wakes.
 * Bridge waits on four of these events. Every other handler only prints its own method to the
 * console. Only the channel data is written under Globals.Lock, because Bridge reads that snapshot
 * from other threads.
 */
using SoltaDor.Core;
using SoltaDor.Core.Control;
using System;
using System.Reflection;
using System.Threading;

namespace DalteTix
{
    internal class DalteTixControl :
         VelnorioControl
    {
        /// <summary>
        /// Each event releases one waiter and then resets; a Set with no thread waiting stays
        /// pending and releases the next WaitOne.
        /// </summary>
        internal
        AutoResetEvent eDataCollected = new AutoResetEvent(false);
        internal
        AutoResetEvent eScheduleAssigned = new AutoResetEvent(false);
        internal
        AutoResetEvent eTestStarted = new AutoResetEvent(false);
        internal
        AutoResetEvent eUserLogin = new AutoResetEvent(false);
        internal
        AutoResetEvent eUploadFile = new AutoResetEvent(false);
        internal
        AutoResetEvent eNewFolder = new AutoResetEvent(false);
        internal
        AutoResetEvent eNewOrDelete = new AutoResetEvent(false);

        /// <summary>
        /// Each of these holds the latest reply of its kind, is overwritten by every new reply, and
        /// is null until the first one arrives.
        /// </summary>
        internal VelnorioCommandGetChannelDataFeed m_ChannelDataLast;
        internal VelnorioCommandLoginFeed m_LoginLast;
        internal VelnorioCommandAssignScheduleFeed m_AssignScheduleLast;
        internal VelnorioCommandStartChannelFeed m_StartChannelLast;
        internal VelnorioCommandUpLoadFileFeed m_UploadFileLast;
        internal VelnorioCommandNewFolderFeed m_NewFolderLast;
        internal VelnorioCommandNewOrDeleteFeed m_NewOrDeleteLast;

        /// <summary>
        /// MethodBase.GetCurrentMethod prints this handler's signature, so the console shows which
        /// reply arrived.
        /// </summary>
        public override void OnApplyForUDPCommunicationFeedBack(VelnorioCommandApplyForUDPCommunicationFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnAssignFileFeedBack(VelnorioCommandAssignFileFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnAssignScheduleFeedBack(VelnorioCommandAssignScheduleFeed cmd)
        {
            // The reply is stored before Set, so the woken thread sees it.
            m_AssignScheduleLast = cmd;
            Console.WriteLine(MethodBase.GetCurrentMethod());
            eScheduleAssigned.Set();
        }

        public override void OnBrowseDirectoryBack(VelnorioCommandBrowseDirectoryFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnCheckFileBack(VelnorioCommandCheckFileFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnContinueChannelFeedBack(VelnorioCommandContinueChannelFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnConvertToAnonymousOrNamedTOBack(VelnorioCommandConvertToAnonymousOrNamedTOFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnDeleteFileBack(VelnorioCommandDeleteFileFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnDownLoadFileBack(VelnorioCommandDownLoadFileFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// The snapshot is swapped under the same lock that the Bridge getters hold while indexing
        /// m_Channels, and the event is set only after the lock is released.
        /// </summary>
        public override void OnGetChannelsDataFeedBack(VelnorioCommandGetChannelDataFeed cmd)
        {
            lock (Globals.Lock)
            {
                m_ChannelDataLast = cmd;
            }
            eDataCollected.Set();
        }

        public override void OnGetChannelsDataMinimalistModeFeedBack(VelnorioCommandGetChannelDataMinimalistModeFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnGetChannelsDataSimpleModeFeedBack(VelnorioCommandGetChannelDataSimpleModeFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnGetMetaVariablesFeedBack(VelnorioCommandGetMetaVariablesFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnGetResumeDataBack(VelnorioCommandGetResumeDataFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnGetSerialNumberFeedBack(VelnorioCommandGetSerialNumberFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnGetStartDataBack(VelnorioCommandGetStartDataFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnGetStatusExtendInformationBack(VelnorioCommandGetChannelInfoExFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnJumpChannelFeedBack(VelnorioCommandJumpChannelFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnLogicConnectFeedBack(VelnorioCommandLogicConnectFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnNewFolderBack(VelnorioCommandNewFolderFeed cmd)
        {
            // Stored before eNewFolder is set, as in the other storing handlers.
            m_NewFolderLast = cmd;
            Console.WriteLine(MethodBase.GetCurrentMethod());
            eNewFolder.Set();
        }

        public override void OnNewOrDeleteBack(VelnorioCommandNewOrDeleteFeed cmd)
        {
            // The same store-then-signal order is used for new-or-delete replies.
            m_NewOrDeleteLast = cmd;
            Console.WriteLine(MethodBase.GetCurrentMethod());
            eNewOrDelete.Set();
        }

        public override void OnResumeChannelFeedBack(VelnorioCommandResumChanneleFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnSendMsgToCTIBack(VelnorioCommandSendMsgToCTIFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnSetIntervalTimeLogDataFeedBack(VelnorioCommandSetIntervalTimeLogDataFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnSetMetaVariableFeedBack(VelnorioCommandSetMetaVariableFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnStartAutomaticCalibrationBack(VelnorioCommandStartAutomaticCalibrationFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Stores the reply for StartTest, which compares its Result with the success token after
        /// eTestStarted fires.
        /// </summary>
        public override void OnStartChannelFeedBack(VelnorioCommandStartChannelFeed cmd)
        {
            m_StartChannelLast = cmd;
            Console.WriteLine(MethodBase.GetCurrentMethod());
            eTestStarted.Set();
        }

        public override void OnStopChannelFeedBack(VelnorioCommandStopChannelFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnUpdateMetaVariableAdvancedFeedBack(VelnorioCommandUpdateMetaVariableAdvancedFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnUpdateParametersBack(VelnorioCommandUpdateParameterFeed cmd)
        {
            Console.WriteLine(MethodBase.GetCurrentMethod());
        }

        public override void OnUpLoadFileBack(VelnorioCommandUpLoadFileFeed cmd)
        {
            // The upload reply is kept in m_UploadFileLast before eUploadFile is signalled.
            m_UploadFileLast = cmd;
            Console.WriteLine(MethodBase.GetCurrentMethod());
            eUploadFile.Set();
        }

        public override void OnUserLoginFeedBack(VelnorioCommandLoginFeed cmd)
        {
            m_LoginLast = cmd;
            Console.WriteLine(MethodBase.GetCurrentMethod());
            // Also prints the Version reported in the login reply.
            Console.WriteLine(string.Format("Version = {0}", cmd.Version.ToString()));
            eUserLogin.Set();
        }
    }

}
