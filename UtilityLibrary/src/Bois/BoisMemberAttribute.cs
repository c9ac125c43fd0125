/*
 * Tags a field or property with an ordering Index and an Included switch. All three shorthand
 * constructors chain to the two-argument one, filling -1 for a missing index and true for a
 * missing included flag. The setters are private, so both values are fixed once the attribute is
 * built.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Bois
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
        AllowMultiple = false)]
    public class BoisMemberAttribute : Attribute
    {
        /// <summary>
        /// Indicates the order of serialization for a particular member 
        /// relative to others.  The default value of the order is -1.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Indicates whether the particular member is included during
        /// serialization and deserialization.  The default value is 'true'.
        /// </summary>
        public bool Included { get; private set; }

        public BoisMemberAttribute(int index, bool included)
        {
            Index = index;
            Included = included;
        }

        /// <summary>
        /// Equivalent to BoisMember(-1, true), meaning no explicit order and the member included.
        /// </summary>
        public BoisMemberAttribute() : this(-1, true)
        {
        }

        public BoisMemberAttribute(int index) : this(index, true)
        {
        }

        /// <summary>
        /// BoisMember(false) yields Index -1 and Included false, which excludes the member without
        /// giving it an order.
        /// </summary>
        public BoisMemberAttribute(bool included) : this(-1, included)
        {
        }
    }
}
