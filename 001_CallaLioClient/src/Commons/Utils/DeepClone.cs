/*
 * Copies an object by XML-serializing it to memory and reading it back. Only what XmlSerializer
 * handles survives: public read-write members of a type with a parameterless constructor.
 */
using System.Xml.Serialization;
using System.IO;

namespace CallaLio.Client.Commons.Utils
{
    public class DeepClone
    {
        public static T DeepCopy<T>(T obj)
        {
            object retval;
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer xml = new XmlSerializer(typeof(T));
                xml.Serialize(ms, obj);
                ms.Seek(0, SeekOrigin.Begin);
                retval = xml.Deserialize(ms);
                ms.Close();
            }
            return (T)retval;
        }
    }
}
