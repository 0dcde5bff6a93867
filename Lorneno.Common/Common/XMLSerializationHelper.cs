using System;
using System.IO;
using System.Xml.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// Writes objects to XML files and reads them back with the XmlSerializer.
    /// </summary>
    public sealed class XMLSerializationHelper
    {
        private XMLSerializationHelper()
        {
        }

        /// <summary>
        /// Writes objValue, of type objType, to the file (replacing it).
        /// </summary>
        public static void Serialize(Type objType, object objValue, string sFileName)
        {
            using (FileStream objStream = new FileStream(sFileName, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(objType).Serialize(objStream, objValue);
            }
        }

        /// <summary>
        /// Reads an object of type objType from the file.
        /// </summary>
        public static object Deserialize(Type objType, string sFileName)
        {
            using (FileStream objStream = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
            {
                return Deserialize(objType, objStream);
            }
        }

        /// <summary>
        /// Reads an object of type objType from the stream, from its current position.
        /// </summary>
        public static object Deserialize(Type objType, Stream objStream)
        {
            return new XmlSerializer(objType).Deserialize(objStream);
        }
    }
}
