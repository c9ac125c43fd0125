/*
 * Caches per closed type T whether T is a reference type or a struct with any reference-typed
 * field, found by recursing through nested struct fields once when TypeCache<T> is first used; a
 * field of the struct's own type is skipped.
 */
using System;
using System.Reflection;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static partial class CUtil
    {
        public static class TypeCache<T>
        {
            private static bool GetContainsReferences(Type t)
            {
                if (!t.IsValueType) return true;

                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType != t && GetContainsReferences(field.FieldType)) return true;
                }

                return false;
            }

            public static readonly bool ContainsReferences = GetContainsReferences(typeof(T));
        }
    }

}
