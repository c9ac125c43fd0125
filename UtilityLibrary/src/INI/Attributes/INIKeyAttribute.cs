/*
 * Attribute whose Section, "Global" unless set, tells CINIParser where to read and write the
 * marked member.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Attributes
{
    public sealed class INIKeyAttribute : Attribute
    {
        public const string DefaultSection = "Global";
        public string Section { get; set; } = INIKeyAttribute.DefaultSection;
    }
}
