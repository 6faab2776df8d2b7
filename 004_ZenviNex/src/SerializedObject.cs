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
            object            data       = serializer.Deserialize(stream);
            ObjectFormatInfo  format     = new ObjectFormatInfo();

            format.ArrayFormatter.Prefix      = null;
            format.ArrayFormatter.Separator   = Environment.NewLine;
            format.ArrayFormatter.Postfix     = null;

            format.CollectionFormatter.Separator = Environment.NewLine;

            format.DictionaryFormatter.EntrySeparator = "= ";
          
            dataText = String.Format(format, "\r\n{0}\r\n", data);
        }
        return dataText;
    }
}
