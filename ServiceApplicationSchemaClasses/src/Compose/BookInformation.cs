/*
 * Adds name-based read and write helpers over the BookProperties array, matching names
 * case-insensitively. A read returns the value of the first matching entry. A write updates the
 * first matching entry in place, or appends a new entry, and then stores the result as a new
 * array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ServiceApplication.SchemaClasses.Core;

namespace ServiceApplication.SchemaClasses.Compose
{
    /// <summary>
    /// BookInformation は ProductBase 継承型
    /// ここで Book 用プロパティ集合を扱う
    /// </summary>
    public partial class BookInformation : ProductBase
    {
        public BookInformation()
        {
            // New instances start at schema version "2.0".
            SchemaVersion = "2.0";
        }

        /// <summary>
        /// Returns an empty string, never null, when the name is null or empty, there are no
        /// properties, or nothing matches.
        /// </summary>
        public string GetBookPropertyValue(string name)
        {
            string value = string.Empty;
            if (string.IsNullOrEmpty(name)) return value;
            if (BookProperties != null && BookProperties.Length > 0)
            {
                foreach (var prop in BookProperties)
                {
                    // An entry whose Name is null never matches.
                    if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        value = prop.Value;
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Returns false for a null or empty name or a null value; a null type is still stored.
        /// </summary>
        public bool SetBookProperty(string name, string type, string value)
        {
            bool ret = false;
            if (string.IsNullOrEmpty(name))
                return ret;
            if (value == null)
                return ret;
            try
            {
                List<Property> items = new List<Property>();
                bool isSet = false;
                if (BookProperties != null)
                {
                    // The list holds the same Property objects as the array, so editing prop also
                    // changes the existing entry.
                    items = new List<Property>(BookProperties);
                    foreach (var prop in items)
                    {
                        if (name.Equals(prop.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            isSet = true;
                            prop.Type = type;
                            prop.Value = value;
                            break;
                        }
                    }
                }
                if (!isSet)
                {
                    var newItem = new Property
                    {
                        Name = name,
                        Type = type,
                        Value = value
                    };
                    items.Add(newItem);
                }
                // For example, entries [A] and then SetBookProperty("b", t, v) give [A, b], while
                // "a" would update A.
                BookProperties = items.ToArray();
                ret = true;
            }
            catch (Exception)
            {
                // NOP
            }
            // This is false only after the early returns or a swallowed exception.
            return ret;
        }
    }
}
