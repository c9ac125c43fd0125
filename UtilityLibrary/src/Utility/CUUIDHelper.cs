using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class CUUIDHelper
    {
        /// <summary>
        /// The id of the running application, drawn once a process and stamped into the files it saves.
        /// </summary>
        public static uint ApplicationUUID { get; } = BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0);
    }
}
