/*
 * Converts a T to and from JSON with DataContractJsonSerializer, either through a UTF-8 string or
 * through a file. Results come back through ref parameters rather than return values. Each call
 * builds a new serializer for typeof(T), so T must be a type that serializer accepts.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace JsonParser
{
    public abstract class JsonSerializable<T>
    {
        /// <summary>
        /// The serializer writes UTF-8 bytes into memory, and decoding them with UTF-8 gives back
        /// the same JSON text.
        /// </summary>
        public static void Serialize(T serializableObject, ref string jsonString)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                DataContractJsonSerializer jsonSerializer = new
                DataContractJsonSerializer(typeof(T));
                jsonSerializer.WriteObject(stream, serializableObject);
                byte[] jsonBytes = stream.ToArray();
                jsonString = Encoding.UTF8.GetString(jsonBytes, 0, jsonBytes.Length);
            }
        }

        /// <summary>
        /// If the JSON is malformed, ReadObject throws before the assignment, so
        /// deserializableObject keeps its earlier value.
        /// </summary>
        public static void Deserialize(ref T deserializableObject, string jsonString)
        {
            using (MemoryStream stream = new
            MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                DataContractJsonSerializer jsonSerializer = new
                DataContractJsonSerializer(typeof(T));
                deserializableObject = (T)jsonSerializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. FileShare.None keeps other openers out until
        /// the using block disposes the stream. The buffer size is 8 bytes.
        /// </summary>
        public static void FileSerialize(T serializableObject, string filePath)
        {
            // The file gets the default rights of its folder.
            using (FileStream fOut = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None, 8, FileOptions.None))
            {
                {
                   
                    DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(T));
                    jsonSerializer.WriteObject(fOut, serializableObject);
                }
            }
        }

        /// <summary>
        /// When the file doesn't exist the method returns without error and the ref argument keeps
        /// its prior value, so a caller can fill in defaults beforehand.
        /// </summary>
        public static void FileDeserialize(ref T deserializableObject, string filePath)
        {
            if (File.Exists(filePath))
            {
                using (FileStream fIn = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(T));
                    deserializableObject = (T)jsonSerializer.ReadObject(fIn);
                }
            }
        }
    }
}
