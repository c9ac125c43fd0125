/*
 * Receives reply commands from one or more sockets, queues them, and dispatches each one to an
 * abstract per-reply handler on a dedicated background thread. It also offers thin request methods
 * that forward outgoing commands to SendPackHelper. ListenSocketRecv hooks ExecuteProtocolCmd to a
 * socket, which appends each batch to a back buffer under a lock and signals an auto-reset event.
 * The worker started by Start swaps the back and front buffers and runs ProcessCmd on each queued
 * command in arrival order, until Exit stops it. PostGetMetaVariables is the one blocking request:
 * it arms a shared wait handle, which ProcessCmd signals after the matching handler runs.
 */
using SoltaDor.Core.Commom;
using SoltaDor.Core.Inteface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static SoltaDor.Core.VelnorioCommandGetChannelInfoExFeed;
using static SoltaDor.Core.VelnorioCommandSetMetaVariableFeed;
using static SoltaDor.Core.VelnorioCommandUpdateMetaVariableAdvancedFeed;


namespace SoltaDor.Core.Control
{
    /// <summary>
    /// 继承该库的工程必须实现值On***的方法
    /// VelnorioControl创建一个线程，循环处理接到的所有数据
    /// 
    /// </summary>
    public abstract class VelnorioControl : IMessage
    {
        #region 待子类实现的消息返回接口
        /// <summary>
        /// Each abstract On handler receives one reply. ProcessCmd calls it on the worker thread
        /// after casting the command with as to the named type, so a command whose runtime type
        /// does not match arrives as null. A slow handler delays every reply queued after it.
        /// </summary>
        public abstract void OnStopChannelFeedBack(VelnorioCommandStopChannelFeed cmd);
        public abstract void OnGetSerialNumberFeedBack(VelnorioCommandGetSerialNumberFeed cmd);
        public abstract void OnJumpChannelFeedBack(VelnorioCommandJumpChannelFeed cmd);
        public abstract void OnUserLoginFeedBack(VelnorioCommandLoginFeed cmd);
        public abstract void OnLogicConnectFeedBack(VelnorioCommandLogicConnectFeed cmd);
        public abstract void OnGetChannelsDataFeedBack(VelnorioCommandGetChannelDataFeed cmd);
        public abstract void OnGetStatusExtendInformationBack(VelnorioCommandGetChannelInfoExFeed cmd);
        public abstract void OnStartChannelFeedBack(VelnorioCommandStartChannelFeed cmd);
        public abstract void OnContinueChannelFeedBack(VelnorioCommandContinueChannelFeed cmd);
        public abstract void OnResumeChannelFeedBack(VelnorioCommandResumChanneleFeed cmd);
        public abstract void OnSetMetaVariableFeedBack(VelnorioCommandSetMetaVariableFeed cmd);
        public abstract void OnUpdateMetaVariableAdvancedFeedBack(VelnorioCommandUpdateMetaVariableAdvancedFeed cmd);
        public abstract void OnAssignScheduleFeedBack(VelnorioCommandAssignScheduleFeed cmd);
        public abstract void OnAssignFileFeedBack(VelnorioCommandAssignFileFeed cmd);
        public abstract void OnBrowseDirectoryBack(VelnorioCommandBrowseDirectoryFeed cmd);
        public abstract void OnDownLoadFileBack(VelnorioCommandDownLoadFileFeed cmd);
        public abstract void OnUpLoadFileBack(VelnorioCommandUpLoadFileFeed cmd);
        public abstract void OnCheckFileBack(VelnorioCommandCheckFileFeed cmd);
        public abstract void OnConvertToAnonymousOrNamedTOBack(VelnorioCommandConvertToAnonymousOrNamedTOFeed cmd);

        public abstract void OnUpdateParametersBack(VelnorioCommandUpdateParameterFeed cmd);

        public abstract void OnNewOrDeleteBack(VelnorioCommandNewOrDeleteFeed cmd);
        public abstract void OnNewFolderBack(VelnorioCommandNewFolderFeed cmd);
        public abstract void OnDeleteFileBack(VelnorioCommandDeleteFileFeed cmd);


        public abstract void OnGetStartDataBack(VelnorioCommandGetStartDataFeed cmd);
        /// <summary>
        /// Receives replies for both the plain resume-data code and the by-meta-variables code,
        /// each cast to VelnorioCommandGetResumeDataFeed.
        /// </summary>
        public abstract void OnGetResumeDataBack(VelnorioCommandGetResumeDataFeed cmd);

        public abstract void OnStartAutomaticCalibrationBack(VelnorioCommandStartAutomaticCalibrationFeed cmd);
        public abstract void OnSendMsgToCTIBack(VelnorioCommandSendMsgToCTIFeed cmd);

        /// <summary>
        /// Called only while m_waitUpdateAutoResetEvent is non-null, that is after
        /// PostGetMetaVariables has armed it. Replies of this code that arrive before any such
        /// request are dropped.
        /// </summary>
        public abstract void OnGetMetaVariablesFeedBack(VelnorioCommandGetMetaVariablesFeed cmd);

        public abstract void OnGetChannelsDataSimpleModeFeedBack(VelnorioCommandGetChannelDataSimpleModeFeed cmd);
        public abstract void OnGetChannelsDataMinimalistModeFeedBack(VelnorioCommandGetChannelDataMinimalistModeFeed cmd);

        public abstract void OnApplyForUDPCommunicationFeedBack(VelnorioCommandApplyForUDPCommunicationFeed cmd);
        public abstract void OnSetIntervalTimeLogDataFeedBack(VelnorioCommandSetIntervalTimeLogDataFeed cmd);

        #endregion
        /// <summary>
        /// Subscribes ExecuteProtocolCmd to the socket's event, so that socket's batches go into
        /// this control's single queue. Several sockets can feed the same queue, and handlers are
        /// not told which socket a reply came from. Calling this twice for one socket adds the
        /// handler twice, so each batch would be queued twice.
        /// </summary>
        public void ListenSocketRecv(IVelnorioSocket socket)
        {
            socket.ExecuteProtocolCmd += ExecuteProtocolCmd;
        }

        #region 命令处理线程
        /// <summary>
        /// Milliseconds Exit waits for the worker to return, including finishing a batch in
        /// progress, before it aborts the thread.
        /// </summary>
        const int m_nWaitExceCmdExitMS = 6000;
        /// <summary>
        /// Auto-reset: each Set releases one WaitOne and then resets. Several Sets made while the
        /// worker is busy collapse into one wakeup, which is enough because one swap takes the
        /// whole back buffer.
        /// </summary>
        EventWaitHandle m_ExecEvent = new AutoResetEvent(false);
        System.Threading.Thread m_ExecCmdThread = null;
        /// <summary>
        /// Volatile, so the worker loop sees Exit clearing it without taking a lock.
        /// </summary>
        volatile bool m_ExecCmdThreadIsRunning = false;
        /// <summary>
        /// Front buffer, used only by the worker and outside the lock: it is filled by the swap,
        /// enumerated, then cleared.
        /// </summary>
        List<VelnorioCommand> m_QueueCmdFront = new List<VelnorioCommand>();
        /// <summary>
        /// Back buffer, filled by ExecuteProtocolCmd. It is appended to and swapped only under
        /// m_QueueLock.
        /// </summary>
        List<VelnorioCommand> m_QueueCmdBack = new List<VelnorioCommand>();
        /// <summary>
        /// Guards the back-buffer append and the buffer swap, and nothing else. Handlers never run
        /// while it is held.
        /// </summary>
        object m_QueueLock = new object();

        public VelnorioControl()
        {
        }
        /// <summary>
        /// Starts or restarts the command worker. Any existing worker is first stopped through
        /// Exit, then a new background thread is created and started.
        /// </summary>
        public virtual void Start()
        {
            if (m_ExecCmdThread != null)
            {
                Exit();
            }
            if (m_ExecCmdThread == null)
            {
                m_ExecCmdThread = new Thread(ExecCmdThread);
            }
            // Clears any pending signal. Commands queued before Start stay in the back buffer
            // until the next batch sets the event again.
            m_ExecEvent.Reset();
            // Set before Thread.Start so the worker's first flag check does not end the loop.
            m_ExecCmdThreadIsRunning = true; ;
            // Background, so a running worker does not keep the process alive at shutdown.
            m_ExecCmdThread.IsBackground = true;
            m_ExecCmdThread.Start();
        }
        ~VelnorioControl()
        {
            Exit();
        }
        /// <summary>
        /// Stops the worker. It clears the running flag, then sets the event so a worker blocked in
        /// WaitOne wakes and sees the flag. A batch already being dispatched is finished first.
        /// Commands still waiting in the back buffer are left there, not dispatched. Does nothing
        /// if there is no worker or the flag is already false.
        /// </summary>
        public virtual void Exit()
        {
            if (m_ExecCmdThread != null && m_ExecCmdThreadIsRunning)
            {
                m_ExecCmdThreadIsRunning = false;
                m_ExecEvent.Set();
                // Join returns false if the worker is still running after 6000 ms, for example
                // inside a slow handler. Only then is Abort used.
                if (!m_ExecCmdThread.Join(m_nWaitExceCmdExitMS))
                {
                    m_ExecCmdThread.Abort();
                }
                // Cleared so the next Start builds a new Thread, because a Thread object that has
                // run cannot be started again.
                m_ExecCmdThread = null;
            }
        }

        /// <summary>
        /// Shared between the caller of PostGetMetaVariables and the worker. A non-null value means
        /// a meta-variable read is awaited, and ProcessCmd sets it after dispatching that reply.
        /// </summary>
        AutoResetEvent m_waitUpdateAutoResetEvent = null;
        // 命令执行进程；
        private void ExecCmdThread()
        {

            // Each pass handles one batch. Example: ExecuteProtocolCmd adds 3 commands and sets
            // the event. The worker wakes and swaps, so front holds those 3 and back is the empty
            // former front list. It dispatches them in order and clears front. A batch arriving
            // meanwhile goes into the new back list, and its Set stays signaled, so the next
            // WaitOne returns at once.
            while (true)
            {
                m_ExecEvent.WaitOne();
                // Exit sets the event only after clearing the flag, so this check is what ends the
                // loop after a wakeup.
                if (!m_ExecCmdThreadIsRunning) { break; }
                // A wakeup can find the back buffer empty. This happens when an earlier swap
                // already took the batch whose Set was still pending, or when an empty list was
                // queued. Polling every 100 ms avoids swapping in an empty list, and the flag is
                // rechecked on each poll so Exit still ends the thread.
                while (m_QueueCmdBack.Count == 0)
                {
                    Thread.Sleep(100);
                    if (!m_ExecCmdThreadIsRunning) { return; }
                }
                // Swapping the two list references hands the whole pending batch to the worker in
                // constant time and keeps the lock short. ExecuteProtocolCmd is therefore not held
                // up while handlers run.
                lock (m_QueueLock)
                {
                    List<VelnorioCommand> tmp = m_QueueCmdBack;
                    m_QueueCmdBack = m_QueueCmdFront; m_QueueCmdFront = tmp;//交换前后缓冲区
                }
                // Dispatched outside the lock in arrival order. New arrivals go into the other
                // list, so this list is not changed while it is enumerated.
                foreach (VelnorioCommand cmd in m_QueueCmdFront)
                {
                    ProcessCmd(cmd);
                }
                // Emptied so the list can serve as the back buffer after the next swap without
                // delivering these commands again.
                m_QueueCmdFront.Clear();//处理完成后，清除前缓冲区数据
            }
        }
        #endregion
        #region Socket回调消息处理
        /// <summary>
        /// Socket callback: appends the batch to the back buffer under the lock and signals the
        /// worker. It returns without waiting for dispatch, so handlers run later on the worker
        /// thread, not on the socket's thread. A null Cmds makes AddRange throw. It is virtual, and
        /// an override that skips this base method keeps batches out of the queue.
        /// </summary>
        public virtual void ExecuteProtocolCmd(IVelnorioSocket Socket, List<VelnorioCommand> Cmds)
        {
            lock (m_QueueLock)
            {
                m_QueueCmdBack.AddRange(Cmds);// 将socket包的数据放入缓冲区
            }
            m_ExecEvent.Set();
        }

        private void OnSocketInfoLogCall(IVelnorioSocket Socket, SoltaDor.Core.Inteface.VelnorioSocketEventArgSet.SocketErrorEventArgs e)
        {
        }

        private void OnSocketEventCall(IVelnorioSocket Socket, SoltaDor.Core.Inteface.VelnorioSocketEventArgSet.SocketEventArgs e)
        {
        }
        #endregion
        #region command 处理
        /// <summary>
        /// Routes one reply to its handler by dwCmd. It is public, so a direct call runs the
        /// handler on the caller's thread rather than the worker. Each case casts with as and
        /// passes null if the runtime type does not match. Codes with no case are written to debug
        /// output and otherwise dropped.
        /// </summary>
        public void ProcessCmd(VelnorioCommand cmd)
        {
            switch (cmd.dwCmd)
            {
                case VelnorioCommandCode.THIRD_PARTY_STOP_FEED_CODE:
                    OnStopChannelFeedBack(cmd as VelnorioCommandStopChannelFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_LOGIN_FEED_CODE:
                    OnUserLoginFeedBack(cmd as VelnorioCommandLoginFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_CONNECT_FEED_CODE:
                    OnLogicConnectFeedBack(cmd as VelnorioCommandLogicConnectFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_GET_SERIAL_FEED_CODE:
                    OnGetSerialNumberFeedBack(cmd as VelnorioCommandGetSerialNumberFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_JUMP_CHANNEL_FEED_CODE:
                    OnJumpChannelFeedBack(cmd as VelnorioCommandJumpChannelFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_FEED_CODE:
                    OnGetChannelsDataFeedBack(cmd as VelnorioCommandGetChannelDataFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_SIMPLE_MODE_FEED_CODE:
                    OnGetChannelsDataSimpleModeFeedBack(cmd as VelnorioCommandGetChannelDataSimpleModeFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_MINIMALIST_MODE_INFO_FEED_CODE:
                    OnGetChannelsDataMinimalistModeFeedBack(cmd as VelnorioCommandGetChannelDataMinimalistModeFeed);
                    break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_CHANNELS_INFO_EX_FEED:
                    OnGetStatusExtendInformationBack(cmd as VelnorioCommandGetChannelInfoExFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_START_FEED:
                    OnStartChannelFeedBack(cmd as VelnorioCommandStartChannelFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_RESUME_FEED:
                    OnResumeChannelFeedBack(cmd as VelnorioCommandResumChanneleFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SET_MV_VAULE_FEED_CODE:
                    OnSetMetaVariableFeedBack(cmd as VelnorioCommandSetMetaVariableFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_SDU_FEED:
                    OnAssignScheduleFeedBack(cmd as VelnorioCommandAssignScheduleFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_ASSIGN_FILE_FEED:
                    OnAssignFileFeedBack(cmd as VelnorioCommandAssignFileFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_BROWSE_DIRECTORY_FEED:
                    OnBrowseDirectoryBack(cmd as VelnorioCommandBrowseDirectoryFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_DOWNLOAD_FEED_CODE:
                    OnDownLoadFileBack(cmd as VelnorioCommandDownLoadFileFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_UPLOAD_FEED_CODE:
                    OnUpLoadFileBack(cmd as VelnorioCommandUpLoadFileFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_NEW_OR_DELETE_FEED_CODE:
                    OnNewOrDeleteBack(cmd as VelnorioCommandNewOrDeleteFeed); break;
                case VelnorioCommandCode.HIRD_PARTY_CMD_NEW_FOLDER_FEED_CODE:
                    OnNewFolderBack(cmd as VelnorioCommandNewFolderFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_DELETE_FOLDER_FEED_CODE:
                    OnDeleteFileBack(cmd as VelnorioCommandDeleteFileFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_PARAMETER_FEED:
                    OnUpdateParametersBack(cmd as VelnorioCommandUpdateParameterFeed); break;

                case VelnorioCommandCode.THIRD_PARTY_CMD_CONVERT_TO_ANONYMOUS_OR_NAMED_TESTOBJECT_FEED:
                    OnConvertToAnonymousOrNamedTOBack(cmd as VelnorioCommandConvertToAnonymousOrNamedTOFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_CHECK_FILE_FEED:
                    OnCheckFileBack(cmd as VelnorioCommandCheckFileFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_START_DATA_FEED_CODE:
                    OnGetStartDataBack(cmd as VelnorioCommandGetStartDataFeed); break;
                // Both resume-data codes share one handler and one reply type.
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_FEED_CODE:
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_RESUME_DATA_BY_METAVARIABLES_FEED_CODE:
                    OnGetResumeDataBack(cmd as VelnorioCommandGetResumeDataFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_AUTOCALI_START_FEED_BACK_CODE:
                    OnStartAutomaticCalibrationBack(cmd as VelnorioCommandStartAutomaticCalibrationFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SEND_MSG_TO_CTI_FEED_BACK_CODE:
                    OnSendMsgToCTIBack(cmd as VelnorioCommandSendMsgToCTIFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_UPDATE_MV_ADVANCED_FEED_CODE:
                    OnUpdateMetaVariableAdvancedFeedBack(cmd as VelnorioCommandUpdateMetaVariableAdvancedFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_SCHEDULE_CONTINUE_FEED:
                    OnContinueChannelFeedBack(cmd as VelnorioCommandContinueChannelFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_CMD_GET_MV_VAULE_FEED_CODE:
                    // Dropped unless PostGetMetaVariables has armed the handle. One example is a
                    // reply that arrives after the 3 s timeout, when the field has been set back
                    // to null.
                    if (m_waitUpdateAutoResetEvent == null)
                        break;
                    OnGetMetaVariablesFeedBack(cmd as VelnorioCommandGetMetaVariablesFeed);
                    // Signaled only after the handler returns, so the waiting caller resumes with
                    // the handler's work done. The ?. reads the field again, so nothing is
                    // signaled if a timeout cleared it in between.
                    m_waitUpdateAutoResetEvent?.Set();
                    break;
                case VelnorioCommandCode.THIRD_PARTY_SET_INTERVALTIME_LOGDATA_FEEDBACK:
                    OnSetIntervalTimeLogDataFeedBack(cmd as VelnorioCommandSetIntervalTimeLogDataFeed); break;
                case VelnorioCommandCode.THIRD_PARTY_APPLY_UDP_COMMUNICATION_FEED_BACK:
                    OnApplyForUDPCommunicationFeedBack(cmd as VelnorioCommandApplyForUDPCommunicationFeed); break;
                default:
                    System.Diagnostics.Debug.WriteLine("ProcessCmd Unknown Cmd:" + cmd.dwCmd.ToString());//未知的符号
                    break;
            }

        }
        #endregion

        #region 指令请求

        /// <summary>
        /// 停止某通道
        /// </summary>
        /// <param name="nChannel"></param>
        /// <param name="bStopAll"></param>
        /// <returns></returns>
        public bool PostStopChannel(IVelnorioSocket socket, int nChannel, bool bStopAll)
        {
            // Each Post method here forwards its arguments to SendPackHelper and returns that
            // helper's bool. The socket is passed on every call and no request state is kept here.
            // Apart from PostGetMetaVariables, none of them waits for a reply, which can only
            // arrive through the queue and an On handler.
            return SendPackHelper.PostStopChannel(socket, nChannel, bStopAll);
        }

        /// <summary>
        /// 获取序列号
        /// </summary>
        /// <returns></returns>
        public bool PostGetSerialNumber(IVelnorioSocket socket)
        {
            return SendPackHelper.PostGetSerialNumber(socket);
        }

        /// <summary>
        /// 跳转通道
        /// </summary>
        /// <param name="stepNum"></param>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public bool PostJumpChannel(IVelnorioSocket socket, int stepNum, int channelIndex)
        {
            return SendPackHelper.PostJumpChannel(socket, stepNum, channelIndex);
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="strUser"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public bool PostUserLogin(IVelnorioSocket socket, string strUser, string strPassword)
        {
            // The user name and password go straight to SendPackHelper; this object stores
            // neither.
            return SendPackHelper.PostUserLogin(socket, strUser, strPassword);
        }

        /// <summary>
        /// 登录CTI
        /// </summary>
        /// <param name="bSetKickOut"></param>
        /// <returns></returns>
        public bool PostLogicConnect(IVelnorioSocket socket, bool bSetKickOut)
        {
            return SendPackHelper.PostLogicConnect(socket, bSetKickOut);
        }

        /// <summary>
        /// 获取所有通道信息
        /// </summary>
        /// <param name="NeedType"></param>
        /// <param name="OnlyGetChannelNumber"></param>
        /// <param name="GetChannelType"></param>
        /// <returns></returns>
        public bool PostGetChannelsData(IVelnorioSocket socket, UInt32 NeedType = 1792u, Int16 OnlyGetChannelNumber = -1, VelnorioCommandGetChannelDataFeed.GET_CHANNEL_TYPE GetChannelType
            = VelnorioCommandGetChannelDataFeed.GET_CHANNEL_TYPE.ALLCHANNEL)
        {
            // NeedType, OnlyGetChannelNumber and GetChannelType are passed through unchanged,
            // including when the defaults are used.
            return SendPackHelper.PostGetChannelsData(socket, NeedType, OnlyGetChannelNumber, GetChannelType);
        }

        /// <summary>
        /// Forwards to SendPackHelper.PostGetStatusExtendInformation, passing the channel and
        /// channel type unchanged.
        /// </summary>
        public bool PostGetChannelInfoEx(IVelnorioSocket socket, int channel = -1, VelnorioCommandGetChannelInfoExFeed.GET_CHANNEL_TYPE getChannelType = VelnorioCommandGetChannelInfoExFeed.GET_CHANNEL_TYPE.ALLCHANNEL)
        {
            return SendPackHelper.PostGetStatusExtendInformation(socket, channel, getChannelType);
        }

        /// <summary>
        /// 启动测试
        /// </summary>
        /// <param name="TestName"></param>
        /// <param name="Channels"></param>
        /// <returns></returns>
        public bool PostStartChannel(IVelnorioSocket socket, string TestName, List<ushort> Channels)
        {
            return SendPackHelper.PostStartChannel(socket, TestName, Channels);
        }

        /// <summary>
        /// 继续测试
        /// </summary>
        /// <param name="Channels"></param>
        /// <returns></returns>
        public bool PostContinueChannel(IVelnorioSocket socket, List<ushort> Channels)
        {
            return SendPackHelper.PostContinueChannel(socket, Channels);
        }

        /// <summary>
        ///恢复测试 
        /// </summary>
        /// <param name="AllResume"></param>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public bool PostResumeChannel(IVelnorioSocket socket, bool AllResume = true, int ChannelIndex = -1)
        {
            return SendPackHelper.PostResumeChannel(socket, AllResume, ChannelIndex);
        }

        /// <summary>
        /// 设置元变量
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <param name="MVType"></param>
        /// <param name="MVMetaCode"></param>
        /// <param name="MVValueType"></param>
        /// <param name="MVValue"></param>
        /// <returns></returns>
        public bool PostSetMetaVariable(IVelnorioSocket socket, int ChannelIndex, int MVType, int MVMetaCode, int MVValueType, Object MVValue)
        {
            return SendPackHelper.PostSetMetaVariable(socket, ChannelIndex, MVType, MVMetaCode, MVValueType, MVValue);
        }
        /// <summary>
        /// error is whatever SendPackHelper sets. This call returns as soon as the helper does and
        /// does not wait for a reply.
        /// </summary>
        public bool PostUpdateMetaVariableAdvanced(IVelnorioSocket socket, List<MetaVariableInfo> metaVariableList, out int error)
        {
            return SendPackHelper.PostUpdateMetaVariableAdvanced(socket, metaVariableList, out error);
        }

        /// <summary>
        /// 分配工步
        /// </summary>
        /// <param name="ScheduleName"></param>
        /// <param name="Barcode"></param>
        /// <param name="Capacity"></param>
        /// <param name="MVUD1"></param>
        /// <param name="MVUD2"></param>
        /// <param name="MVUD3"></param>
        /// <param name="MVUD4"></param>
        /// <param name="AllAssign"></param>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public bool PostAssignSchedule(IVelnorioSocket socket, String ScheduleName, String Barcode, float Capacity, float MVUD1, float MVUD2, float MVUD3, float MVUD4,
            bool AllAssign = true, int ChannelIndex = -1)
        {
            return SendPackHelper.PostAssignSchedule(socket, ScheduleName, Barcode, Capacity, MVUD1, MVUD2, MVUD3, MVUD4, AllAssign, ChannelIndex);
        }

        /// <summary>
        /// 分配文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isAssignAll"></param>
        /// <param name="eFileKind"></param>
        /// <param name="chanList"></param>
        /// <returns></returns>
        public bool PostAssignFile(IVelnorioSocket socket, String fileName, bool isAssignAll, VelnorioCommandAssignFileFeed.EFileKind eFileKind, List<ushort> chanList)
        {
            return SendPackHelper.PostAssignFile(socket, fileName, isAssignAll, eFileKind, chanList);
        }

        /// <summary>
        /// 浏览目录
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public bool PostBrowseDirectory(IVelnorioSocket socket, string strPath)
        {
            return SendPackHelper.PostBrowseDirectory(socket, strPath);
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool PostDownLoadFile(IVelnorioSocket socket, string strPath, double time)
        {
            return SendPackHelper.PostDownLoadFile(socket, strPath, time);
        }


        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="FileData"></param>
        /// <param name="time"></param>
        /// <param name="uGeneralPackage"></param>
        /// <param name="PackageIndex"></param>
        /// <returns></returns>
        public bool PostUpLoadFile(IVelnorioSocket socket, string strPath, byte[] FileData, double time, uint uGeneralPackage, uint PackageIndex)
        {
            // Sends one call's FileData, with uGeneralPackage and PackageIndex passed unchanged.
            // Any splitting of a file across several calls is done by the caller, not here.
            return SendPackHelper.PostUpLoadFile(socket, strPath, FileData, time, uGeneralPackage, PackageIndex);
        }

        /// <summary>
        /// 检查文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool PostCheckFile(IVelnorioSocket socket, string fileName)
        {
            return SendPackHelper.PostCheckFile(socket, fileName);
        }

        /// <summary>
        /// 转换为匿名或具名测试对象
        /// </summary>
        /// <param name="toAnonymous"></param>
        /// <param name="isForAll"></param>
        /// <param name="channelList"></param>
        /// <returns></returns>
        public bool PostConvertToAnonymousOrNamedTO(IVelnorioSocket socket, bool toAnonymous, bool isForAll, List<ushort> channelList)
        {
            return SendPackHelper.PostConvertToAnonymousOrNamedTO(socket, toAnonymous, isForAll, channelList);
        }

        /// <summary>
        /// 新建/删除文件夹
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="uType"></param>
        /// <returns></returns>
        public bool PostNewOrDelete(IVelnorioSocket socket, string strPath, VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_TYPE uType)
        {
            return SendPackHelper.PostNewOrDelete(socket, strPath, uType);
        }

        public bool PostNewFolder(IVelnorioSocket socket, string strPath)
        {
            return SendPackHelper.PostNewFolder(socket, strPath);
        }

        public bool PostDeleteFile(IVelnorioSocket socket, string strPath)
        {
            return SendPackHelper.PostDeleteFile(socket, strPath);
        }


        public bool PostUpdateParameters(IVelnorioSocket socket, List<ushort> chanList, bool isForAllChans, SortedDictionary<ushort, double> parameters)
        {
            // Forwards to SendPackHelper.PostUpadateParameters, passing the channel list, the
            // all-channels flag and the sorted parameter map unchanged.
            return SendPackHelper.PostUpadateParameters(socket, chanList, isForAllChans, parameters);
        }

        /// <summary>
        /// 获取指定通道开始信息
        /// </summary>
        /// <param name="channels"></param>
        /// <returns></returns>
        public bool PostGetStartData(IVelnorioSocket socket, List<ushort> channels)
        {
            return SendPackHelper.PostGetStartData(socket, channels);
        }

        /// <summary>
        /// 指定通道启动测试
        /// </summary>
        /// <param name="resumeEx"></param>
        /// <param name="Createors"></param>
        /// <param name="Comments"></param>
        /// <returns></returns>
        public bool PostStartChannelEx(IVelnorioSocket socket, List<StartResumeEx> resumeEx, string Createors, string Comments)
        {
            return SendPackHelper.PostStartChannelEx(socket, resumeEx, Createors, Comments);
        }

        /// <summary>
        /// 获取恢复测试数据
        /// </summary>
        /// <param name="channels"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool PostGetResumeData(IVelnorioSocket socket, List<ushort> channels, VelnorioCommandLoginFeed.CTI_VERSION version = VelnorioCommandLoginFeed.CTI_VERSION.None)
        {
            return SendPackHelper.PostGetResumeData(socket, channels, version);
        }

        /// <summary>
        /// 指定通道恢复测试
        /// </summary>
        /// <param name="resumeExs"></param>
        /// <returns></returns>
        public bool PostResumeChannelEx(IVelnorioSocket socket, List<StartResumeEx> resumeExs)
        {
            return SendPackHelper.PostResumeChannelEx(socket, resumeExs);
        }

        /// <summary>
        /// 按元变量恢复测试
        /// </summary>
        /// <param name="resumeExs"></param>
        /// <returns></returns>
        public bool PostResumeChannelByMetaVariables(IVelnorioSocket socket, List<StartResumeEx> resumeExs)
        {
            return SendPackHelper.PostResumeChannelByMetaVariables(socket, resumeExs);
        }

        /// <summary>
        /// 自动标定发送函数
        /// </summary>
        /// <returns></returns>
        public bool PostStartAutomaticCalibration(IVelnorioSocket socket)
        {
            return SendPackHelper.PostStartAutomaticCalibration(socket);
        }

        /// <summary>
        /// 向CTI发送字符串
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool PostSendMsgToCTI(IVelnorioSocket socket, string msg)
        {
            return SendPackHelper.PostSendMsgToCTI(socket, msg);
        }


        /// <summary>
        /// The only request here that blocks. It arms m_waitUpdateAutoResetEvent, sends, then waits
        /// up to 3000 ms for ProcessCmd to dispatch a get-meta-variable reply and set the handle. A
        /// failed send gives false with error -3, and no reply in time gives false with error -2.
        /// Otherwise it returns true, with error as the helper set it and the reply already passed
        /// to OnGetMetaVariablesFeedBack. Called from inside an On handler, it would block the
        /// worker itself, so the reply could not be dispatched and the call would end with -2.
        /// </summary>
        public bool PostGetMetaVariables(IVelnorioSocket socket, List<VelnorioCommandGetMetaVariablesFeed.MetaVariableInfo> metaVariableList, out int error)
        {
            error = 0;
            // Armed before sending so that even a fast reply finds it non-null in ProcessCmd. One
            // field holds the handle for all callers, so a second call made before the first
            // returns replaces it.
            m_waitUpdateAutoResetEvent = new AutoResetEvent(false);
            bool result = SendPackHelper.PostGetMetaVariables(socket, metaVariableList, out error);
            if (!result)
            {
                // Replaces the helper's error code with -3 and disarms the handle so a stray reply
                // is not dispatched.
                error = -3;
                m_waitUpdateAutoResetEvent = null;
                return false;
            }
            // Waits up to 3*1000 = 3000 ms and consumes the worker's Set, since the handle is
            // auto-reset.
            bool isOk = m_waitUpdateAutoResetEvent.WaitOne(3*1000);
            if (!isOk)
            {
                // On timeout the handle is disarmed, so a reply that arrives later is dropped in
                // ProcessCmd instead of reaching the handler.
                error = -2;
                m_waitUpdateAutoResetEvent = null;
                return false;
            }
            // After success the handle stays armed, so later get-meta-variable replies keep being
            // dispatched and each one sets it.
            return result;
        }

        /// <summary>
        /// 获取简单模式式下的通道数据
        /// </summary>
        /// <param name="OnlyGetChannelNumber"></param>
        /// <param name="GetChannelType"></param>
        /// <returns></returns>
        public bool PostGetChannelsDataSimpleMode(IVelnorioSocket socket, Int16 OnlyGetChannelNumber = -1, VelnorioCommandGetChannelDataSimpleModeFeed.GET_CHANNEL_TYPE GetChannelType
        = VelnorioCommandGetChannelDataSimpleModeFeed.GET_CHANNEL_TYPE.ALLCHANNEL)
        {
            // Forwards OnlyGetChannelNumber and GetChannelType unchanged; unlike
            // PostGetChannelsData, this call takes no NeedType.
            return SendPackHelper.PostGetChannelsDataSimpleMode(socket, OnlyGetChannelNumber, GetChannelType);
        }

        /// <summary>
        /// 指定获取极简模式下的指定通道数据
        /// </summary>
        /// <param name="onlyGetChannelNumber"></param>
        /// <returns></returns>
        public bool PostGetChannelsDataMminimalistMode(IVelnorioSocket socket, Int16 onlyGetChannelNumber = -1)
        {
            // Forwards only the channel number, unchanged, to SendPackHelper.
            return SendPackHelper.PostGetChannelsDataMminimalistMode(socket, onlyGetChannelNumber);
        }


        /// <summary>
        /// 通讯申请报文函数
        /// </summary>
        /// <param name="uUDPClientPort"></param>
        /// <param name="strUDPClientIP"></param>
        /// <param name="dataCodeApplys"></param>
        /// <returns></returns>
        public bool PostApplyForUDPCommunication(IVelnorioSocket socket, UInt16 uUDPClientPort, String strUDPClientIP, List<CMetavariableDataCodeApply> dataCodeApplys)
        {
            // Forwards the client port, IP string and list of data-code entries unchanged. This
            // control opens no UDP socket itself.
            return SendPackHelper.PostApplyForUDPCommunication(socket, uUDPClientPort, strUDPClientIP, dataCodeApplys);
        }

        /// <summary>
        /// 元变量订阅消息发送函数
        /// </summary>
        /// <param name="uUDPClientPort"></param>
        /// <param name="strUDPClientIP"></param>
        /// <param name="bCancelAllLogData"></param>
        /// <param name="dSubscribeLogDataTime"></param>
        /// <param name="dataCodeApplys"></param>
        /// <returns></returns>
        public bool PostUDPReportMetavariables(IVelnorioSocket socket, UInt16 uUDPClientPort, String strUDPClientIP, bool bCancelAllLogData, Double dSubscribeLogDataTime, List<CMetavariableDataCodeApply> dataCodeApplys)
        {
            // Takes the same port, IP and data-code list as PostApplyForUDPCommunication, plus the
            // cancel flag and subscribe time, and forwards all of them unchanged.
            return SendPackHelper.PostUDPReportMetavariables(socket, uUDPClientPort, strUDPClientIP, bCancelAllLogData, dSubscribeLogDataTime, dataCodeApplys);
        }

        /// <summary>
        /// 设置数据上报间隔函数
        /// </summary>
        /// <param name="fIntervalTime"></param>
        /// <returns></returns>
        public bool PostSetIntervalTimeLogData(IVelnorioSocket socket, float fIntervalTime)
        {
            // Forwards the interval as a float, unchanged, and returns the helper's send result.
            return SendPackHelper.PostSetIntervalTimeLogData(socket, fIntervalTime);
        }
        #endregion
    }
}
