/*
 * Declares a public class with no members.
 */
using System.Security.Cryptography;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public class DEncryptHelper
    {
    }
}
