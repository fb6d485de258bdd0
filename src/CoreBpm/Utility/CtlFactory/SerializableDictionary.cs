/*
 * Dictionary that XmlSerializer can read and write. WriteXml writes each pair as an item element
 * holding key and value, each serialized with its own XmlSerializer for TKey and TValue, and
 * ReadXml reads the same layout back through Add. The serializer writes the outer element, so
 * ReadXml consumes that element's start and end tags itself. The protected constructor keeps
 * binary deserialization working through Dictionary's serialization constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CoreBpm.Utility.CtlFactory
{
    /// <summary>
    /// 可以用 XmlSerializer 读写的字典，每项写成 &lt;item&gt;&lt;key/&gt;&lt;value/&gt;&lt;/item&gt;
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerializableDictionary()
        {
        }

        protected SerializableDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            // An empty wrapper element has no end tag; ReadStartElement has already consumed it,
            // so ReadEndElement must not run.
            if (isEmpty) return;
            // MoveToContent skips whitespace; the loop stops at the wrapper's end tag.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();
                // Add throws on a repeated key, and entries are added to any already present
                // rather than replacing them.
                Add(key, value);
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, pair.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, pair.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
