/*
 * Reads a whole stream or file into bytes and holds them as a binary document. Its text is
 * produced by deserializing those bytes with BinaryFormatter and formatting the result as
 * line-separated text. A nested binder allows only primitives, enums, a few value types, arrays of
 * allowed types, and collection types from the System.Collections namespaces; any other type
 * aborts deserialization.
 */
using ZenviNex;
using ZenviNex.Formatters;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

sealed class SerializedObject: BinaryDocumentBase
{
    public SerializedObject(byte[] serializationInfo): base(serializationInfo, 0)
    {
    }

    public static IBlockSource FromStream(Stream stream)
    {
        return LoadFromStream(stream, null, null);
    }

    public static IBlockSource LoadFromStream(Stream stream, string contentType, ProcessCallback callback)
    {
        byte[] layerInfo = FileUtilities.ReadStreamWithProgress(stream, contentType, callback);

        // A null result from the read is passed on, so callers get null instead of an empty
        // document.
        if (layerInfo == null) {
            return null;
        }
   
        return new SerializedObject(layerInfo);
    }

    public static IBlockSource FromFile(string fileName)
    {
        return LoadFromFile(fileName, null);
    }

    public static IBlockSource LoadFromFile(string fileName, ProcessCallback callback)
    {
        IBlockSource layer = null;

        // The stream is disposed before the result is returned, including when loading throws.
        using (Stream stream = File.OpenRead(fileName)) {
            layer = LoadFromStream(stream, fileName, callback);
        }
        return layer;
    }

    protected override string ReadText()
    {
        string            dataText = null;

        using (Stream stream = new MemoryStream(this.GetBytes())) 
        {
            IFormatter        serializer = new BinaryFormatter();   
            // The binder is consulted for each type named in the data, before any instance of that
            // type is created.
            serializer.Binder = new RestrictedTypeBinder();
            object            data       = serializer.Deserialize(stream);
            ObjectFormatInfo  format     = new ObjectFormatInfo();

            // Arrays and collections print one element per line with no brackets, and dictionary
            // entries print as key, "= ", then value.
            format.ArrayFormatter.Prefix      = null;
            format.ArrayFormatter.Separator   = Environment.NewLine;
            format.ArrayFormatter.Postfix     = null;

            format.CollectionFormatter.Separator = Environment.NewLine;

            format.DictionaryFormatter.EntrySeparator = "= ";
          
            // Wraps the formatted object in line breaks before and after.
            dataText = String.Format(format, "\r\n{0}\r\n", data);
        }
        return dataText;
    }

    private sealed class RestrictedTypeBinder: SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // With throwOnError false, a type that cannot be resolved gives null, which IsAllowed
            // rejects, so the exception below is thrown.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);

            if (!IsAllowed(type)) {
                throw new SerializationException("Type is not permitted: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type == null) {
                return false;
            }
            // Arrays are judged by their element type, recursively, so int[][] is checked as int[]
            // and then as int.
            if (type.IsArray) {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)) {
                return true;
            }
            // Admits non-generic collection types from that exact namespace, such as ArrayList and
            // Hashtable.
            if (!type.IsGenericType && type.Namespace == "System.Collections") {
                return true;
            }
            // A generic collection passes only if every type argument passes; for example,
            // List<Dictionary<string, int>> passes because string and int pass.
            if (type.IsGenericType && type.Namespace == "System.Collections.Generic") {
                foreach (Type argument in type.GetGenericArguments()) {
                    if (!IsAllowed(argument)) {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
