/*
 * Reads and writes one object as an XML file with XmlSerializer. DeserializeFromFile returns
 * default(T) when the file is absent but lets parse errors throw. SerializerToFile replaces any
 * existing file.
 */
using System.IO;
using System.Xml.Serialization;


namespace CallaLio.Client.Commons.Utils.Serializer
{
    public class XmlSerializerHelper
    {
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static T DeserializeFromFile<T>(string fileName)
        {
            T t = default(T);
            if (File.Exists(fileName))
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                    XmlSerializer iXmlSerializer = new XmlSerializer(typeof(T));
                    // Deserialize needs the file's root element to match what SerializerToFile
                    // writes for the same T.
                    t = (T)iXmlSerializer.Deserialize(fs);
                    fs.Close();
                    fs.Dispose();
                }
            }
            return t;
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <param name="t"></param>
        public static void SerializerToFile<T>(string fileName, T t)
        {
            if (File.Exists(fileName))
            {
                // The old file is deleted first, so if serialization then throws, the previous
                // content is gone and a partial file may remain.
                File.Delete(fileName);
            }
            XmlSerializer iXmlSerializer = new XmlSerializer(typeof(T));
            using (FileStream fs = File.Create(fileName))
            {
                iXmlSerializer.Serialize(fs, t);
                fs.Close();
            }
        }
    }
}
