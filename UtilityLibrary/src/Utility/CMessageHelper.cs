using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Printf;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// The helper class for messages.
    /// </summary>
    public static class CMessageHelper
    {
        /// <summary>
        /// Automatic Calibration Title
        /// </summary>
        public const string AutoCalibrationTitle = "Auto Calibration";

        /// <summary>
        /// Message of calibration constants tasks
        /// </summary>
        public const string CalibrateConstantsTaskName =
            "ADCGain ADCOffset DACGain DACOffset";

        /// <summary>
        /// Sending 'ADCGain ADCOffset DACGain DACOffset'.
        /// </summary>
        public const string SendingCalibrateConstants = "Sending 'ADCGain ADCOffset DACGain DACOffset'.";

        /// <summary>
        /// Sending Start Manual Calibration.
        /// </summary>
        public const string SendingStartManualCalibration = "Sending Start Manual Calibration.";

        /// <summary>
        /// Message of 'Update Machine Value' failue
        /// </summary>
        public const string UpdateMachineValueError = "Update 'Machine Value' failure.";
        /// <summary>
        /// Message of 'Update Machine Value' successfully
        /// </summary>
        public const string UpdateMachineValueSuccess = "Update 'Machine Value' successfully.";


        /// <summary>
        /// Message of establishing a connection failure with the automatic board
        /// </summary>
        public const string UnConncetAutoBoard = "Unable to establish connection with automatic calibration plate.";

        /// <summary>
        /// Title of Audo Calibration monitoring tool
        /// </summary>
        public const string AutoCalibrationBoardTitle = "Auto Calibration Board";

        /// <summary>
        /// Caption of Meter Start Auto Calibration
        /// </summary>
        public const string MeterStartAutoCalibrationCaption = "MITS AUTOCAL";

        /// <summary>
        /// Text: Cannot be empty.
        /// </summary>
        public const string NotBeEmpty = @"Cannot be empty.";

        /// <summary>
        /// Message of convert from byte failure
        /// </summary>
        public const string FaildConvertCmd = "Failed convert cmd.";

        /// <summary>
        /// Directory Transport Interface disconnected message
        /// </summary>
        public const string DTIDisConnected = @"The network has been disconnected, try again later.";

        /// <summary>
        /// Program Already Running
        /// </summary>
        public const string ProgramAlreadyRunning = "The program is running and cannot be opened again!";

        /// <summary>
        /// Message of network sending error.
        /// </summary>
        public const string NetworkSendError = "Network send error.";

        /// <summary>
        /// Maximum number of characters in a line
        /// </summary>
        public const int LineCharMaxCount = 18;

        /// <summary>
        /// Text: Any AUX({0}) is not supported.
        /// </summary>
        /// <param name="label">the label name</param>
        public static string AnyAuxNotSupport(string label)
        {
            return "Any AUX(" + label + ") is not supported.";
        }


        /// <summary>
        /// Special mode: Text: Variable '{0}' not supported
        /// </summary>
        /// <param name="variable">Variable name</param>
        public static string NotSupportVariable(string variable)
        {
            return @"Variable '" + variable + "' not supported";
        }

        /// <summary>
        /// Text: Function '{0}' not supported
        /// </summary>
        /// <param name="func">Function name</param>
        public static string NotSupportFunc(string func)
        {
            return @"Function '" + func + "' not supported";
        }

        /// <summary>
        /// Text: The auxiliary channel {field}{auxValue} needs to be less than or equal to the auxiliary channel index in "Aux Channel Requirement" in the global view.
        /// </summary>
        /// <param name="fieldName">field</param>
        /// <param name="auxValue">value</param>
        public static string GetAuxIndexOutOfRange(string fieldName, string auxValue)
        {
            string value = string.IsNullOrEmpty(fieldName) ? auxValue : (fieldName + "(" + auxValue + ")");
            return @"The auxiliary channel " + value +
                   " \nneeds to be less than or equal to the auxiliary channel index \nin \"Aux Channel Requirement\" in the global view.";
        }

        /// <summary>
        /// Message when the operation file fails on the host computer
        /// </summary>
        /// <param name="hResult">HResult error code</param>
        /// <param name="action">Operation File Action</param>
        public static string ClientFileMessage(int hResult, EClientFileAction action)
        {
            string info = "";
            switch (action)
            {
                case EClientFileAction.CreateFile:
                    info = "Unable to create new file in client cache file: ";
                    break;
                case EClientFileAction.CreateDirectory:
                    info = "Unable to create new file in client cache folder: ";
                    break;
                case EClientFileAction.RenameFile:
                    info = "Unable to rename files in client cache file: ";
                    break;
                case EClientFileAction.RenameDirectory:
                    info = "Unable to rename files in client cache folder: ";
                    break;
                case EClientFileAction.DeleteFile:
                    info = "Unable to delete files in client cache file: ";
                    break;
                case EClientFileAction.DeleteDirectory:
                    info = "Unable to delete files in client cache folder: ";
                    break;
            }
            return info + CFileCode.GetHResultMessage(hResult);
        }

        /// <summary>
        /// Statistical HResult error code associates all channels
        /// </summary>
        /// <param name="result">
        /// The list where the result of executing the command. 
        /// Item1: Execution result or the error code returned
        /// Item2: Channel Index. (&lt; 0: Overall status)
        /// </param>
        public static SortedDictionary<CFileCode.EHResults, List<int>> CollectHResultCodeChannels(
            IEnumerable<Tuple<CFileCode.EHResults, int>> result)
        {
            SortedDictionary<CFileCode.EHResults, List<int>> dict =
                new SortedDictionary<CFileCode.EHResults, List<int>>();
            foreach (Tuple<CFileCode.EHResults, int> r in result)
            {
                CFileCode.EHResults hResult = r.Item1;
                if (!CFileCode.IsHResultError(hResult))
                    continue;

                // Set the list of channels
                List<int> channels;
                if (!dict.TryGetValue(hResult, out channels))
                {
                    channels = new List<int>();
                    dict[hResult] = channels;
                }
                int chIndex = r.Item2;
                if (chIndex >= 0)
                    channels.Add(chIndex);
            }
            return dict;
        }

        /// <summary>
        /// Append table of results for stop channels.
        /// </summary>
        public static void AppendStopChannelResultTable(StringBuilder sb,
            SortedDictionary<CFileCode.EHResults, List<int>> failedChannels)
        {
            if (failedChannels == null || failedChannels.Count == 0)
                return;

            bool useSimpleMessage = false;
            if (failedChannels.Count == 1)
            {
                // Only one key
                KeyValuePair<CFileCode.EHResults, List<int>> keyValue = failedChannels.First();
                if (keyValue.Value.Count == 0)
                {
                    // If Channel List is empty 
                    sb.Append(CFileCode.GetHResultMessage(keyValue.Key));
                    useSimpleMessage = true;
                }
            }

            if (!useSimpleMessage)
            {
                // Convert Channel List to String
                StringBuilder sbChList = new StringBuilder();

                // Create Description Table
                CPrintTable table = new CPrintTable();
                table.SetHeaders(new string[] { "Channels", "Error" });
                foreach (KeyValuePair<CFileCode.EHResults, List<int>> keyValue in failedChannels)
                {
                    string msg = CFileCode.GetHResultMessage(keyValue.Key);
                    List<int> channels = keyValue.Value;

                    // Add Channel List
                    sbChList.AppendSerialNumber(channels, ", ", 1, "-");
                    table.AddRow(new string[] { sbChList.ToString(), msg });
                    sbChList.Clear();
                }
                sb.Append(table.ToString());
            }
        }

        /// <summary>
        /// Append table of results for start channels.
        /// </summary>
        public static void AppendStartChannelResultTable(StringBuilder sb,
            IEnumerable<Tuple<EStartOrCalibResult, IReadOnlyList<int>>> results, bool ignoreSuccess = true)
        {
            List<Tuple<EStartOrCalibResult, IReadOnlyList<int>>> unknownItems =
                new List<Tuple<EStartOrCalibResult, IReadOnlyList<int>>>();
            List<Tuple<EStartOrCalibResult, IReadOnlyList<int>>> items =
                new List<Tuple<EStartOrCalibResult, IReadOnlyList<int>>>();
            bool hasSuccess = false;
            foreach (Tuple<EStartOrCalibResult, IReadOnlyList<int>> result in results)
            {
                if (ignoreSuccess && result.Item1 == EStartOrCalibResult.Success)
                {
                    hasSuccess = true;
                }
                else
                {
                    IReadOnlyList<int> channels = result.Item2;
                    if (channels == null || channels.Count == 0)
                    {
                        unknownItems.Add(result);
                    }
                    else
                    {
                        items.Add(result);
                    }
                }
            }

            if (unknownItems.Count >= 1)
            {
                if (unknownItems.Count == 1)
                {
                    sb.Append(GetStartOrCalibResultMeesage(unknownItems[0].Item1));
                }
                else
                {
                    // Create Description Table
                    CPrintTable table = new CPrintTable();
                    table.SetHeaders(new string[] { "Error" });
                    foreach (Tuple<EStartOrCalibResult, IReadOnlyList<int>> item in unknownItems)
                    {
                        // Collects channel lists and matches failure codes
                        table.AddRow(new string[] { GetStartOrCalibResultMeesage(item.Item1) });
                    }
                    sb.Append(table.ToString());
                }
            }

            if (items.Count >= 1)
            {
                // Convert Channel List to String
                StringBuilder sbChList = new StringBuilder();

                // Create Description Table
                CPrintTable table = new CPrintTable();
                string errorHeader;
                if (hasSuccess)
                {
                    if (items.Count == 1)
                        errorHeader = "Information";
                    else
                        errorHeader = "Information/Error";
                }
                else
                {
                    errorHeader = "Error";
                }

                // Add a channel list
                table.SetHeaders(new string[] { "Channels", errorHeader });
                foreach (Tuple<EStartOrCalibResult, IReadOnlyList<int>> item in items)
                {
                    // Collects channel lists and matches failure codes
                    string msg = GetStartOrCalibResultMeesage(item.Item1);
                    IReadOnlyList<int> channels = item.Item2;

                    // Add Channel List
                    sbChList.AppendSerialNumber(channels, ", ", 1, "-");
                    table.AddRow(new string[] { sbChList.ToString(), msg });
                    sbChList.Clear();
                }

                if (unknownItems.Count >= 1)
                    sb.AppendLine();
                sb.Append(table.ToString());
            }
        }
        /// <summary>
        /// Text: The file '{0}' already exists.
        /// </summary>
        /// <param name="fileName">file name</param>
        public static string FileExists(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return @"The file already exists.";
            else
                return @"The file '" + fileName + @"' already exists.";
        }

        /// <summary>
        /// The message of status when task is not successfully completed for UI
        /// </summary>
        public static string FaildExecTaskFormatTaskNameMessage { get; set; } = "Task '{0}' is completed(failure){1}";

        /// <summary>
        /// Message of failed task status for UI
        /// </summary>
        /// <param name="_taskName">Task name({0})</param>
        /// <param name="_message">Extra message</param>
        public static string GetFaildExecTaskFormat(string _taskName, string _message = "")
        {
            if (string.IsNullOrEmpty(_message))
                _message = ".";
            else { _message = " " + _message; }
            return string.Format(FaildExecTaskFormatTaskNameMessage, _taskName, _message);
        }


        /// <summary>
        /// The message of successful task for UI
        /// </summary>
        public static string SuccessExecTaskFormatTaskName { get; set; } = "Task '{0}' is completed(successfully){1}";

        /// <summary>
        /// Message of successful task for UI
        /// </summary>
        /// <param name="_taskName">Task name({0})</param>
        /// <param name="_message">Extra message</param>
        public static string GetSuccessExecTaskFormat(string _taskName, string _message = "")
        {
            if (string.IsNullOrEmpty(_message))
                _message = ".";
            else { _message = " " + _message; }
            return string.Format(SuccessExecTaskFormatTaskName, _taskName, _message);
        }

        /// <summary>
        /// The prefix of a channel list
        /// </summary>
        public static string ChannelListPrefix { get; set; } = "Channels ";

        /// <summary>
        /// Text: Channels {0} ({0} cannot change to continuity)
        /// </summary>
        /// <param name="channels">Index of the channel</param>
        /// <param name="suffix">Suffix string</param>
        /// <param name="prefix">A prefix string</param>
        public static string GetChannelString(IEnumerable<int> channels,
            string suffix = "", string prefix = null)
        {
            if (prefix == null)
            {
                prefix = ChannelListPrefix;
            }
            StringBuilder sb = new StringBuilder(prefix.Length + 6);
            sb.Append(prefix);
            sb.AppendSerialNumber(channels, ", ", 1, "-");
            if (suffix != null)
                sb.Append(suffix);
            return sb.ToString();
        }

        /// <summary>
        /// Text: Channels {0} ({0} cannot change to continuity)
        /// </summary>
        /// <param name="fromIndex">(Zero-based) Start index of channel</param>
        /// <param name="channelCount">Number of channels</param>
        /// <param name="suffix">Suffix string</param>
        /// <param name="prefix">A prefix string</param>
        /// <returns></returns>
        public static string GetChannelString(int fromIndex, int channelCount, string suffix = ""
            , string prefix = null)
        {
            if (prefix == null)
            {
                prefix = ChannelListPrefix;
            }
            if (channelCount < 0)
                return @"";
            StringBuilder sb = new StringBuilder(channelCount + 12 + prefix.Length);
            sb.Append(prefix);

            // 1-based
            fromIndex++;
            if (channelCount == 1)
            {
                sb.Append(fromIndex);
            }
            else
            {
                sb.Append($"{fromIndex}-{fromIndex + channelCount - 1}");
            }
            if (suffix != null)
                sb.Append(suffix);
            return sb.ToString();
        }
        /// <summary>
        /// The message of status prefix when the task running for UI
        /// </summary>
        public static string StartManualCalibTaskName { get; set; } = "Start Manual Calibration";
        
        /// <summary>
        /// Message when the file is running
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>error message</returns>
        public static string FileRunningError(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return "The file is running.";
            return "'" + fileName + "' is running.";
        }

        /// <summary>
        /// Message when the folder has files that are in operation
        /// </summary>
        /// <param name="path">Folder path</param>
        /// <returns>Error message</returns>
        public static string DirectoryRunningError(string path)
        {
            if (string.IsNullOrEmpty(path))
                return @"Folder has files running tests.";
            return @"Folder '" + path + "' has files running tests";
        }
        /// <summary>
        /// The message of status cancel the calibration channelfor UI
        /// </summary>
        public static string CloseManualCalibTaskName { get; set; } = "Close calibration channel";


        /// <summary>
        /// Message when get IV Channel ad the channel is null.
        /// </summary>
        public static string GetIvChannelNull(int channelIndex)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1}: " : "";
            return $"{tag}Get iv channel Error!";
        }

        /// <summary>
        /// Message when the channel is power regulation.
        /// </summary>
        public static string PowerRegulationTesting(int unitIndex = -1, int channelIndex = -1)
        {
            string tag = unitIndex >= 0 ? $"Unit{unitIndex + 1} " : "";
            return tag + $"Power Regulation: Channel{(channelIndex >= 0 ? $" {channelIndex + 1}" : "")} is running!";
        }

        /// <summary>
        /// Message when the multi voltage range is not on
        /// </summary>
        /// <returns>Message</returns>
        public static string MulVoltageRangeNotOpen()
        {
            return "The multi-voltage range is not on";
        }

        /// <summary>
        /// Message of MCU could not connected.
        /// </summary>
        public static string MCUCouldNotConnected(int unitIndex = -1)
        {
            string tag = unitIndex >= 0 ? $"Unit {unitIndex + 1} " : "";
            return tag + "could not connect!";
        }
        /// <summary>
        /// The task name when the MCU is off-line for UI
        /// </summary>
        public static string MCUOfflineTaskName { get; set; } = "MCU off-line";

        /// <summary>
        /// Message when MCU Network not connected.
        /// </summary>
        public static string MCUNetWork(int unitIndex = -1)
        {
            string tag = unitIndex >= 0 ? $"Unit {unitIndex + 1} " : "";
            return tag + "MCU is not connected!";
        }

        /// <summary>
        /// Message when the channel already running.
        /// </summary>
        public static string ChannelAlreadyRunning(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "running.";
        }

        /// <summary>
        /// Message when the Schedule does not exist  for a channel.
        /// </summary>
        public static string ScheduleNotExit(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Schedule does not exist.";
        }

        /// <summary>
        /// Message when the BMS does not exist  for a channel.
        /// </summary>
        public static string BMSNotExit(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "BMS does not exist.";
        }

        /// <summary>
        /// Message when the SMB does not exist  for a channel.
        /// </summary>
        public static string SMBNotExit(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "SMB does not exist.";
        }

        /// <summary>
        /// Message when the Test Object does not exist  for a channel.
        /// </summary>
        public static string TestObjectNotExist(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Test Object does not exist.";
        }

        /// <summary>
        /// Message when the Test Object does not assign  for a channel.
        /// </summary>
        public static string TestObjectNotAssign(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Test Object does not assign.";
        }

        /// <summary>
        /// Message when the Simulation does not exist  for a channel.
        /// </summary>
        public static string SimulationNotExit(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Simulation does not exist.";
        }

        /// <summary>
        /// Message when the channel start schedule failed.
        /// </summary>
        public static string SendStartScheduleCommandError(int channelIndex = -1)
        {
            return @"Failed to send open channel" + (channelIndex >= 0 ? $"{channelIndex + 1}" : "") + " command.";
        }

        /// <summary>
        /// Message when the channel download schedule file failed.
        /// </summary>
        public static string DownloadScheduleError(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Failed to download schedule file.";
        }

        /// <summary>
        /// Message when the channel download BMS file failed.
        /// </summary>
        public static string DownloadCANBMSError(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Failed to download BMS file.";
        }

        /// <summary>
        /// Message when the channel download SMB file failed.
        /// </summary>
        public static string DownloadSMBError(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Failed to download SMB file.";
        }

        /// <summary>
        /// Message when the channel download Simulation file failed.
        /// </summary>
        public static string DownloadSimuError(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Failed to download Simulation file.";
        }

        /// <summary>
        /// Message when the channel is unsafe.
        /// </summary>
        public static string Unsafe(int channelIndex = -1)
        {
            string tag = channelIndex >= 0 ? $"Channel {channelIndex + 1} " : "";
            return tag + "Unsafe.";
        }

        /// <summary>
        /// Message when the channel schedule name is empty.
        /// </summary>
        public static string ScheduleNameEmpty(int channelIndex = -1)
        {
            if (channelIndex >= 0)
                return $"The schedule name for the channel {channelIndex + 1} cannot be empty";
            return @"Schedule name cannot be empty";
        }

        /// <summary>
        /// Message when the channel read schedule file failed.
        /// </summary>
        public static string ReadScheduleFile(int channelIndex = -1)
        {
            if (channelIndex >= 0)
                return $"The IV channel {channelIndex + 1} cannot read the schedule file:";
            return @"Unable to read schedule file";
        }

        /// <summary>
        /// Message when the channel parse schedule file failed.
        /// </summary>
        public static string ParseScheduleFile(int channelIndex = -1)
        {
            if (channelIndex >= 0)
                return $"The channel {channelIndex + 1} failed to parse the schedule file:";
            return @"Unable to parse schedule file";
        }

        /// <summary>
        /// Message when the length of global data mismatch with the resume data count when stop channel
        /// </summary>
        /// <returns>Error message</returns>
        public static string GlobalDataCountMismatching()
        {
            return "The number of global data does not match the Resume data.";
        }

        /// <summary>
        /// The message of status ACIM Board Launch Failure at the start of the channel for UI
        /// </summary>
        public static string ACIMFaildToInit(int channelIndex = -1)
        {
            if (channelIndex >= 0)
                return $"The channel {channelIndex + 1} failed to initialize ACIM.";
            return @"Failed to initialize ACIM.Please check ACIM configuration.";
        }

        /// <summary>
        /// Message when the channel is running
        /// </summary>
        private static string ChannelRunning(int channelIndex)
        {
            return $"Channel {channelIndex + 1} is running.";
        }

        /// <summary>The message of resulting for UI
        /// </summary>
        public static string FaildGetChannel { get; set; } = "Failed to get channel information";


        /// <summary>The message of resulting for UI
        /// </summary>
        public static string NotSameUnit { get; set; } = "Channel not in the same unit";

        /// <summary>The message of resulting for UI
        /// </summary>
        public static string FaildGetChannelFormatMessage { get; set; } = "Failed to get channel information {0}";

        /// <summary>The message of resulting for UI
        /// </summary>
        public static string FaildGetUnitIndexFormatUnitIndex { get; set; } = "Failed to get unit {0}";

        /// <summary>
        /// The message of status prefix when the task running for UI
        /// </summary>
        public static string ChannelTaskErrorFormatIndexTaskName { get; set; } = "channel {0} Unable to {1}!";

        /// <summary>
        /// Message when Pro8 unit is not calib and the channels in this unit has a channel that is test.
        /// </summary>
        /// <param name="unitIndex">Index of unit</param>
        /// <param name="channelIndex">Index of query channel</param>
        public static string Pro8UnitNotCalibHasChannelTesting(int unitIndex = -1, int channelIndex = -1)
        {
            string tag = unitIndex >= 0 ? $"Pro8 Unit{unitIndex + 1} " : "Pro8 Unit";
            return tag + @": A channel is being tested, channel" +
                   (channelIndex >= 0 ? $" {channelIndex + 1}" : "") + @" cannot be calibrated";
        }

        /// <summary>
        /// Converts an IV FRAM sector to a start result.
        /// </summary>
        /// <param name="sector">Sector on FRAM data for IV</param>
        /// <param name="isDataError">Check if the information is wrong (true), 
        /// or that the data is empty (false).</param>
        public static EStartOrCalibResult ToStartOrCalibResult(CMCUStruct.EIV_FRAM_SECTOR sector, bool isDataError)
        {
            if (sector == CMCUStruct.EIV_FRAM_SECTOR.FramSector_ERRORNotFM25V10)
                return isDataError ? EStartOrCalibResult.FramIVDataERRORNotFM25V10 : EStartOrCalibResult.FramIVOutOfSectorERRORNotFM25V10;
            if (isDataError)
                return (EStartOrCalibResult)((int)EStartOrCalibResult.FramIVDataFRAM_Global + (int)sector);
            return (EStartOrCalibResult)((int)EStartOrCalibResult.FramIVOutOfSectorFRAM_Global + (int)sector);
        }

        /// <summary>
        /// Converts an auxiliary FRAM sector to a start result.
        /// </summary>
        /// <param name="sector">Auxiliary Sectors of FRAM data</param>
        /// <param name="isDataError">Check if the information is wrong (true), 
        /// or that the data is empty (false).</param>
        public static EStartOrCalibResult ToStartOrCalibResult(CMCUStruct.EAux_FRAM_SECTOR sector, bool isDataError)
        {
            if (sector == CMCUStruct.EAux_FRAM_SECTOR.FramSector_ERRORAuxNotFM25V10)
                return isDataError ? EStartOrCalibResult.FramAuxDataSectorERRORAuxNotFM25V10 : EStartOrCalibResult.FramAuxOutOfSectorERRORAuxNotFM25V10;
            if (isDataError)
                return (EStartOrCalibResult)((int)EStartOrCalibResult.FramAuxDataSectorFRAMGlobal + (int)sector);
            return (EStartOrCalibResult)((int)EStartOrCalibResult.FramAuxOutOfSectorFRAMGlobal + (int)sector);
        }

        /// <summary>
        /// Message when the Auto Calibration Board is not got.
        /// </summary>
        /// <param name="unitIndex"> Unit index.(-1, Not assigned)</param>
        /// <returns>Message</returns>
        public static string CannotGetAutoCalibrationBoard(int unitIndex = -1)
        {
            string tag = unitIndex == -1 ? "." : $"(Unit{unitIndex + 1}).";
            return @"Cannot get Auto Calibration Board" + tag;
        }

        /// <summary>
        /// After converting the error code of the confirmation command into a test result, return the result.
        /// (If you do not recognize the error code, it will return EStartOrCalibResult.ConfirmError)
        /// </summary>
        /// <param name="confirmError">Confirmation command error code</param>
        /// <returns>The result of the test.</returns>
        public static EStartOrCalibResult ConfirmErrorToStartOrCalibResult(CMCUStruct.ETE_CONFIRM_ERROR_TYPE confirmError)
        {
            switch (confirmError)
            {
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_PACK_RESEND:
                    return EStartOrCalibResult.ConfirmErrorPackResend;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_OVER_MAXCH:
                    return EStartOrCalibResult.ConfirmErrorOverMaxch;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_IRANG_EMPTY:
                    return EStartOrCalibResult.ConfirmErrorIRangEmpty;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_OVER_MAXIRANG:
                    return EStartOrCalibResult.ConfirmErrorOverMaxirang;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_VRANG_EMPTY:
                    return EStartOrCalibResult.ConfirmErrorVRangEmpty;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_OVER_MAXVRANG:
                    return EStartOrCalibResult.ConfirmErrorOverMaxvrang;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_SAVESCH:
                    return EStartOrCalibResult.ConfirmErrorSavesch;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_ASSIGNFAIL_SCHEDULERUNNING:
                    return EStartOrCalibResult.ConfirmErrorAssignfailSchedulerunning;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_ASSIGNFAIL_SCHEDULEUNSAGE:
                    return EStartOrCalibResult.ConfirmErrorAssignfailScheduleunsage;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_SAVESIMU:
                    return EStartOrCalibResult.ConfirmErrorSavesimu;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_AUX_WRITE_BOARD:
                    return EStartOrCalibResult.ConfirmErrorAuxWriteBoard;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_AUX_WRITE_BOARD_CHANNEL:
                    return EStartOrCalibResult.ConfirmErrorAuxWriteBoard_channel;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_AUX_READ_BOARD:
                    return EStartOrCalibResult.ConfirmErrorAuxReadBoard;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_AUX_READ_BOARD_CHANNEL:
                    return EStartOrCalibResult.ConfirmErrorAuxReadBoard_channel;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_MAP_SAVESPACE_OVER:
                    return EStartOrCalibResult.ConfirmErrorMapSavespaceOver;
                case CMCUStruct.ETE_CONFIRM_ERROR_TYPE.MP_CONFIRM_ERROR_MAP_SENSOR_TYPE:
                    return EStartOrCalibResult.ConfirmErrorMapSensorType;
                default:
                    return EStartOrCalibResult.ConfirmError;
            }
        }

        /// <summary>
        /// Convert Start Channel Result to message
        /// </summary>
        /// <param name="result">Start Channel Result</param>
        /// <param name="unitIndex">(0-based) index of unit.</param>
        /// <param name="globalChannelIndex">(0-based) index of channel.</param>
        /// <returns></returns>
        public static string GetStartOrCalibResultMeesage(EStartOrCalibResult result, int unitIndex = -1, int globalChannelIndex = -1)
        {
            switch (result)
            {
                case EStartOrCalibResult.Success:
                    return @"successfully";
                case EStartOrCalibResult.ChannelNull:
                    return GetIvChannelNull(globalChannelIndex);
                case EStartOrCalibResult.PowerRegulation:
                    return PowerRegulationTesting(unitIndex, globalChannelIndex);
                case EStartOrCalibResult.MulVoltageRange:
                    return MulVoltageRangeNotOpen();
                case EStartOrCalibResult.MCUNetWork:
                    return MCUNetWork(unitIndex);
                case EStartOrCalibResult.ChannelAlreadyRunning:
                    return ChannelAlreadyRunning(globalChannelIndex);
                case EStartOrCalibResult.ScheduleNotExist:
                    return ScheduleNotExit(globalChannelIndex);
                case EStartOrCalibResult.SendStartScheduleCommand:
                    return SendStartScheduleCommandError(globalChannelIndex);
                case EStartOrCalibResult.DownloadScheduleError:
                    return DownloadScheduleError(globalChannelIndex);
                case EStartOrCalibResult.ConfirmError:
                    return @"Confirm Error Unknown";
                case EStartOrCalibResult.ConfirmErrorPackResend:
                    return @"Confirm Error Pack Resend";
                case EStartOrCalibResult.ConfirmErrorOverMaxch:
                    return @"Confirm Error Over Maxch";
                case EStartOrCalibResult.ConfirmErrorIRangEmpty:
                    return @"Confirm Error Irange Empty";
                case EStartOrCalibResult.ConfirmErrorOverMaxirang:
                    return @"Confirm Error Pack Over Max Current Range";
                case EStartOrCalibResult.ConfirmErrorVRangEmpty:
                    return @"Confirm Error Voltage Range Empty";
                case EStartOrCalibResult.ConfirmErrorOverMaxvrang:
                    return @"Confirm Error Pack Over Max Voltage Range";
                case EStartOrCalibResult.ConfirmErrorSavesch:
                    return @"Confirm Error Save Schedule";
                case EStartOrCalibResult.ConfirmErrorAssignfailSchedulerunning:
                    return @"Confirm Error Assign Fail Schedule Running";
                case EStartOrCalibResult.ConfirmErrorAssignfailScheduleunsage:
                    return @"Confirm Error Assign Fail Schedule unsage";
                case EStartOrCalibResult.ConfirmErrorSavesimu:
                    return @"Confirm Error Pack Save Simulation";
                case EStartOrCalibResult.ConfirmErrorAuxWriteBoard:
                    return @"Confirm Error Pack Aux Write Board";
                case EStartOrCalibResult.ConfirmErrorAuxWriteBoard_channel:
                    return @"Confirm Error Pack Aux Write Board Channel";
                case EStartOrCalibResult.ConfirmErrorAuxReadBoard:
                    return @"Confirm Error Pack Aux  Read Board";
                case EStartOrCalibResult.ConfirmErrorAuxReadBoard_channel:
                    return @"Confirm Error Pack Aux Read Board Channel";
                case EStartOrCalibResult.ConfirmErrorMapSavespaceOver:
                    return @"Confirm Error Pack Map Save Space Over";
                case EStartOrCalibResult.ConfirmErrorMapSensorType:
                    return @"Confirm Error Pack Map Seosor Type";
                case EStartOrCalibResult.Unsafe:
                    return Unsafe(globalChannelIndex);
                case EStartOrCalibResult.FramIVDataFRAM_Global:
                case EStartOrCalibResult.FramIVDataRTC:
                case EStartOrCalibResult.FramIVDataBoardTypeCfg:
                case EStartOrCalibResult.FramIVDataCANBMSMAP:
                case EStartOrCalibResult.FramIVDataParallelBatch:
                case EStartOrCalibResult.FramIVDataBoardCfg:
                case EStartOrCalibResult.FramIVDataChannelCfg:
                case EStartOrCalibResult.FramIVDataIVAUXMap:
                case EStartOrCalibResult.FramIVDataIVPowerAdjCfg:
                case EStartOrCalibResult.FramIVDataREMain:
                    return @"IV Frame Data Error: " +
                         ((CMCUStruct.EIV_FRAM_SECTOR)((int)result - (int)EStartOrCalibResult.FramIVDataFRAM_Global))
                        .GetDescription();
                case EStartOrCalibResult.FramIVDataERRORNotFM25V10:
                    return @"IV Frame Data Error: " + CMCUStruct.EIV_FRAM_SECTOR.FramSector_ERRORNotFM25V10
                        .GetDescription();
                case EStartOrCalibResult.FramIVOutOfSectorFRAM_Global:
                case EStartOrCalibResult.FramIVOutOfSectorRTC:
                case EStartOrCalibResult.FramIVOutOfSectorBoardTypeCfg:
                case EStartOrCalibResult.FramIVOutOfSectorCANBMSMAP:
                case EStartOrCalibResult.FramIVOutOfSectorParallelBatch:
                case EStartOrCalibResult.FramIVOutOfSectorBoardCfg:
                case EStartOrCalibResult.FramIVOutOfSectorChannelCfg:
                case EStartOrCalibResult.FramIVOutOfSectorIVAUXMap:
                case EStartOrCalibResult.FramIVOutOfSectorIVPowerAdjCfg:
                case EStartOrCalibResult.FramIVOutOfSectorREMain:
                    return @"IV Frame Out Of Sector: " +
                         ((CMCUStruct.EIV_FRAM_SECTOR)((int)result - (int)EStartOrCalibResult.FramIVOutOfSectorFRAM_Global))
                        .GetDescription();
                case EStartOrCalibResult.FramIVOutOfSectorERRORNotFM25V10:
                    return @"IV Frame Out Of Sector: " + CMCUStruct.EIV_FRAM_SECTOR.FramSector_ERRORNotFM25V10
                        .GetDescription();
                case EStartOrCalibResult.FramAuxDataSectorFRAMGlobal:
                case EStartOrCalibResult.FramAuxDataSectorRTC:
                case EStartOrCalibResult.FramAuxDataSectorI2CRSN:
                case EStartOrCalibResult.FramAuxDataSectorI2CRSNSTATUS:
                case EStartOrCalibResult.FramAuxDataSectorCANBMSMAP:
                case EStartOrCalibResult.FramAuxDataSectorTEC:
                case EStartOrCalibResult.FramAuxDataSectorMTC:
                case EStartOrCalibResult.FramAuxDataSectorMAP:
                case EStartOrCalibResult.FramAuxDataSectorPowerMgr:
                case EStartOrCalibResult.FramAuxDataSectorREMAIN:
                    return @"Aux Frame Data Error: " +
                         ((CMCUStruct.EAux_FRAM_SECTOR)((int)result - (int)EStartOrCalibResult.FramAuxDataSectorFRAMGlobal))
                        .GetDescription();
                case EStartOrCalibResult.FramAuxDataSectorERRORAuxNotFM25V10:
                    return @"Aux Frame Data Error: " + CMCUStruct.EAux_FRAM_SECTOR.FramSector_ERRORAuxNotFM25V10
                        .GetDescription();
                case EStartOrCalibResult.FramAuxOutOfSectorFRAMGlobal:
                case EStartOrCalibResult.FramAuxOutOfSectorRTC:
                case EStartOrCalibResult.FramAuxOutOfSectorI2CRSN:
                case EStartOrCalibResult.FramAuxOutOfSectorI2CRSNSTATUS:
                case EStartOrCalibResult.FramAuxOutOfSectorCANBMSMAP:
                case EStartOrCalibResult.FramAuxOutOfSectorTEC:
                case EStartOrCalibResult.FramAuxOutOfSectorMTC:
                case EStartOrCalibResult.FramAuxOutOfSectorMAP:
                case EStartOrCalibResult.FramAuxOutOfSectorPowerMgr:
                case EStartOrCalibResult.FramAuxOutOfSectorREMAIN:
                    return @"Aux Frame Out Of Sector: " +
                         ((CMCUStruct.EAux_FRAM_SECTOR)((int)result - (int)EStartOrCalibResult.FramAuxOutOfSectorFRAMGlobal))
                        .GetDescription();
                case EStartOrCalibResult.FramAuxOutOfSectorERRORAuxNotFM25V10:
                    return @"Aux Frame Out Of Sector: " + CMCUStruct.EAux_FRAM_SECTOR.FramSector_ERRORAuxNotFM25V10
                        .GetDescription();
                case EStartOrCalibResult.DataBaseInterfaceNull:
                    return @"Database Interface is null!";
                case EStartOrCalibResult.DataBaseInitializing:
                    return @"Database initializing! Please wait.";
                case EStartOrCalibResult.ScheduleModelNotExist:
                    return @"VelnorioSduModel.xml file does not exist!";
                case EStartOrCalibResult.TestDataCannotStore:
                    return (globalChannelIndex >= 0 ? $"Channel {globalChannelIndex + 1} " : "") + @"Test data cannot be store to database.";
                case EStartOrCalibResult.GlobalDataCountMismatching:
                    return GlobalDataCountMismatching();
                case EStartOrCalibResult.ScheduleNameEmpty:
                    return ScheduleNameEmpty(globalChannelIndex);
                case EStartOrCalibResult.ReadScheduleFile:
                    return ReadScheduleFile(globalChannelIndex);
                case EStartOrCalibResult.ParseScheduleFile:
                    return ParseScheduleFile(globalChannelIndex);
                case EStartOrCalibResult.CANBMSNotExist:
                    return BMSNotExit(globalChannelIndex);
                case EStartOrCalibResult.DownloadCANBMSError:
                    return DownloadCANBMSError(globalChannelIndex);
                case EStartOrCalibResult.SMBNotNotExist:
                    return SMBNotExit(globalChannelIndex);
                case EStartOrCalibResult.DownloadSMBError:
                    return DownloadSMBError(globalChannelIndex);
                case EStartOrCalibResult.SimulationNotExist:
                    return SimulationNotExit(globalChannelIndex);
                case EStartOrCalibResult.TestObjectNotAssign:
                    return TestObjectNotAssign(globalChannelIndex);
                case EStartOrCalibResult.TestObjectNotExist:
                    return TestObjectNotExist(globalChannelIndex);
                case EStartOrCalibResult.StartGlobalDataCountMoreThanOne:
                    return @"Start a new test, Global Data can only have one.";
                case EStartOrCalibResult.LogStartDataIsEmpty:
                    return @"The open channel data to be recorded is empty.";
                case EStartOrCalibResult.DownloadSimulationError:
                    return DownloadSimuError(globalChannelIndex);
                case EStartOrCalibResult.CalibrationOperationChannel:
                    return @"The calibration window does not allow to start the test.";
                case EStartOrCalibResult.ACIMFailedtoInit:
                    return ACIMFaildToInit(globalChannelIndex);
                case EStartOrCalibResult.Pro8UnitNotCalibHasChannelTesting:
                    return Pro8UnitNotCalibHasChannelTesting(unitIndex, globalChannelIndex);
                case EStartOrCalibResult.UnknownIVVersion:
                    return "Still do not know the version type of IV.";
                case EStartOrCalibResult.StartChannelIntervalTooFast:
                    return "The interval from the last channel opening is too fast.";
            }
            return @"Unknown Error.";
        }

        /// <summary>
        /// Client file action
        /// </summary>
        public enum EClientFileAction
        {
            /// <summary>
            /// Create file
            /// </summary>
            CreateFile,
            /// <summary>
            /// Create folder
            /// </summary>
            CreateDirectory,
            /// <summary>
            /// Rename file
            /// </summary>
            RenameFile,
            /// <summary>
            /// Rename Folder
            /// </summary>
            RenameDirectory,
            /// <summary>
            /// Delete file
            /// </summary>
            DeleteFile,
            /// <summary>
            /// Delete folder
            /// </summary>
            DeleteDirectory
        }

        /// <summary>
        /// Result of starting (or calibration) a channel
        /// </summary>
        public enum EStartOrCalibResult
        {
            /// <summary>
            /// Successful.
            /// </summary>
            Success = 0,

            /// <summary>
            /// Starting the channel failed.
            /// </summary>
            Failed,

            /// <summary>
            /// IV Channel Null
            /// </summary>
            ChannelNull = 32,

            /// <summary>
            /// Power Regulation channel set not successful.
            /// </summary>
            PowerRegulation,

            /// <summary>
            /// Message for MCU net work worng.
            /// </summary>
            MCUNetWork,

            /// <summary>
            /// The channel already running.
            /// </summary>
            ChannelAlreadyRunning,

            /// <summary>
            /// IV Data FRAM_Global
            /// </summary>
            FramIVDataFRAM_Global,
            /// <summary>
            /// IV Data RTC
            /// </summary>
            FramIVDataRTC,
            /// <summary>
            /// IV Data BoardTypeCfg
            /// </summary>
            FramIVDataBoardTypeCfg,
            /// <summary>
            /// IV Data CANBMS
            /// </summary>
            FramIVDataCANBMSMAP,
            /// <summary>
            /// IV Data ParallelBatch
            /// </summary>
            FramIVDataParallelBatch,
            /// <summary>
            /// IV Data BoardCfg
            /// </summary>
            FramIVDataBoardCfg,
            /// <summary>
            /// IV Data ChannelCfg
            /// </summary>
            FramIVDataChannelCfg,
            /// <summary>
            /// IV Data IVAUXMap
            /// </summary>
            FramIVDataIVAUXMap,
            /// <summary>
            /// IV Data IVPowerAdjCfg
            /// </summary>
            FramIVDataIVPowerAdjCfg,
            /// <summary>
            /// IV Data REMain
            /// </summary>
            FramIVDataREMain,
            /// <summary>
            /// IV Data ERRORNotFM25V10
            /// </summary>
            FramIVDataERRORNotFM25V10,
            /// <summary>
            /// IV Data Out of Boundary FRAM_Global
            /// </summary>
            FramIVOutOfSectorFRAM_Global,
            /// <summary>
            /// IV Data Out of Boundary  RTC
            /// </summary>
            FramIVOutOfSectorRTC,
            /// <summary>
            /// IV Data Out of Boundary BoardTypeCfg
            /// </summary>
            FramIVOutOfSectorBoardTypeCfg,
            /// <summary>
            /// IV Data Out of Boundary CANBMSMAP
            /// </summary>
            FramIVOutOfSectorCANBMSMAP,
            /// <summary>
            /// IV Data Out of Boundary ParallelBatch
            /// </summary>
            FramIVOutOfSectorParallelBatch,
            /// <summary>
            /// IV Data Out of Boundary BoardCfg
            /// </summary>
            FramIVOutOfSectorBoardCfg,
            /// <summary>
            /// IV Data Out of Boundary ChannelCfg
            /// </summary>
            FramIVOutOfSectorChannelCfg,
            /// <summary>
            /// IV Data Out of Boundary IVAUXMap
            /// </summary>
            FramIVOutOfSectorIVAUXMap,
            /// <summary>
            /// IV Data Out of Boundary IVPowerAdjCfg
            /// </summary>
            FramIVOutOfSectorIVPowerAdjCfg,
            /// <summary>
            /// IV Data Out of Boundary REMain
            /// </summary>
            FramIVOutOfSectorREMain,

            /// <summary>
            /// IV Data Out of Boundary ERRORNotFM25V10
            /// </summary>
            FramIVOutOfSectorERRORNotFM25V10,
            /// <summary>
            /// Aux Data FRAMGlobal
            /// </summary>
            FramAuxDataSectorFRAMGlobal,
            /// <summary>
            /// Aux Data RTC
            /// </summary>
            FramAuxDataSectorRTC,
            /// <summary>
            /// Aux Data I2CRSN
            /// </summary>
            FramAuxDataSectorI2CRSN,
            /// <summary>
            /// Aux Data I2CRSNSTATUS
            /// </summary>
            FramAuxDataSectorI2CRSNSTATUS,
            /// <summary>
            /// Aux Data CANBMSMAP
            /// </summary>
            FramAuxDataSectorCANBMSMAP,
            /// <summary>
            /// Aux Data TEC
            /// </summary>
            FramAuxDataSectorTEC,
            /// <summary>
            /// Aux Data MTC
            /// </summary>
            FramAuxDataSectorMTC,
            /// <summary>
            /// Aux Data MAP
            /// </summary>
            FramAuxDataSectorMAP,
            /// <summary>
            /// Aux Data PowerMgr
            /// </summary>
            FramAuxDataSectorPowerMgr,
            /// <summary>
            /// Aux Data REMAIN
            /// </summary>
            FramAuxDataSectorREMAIN,
            /// <summary>
            /// Aux Data ERRORAuxNotFM25V10
            /// </summary>
            FramAuxDataSectorERRORAuxNotFM25V10,
            /// <summary>
            /// Aux Data Out of Boundary FRAMGlobal
            /// </summary>
            FramAuxOutOfSectorFRAMGlobal,
            /// <summary>
            /// Aux Data Out of Boundary RTC
            /// </summary>
            FramAuxOutOfSectorRTC,
            /// <summary>
            /// Aux Data Out of Boundary I2CRSN
            /// </summary>
            FramAuxOutOfSectorI2CRSN,
            /// <summary>
            /// Aux Data Out of Boundary I2CRSNSTATUS
            /// </summary>
            FramAuxOutOfSectorI2CRSNSTATUS,
            /// <summary>
            /// Aux Data Out of Boundary CANBMSMAP
            /// </summary>
            FramAuxOutOfSectorCANBMSMAP,
            /// <summary>
            /// Aux Data Out of Boundary TEC
            /// </summary>
            FramAuxOutOfSectorTEC,
            /// <summary>
            /// Aux Data Out of Boundary MTC
            /// </summary>
            FramAuxOutOfSectorMTC,
            /// <summary>
            /// Aux Data Out of Boundary MAP
            /// </summary>
            FramAuxOutOfSectorMAP,
            /// <summary>
            /// Aux Data Out of Boundary PowerMgr
            /// </summary>
            FramAuxOutOfSectorPowerMgr,
            /// <summary>
            /// Aux Data Out of Boundary REMAIN
            /// </summary>
            FramAuxOutOfSectorREMAIN,
            /// <summary>
            /// Aux Data Out of Boundary ERRORAuxNotFM25V10
            /// </summary>
            FramAuxOutOfSectorERRORAuxNotFM25V10,

            /// <summary>
            /// Confirmation command failed.
            /// </summary>
            ConfirmError = 2048,
            /// <summary>
            /// Confirm Error Unknown
            /// </summary>
            ConfirmErrorUnknown = ConfirmError,
            /// <summary>
            /// Confirm Error Pack Resend
            /// </summary>
            ConfirmErrorPackResend,
            /// <summary>
            /// Confirm Error channel Over Max channel index
            /// </summary>
            ConfirmErrorOverMaxch,
            /// <summary>
            /// Confirm Error Range Empty
            /// </summary>
            ConfirmErrorIRangEmpty,
            /// <summary>
            /// Confirm Error channel Over Max  IRange index
            /// </summary>
            ConfirmErrorOverMaxirang,
            /// <summary>
            /// Confirm Error Voltage Range Empty
            /// </summary>
            ConfirmErrorVRangEmpty,
            /// <summary>
            /// Confirm Error channel Over Max Voltage Range index
            /// </summary>
            ConfirmErrorOverMaxvrang,
            /// <summary>
            /// Confirm Error IQ App Save  Sche failure
            /// </summary>
            ConfirmErrorSavesch,
            /// <summary>
            /// Confirm Error Failed to Assign Schedule, Scheduler is running.
            /// </summary>
            ConfirmErrorAssignfailSchedulerunning,
            /// <summary>
            /// Confirm Error Failed to Assign Schedule, unknown question.
            /// </summary>
            ConfirmErrorAssignfailScheduleunsage,
            /// <summary>
            /// Confirm Error IQ App Save Simu failure
            /// </summary>
            ConfirmErrorSavesimu,
            /// <summary>
            /// Confirm Error IQ AuxMap Write AUX board data failure
            /// </summary>
            ConfirmErrorAuxWriteBoard,
            /// <summary>
            /// Confirm Error IQ AuxMap Write AUX board channel special data failure
            /// </summary>
            ConfirmErrorAuxWriteBoard_channel,
            /// <summary>
            /// Confirm Error IQ AuxMap Read AUX board data failure
            /// </summary>
            ConfirmErrorAuxReadBoard,
            /// <summary>
            /// Confirm Error IQ AuxMap Read AUX board channel special data failure
            /// </summary>
            ConfirmErrorAuxReadBoard_channel,
            /// <summary>
            /// Confirm Error IQ AuxMap MTC space is not enough, MTC application failed
            /// </summary>
            ConfirmErrorMapSavespaceOver,
            /// <summary>
            /// Confirm Error IQ AuxMap sensor type is not as specified type
            /// </summary>
            ConfirmErrorMapSensorType,
            /// <summary>
            /// Unsafe.
            /// </summary>
            Unsafe = 4096,

            /// <summary>
            /// Schedule does not exist.
            /// </summary>
            ScheduleNotExist = 8192,

            /// <summary>
            /// Unknown version of IV
            /// </summary>
            UnknownIVVersion,

            /// <summary>
            /// CAN BMS not exist.
            /// </summary>
            CANBMSNotExist,

            /// <summary>
            /// SMB not exist.
            /// </summary>
            SMBNotNotExist,

            /// <summary>
            /// Schedule model(VelnorioSduModel.xml) not exit.
            /// </summary>
            ScheduleModelNotExist,

            /// <summary>
            /// Simulation not exist.
            /// </summary>
            SimulationNotExist,

            /// <summary>
            /// Failed to download schedule file
            /// </summary>
            DownloadScheduleError,

            /// <summary>
            /// Failed to download CAN BMS file
            /// </summary>
            DownloadCANBMSError,

            /// <summary>
            /// Failed to download CAN SMB file
            /// </summary>
            DownloadSMBError,

            /// <summary>
            /// Failed to download Simulation file
            /// </summary>
            DownloadSimulationError,

            /// <summary>
            /// Database interface is null.
            /// </summary>
            DataBaseInterfaceNull,

            /// <summary>
            /// Inittalizing database
            /// </summary>
            DataBaseInitializing,

            /// <summary>
            /// Failed to start schedule
            /// </summary>
            SendStartScheduleCommand,

            /// <summary>
            /// Schedule name is empty
            /// </summary>
            ScheduleNameEmpty,
            /// <summary>
            /// Unable to read schedule file.
            /// </summary>
            ReadScheduleFile,
            /// <summary>
            ///  Unable to parse schedule file
            /// </summary>
            ParseScheduleFile,
            /// <summary>
            /// Failed to save testing data.
            /// </summary>
            TestDataCannotStore,

            /// <summary>
            /// The number of global data does not match the Resume data.
            /// </summary>
            GlobalDataCountMismatching,

            /// <summary>
            /// The calibration operation does not allow to start the test.
            /// </summary>
            CalibrationOperationChannel,


            /// <summary>
            /// Pro8 calibration not completed, and the unit has a channel that is test.
            /// </summary>
            Pro8UnitNotCalibHasChannelTesting,

            /// <summary>
            /// Test Object does not assign
            /// </summary>
            TestObjectNotAssign,

            /// <summary>
            /// Test Object does not exist
            /// </summary>
            TestObjectNotExist,

            /// <summary>
            /// The Start new test, Global Data can only have one.
            /// </summary>
            StartGlobalDataCountMoreThanOne,

            /// <summary>
            /// The data of channel info to start is empty
            /// </summary>
            LogStartDataIsEmpty,

            /// <summary>
            /// The StartResultChannelTooFast, The interval from the last channel opening is too fast.
            /// </summary>
            StartChannelIntervalTooFast,

            /// <summary>
            /// The multi-voltage range is not on
            /// </summary>
            MulVoltageRange = 12288,

            /// <summary>
            /// The ACIM failed to initialize
            /// </summary>
            ACIMFailedtoInit = 16384,
        }
    }
}
