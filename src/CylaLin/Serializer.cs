namespace CylaLin
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;

    /// <summary>
    /// One file per object. The fields of [Serializable] classes are written, private ones included,
    /// so classes that keep their state in private fields are saved whole.
    /// </summary>
    public static class Serializer
    {
        public static void Serialize<T>(T data, string path)
        {
            using (FileStream stream = File.Create(path))
            {
                new DataContractSerializer(typeof(T)).WriteObject(stream, data);
            }
        }

        /// <summary>
        /// A missing or unreadable file gives null, which callers take as "nothing saved yet".
        /// </summary>
        public static T Deserialize<T>(string path)
        {
            if (!File.Exists(path))
            {
                return default(T);
            }
            try
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
                }
            }
            catch (SerializationException)
            {
                return default(T);
            }
            catch (XmlException)
            {
                return default(T);
            }
        }

        public static bool IsFileExist(string path)
        {
            return File.Exists(path);
        }
    }
}
