/*
 * Holds the result of setting the interval time for logging data, with a Message text alongside
 * the code.
 */
namespace SoltaDor.Core
{
    public class VelnorioCommandSetIntervalTimeLogDataFeed : VelnorioCommand
    {
        /// <summary>
        /// Connection faults use negative values: DAQ disconnected is -2 and DCOM failure is -1.
        /// Success is 0, then partial success is 1, failed is 2 and exceed limit is 3.
        /// </summary>
        public enum SET_INTERVAL_TIME_LOG_DATA_RESULT : int
        {
            SET_INTERVALTIME_LOGDATA_DAQ_DISCONNECTED = -2,
            SET_INTERVALTIME_LOGDATA_DCOM_FAILED = -1,
            SET_INTERVALTIME_LOGDATA_SUCCESS = 0,
            SET_INTERVALTIME_LOGDATA_PARTIAL_SUCCESS,
            SET_INTERVALTIME_LOGDATA_FAILED,
            SET_INTERVALTIME_LOGDATA_EXCEED_LIMIT
        }

        /// <summary>
        /// Success is 0, so this initializer gives the same starting value as the default.
        /// </summary>
        public SET_INTERVAL_TIME_LOG_DATA_RESULT Result = SET_INTERVAL_TIME_LOG_DATA_RESULT.SET_INTERVALTIME_LOGDATA_SUCCESS;
        public string Message;
    }
}
