/*
 * Declares the command surface of a protocol client as request/reply pairs. Each Post method takes
 * the IVelnorioSocket to use plus that command's arguments and returns a bool. The matching
 * On...FeedBack or On...Back method, declared right after it, receives a typed feed object for the
 * reply. The socket is a parameter rather than stored state, so one implementation can serve
 * several sockets. PostStartChannelEx, PostResumeChannelEx, PostResumeChannelByMetaVariables and
 * PostUDPReportMetavariables are declared without an adjacent On method.
 */
using System;
using System.Collections.Generic;

namespace SoltaDor.Core.Inteface
{
    /// <summary>
    /// Internal, so it is visible only inside this assembly, while the IVelnorioSocket it takes in
    /// every Post method is public.
    /// </summary>
    internal interface IMessage
    {
        /// <summary>
        /// nChannel and bStopAll are both required; the signature gives neither one a default.
        /// </summary>
        bool PostStopChannel(IVelnorioSocket socket, int nChannel, bool bStopAll);  //停止某个或全部通道
        void OnStopChannelFeedBack(VelnorioCommandStopChannelFeed cmd);

        bool PostUserLogin(IVelnorioSocket socket, string strUser, string strPassword); //登录
        void OnUserLoginFeedBack(VelnorioCommandLoginFeed cmd);

        bool PostLogicConnect(IVelnorioSocket socket, bool bSetKickOut);
        void OnLogicConnectFeedBack(VelnorioCommandLogicConnectFeed cmd);

        //通道数据
        bool PostGetChannelsData(IVelnorioSocket socket, uint NeedType = 256 * 7, short OnlyGetChannelNumber = -1, VelnorioCommandGetChannelDataFeed.GET_CHANNEL_TYPE GetChannelType = VelnorioCommandGetChannelDataFeed.GET_CHANNEL_TYPE.ALLCHANNEL);
        /// <summary>
        /// The Post method above defaults NeedType to 256 * 7, which evaluates to 1792. Optional
        /// defaults are compiled into each calling site, so changing a default does not reach
        /// callers that are already compiled. OnlyGetChannelNumber -1 is paired with ALLCHANNEL by
        /// default, so a caller that wants another mode has to pass both arguments.
        /// </summary>
        void OnGetChannelsDataFeedBack(VelnorioCommandGetChannelDataFeed cmd);

        //通道数据--简化模式
        bool PostGetChannelsDataSimpleMode(IVelnorioSocket socket, short OnlyGetChannelNumber = -1, VelnorioCommandGetChannelDataSimpleModeFeed.GET_CHANNEL_TYPE GetChannelType = VelnorioCommandGetChannelDataSimpleModeFeed.GET_CHANNEL_TYPE.ALLCHANNEL);
        void OnGetChannelsDataSimpleModeFeedBack(VelnorioCommandGetChannelDataSimpleModeFeed cmd);

        //通道数据-极简模式
        bool PostGetChannelsDataMminimalistMode(IVelnorioSocket socket, short OnlyGetChannelNumber = -1);
        /// <summary>
        /// The minimalist form takes only an optional channel number. The simple and full forms
        /// also take a GET_CHANNEL_TYPE, and each of the three has its own feed type.
        /// </summary>
        void OnGetChannelsDataMinimalistModeFeedBack(VelnorioCommandGetChannelDataMinimalistModeFeed cmd);

        bool PostStartChannel(IVelnorioSocket socket, String TestName, List<UInt16> Channels);
        void OnStartChannelFeedBack(VelnorioCommandStartChannelFeed cmd);

        /// <summary>
        /// AllResume defaults to true and ChannelIndex to -1; PostAssignSchedule below uses the
        /// same all-or-index scheme.
        /// </summary>
        bool PostResumeChannel(IVelnorioSocket socket, bool AllResume = true, int ChannelIndex = -1);
        void OnResumeChannelFeedBack(VelnorioCommandResumChanneleFeed cmd);

        /// <summary>
        /// Capacity and the four MVUD floats have no defaults; only AllAssign (true) and
        /// ChannelIndex (-1) can be left out.
        /// </summary>
        bool PostAssignSchedule(IVelnorioSocket socket, String ScheduleName, String Barcode,
            float Capacity, float MVUD1, float MVUD2, float MVUD3, float MVUD4,
            bool AllAssign = true, int ChannelIndex = -1);
        void OnAssignScheduleFeedBack(VelnorioCommandAssignScheduleFeed cmd);

        bool PostContinueChannel(IVelnorioSocket socket, List<UInt16> Channels);
        void OnContinueChannelFeedBack(VelnorioCommandContinueChannelFeed cmd);

        bool PostBrowseDirectory(IVelnorioSocket socket, String strPath);
        void OnBrowseDirectoryBack(VelnorioCommandBrowseDirectoryFeed cmd);

        bool PostDownLoadFile(IVelnorioSocket socket, String strPath, double time);
        void OnDownLoadFileBack(VelnorioCommandDownLoadFileFeed cmd);

        bool PostUpLoadFile(IVelnorioSocket socket, String strPath, byte[] FileData,
            double time, uint uGeneralPackage, uint PackageIndex);
        void OnUpLoadFileBack(VelnorioCommandUpLoadFileFeed cmd);

        /// <summary>
        /// Parameters sit in a SortedDictionary keyed by UInt16, so they are enumerated in
        /// ascending key order whatever order the caller added them in. isForAllChans is passed
        /// alongside chanIndexList rather than replacing it.
        /// </summary>
        bool PostUpdateParameters(IVelnorioSocket socket, List<UInt16> chanIndexList,
            bool isForAllChans, SortedDictionary<UInt16, double> parameters);
        void OnUpdateParametersBack(VelnorioCommandUpdateParameterFeed cmd);

        bool PostConvertToAnonymousOrNamedTO(IVelnorioSocket socket,
                bool toAnonymous, bool isForAll, List<UInt16> channelList);
        void OnConvertToAnonymousOrNamedTOBack(VelnorioCommandConvertToAnonymousOrNamedTOFeed cmd);

        bool PostCheckFile(IVelnorioSocket socket, string fileName);
        void OnCheckFileBack(VelnorioCommandCheckFileFeed cmd);

        bool PostAssignFile(IVelnorioSocket socket, String tarFileName, bool isAssignAll,
            VelnorioCommandAssignFileFeed.EFileKind eFileKind, List<UInt16> channelIndexList);
        void OnAssignFileFeedBack(VelnorioCommandAssignFileFeed cmd);

        bool PostGetChannelInfoEx(IVelnorioSocket socket, int channel = -1,
            VelnorioCommandGetChannelInfoExFeed.GET_CHANNEL_TYPE getChannelType =
            VelnorioCommandGetChannelInfoExFeed.GET_CHANNEL_TYPE.ALLCHANNEL);
        /// <summary>
        /// The handler name does not mirror PostGetChannelInfoEx; the two are tied by the
        /// VelnorioCommandGetChannelInfoExFeed type instead.
        /// </summary>
        void OnGetStatusExtendInformationBack(VelnorioCommandGetChannelInfoExFeed cmd);

        bool PostNewOrDelete(IVelnorioSocket socket, String strPath, VelnorioCommandNewOrDeleteFeed.NEW_OR_DELETE_TYPE uType);
        void OnNewOrDeleteBack(VelnorioCommandNewOrDeleteFeed cmd);

        bool PostNewFolder(IVelnorioSocket socket, String strPath);
        void OnNewFolderBack(VelnorioCommandNewFolderFeed cmd);

        bool PostDeleteFile(IVelnorioSocket socket, String strPath);
        void OnDeleteFileBack(VelnorioCommandDeleteFileFeed cmd);

        //获取开始数据通道
        bool PostGetStartData(IVelnorioSocket socket, List<UInt16> channels);
        void OnGetStartDataBack(VelnorioCommandGetStartDataFeed cmd);

        //批量开始通道
        bool PostStartChannelEx(IVelnorioSocket socket, List<StartResumeEx> resumeEx, string Createors, string Comments);

        //获得继续数据通道 
        bool PostGetResumeData(IVelnorioSocket socket, List<UInt16> channels,VelnorioCommandLoginFeed.CTI_VERSION version);
        /// <summary>
        /// The version argument is typed by VelnorioCommandLoginFeed.CTI_VERSION, so this request
        /// depends on a type nested in the login feed.
        /// </summary>
        void OnGetResumeDataBack(VelnorioCommandGetResumeDataFeed cmd);

        //批量继续通道
        bool PostResumeChannelEx(IVelnorioSocket socket, List<StartResumeEx> resumeEx);

        //支持根据MV筛选继续通道
        bool PostResumeChannelByMetaVariables(IVelnorioSocket socket, List<StartResumeEx> resumeExs);

        //开始通道的自校正
        bool PostStartAutomaticCalibration(IVelnorioSocket socket);
        void OnStartAutomaticCalibrationBack(VelnorioCommandStartAutomaticCalibrationFeed cmd);

        //发送消息给CTI
        bool PostSendMsgToCTI(IVelnorioSocket socket, string msg);
        void OnSendMsgToCTIBack(VelnorioCommandSendMsgToCTIFeed cmd);

        //获取序列号信息
        bool PostGetSerialNumber(IVelnorioSocket socket);
        void OnGetSerialNumberFeedBack(VelnorioCommandGetSerialNumberFeed cmd);

        //跳转到指定通道指定序号跳转
        bool PostJumpChannel(IVelnorioSocket socket, int stepNum, int channelNum);
        void OnJumpChannelFeedBack(VelnorioCommandJumpChannelFeed cmd);

        //设置MetaVariable
        bool PostSetMetaVariable(IVelnorioSocket socket, int ChannelIndex, int MVType, int MVMetaCode, int MVValueType, object MVValue);
        /// <summary>
        /// ChannelIndex and the three MV selectors are plain ints and the value is object, so the
        /// compiler checks none of them against each other or against any enum.
        /// </summary>
        void OnSetMetaVariableFeedBack(VelnorioCommandSetMetaVariableFeed cmd);

        //更新MetaVariable
        bool PostUpdateMetaVariableAdvanced(IVelnorioSocket socket, List<MetaVariableInfo> metaVariableList, out int error);
        /// <summary>
        /// Two failure signals come back, the bool result and the out error code, and a caller has
        /// to read both.
        /// </summary>
        void OnUpdateMetaVariableAdvancedFeedBack(VelnorioCommandUpdateMetaVariableAdvancedFeed cmd);

        //获取MetaVariable
        bool PostGetMetaVariables(IVelnorioSocket socket, List<VelnorioCommandGetMetaVariablesFeed.MetaVariableInfo> metaVariableList, out int error);
        /// <summary>
        /// The list elements are the feed's nested MetaVariableInfo, a different type from the
        /// MetaVariableInfo list taken by PostUpdateMetaVariableAdvanced.
        /// </summary>
        void OnGetMetaVariablesFeedBack(VelnorioCommandGetMetaVariablesFeed cmd);

        //上位机申请UDP通信
        bool PostApplyForUDPCommunication(IVelnorioSocket socket, UInt16 uUDPClientPort, string strUDPClientIP,
            List<CMetavariableDataCodeApply> dataCodeApplys); 
        /// <summary>
        /// PostApplyForUDPCommunication above and PostUDPReportMetavariables below take the same
        /// port, IP string and CMetavariableDataCodeApply list, in that order. The latter also
        /// takes bCancelAllLogData and a double subscribe time.
        /// </summary>
        void OnApplyForUDPCommunicationFeedBack(VelnorioCommandApplyForUDPCommunicationFeed cmd);

        //上位机申请subscribe log数据time
        bool PostUDPReportMetavariables(IVelnorioSocket socket, UInt16 uUDPClientPort, string strUDPClientIP,
            bool bCancelAllLogData, double dSubscribeLogDataTime,List<CMetavariableDataCodeApply> dataCodeApplys);

        //上位机设置实时更新平均数据
        bool PostSetIntervalTimeLogData(IVelnorioSocket socket, float fIntervalTime);
        /// <summary>
        /// The interval is passed as a float, while the UDP subscribe time above is a double.
        /// </summary>
        void OnSetIntervalTimeLogDataFeedBack(VelnorioCommandSetIntervalTimeLogDataFeed cmd);

    }
}
