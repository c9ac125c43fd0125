using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Bois.Types
{
	/// <summary>
	/// A customized Behaviour to deserialize some unknown complex type,
	/// which will return a <typeparamref name="T"/> by calling Deserialize().
	/// </summary>
	/// <typeparam name="T">You can set T to any known type</typeparam>
	/// <param name="reader"></param>
	/// <param name="encoding"></param>
	/// <returns></returns>
	delegate T DeserializeDelegate<T>( System.IO.BinaryReader reader, Encoding encoding );
	/// <summary>
	/// A customized Behaviour to serialize some unknown complex type,
	/// which internally will call IsSubclassOf to map to a corresponding known type.
	/// </summary>
	/// <typeparam name="T">You can set T to any known type</typeparam>
	/// <param name="writer"></param>
	/// <param name="instance"></param>
	/// <param name="encoding"></param>
	/// <returns></returns>
	delegate void SerializeDelegate<T>( System.IO.BinaryWriter writer, T instance, Encoding encoding );

	/// <summary>
	/// Used to represent a complex known type with sub-items,
	/// which will store type name, basic type names, and all subfields
	/// </summary>
	public enum EnComplexKnownType
	{
		/// <summary>
		/// A known generic collection type,
		/// internally it holds a ArrayList
		/// </summary>
		Collection,
		/// <summary>
		/// A known generic dictionary type,
		/// internally it holds two ArrayLists,
		/// one for key and one for value.
		/// </summary>
		Dictionary,
		/// <summary>
		/// Unknown array type, will have and only have one sub-item
		/// </summary>
		UnknownArray,
		/// <summary>
		/// A Name Value Collection,
		/// internally it holds two ArrayLists,
		/// one for key and one for value.
		/// </summary>
		NameValueColl,
		/// <summary>
		/// A known generic ISet type,
		/// internally it holds a ArrayList
		/// </summary>
		ISet,
		/// <summary>
		/// Unknown type
		/// </summary>
		Unknown,
	}
}
