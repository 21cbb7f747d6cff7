/*
 * Gives derived types an XML round trip through XmlSerializer. ToXml writes the runtime type with
 * no namespace declarations and no XML declaration, and FromXml<T> reads such text back into a T.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Text;

namespace MeldeBex
{
    [Serializable]
    public class BaseSerializableEntity
    {
        public virtual string ToXml()
        {
            // Uses GetType() rather than the base type, so members declared on the derived class
            // are written too.
            XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
            MemoryStream stream = new MemoryStream();

            // 去掉命名空间
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);

            // 去掉 xml 头
            XmlWriterSettings settings = new XmlWriterSettings();
            // Writing without a byte order mark means the decoded string starts directly with the
            // root element.
            settings.Encoding = new UTF8Encoding(false);
            settings.OmitXmlDeclaration = true;

            // 序列化
            using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
            {
                xmlSerializer.Serialize(xmlWriter, this, namespaces);
            }

            // 注意 必须用 UTF-8 否则 字节顺序标记  被写到字符串里面去了

            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromXml<T>(string xml)
        {
            // Null or empty text returns default(T), which is null for reference types, instead of
            // reaching the serializer.
            if (string.IsNullOrEmpty(xml)) return default(T);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            return (T)xmlSerializer.Deserialize(new StringReader(xml));
        }

    }
}
