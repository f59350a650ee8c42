/*
 * Makes a Dictionary readable and writable by XmlSerializer. Each entry is handled as a nested
 * KeyValue element through its own XmlSerializer. ReadXml consumes the outer element and adds
 * entries until it reaches the closing tag. WriteXml emits only the entry elements, because the
 * caller's serializer writes the outer element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace AlroBex.Core
{
	//
	// シリアライズ可能なDictionaryクラス：string.xmlを読み込む際に必要（変更しない）
	//
	public class SerializableDictionary<Tkey, Tvalue>
	: Dictionary<Tkey, Tvalue>, IXmlSerializable
	{
		//
		// キーと値のセット
		//
		public class KeyValue
		{
			public KeyValue() { }

			public KeyValue(Tkey key, Tvalue value)
			{
				Key = key;
				Value = value;
			}

			public Tkey Key { get; set; }
			public Tvalue Value { get; set; }
		}
		public XmlSchema GetSchema()
		{
				return null;
		}
   
		//
		// XMLファイルを読み込む
		//
		public void ReadXml(System.Xml.XmlReader reader)
		{
			var xmls = new XmlSerializer(typeof (KeyValue));
			// This must be read before ReadStartElement, because a self-closing element has no end
			// tag for ReadEndElement to consume.
			bool wasEmpty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (wasEmpty) {
				return;
			}
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				var keyValue = xmls.Deserialize(reader) as KeyValue;
				if ( keyValue != null ) {
					// Add throws on a key that appears twice in the XML.
					this.Add(keyValue.Key, keyValue.Value);
				}
			}
			reader.ReadEndElement();
		}

		//
		// XMLファイルを書く
		//
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			var xmls = new XmlSerializer(typeof (KeyValue));
			
			foreach(var key in this.Keys)
			{
				xmls.Serialize(writer, new KeyValue(key, this[key]));
			}
		}
	}
}
