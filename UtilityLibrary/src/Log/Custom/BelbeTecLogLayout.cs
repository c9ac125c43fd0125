/*
 * log4net pattern layout that registers CBelbeTecLogConvert under the name Msg, so a conversion
 * pattern can use %Msg.
 */
using log4net.Layout;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom
{
    public class BelbeTecLogLayout : PatternLayout
    {
        public const string BelbeTecMessageConvertName = "Msg";

        public BelbeTecLogLayout()
        {
            AddConverter(BelbeTecMessageConvertName, typeof(CBelbeTecLogConvert));

        }

    }
}
