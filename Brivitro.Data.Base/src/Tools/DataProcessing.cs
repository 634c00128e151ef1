/*
 * Deep-copies an object by serializing it with BinaryFormatter into memory, rewinding the stream
 * to the start and deserializing it. Every type in the object graph must be serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Brivitro.Data.Base.Tools;

public static class DataProcessing
{
    public static T DeepCopy<T>(T objectToCopy)
    {
        using MemoryStream memoryStream = new MemoryStream();
        BinaryFormatter encoder = new BinaryFormatter();
        encoder.Serialize(memoryStream, objectToCopy);
        memoryStream.Position = 0;
        return (T)encoder.Deserialize(memoryStream);
    }
}
