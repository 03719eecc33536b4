using System.IO;
using System.Xml.Serialization;

namespace SELTEVIA.Util.Xml
{
    /// <summary>
    /// Loads and saves an object of type T as an XML file with <see cref="XmlSerializer"/>.
    /// </summary>
    public static class ObjectXmlSerializer<T>
    {
        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(T));

        public static T Load(string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (T)s_serializer.Deserialize(stream);
            }
        }

        public static void Save(T obj, string filePath)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                s_serializer.Serialize(stream, obj);
            }
        }
    }
}
