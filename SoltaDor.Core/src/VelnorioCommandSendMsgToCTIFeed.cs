/*
 * Holds the result of sending a message: success is 1 and failure is 2, so an unassigned Result
 * (0) is neither.
 */
namespace SoltaDor.Core
{
    public class VelnorioCommandSendMsgToCTIFeed : VelnorioCommand
    {
        public enum SEND_MSG_TO_CTI_RESULT : int
        {
            SEND_MSG_TO_CTI_SUCCESS = 1,
            SEND_MSG_TO_CTI_FAILED,
        }

        public SEND_MSG_TO_CTI_RESULT Result;
    }
}
