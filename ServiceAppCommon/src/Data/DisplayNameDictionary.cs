/*
 * Dictionary of display names that reads and writes its entries as a single XML text value instead
 * of child elements. Each entry is written as key, a comma, then value, and entries are joined
 * with semicolons; reading splits the text the same way and adds each pair. A round trip keeps
 * every entry only when keys contain neither ',' nor ';' and values contain no ';'.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 表示名称格納用Dictionary
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Serializeのためインタフェース取り替えナシ")]
    public class DisplayNameDictionary : Dictionary<string, string>, IXmlSerializable
    {
        /// <summary>
        /// 1つめのセパレータ
        /// </summary>
        private const string _sep1 = ",";

        /// <summary>
        /// 2つめのセパレータ
        /// </summary>
        private const string _sep2 = ";";

        //for serialize
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DisplayNameDictionary() : base() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="count">初期格納数</param>
        public DisplayNameDictionary(int count) : base(count) { }

        #region IXmlSerializable メンバ

        /// <summary>
        /// デフォルトスキーマ生成
        /// </summary>
        /// <returns>nullを返します</returns>
        public XmlSchema GetSchema()
        {
            // IXmlSerializable allows null here; no schema is offered.
            return (null);
        }

        /// <summary>
        /// XMLのDeserialize
        /// </summary>
        /// <param name="reader">Deserialize用XMLリーダ</param>
        public void ReadXml(XmlReader reader)
        {
            string param = reader.ReadElementString() as string;
            if (String.IsNullOrEmpty(param))
            {
                // An empty or missing element adds nothing, matching what WriteXml produces for an
                // empty dictionary.
                return;
            }

            // Example: "ja,Hard;en,Cover" splits into "ja,Hard" and "en,Cover".
            string[] token = param.Split(_sep2[0]);
            foreach (string e in token)
            {
                if (e != null)
                {
                    int idx = e.IndexOf(_sep1);
                    // An entry with no comma (idx -1) or starting with one (idx 0) is skipped, so
                    // empty keys are never added.
                    if (idx <= 0 || idx >= e.Length)
                    {
                        continue;
                    }

                    string key = e.Substring(0, idx);
                    // Everything after the first comma is the value, so "en,A,B" gives key "en"
                    // and value "A,B"; "en," gives an empty value.
                    string value = e.Substring(idx + 1);
                    // Add throws ArgumentException if the key already exists, including a key
                    // repeated in the text.
                    Add(key, value);
                }
            }
        }

        /// <summary>
        /// XMLのSerialize
        /// </summary>
        /// <param name="writer">Serialize用XMLライター</param>
        public void WriteXml(XmlWriter writer)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in this)
            {
                if (sb.Length > 0)
                {
                    // The separator goes only between entries, so there is no trailing semicolon.
                    sb.Append(_sep2);
                }
                sb.Append(kv.Key + _sep1 + kv.Value);
            }

            writer.WriteString(sb.ToString());
        }

        #endregion
    }
}
