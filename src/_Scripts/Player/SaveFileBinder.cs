using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

// A save file names the types it holds: this lets it name only the game's own save data and the plain
// values, lists and dictionaries that the data is made of, so an edited save file builds no other object.
public class SaveFileBinder : SerializationBinder
{
	public override Type BindToType(string assemblyName, string typeName)
	{
		// A type name that cannot be resolved or is not save data stops the whole load.
		Type type = Type.GetType(typeName + ", " + assemblyName);
		if (type == null || !IsSaveData(type))
			throw new SerializationException("A save file may not hold " + typeName);
		return type;
	}

	static bool IsSaveData(Type type)
	{
		if (type.IsArray)
			return IsSaveData(type.GetElementType());
		if (type.IsGenericType)
		{
			Type definition = type.GetGenericTypeDefinition();
			// Besides the collections, the default int comparer's generic type is allowed, since a
			// Dictionary stores its comparer. Every type argument is checked too.
			if (definition != typeof(List<>) && definition != typeof(Dictionary<,>) && definition != typeof(KeyValuePair<,>)
				&& definition != EqualityComparer<int>.Default.GetType().GetGenericTypeDefinition())
				return false;
			foreach (Type argument in type.GetGenericArguments())
				if (!IsSaveData(argument))
					return false;
			return true;
		}
		// So Dictionary<int, List<string>> passes, while object or a type from another assembly is
		// refused.
		return type.IsPrimitive || type == typeof(string) || type == typeof(DateTime)
			|| (type.Assembly == typeof(SaveFileBinder).Assembly && type.IsSerializable);
	}
}
