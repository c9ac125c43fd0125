/*
 * Marks a class or struct with two switches, Fields and Properties, that state which member kinds
 * the Bois serializer should include. The parameterless form turns both on.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Bois
{
    /// <summary>
    /// AllowMultiple is false, so a type carries at most one contract and its two flags cannot be
    /// given twice.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public class BoisContractAttribute : Attribute
    {
#pragma warning disable 01591
        public bool Fields { get; set; }
        public bool Properties { get; set; }
#pragma warning restore 01591

        /// <summary>
        /// Specifies whether fields and properties should be serialized.
        /// </summary>
        public BoisContractAttribute(bool fields, bool properties)
        {
            Fields = fields;
            Properties = properties;
        }

        /// <summary>
        /// Default constructor to specify that all fields and properties should be serialized.
        /// </summary>
        public BoisContractAttribute() : this(true, true)
        {
        }
    }
}
