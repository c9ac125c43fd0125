/*
 * Exceptions raised while parsing INI bytes. The missing-section exception reports a one-based
 * position, so byte index 0 appears as character 1.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI
{
    public class INIException : Exception
    {
        public INIException() { }

        public INIException(string message) : base(message) { }
    }

    public class ININotFoundSectionException : INIException
    {
        public ININotFoundSectionException(int index) : base(string.Format("Can't find section: Character index number {0}", index + 1)) { }
    }
}
