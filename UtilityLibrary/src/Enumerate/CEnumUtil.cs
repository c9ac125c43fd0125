using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate
{
    public static class CEnumUtil
    {
        /// <summary>
        /// The EnumDescriptionAttribute text of the value, else its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            EnumDescriptionAttribute attribute = field == null ? null : field.GetCustomAttribute<EnumDescriptionAttribute>();
            return attribute == null || attribute.Desc == null ? name : attribute.Desc;
        }

        /// <summary>
        /// The description of the value <paramref name="index"/> of an enum numbered 0, 1, 2, ...;
        /// the number itself when no such value is defined.
        /// </summary>
        public static string FromLinearGetDesc<T>(int index) where T : struct, Enum
        {
            string desc;
            if (GetEnumToDescDictionary<T>().TryGetValue((T)Enum.ToObject(typeof(T), index), out desc))
                return desc;
            return index.ToString();
        }

        public static IReadOnlyDictionary<T, string> GetEnumToDescDictionary<T>() where T : struct, Enum
        {
            return DescriptionCache<T>.Dictionary;
        }

        private static class DescriptionCache<T> where T : struct, Enum
        {
            public static readonly IReadOnlyDictionary<T, string> Dictionary =
                Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToDictionary(value => value, value => GetDescription(value));
        }
    }
}
