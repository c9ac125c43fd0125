
/*
 * Holds the result of a new-folder request. Its enum has the same member names and values as the
 * other new and delete enums, but it is a separate type, so moving a value between them needs an
 * explicit cast.
 */
namespace SoltaDor.Core
{
    public class VelnorioCommandNewFolderFeed : VelnorioCommand
    {
        public enum RESULT_TYPE : int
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

        public RESULT_TYPE Result;
    }
}
