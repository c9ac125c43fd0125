
/*
 * Holds the result of starting automatic calibration: success is 1 and failure is 2, so 0 matches
 * neither.
 */
namespace SoltaDor.Core
{
    public class VelnorioCommandStartAutomaticCalibrationFeed : VelnorioCommand
    {
        public enum AUTOCALI_START_RESULT : int
        {
            CTI_AUTOCALI_START_SUCCESS = 1,
            CTI_AUTOCALI_START_FAILED,
        }

        public AUTOCALI_START_RESULT Result;
    }
}
