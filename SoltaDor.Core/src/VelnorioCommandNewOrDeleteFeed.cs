
/*
 * Holds the result of a combined new-or-delete request. Result uses values starting at 1, so an
 * unassigned Result (0) matches no member.
 */
namespace SoltaDor.Core
{
    public class VelnorioCommandNewOrDeleteFeed : VelnorioCommand
    {
        public enum NEW_OR_DELETE_RESULT : int
        {
            CTI_NEW_SUCCESS = 1,
            CTI_DELETE_SUCCESS,
            CTI_NEW_FAILED,
            CTI_NEW_FAILED_ADD_FOLDER,
            CTI_DELETE_FAILED,
            CTI_DELETE_FAILED_EXTENSION,
            CTI_DELETE_FAILED_TEXT_RUNNING,
            CTI_DELETE_FAILED_EXIST
        }

        /// <summary>
        /// Delete is 0 and New is 1. This class has no field of this type; it stores only the
        /// Result.
        /// </summary>
        public enum NEW_OR_DELETE_TYPE : int
        {
            CTI_DELETE = 0,
            CTI_NEW,
        }

        public NEW_OR_DELETE_RESULT Result;
    }
}
