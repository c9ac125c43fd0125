/*
 * Holds two plain records that describe a type for the Bois serializer: one for basic known types
 * and one for complex types together with their members. Neither record computes anything, and
 * their fields are public and set from outside.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Bois.Types
{
    internal class BoisBasicTypeInfo
    {
        public bool AsRootNeedsCompute = false;

        public Type BareType;

        public EnBasicKnownType KnownType;

        public bool IsNullable;

        /// <summary>
        /// Joins KnownType and BareType with one space for display. A null BareType formats as
        /// empty text, leaving only the known type and a trailing space.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} {1}", KnownType, BareType);
        }
    }

    internal class BoisComplexTypeInfo
    {
        public EnComplexKnownType ComplexKnownType; // enumated 
        public bool IsNullable; // value is nullable?
        public bool IsGeneric;  // e.g. List<>
        public bool IsStruct;   // value type

        /// <summary>
        /// The bare type represents the non-nullable and single generic type
        /// of the associated member's type.  For example, the following types
        /// would all be resolved to simply 'string'.  
        /// 
        /// (1) string
        /// (2) List<string>
        /// (3) List<string?>
        /// 
        /// However, the following type [(4) List<List<string>>] would not be
        /// resolved to a meaningful value due to the multiple nesting of 
        /// generic types.
        /// 
        /// </summary>
        public Type BareType; // type info 

        /// <summary>
        /// Has no default array, so it stays null until assigned.
        /// </summary>
        public MemberInfo[] Members; // if complex, members it contains    
    }
}
