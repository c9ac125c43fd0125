/*
 * Exposes each feedback callback of VelnorioControl as a public event, so callers can react to
 * device replies by subscribing instead of subclassing. Every overridden On...Back method receives
 * one feedback command object and passes it, unchanged, to the handlers subscribed to the matching
 * event. When nothing is subscribed, the feedback is dropped without effect. Handlers run
 * synchronously inside the override, on whatever thread the base class uses to deliver feedback,
 * and an exception thrown by a handler propagates back into that caller. PostGetAllChannels is the
 * one outbound helper; it wraps the base PostGetChannelsData request with fixed arguments.
 */
using SoltaDor.Core.Control;
using SoltaDor.Core.Inteface;
using System.Net.Sockets;

namespace SoltaDor.Core.Control
{
    /// <summary>
    /// Holds no state apart from its event fields. Subscribe before sending requests through the
    /// base class, because feedback that arrives while its event has no handler is discarded here
    /// rather than queued or replayed.
    /// </summary>
    public class VelnorioControlLabView : VelnorioControl
    {

        /// <summary>
        /// Each delegate below takes exactly one feedback command and returns nothing, and it is
        /// paired with the event declared right after it. The pairing is enforced by parameter
        /// type, so a handler written for one kind of feedback cannot be attached to another kind's
        /// event.
        /// </summary>
        public delegate void AssignSchFeedBackHandler(VelnorioCommandAssignScheduleFeed cmd);

        /// <summary>
        /// Raised only by OnAssignScheduleFeedBack. The explicit null initialiser has the same
        /// effect as the default value of a field-like event.
        /// </summary>
        public event AssignSchFeedBackHandler AssignSchFeedBackEvent = null;
        public delegate void AssignFileFeedBackHandler(VelnorioCommandAssignFileFeed cmd);

        public event AssignFileFeedBackHandler AssignFileFeedBackEvent = null;
        /// <summary>
        /// GetChannelFeedEvent carries full channel-data feedback. The simple-mode and
        /// minimalist-mode channel data further down use separate feed types and separate events,
        /// so a subscriber here does not receive those.
        /// </summary>
        public delegate void GetChannelsFeedBackHandler(VelnorioCommandGetChannelDataFeed cmd);

        public event GetChannelsFeedBackHandler GetChannelFeedEvent = null;
        public delegate void LogicConnectFeedBackHandler(VelnorioCommandLogicConnectFeed cmd);

        public event LogicConnectFeedBackHandler LogicConnectFeedEvent = null;
        public delegate void GetSerialNumFeedBackHandler(VelnorioCommandGetSerialNumberFeed cmd);

        public event GetSerialNumFeedBackHandler GetSerialNumFeedEvent = null;
        public delegate void JumpChannelFeedBackHandler(VelnorioCommandJumpChannelFeed cmd);

        public event JumpChannelFeedBackHandler JumpChannelFeedEvent = null;
        public delegate void VelnorioCommandResumeFeedHandler(VelnorioCommandResumChanneleFeed cmd);

        public event VelnorioCommandResumeFeedHandler ResumeFeedEvent = null;
        public delegate void VelnorioCommandStartFeedHandler(VelnorioCommandStartChannelFeed cmd);

        public event VelnorioCommandStartFeedHandler StartFeedEvent = null;
        public delegate void VelnorioCommandStopFeedHandler(VelnorioCommandStopChannelFeed cmd);

        public event VelnorioCommandStopFeedHandler StopFeedEvent = null;
        /// <summary>
        /// SetMVEvent and UpdateMVADVEvent are raised by different overrides with different feed
        /// types. A caller that wants both kinds of meta-variable feedback must subscribe to both
        /// events.
        /// </summary>
        public delegate void VelnorioCommandSetMVHandler(VelnorioCommandSetMetaVariableFeed cmd);

        public event VelnorioCommandSetMVHandler SetMVEvent = null;
        public delegate void VelnorioCommandUpdateMVADVHandler(VelnorioCommandUpdateMetaVariableAdvancedFeed cmd);

        public event VelnorioCommandUpdateMVADVHandler UpdateMVADVEvent = null;
        public delegate void VelnorioCommandContinueFeedHandler(VelnorioCommandContinueChannelFeed cmd);

        public event VelnorioCommandContinueFeedHandler ContinueFeedEvent = null;
        public delegate void VelnorioCommandLoginFeedHandler(VelnorioCommandLoginFeed cmd);

        public event VelnorioCommandLoginFeedHandler LoginFeedEvent = null;
        public delegate void VelnorioCommandBrowseFeedHandler(VelnorioCommandBrowseDirectoryFeed cmd);

        public event VelnorioCommandBrowseFeedHandler BrowseFeedEvent = null;
        public delegate void VelnorioCommandDownLoadFeedHandler(VelnorioCommandDownLoadFileFeed cmd);

        public event VelnorioCommandDownLoadFeedHandler DownLoadFeedEvent = null;
        public delegate void VelnorioCommandUpLoadFeedHandler(VelnorioCommandUpLoadFileFeed cmd);

        public event VelnorioCommandUpLoadFeedHandler UpLoadFeedEvent = null;
        public delegate void VelnorioCommandConvertToAnonymousOrNamedTOFeedHandler(VelnorioCommandConvertToAnonymousOrNamedTOFeed cmd);

        public event VelnorioCommandConvertToAnonymousOrNamedTOFeedHandler ConvertToAnonymousOrNamedTOFeedEvent = null;
        public delegate void VelnorioCommandCheckFileFeedHandler(VelnorioCommandCheckFileFeed cmd);

        public event VelnorioCommandCheckFileFeedHandler CheckFileFeedEvent = null;
        public delegate void VelnorioCommandUpdateParameterFeedHandler(VelnorioCommandUpdateParameterFeed cmd);

        public event VelnorioCommandUpdateParameterFeedHandler UpdateParameterFeedEvent = null;
        public delegate void VelnorioCommandGetStatusExtendInformationFeedHandler(VelnorioCommandGetChannelInfoExFeed cmd);

        public event VelnorioCommandGetStatusExtendInformationFeedHandler GetStatusExtendInformationFeedEvent = null;
        public delegate void VelnorioCommandNewOrDeleteFeedHandler(VelnorioCommandNewOrDeleteFeed cmd);

        public event VelnorioCommandNewOrDeleteFeedHandler NewOrDeleteFeedEvent = null;
        public delegate void VelnorioCommandGetStartDataFeedHandler(VelnorioCommandGetStartDataFeed cmd);

        public event VelnorioCommandGetStartDataFeedHandler GetStartDataFeedEvent = null;
        public delegate void VelnorioCommandGetResumeDataFeedHandler(VelnorioCommandGetResumeDataFeed cmd);

        public event VelnorioCommandGetResumeDataFeedHandler GetResumeDataFeedEvent = null;
        public delegate void VelnorioCommandAutomaticCalibrationFeedHandler(VelnorioCommandStartAutomaticCalibrationFeed cmd);

        /// <summary>
        /// From here on the events have no explicit initialiser, which behaves the same because
        /// event fields start as null.
        /// </summary>
        public event VelnorioCommandAutomaticCalibrationFeedHandler AutomaticCalibrationFeedEvent;
        public delegate void VelnorioCommandSendMsgToCTIFeedHandler(VelnorioCommandSendMsgToCTIFeed cmd);
        public event VelnorioCommandSendMsgToCTIFeedHandler SendMsgToCTIFeedEvent;
        public delegate void VelnorioCommandNewFolderFeedHandler(VelnorioCommandNewFolderFeed cmd);
        public event VelnorioCommandNewFolderFeedHandler NewFolderFeedEvent;
        public delegate void VelnorioCommandDeleteFileFeedHandler(VelnorioCommandDeleteFileFeed cmd);

        public event VelnorioCommandDeleteFileFeedHandler DeleteFileFeedEvent;
        public delegate void VelnorioCommandGetMetaVariablesFeedHandler(VelnorioCommandGetMetaVariablesFeed cmd);

        public event VelnorioCommandGetMetaVariablesFeedHandler GetMetaVariablesFeedBackEvent;
        public delegate void VelnorioCommandGetChannelsDataSimpleModeFeedHandler(VelnorioCommandGetChannelDataSimpleModeFeed cmd);

        public event VelnorioCommandGetChannelsDataSimpleModeFeedHandler GetChannelsDataSimpleModeFeedBackEvent;

        public delegate void VelnorioCommandGetChannelsDataMinimalistModeFeedHandler(VelnorioCommandGetChannelDataMinimalistModeFeed cmd);
        public event VelnorioCommandGetChannelsDataMinimalistModeFeedHandler GetChannelsDataMinimalistModeFeedBackEvent;
        public delegate void VelnorioCommandSetIntervalTimeLogDataFeedHandler(VelnorioCommandSetIntervalTimeLogDataFeed cmd);
        public event VelnorioCommandSetIntervalTimeLogDataFeedHandler SetIntervalTimeLogDataFeedBackEvent;
        public delegate void VelnorioCommandApplyForUDPCommunicationFeedHandler(VelnorioCommandApplyForUDPCommunicationFeed cmd);

        public event VelnorioCommandApplyForUDPCommunicationFeedHandler ApplyForUDPCommunicationFeedBackEvent;

        /// <summary>
        /// The null check keeps an unsubscribed event from throwing NullReferenceException. With
        /// several subscribers, the multicast call runs them in subscription order and stops at the
        /// first handler that throws, so later handlers miss that feedback.
        /// </summary>
        public override void OnAssignScheduleFeedBack(VelnorioCommandAssignScheduleFeed cmd)
        {
            if (AssignSchFeedBackEvent != null)
            {
                AssignSchFeedBackEvent.Invoke(cmd);
            }
        }
        public override void OnGetChannelsDataFeedBack(VelnorioCommandGetChannelDataFeed cmd)
        {
            if (GetChannelFeedEvent != null)
            {
                GetChannelFeedEvent.Invoke(cmd);
            }
        }
        /// <summary>
        /// Logic-connect feedback is only forwarded. This class records no connection state of its
        /// own, so any code that needs the outcome must keep it from its handler.
        /// </summary>
        public override void OnLogicConnectFeedBack(VelnorioCommandLogicConnectFeed cmd)
        {
            if (LogicConnectFeedEvent != null)
            {
                LogicConnectFeedEvent.Invoke(cmd);
            }
        }
        public override void OnResumeChannelFeedBack(VelnorioCommandResumChanneleFeed cmd)
        {
            if (ResumeFeedEvent != null)
            {
                ResumeFeedEvent.Invoke(cmd);
            }
        }
        public override void OnStartChannelFeedBack(VelnorioCommandStartChannelFeed cmd)
        {
            if (StartFeedEvent != null)
            {
                StartFeedEvent.Invoke(cmd);
            }
        }
        public override void OnStopChannelFeedBack(VelnorioCommandStopChannelFeed cmd)
        {
            if (StopFeedEvent != null)
            {
                StopFeedEvent.Invoke(cmd);
            }
        }

        /// <summary>
        /// Login feedback goes only to LoginFeedEvent. Nothing here stores the login result or
        /// blocks later requests based on it.
        /// </summary>
        public override void OnUserLoginFeedBack(VelnorioCommandLoginFeed cmd)
        {
            if (LoginFeedEvent != null)
            {
                LoginFeedEvent.Invoke(cmd);
            }
        }

        /// <summary>
        /// Sends a channel-data request on the given socket by calling the base PostGetChannelsData
        /// with the fixed arguments 1792u and -1 and the ALLCHANNEL selector. It returns the base
        /// method's bool unchanged. The channel data itself is not returned here.
        /// </summary>
        public bool PostGetAllChannels(IVelnorioSocket socket)
        {

            return PostGetChannelsData(socket, 1792u, -1, VelnorioCommandGetChannelDataFeed.GET_CHANNEL_TYPE.ALLCHANNEL);

        }

        public override void OnBrowseDirectoryBack(VelnorioCommandBrowseDirectoryFeed cmd)
        {
            if (BrowseFeedEvent != null)
            {
                BrowseFeedEvent.Invoke(cmd);
            }
        }
        /// <summary>
        /// Each call raises DownLoadFeedEvent once. This class does not combine or count download
        /// feedbacks, so tracking a transfer across several replies belongs in the handler.
        /// </summary>
        public override void OnDownLoadFileBack(VelnorioCommandDownLoadFileFeed cmd)
        {
            if (DownLoadFeedEvent != null)
            {
                DownLoadFeedEvent.Invoke(cmd);
            }
        }

        /// <summary>
        /// Upload feedback is forwarded one call at a time, the same way download feedback is, with
        /// no progress tracking in this class.
        /// </summary>
        public override void OnUpLoadFileBack(VelnorioCommandUpLoadFileFeed cmd)
        {
            if (UpLoadFeedEvent != null)
            {
                UpLoadFeedEvent.Invoke(cmd);
            }
        }

        public override void OnConvertToAnonymousOrNamedTOBack(VelnorioCommandConvertToAnonymousOrNamedTOFeed cmd)
        {
            if (ConvertToAnonymousOrNamedTOFeedEvent != null)
            {
                ConvertToAnonymousOrNamedTOFeedEvent.Invoke(cmd);
            }

        }
        public override void OnCheckFileBack(VelnorioCommandCheckFileFeed cmd)
        {
            if (CheckFileFeedEvent != null)
            {
                CheckFileFeedEvent.Invoke(cmd);
            }
        }
        /// <summary>
        /// The override name refers to status extend information, but it receives
        /// VelnorioCommandGetChannelInfoExFeed and raises GetStatusExtendInformationFeedEvent.
        /// Handlers must use that feed type.
        /// </summary>
        public override void OnGetStatusExtendInformationBack(VelnorioCommandGetChannelInfoExFeed cmd)
        {
            if (GetStatusExtendInformationFeedEvent != null)
            {
                GetStatusExtendInformationFeedEvent.Invoke(cmd);
            }
        }
        public override void OnUpdateParametersBack(VelnorioCommandUpdateParameterFeed cmd)
        {
            if (UpdateParameterFeedEvent != null)
            {
                UpdateParameterFeedEvent.Invoke(cmd);
            }
        }

        /// <summary>
        /// A single event covers both the new case and the delete case. The handler has to tell
        /// them apart from the command object, since this override passes no separate flag.
        /// </summary>
        public override void OnNewOrDeleteBack(VelnorioCommandNewOrDeleteFeed cmd)
        {
            if (NewOrDeleteFeedEvent != null)
            {
                NewOrDeleteFeedEvent.Invoke(cmd);
            }
        }
        public override void OnGetStartDataBack(VelnorioCommandGetStartDataFeed cmd)
        {
            if (GetStartDataFeedEvent != null)
            {
                GetStartDataFeedEvent.Invoke(cmd);
            }
        }
        public override void OnGetResumeDataBack(VelnorioCommandGetResumeDataFeed cmd)
        {
            if (GetResumeDataFeedEvent != null)
            {
                GetResumeDataFeedEvent.Invoke(cmd);
            }
        }
        public override void OnStartAutomaticCalibrationBack(VelnorioCommandStartAutomaticCalibrationFeed cmd)
        {
            if (AutomaticCalibrationFeedEvent != null)
            {
                AutomaticCalibrationFeedEvent.Invoke(cmd);
            }
        }

        public override void OnSendMsgToCTIBack(VelnorioCommandSendMsgToCTIFeed cmd)
        {
            if (SendMsgToCTIFeedEvent != null)
            {
                SendMsgToCTIFeedEvent.Invoke(cmd);
            }
        }

        public override void OnGetSerialNumberFeedBack(VelnorioCommandGetSerialNumberFeed cmd)
        {
            if (GetSerialNumFeedEvent != null)
            {
                GetSerialNumFeedEvent.Invoke(cmd);
            }
        }
        public override void OnJumpChannelFeedBack(VelnorioCommandJumpChannelFeed cmd)
        {
            if (JumpChannelFeedEvent != null)
            {
                // Calling the delegate directly is equivalent to calling Invoke on it, so
                // JumpChannelFeedEvent behaves like the other events.
                JumpChannelFeedEvent(cmd);
            }
        }
        public override void OnSetMetaVariableFeedBack(VelnorioCommandSetMetaVariableFeed cmd)
        {
            if (SetMVEvent != null)
            {
                SetMVEvent.Invoke(cmd);
            }
        }
        public override void OnNewFolderBack(VelnorioCommandNewFolderFeed cmd)
        {
            // The ?. operator skips the call when no handler is subscribed, giving the same
            // outcome as the explicit null checks in the other overrides.
            NewFolderFeedEvent?.Invoke(cmd);
        }

        public override void OnDeleteFileBack(VelnorioCommandDeleteFileFeed cmd)
        {
            DeleteFileFeedEvent?.Invoke(cmd);
        }

        public override void OnUpdateMetaVariableAdvancedFeedBack(VelnorioCommandUpdateMetaVariableAdvancedFeed cmd)
        {
            if (UpdateMVADVEvent != null)
            {
                UpdateMVADVEvent.Invoke(cmd);
            }
        }

        public override void OnContinueChannelFeedBack(VelnorioCommandContinueChannelFeed cmd)
        {
            if (ContinueFeedEvent != null)
            {
                ContinueFeedEvent.Invoke(cmd);
            }
        }

        /// <summary>
        /// AssignFileFeedBackEvent is separate from AssignSchFeedBackEvent. File assignment and
        /// schedule assignment replies reach different subscribers even though both are assignment
        /// feedback.
        /// </summary>
        public override void OnAssignFileFeedBack(VelnorioCommandAssignFileFeed cmd)
        {
            if (AssignFileFeedBackEvent != null)
            {
                AssignFileFeedBackEvent.Invoke(cmd);
            }

        }
        public override void OnGetMetaVariablesFeedBack(VelnorioCommandGetMetaVariablesFeed cmd)
        {

            if (GetMetaVariablesFeedBackEvent != null)
            {
                GetMetaVariablesFeedBackEvent.Invoke(cmd);
            }
        }

        /// <summary>
        /// Simple-mode channel data is delivered only here, not through GetChannelFeedEvent, so
        /// code that handles channel lists in both modes needs both subscriptions.
        /// </summary>
        public override void OnGetChannelsDataSimpleModeFeedBack(VelnorioCommandGetChannelDataSimpleModeFeed cmd)
        {

            if (GetChannelsDataSimpleModeFeedBackEvent != null)
            {
                GetChannelsDataSimpleModeFeedBackEvent.Invoke(cmd);
            }

        }

        /// <summary>
        /// Minimalist-mode channel data has its own event as well. Each of the three channel-data
        /// modes ends in a different event.
        /// </summary>
        public override void OnGetChannelsDataMinimalistModeFeedBack(VelnorioCommandGetChannelDataMinimalistModeFeed cmd)
        {
            if (GetChannelsDataMinimalistModeFeedBackEvent != null)
            {
                GetChannelsDataMinimalistModeFeedBackEvent.Invoke(cmd);
            }
        }
        public override void OnSetIntervalTimeLogDataFeedBack(VelnorioCommandSetIntervalTimeLogDataFeed cmd)
        {
            if (SetIntervalTimeLogDataFeedBackEvent != null)
            {
                SetIntervalTimeLogDataFeedBackEvent.Invoke(cmd);
            }
        }

        public override void OnApplyForUDPCommunicationFeedBack(VelnorioCommandApplyForUDPCommunicationFeed cmd)
        {
            if (ApplyForUDPCommunicationFeedBackEvent != null)
            {
                // With no subscriber this override does nothing. With subscribers, they receive
                // the UDP communication feedback synchronously, like every other event in this
                // class.
                ApplyForUDPCommunicationFeedBackEvent?.Invoke(cmd);
            }
        }
    }
}
