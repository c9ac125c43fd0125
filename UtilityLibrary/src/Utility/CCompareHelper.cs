/*
 * Decides whether two objects or arrays hold equal data. Byte arrays can be compared directly,
 * either through pinned pointers or through their Base64 text. Whole objects can be compared by
 * serializing them with BinaryFormatter and comparing either the bytes or their MD5 results. They
 * can also be compared by walking properties and fields with reflection. On the reflection path,
 * Compare runs CompareProperties and then CompareFields; each recurses into nested members and
 * array elements, and IsCanCompare decides which values go straight to Equals. The reflection
 * walkers and the Base64 comparer turn any exception into a mismatch.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public class CCompareHelper
    {
        public CCompareHelper()
        {
        }

        /// <summary>
        /// Compares element by element through IEquatable&lt;T&gt;.Equals. The same reference,
        /// including both null, counts as equal. A single null or differing lengths count as
        /// unequal, and two empty arrays are equal.
        /// </summary>
        public static Boolean CompareArrayElement<T>(T[] arr1, T[] arr2) where T : IEquatable<T>
        {
            if (arr1 == arr2) return true;
            if (arr1 == null) return false;
            if (arr2 == null) return false;

            if (arr1.Length != arr2.Length) return false;

            var len = arr1.Length;
            for (var i = 0; i < len; i++)
            {
                if (!arr1[i].Equals(arr2[i])) return false;
            }

            return true;
        }
        /// <summary>
        /// Byte-specific overload, preferred over the generic one for Byte[] arguments, that
        /// compares both arrays through pointers in wide chunks. The remainder of the length is
        /// consumed first: the 4-, 2- and 1-byte steps each clear one low bit of len, leaving a
        /// multiple of 8 for the loop. For example, len 15 takes one 4-byte read (11 left), one
        /// 2-byte read (9), one 1-byte read (8) and then one 8-byte read.
        /// </summary>
        public static unsafe Boolean CompareArrayElement(Byte[] arr1, Byte[] arr2)
        {
            if (arr1 == arr2) return true;
            if (arr1 == null) return false;
            if (arr2 == null) return false;

            if (arr1.Length != arr2.Length) return false;

            var len = arr1.Length;
            // fixed pins both arrays so the garbage collector cannot move them while raw pointers
            // point into them.
            fixed (Byte* bytes1 = arr1)
            fixed (Byte* bytes2 = arr2)
            {
                Byte* b1 = bytes1;
                Byte* b2 = bytes2;

                // Compare 4 bytes at a time:
                if ((len & 4) != 0)
                {
                    if ((*((int*)b1)) != (*((int*)b2))) return false;
                    b1 += 4;
                    b2 += 4;
                    len -= 4;
                }

                // Compare 2 bytes at a time:
                if ((len & 2) != 0)
                {
                    if ((*((short*)b1)) != (*((short*)b2))) return false;
                    b1 += 2;
                    b2 += 2;
                    len -= 2;
                }

                // Compare 1 byte at a time:
                if ((len & 1) != 0)
                {
                    if (*b1 != *b2) return false;
                    len--;
                    b1++;
                    b2++;
                }

                // Compare 8 bytes at a time:
                Byte* end1 = b1 + len;
                // After the steps above len is a multiple of 8 (possibly 0), so stepping by 8
                // lands exactly on end1 and every read stays inside the arrays.
                while (b1 != end1)
                {
                    if ((*((Int64*)b1)) != (*((Int64*)b2))) return false;
                    b1 += 8;
                    b2 += 8;
                }
            }
            return true;
        }
        /// <summary>
        /// Serializes an object graph of serializable types with BinaryFormatter and copies the
        /// stream into a new byte array. The position is reset to 0 before Read because Serialize
        /// leaves it at the end.
        /// </summary>
        public static Byte[] ObjectSerialze(Object _obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, _obj);

                var arr = new Byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                return arr;
            }
        }
        /// <summary>
        /// Inverse of ObjectSerialze: rebuilds the object graph from BinaryFormatter bytes, and the
        /// caller casts the returned Object.
        /// </summary>
        public static Object ArrayDeserialize(Byte[] _arrByte)
        {
            using (MemoryStream ms = new MemoryStream(_arrByte))
            {
                BinaryFormatter bf = new BinaryFormatter();
                var obj = bf.Deserialize(ms);
                ms.Close();
                return obj;
            }
        }
        /// <summary>
        /// Reflection comparison over the members declared by type, which may differ from the
        /// runtime type of the arguments. Properties are checked first, and &amp;&amp; skips
        /// CompareFields once they differ.
        /// </summary>
        public static Boolean Compare<T>(T obj1, T obj2, Type type)
        {
            return CompareProperties<T>(obj1, obj2, type) && CompareFields<T>(obj1, obj2, type);
        }
        /// <summary>
        /// Serializes each object into its own stream and compares the resulting bytes. Two graphs
        /// match only when their BinaryFormatter output is byte-for-byte identical, so every
        /// serialized field counts, private ones included.
        /// </summary>
        public static Boolean CompareSerializationStream<T>(T obj1, T obj2)
        {
            Byte[] array1 = null;
            Byte[] array2 = null;
            System.Runtime.Serialization.IFormatter bf;

            using (MemoryStream ms = new MemoryStream())
            {
                bf = new BinaryFormatter();
                bf.Serialize(ms, obj1);
                array1 = ms.ToArray();
                ms.Close();
            }

            using (MemoryStream ms = new MemoryStream())
            {
                bf = new BinaryFormatter();
                bf.Serialize(ms, obj2);
                array2 = ms.ToArray();
                ms.Close();
            }

            return BytesCompare_Base64(array1, array2);
        }
        /// <summary>
        /// Two nulls count as equal and a single null as different. Equal-length arrays are then
        /// compared through their Base64 text with a case-sensitive String.Compare; equal lengths
        /// give equal-length Base64 strings, so a text match stands for a byte match. Any exception
        /// yields false.
        /// </summary>
        public static Boolean BytesCompare_Base64(Byte[] b1, Byte[] b2)
        {
            if (b1 == null && b2 == null) return true;
            if (b1 == null || b2 == null) return false;

            if (b1.Length != b2.Length) return false;

            String s1 = null;
            String s2 = null;

            try
            {
                s1 = Convert.ToBase64String(b1);
                s2 = Convert.ToBase64String(b2);
                if (String.Compare(s1, s2, false) != 0) return false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Hashes each object's BinaryFormatter bytes with HashHelper.MD5Encrypt and treats
        /// matching results as equal. Unlike the reflection walkers, this method catches no
        /// exception.
        /// </summary>
        public static Boolean Compare(Object obj1, Object obj2)
        {
            var md5_1 = HashHelper.MD5Encrypt(ObjectSerialze(obj1));
            var md5_2 = HashHelper.MD5Encrypt(ObjectSerialze(obj2));
            return md5_1 == md5_2;
        }
        /// <summary>
        /// Recursively compares every instance property, public and non-public, declared on type.
        /// Indexers are skipped because they cannot be read without arguments. Value-type and
        /// String properties are compared with Equals, and array properties element by element.
        /// Every other property, arrays included, is then compared by recursing with the property's
        /// declared type. Any exception, for example from a getter, ends the walk with false.
        /// </summary>
        public static Boolean CompareProperties<T>(T obj1, T obj2, Type type)
        {
            try
            {
                if (obj1 == null && obj2 == null) return (true);
                if (obj1 == null || obj2 == null) return (false);

                Type t = type;
                PropertyInfo[] properties = t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (PropertyInfo aProp in properties)
                {
                    if (aProp.GetIndexParameters().Length > 0)
                        continue;
                    if (IsCanCompare(aProp.PropertyType))
                    {
                        // Both null is a match and exactly one null is a mismatch; otherwise
                        // Equals on the boxed values decides.
                        if (aProp.GetValue(obj1) == null && aProp.GetValue(obj2) == null)
                        {
                            continue;
                        }
                        else if (aProp.GetValue(obj1) == null || aProp.GetValue(obj2) == null)
                        {
                            return (false);
                        }
                        else if (!aProp.GetValue(obj1).Equals(aProp.GetValue(obj2)))
                        {
                            return (false);
                        }
                    }
                    else
                    {
                        if (aProp.PropertyType.IsArray)
                        {
                            Array array1 = aProp.GetValue(obj1) as Array;
                            Array array2 = aProp.GetValue(obj2) as Array;
                            if (array1 == null && array2 == null)
                                continue;

                            // If only one array is null, reading its Length throws and the catch
                            // returns false.
                            if (array1.Length != array2.Length)
                            {
                                return false;
                            }

                            for (int i = 0; i < array1.Length; i++)
                            {
                                if (array1.GetValue(i) == null && array2.GetValue(i) == null)
                                {
                                    continue;
                                }
                                else if (array1.GetValue(i) == null || array2.GetValue(i) == null)
                                {
                                    return false;
                                }

                                // Each element is classified by its own runtime type: simple ones
                                // use Equals, and the others recurse with that runtime type.
                                if (IsCanCompare(array1.GetValue(i).GetType()))
                                {
                                    if (!array1.GetValue(i).Equals(array2.GetValue(i)))
                                        return false;
                                }
                                else if (!CompareProperties<Object>(array1.GetValue(i), array2.GetValue(i), array1.GetValue(i).GetType()))
                                {
                                    return false;
                                }
                            }
                        }

                        // Runs for every non-simple property, including arrays already checked
                        // above; for two null values the recursion returns true at once.
                        if (!CompareProperties<Object>(aProp.GetValue(obj1), aProp.GetValue(obj2), aProp.PropertyType))
                            return false;
                    }
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }
        /// <summary>
        /// Recursively compares every instance field, public and non-public, declared on type.
        /// Before any field walk, IPAddress and String are compared with Equals, and Image by the
        /// Base64 text of both images encoded as PNG through CXMLHelper.ToBase64String. Otherwise
        /// each field is matched first by null state, then by kind: enums with Equals, primitives
        /// and Decimal by formatted text, other value types with Equals, and reference types by
        /// recursion.
        /// </summary>
        public static Boolean CompareFields<T>(T obj1, T obj2, Type type)
        {
            try
            {
                if (obj1 == null && obj2 == null) return (true);
                if (obj1 == null || obj2 == null) return (false);

                Type t = type;

                if (type == typeof(System.Net.IPAddress) || type == typeof(String))
                {
                    if (!obj1.Equals(obj2))
                    {
                        return false;
                    }
                    return true;
                }
                else if (type == typeof(System.Drawing.Image))
                {
                    if (!CXMLHelper.ToBase64String(obj1 as System.Drawing.Image, System.Drawing.Imaging.ImageFormat.Png).Equals(CXMLHelper.ToBase64String(obj2 as System.Drawing.Image, System.Drawing.Imaging.ImageFormat.Png)))
                    {
                        return false;
                    }
                    return true;
                }

                FieldInfo[] fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo aField in fields)
                {
                    var aFieldValue1 = aField.GetValue(obj1);
                    var aFieldValue2 = aField.GetValue(obj2);

                    if (aFieldValue1 == null && aFieldValue2 == null)
                    {
                        continue;
                    }
                    else if (aFieldValue1 == null || aFieldValue2 == null)
                    {
                        return false;
                    }
                    
                    // Fields named _version, in any letter case, are skipped, but only after the
                    // null check, so a single null still counts as a mismatch.
                    if (aField.Name.Equals("_version", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    if (aField.FieldType.IsEnum)
                    {
                        if (!aFieldValue1.Equals(aFieldValue2)) return false;
                    }
                    else if (IsCanCompare(aField.FieldType))
                    {
                        // Primitives and Decimal are compared by their {0:g12} text, so values
                        // that agree to 12 significant digits count as equal. For example, 1.0 and
                        // 1.0000000000001 both format as 1.
                        if (aField.FieldType.IsPrimitive || aField.FieldType == typeof(Decimal))
                        {
                            var s1 = String.Format("{0:g12}", aFieldValue1);
                            var s2 = String.Format("{0:g12}", aFieldValue2);
                            if (!s1.Equals(s2))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Structs such as DateTime, and String fields, fall through to Equals.
                            if (!aFieldValue1.Equals(aFieldValue2))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (aField.FieldType.IsArray)
                        {
                            Array array1 = aFieldValue1 as Array;
                            Array array2 = aFieldValue2 as Array;

                            int length = array1.Length;

                            // A length mismatch is tolerated only when the walked type's name is
                            // List`1. In that case the Int32 values at fields[1] on both objects
                            // become the count to compare: a non-Int32 value there ends with true,
                            // and differing counts end with false. For any other type, differing
                            // array lengths mean unequal.
                            if (length != array2.Length)
                            {
                                if (type.Name == "List`1")
                                {
                                    var vt1 = fields[1].GetValue(obj1);
                                    int size1 = 0, size2 = 0;
                                    if (vt1 is Int32)
                                    {
                                        size1 = (int)vt1;
                                        vt1 = fields[1].GetValue(obj2);
                                        if (vt1 is Int32)
                                        {
                                            size2 = (int)vt1;
                                        }
                                        else
                                        {
                                            return (true);
                                        }
                                    }
                                    else
                                    {
                                        return (true);
                                    }

                                    if (size1 == size2)
                                    {
                                        length = size1;
                                    }
                                    else
                                    {
                                        return (false);
                                    }
                                }
                                else
                                {
                                    return (false);
                                }
                            }

                            // Only the first length slots are compared, so with the List`1 rule
                            // entries beyond the count are ignored.
                            for (int i = 0; i < length; i++)
                            {
                                if (array1.GetValue(i) == null && array2.GetValue(i) == null)
                                {
                                    continue;
                                }
                                else if (array1.GetValue(i) == null || array2.GetValue(i) == null)
                                {
                                    return false;
                                }

                                // Each non-null element pair recurses with the runtime type of
                                // array2's element.
                                if (!CompareFields<Object>(array1.GetValue(i), array2.GetValue(i), array2.GetValue(i).GetType()))
                                {
                                    return false;
                                }
                            }
                        }

                        // Runs for every non-simple field, including arrays after their element
                        // loop.
                        if (!CompareFields<Object>(aField.GetValue(obj1), aField.GetValue(obj2), aField.FieldType))
                        {
                            return (false);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Value types, which include enums and structs, and String are compared directly with
        /// Equals; every other reference type needs a member walk.
        /// </summary>
        private static Boolean IsCanCompare(Type t)
        {

            if (t.IsValueType)
            {
                return true;
            }
            else
            {
                if (t.FullName == typeof(String).FullName)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
