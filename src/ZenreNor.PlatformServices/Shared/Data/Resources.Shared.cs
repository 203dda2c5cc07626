/*
 * Loads string-keyed resources from XML streams in the .resx layout and offers typed lookups over
 * them. The constructors parse each stream with ParseResx, which walks the XML element by element,
 * skips schema and header sections, records assembly aliases and hands each data element to
 * ParseData, which stores a string, bool, int or long value plus an optional comment. Lookups come
 * in layers: each GetX calls TryGetX, which calls the nullable TryGetNullableX with a default. On
 * failure the default is returned and the Get methods log a key-not-found event naming the key and
 * the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using ZenreNor.Logging.CSResourceDictionary;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Shared.Data
{
    /// <summary>
    /// Holds one parsed set of items; after construction nothing in this class adds or removes
    /// entries.
    /// </summary>
    public sealed class ResourceDictionary
    {
        /// <summary>
        /// Shared placeholder built with the private constructor: it has no items and no name, and
        /// it is the only instance whose IsEmpty is true.
        /// </summary>
        private static ResourceDictionary _empty = new ResourceDictionary { IsEmpty = true };
        private bool _isEmpty;
        private readonly Common.SealableStringDictionary<ResXResourceDictionaryItem> _items =
            new Common.SealableStringDictionary<ResXResourceDictionaryItem>();

        private ResourceDictionary() { }

        /// <summary>
        /// Parses a single stream; its result replaces the field's initial empty dictionary.
        /// </summary>
        public ResourceDictionary(string dictionaryName, Stream data)
        {
            DictionaryName = dictionaryName;
            _items = ParseResx(data);
        }

        /// <summary>
        /// Streams are merged in reverse, and a key is kept from the first stream that supplies it,
        /// so later array entries win. With streams A and B both defining "Title", B is parsed
        /// first and its value stays, A's duplicate is skipped, and keys found only in A are still
        /// added.
        /// </summary>
        public ResourceDictionary(string dictionaryName, params Stream[] data)
        {
            DictionaryName = dictionaryName;
            foreach (var item in Enumerable.Reverse(data))
            {
                var otherData = ParseResx(item);

                foreach (var kvp in otherData)
                {
                    if (!_items.ContainsKey(kvp.Key))
                    {
                        _items.Add(kvp.Key, kvp.Value);
                    }
                }
            }
        }

        public string DictionaryName { get; private set; }

        public static ResourceDictionary Empty
        {
            get { return _empty; }
        }

        public bool IsEmpty
        {
            get { return _isEmpty; }
            private set { _isEmpty = value; }
        }

        public IEnumerable<string> Keys
        {
            get { return _items.Keys; }
        }

        public IEnumerable<KeyValuePair<string, ResXResourceDictionaryItem>> Values
        {
            get { return _items; }
        }

        /// <summary>
        /// The first element must be named root; after that only schema, assembly, resheader and
        /// data elements may reach this loop, and any other element throws. Children of schema and
        /// resheader are consumed by the inner loops and children of data by ParseData, so they
        /// never reach these checks.
        /// </summary>
        private static Common.SealableStringDictionary<ResXResourceDictionaryItem> ParseResx(Stream data)
        {
            var result = new Common.SealableStringDictionary<ResXResourceDictionaryItem>();
            var assemblyAliases = new Dictionary<string, string>();
            var first = true;

            // Default reader settings, so whitespace and comments arrive as nodes; the outer loop
            // acts only on elements.
            var xrs = new XmlReaderSettings { };

            using (var xr = XmlReader.Create(data, xrs))
            {
                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element)
                    {
                        if (first)
                        {
                            // Only the first element's local name is checked; its namespace is not
                            // examined.
                            if (xr.LocalName != "root")
                            {
                                throw new Exception("Unexpected data");
                            }
                            first = false;
                        }
                        else if (xr.LocalName == "schema" && xr.NamespaceURI == "http://www.w3.org/2001/XMLSchema")
                        {
                            // Reads past the whole embedded XML Schema to its matching end tag, so
                            // nothing inside it is inspected.
                            while (xr.Read())
                            {
                                if (xr.NodeType == XmlNodeType.EndElement && xr.LocalName == "schema" &&
                                    xr.NamespaceURI == "http://www.w3.org/2001/XMLSchema")
                                {
                                    break;
                                }
                            }
                        }
                        else if (xr.LocalName == "assembly")
                        {
                            // Both attributes must be non-empty; otherwise the element is ignored.
                            var alias = xr.GetAttribute("alias");
                            var name = xr.GetAttribute("name");

                            if (!string.IsNullOrEmpty(alias) && !string.IsNullOrEmpty(name))
                            {
                                // Any name beginning with mscorlib is replaced by the full name of
                                // the assembly that defines bool in the running runtime, so
                                // aliased type names resolve against the current core library.
                                if (name.StartsWith("mscorlib,", StringComparison.OrdinalIgnoreCase))
                                {
                                    name = typeof(bool).GetTypeInfo().Assembly.FullName;
                                }

                                // A repeated alias takes the latest name.
                                if (assemblyAliases.ContainsKey(alias))
                                {
                                    assemblyAliases[alias] = name;
                                }
                                else
                                {
                                    assemblyAliases.Add(alias, name);
                                }
                            }
                        }
                        else if (xr.LocalName == "resheader")
                        {
                            // Header contents are read past and discarded.
                            while (xr.Read())
                            {
                                if (xr.NodeType == XmlNodeType.EndElement && xr.LocalName == "resheader")
                                {
                                    break;
                                }
                            }
                        }
                        else if (xr.LocalName == "data")
                        {
                            ParseData(result, xr, assemblyAliases);
                        }
                        else
                        {
                            throw new Exception("Unexpected data");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the text of the element the reader is on: null for a self-closing element, an
        /// empty string for a start tag followed directly by its end tag, and otherwise all
        /// consecutive text nodes joined together. Any other node inside, such as a child element,
        /// a comment, CDATA or whitespace-only content, throws InvalidOperationException. On return
        /// the reader is on the element's end tag, except in the self-closing case, where it has
        /// not moved.
        /// </summary>
        private static string GetTextFromElement(XmlReader xr)
        {
            if (xr.IsEmptyElement)
            {
                return null;
            }

            // After the start tag the reader must find content or the end tag; running out of
            // input here throws.
            if (!xr.Read())
            {
                throw new InvalidOperationException();
            }

            if (xr.NodeType == XmlNodeType.EndElement)
            {
                return string.Empty;
            }

            if (xr.NodeType != XmlNodeType.Text)
            {
                throw new InvalidOperationException(xr.NodeType.ToString());
            }

            var result = xr.Value;

            while (xr.Read())
            {
                if (xr.NodeType == XmlNodeType.Text)
                {
                    result += xr.Value;
                }
                else if (xr.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one item from the data element the reader is on and stores it under the name
        /// attribute when the matching end tag arrives. An earlier item with that name is replaced,
        /// so within one stream the last occurrence wins. Child elements may be value or comment,
        /// and any other child throws. Without a type attribute the value stays text; with a type
        /// written as "TypeName, alias" for a declared alias, the text is converted to bool, int or
        /// long, and any other resolved type throws.
        /// </summary>
        private static void ParseData(Common.SealableStringDictionary<ResXResourceDictionaryItem> result,
            XmlReader xr, Dictionary<string, string> assemblyAliases)
        {
            var keyName = xr.GetAttribute("name");
            var typeName = xr.GetAttribute("type");
            var item = new ResXResourceDictionaryItem();

            while (xr.Read())
            {
                // The item is stored only here, so a data element whose end tag never arrives adds
                // nothing.
                if (xr.NodeType == XmlNodeType.EndElement && xr.LocalName == "data")
                {
                    if (result.ContainsKey(keyName))
                    {
                        result[keyName] = item;
                    }
                    else
                    {
                        result.Add(keyName, item);
                    }
                    break;
                }

                if (xr.NodeType == XmlNodeType.Element)
                {
                    if (xr.LocalName == "value")
                    {
                        // No type attribute means plain text, which is null for a self-closing
                        // value and empty for a value with no content.
                        if (string.IsNullOrEmpty(typeName))
                        {
                            item.ValueType = typeof(string);
                            item.Value = GetTextFromElement(xr);
                        }
                        else
                        {
                            // Example: type "System.Int32, mscorlib" with an assembly element
                            // aliasing mscorlib gives the parts "System.Int32" and " mscorlib";
                            // the trimmed alias maps to an assembly name, and Type.GetType
                            // resolves System.Int32 there or throws if it cannot. A type with no
                            // comma, more than two parts or an unknown alias skips conversion and
                            // leaves the item's value unassigned.
                            var parts = typeName.Split(',');
                            if (parts.Length == 2 && assemblyAliases.ContainsKey(parts[1].Trim()))
                            {
                                var type = Type.GetType(
                                    parts[0] + ", " + assemblyAliases[parts[1].Trim()], true);
                                var textValue = GetTextFromElement(xr);
                                if (type == typeof(bool))
                                {
                                    // Only the words true and false, in any letter case, are
                                    // accepted; "1", "0" or a missing value throw.
                                    if (string.Equals("true", textValue, StringComparison.OrdinalIgnoreCase))
                                    {
                                        item.ValueType = typeof(bool);
                                        item.Value = true;
                                    }
                                    else if (string.Equals("false", textValue, StringComparison.OrdinalIgnoreCase))
                                    {
                                        item.ValueType = typeof(bool);
                                        item.Value = false;
                                    }
                                    else
                                    {
                                        throw new Exception(string.Format("Invalid value '{0}' for type bool.",
                                            textValue));
                                    }
                                }
                                else if (type == typeof(int))
                                {
                                    int intValue;
                                    // Invariant culture with NumberStyles.Integer allows
                                    // surrounding whitespace and a sign but no group separators: "
                                    // -42 " gives -42, while "1,000" or an out-of-range number
                                    // throws.
                                    if (!int.TryParse(textValue, NumberStyles.Integer,
                                        CultureInfo.InvariantCulture, out intValue))
                                    {
                                        throw new Exception(string.Format("Invalid value '{0}' for type int.",
                                            textValue));
                                    }
                                    item.ValueType = typeof(int);
                                    item.Value = intValue;
                                }
                                else if (type == typeof(long))
                                {
                                    long longValue;
                                    if (!long.TryParse(textValue, NumberStyles.Integer,
                                        CultureInfo.InvariantCulture, out longValue))
                                    {
                                        throw new Exception(string.Format("Invalid value '{0}' for type long.",
                                            textValue));
                                    }
                                    item.ValueType = typeof(long);
                                    item.Value = longValue;
                                }
                                else
                                {
                                    // A resolved type other than bool, int or long, string
                                    // included, throws here.
                                    throw new NotImplementedException(
                                        string.Concat("Conversion from string to ", CommonUtility.GetTypeName(type)));
                                }
                            }

                            // Advances to the </value> tag so the value's content does not reach
                            // the outer loop as unexpected elements. After a conversion the reader
                            // is already there, so this stops at once. A self-closing value has no
                            // end tag, so nothing is read.
                            var valueIsEmpty = xr.IsEmptyElement;
                            while (!valueIsEmpty)
                            {
                                if (xr.NodeType == XmlNodeType.EndElement && xr.LocalName == "value")
                                {
                                    break;
                                }

                                if (!xr.Read())
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if (xr.LocalName == "comment")
                    {
                        // If several comment children appear, the last one is kept.
                        item.Comment = GetTextFromElement(xr);
                    }
                    else
                    {
                        throw new Exception("Unexpected data");
                    }
                }
            }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// As with every Get method, the Try result is returned even on failure, here default(T),
        /// and the event is logged; it also fires when the key exists but its value cannot be read
        /// as T.
        /// </summary>
        public T GetEnumValue<T>(string key) where T : struct, Enum
        {
            T value;
            if (!TryGetEnumValue(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public T GetEnumValue<T>(string key, T defaultValue) where T : struct, Enum
        {
            T value;
            if (!TryGetEnumValue(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        /// <summary>
        /// A stored null returns null without logging, because the nullable lookup counts it as
        /// found.
        /// </summary>
        public T? GetNullableEnumValue<T>(string key) where T : struct, Enum
        {
            T? value;
            if (!TryGetNullableEnumValue(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public T? GetNullableEnumValue<T>(string key, T? defaultValue) where T : struct, Enum
        {
            T? value;
            if (!TryGetNullableEnumValue(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool TryGetEnumValue<T>(string key, out T value) where T : struct, Enum
        {
            return TryGetEnumValue(key, default(T), out value);
        }

        /// <summary>
        /// A stored null, which the nullable lookup reports as found, counts as a failure here and
        /// yields defaultValue and false.
        /// </summary>
        public bool TryGetEnumValue<T>(string key, T defaultValue, out T value) where T : struct, Enum
        {
            T? enumValue;
            if (TryGetNullableEnumValue(key, defaultValue, out enumValue)
                && enumValue.HasValue)
            {
                value = enumValue.Value;
                return true;
            }

            value = defaultValue;
            return false;
        }

        public bool TryGetNullableEnumValue<T>(string key, out T? value) where T : struct, Enum
        {
            return TryGetNullableEnumValue(key, null, out value);
        }

        /// <summary>
        /// A stored null gives null and true whatever defaultValue is, and a value already of type
        /// T is returned as is. A string is parsed with Enum.Parse, case-sensitive, and kept only
        /// if Enum.IsDefined confirms it. For an enum with A = 1 and B = 2, "B" and "2" both give
        /// B, "5" parses but is not defined, and "b" throws inside Parse; the last two fall through
        /// to defaultValue and false. A stored int is not converted.
        /// </summary>
        public bool TryGetNullableEnumValue<T>(string key, T? defaultValue, out T? value) where T : struct, Enum
        {
            var type = typeof(T);
            if (_items.ContainsKey(key))
            {
                var objValue = _items[key].Value;
                if (objValue == null)
                {
                    value = default(T?);
                    return true;
                }

                if (objValue is T)
                {
                    value = (T)objValue;
                    return true;
                }

                if (objValue.GetType() == typeof(string))
                {
                    try
                    {
                        var curObj = Enum.Parse(type, (string)objValue);
                        if (Enum.IsDefined(type, curObj))
                        {
                            value = (T)curObj;
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            value = defaultValue;
            return false;
        }

        public int? GetNullableInteger32Value(string key)
        {
            int? value;
            if (!TryGetNullableInteger32Value(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public int? GetNullableInteger32Value(string key, int? defaultValue)
        {
            int? value;
            if (!TryGetNullableInteger32Value(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public int GetInteger32Value(string key)
        {
            int value;
            if (!TryGetInteger32Value(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public int GetInteger32Value(string key, int defaultValue)
        {
            int value;
            if (!TryGetInteger32Value(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool TryGetInteger32Value(string key, out int value)
        {
            return TryGetInteger32Value(key, 0, out value);
        }

        /// <summary>
        /// A stored null makes the nullable lookup succeed with null, which this overload turns
        /// into false and defaultValue; for example, a self-closing value element with no type
        /// gives defaultValue.
        /// </summary>
        public bool TryGetInteger32Value(string key, int defaultValue, out int value)
        {
            int? integer32Value;
            if (TryGetNullableInteger32Value(key, defaultValue, out integer32Value)
                && integer32Value.HasValue)
            {
                value = integer32Value.Value;
                return true;
            }

            value = defaultValue;
            return false;
        }

        public bool TryGetNullableInteger32Value(string key, out int? value)
        {
            return TryGetNullableInteger32Value(key, null, out value);
        }

        /// <summary>
        /// Accepts a stored int, or a string parsed under the invariant culture with only a leading
        /// sign allowed: "-7" gives -7, while " 7", "7.0" and "1,000" fail. A stored long, even a
        /// small one, is not converted and falls back to the default.
        /// </summary>
        public bool TryGetNullableInteger32Value(string key, int? defaultValue,
            out int? value)
        {
            if (_items.ContainsKey(key))
            {
                var resXResourceDictionaryItem = _items[key];
                var resourceValue = resXResourceDictionaryItem.Value;
                if (resourceValue == null)
                {
                    value = null;
                    return true;
                }

                if (resourceValue is int)
                {
                    value = (int)resourceValue;
                    return true;
                }

                int tmpValue;
                if (resourceValue.GetType() == typeof(string) && int.TryParse(
                    (string)resourceValue, NumberStyles.AllowLeadingSign,
                    CultureInfo.InvariantCulture, out tmpValue))
                {
                    value = tmpValue;
                    return true;
                }
            }

            value = defaultValue;
            return false;
        }

        public long GetInteger64Value(string key)
        {
            long value;
            if (!TryGetInteger64Value(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public long GetInteger64Value(string key, long defaultValue)
        {
            long value;
            if (!TryGetInteger64Value(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public long? GetNullableInteger64Value(string key)
        {
            long? value;
            if (!TryGetNullableInteger64Value(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public long? GetNullableInteger64Value(string key, long? defaultValue)
        {
            long? value;
            if (!TryGetNullableInteger64Value(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool TryGetInteger64Value(string key, out long value)
        {
            return TryGetInteger64Value(key, 0, out value);
        }

        public bool TryGetInteger64Value(string key, long defaultValue, out long value)
        {
            long? integer64Value;
            if (TryGetNullableInteger64Value(key, defaultValue, out integer64Value)
                && integer64Value.HasValue)
            {
                value = integer64Value.Value;
                return true;
            }

            value = defaultValue;
            return false;
        }

        public bool TryGetNullableInteger64Value(string key, out long? value)
        {
            return TryGetNullableInteger64Value(key, null, out value);
        }

        /// <summary>
        /// Same rules for 64-bit values: a stored long or a sign-only string. A stored int is not
        /// widened, so a data element typed as int is not found here.
        /// </summary>
        public bool TryGetNullableInteger64Value(string key, long? defaultValue,
            out long? value)
        {
            if (_items.ContainsKey(key))
            {
                var resXResourceDictionaryItem = _items[key];
                var resourceValue = resXResourceDictionaryItem.Value;
                if (resourceValue == null)
                {
                    value = null;
                    return true;
                }

                if (resourceValue is long)
                {
                    value = (long)resourceValue;
                    return true;
                }

                long tmpValue;
                if (resourceValue.GetType() == typeof(string) && long.TryParse(
                    (string)resourceValue, NumberStyles.AllowLeadingSign,
                    CultureInfo.InvariantCulture, out tmpValue))
                {
                    value = tmpValue;
                    return true;
                }
            }

            value = defaultValue;
            return false;
        }

        public bool GetBooleanValue(string key)
        {
            bool value;
            if (!TryGetBooleanValue(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool GetBooleanValue(string key, bool defaultValue)
        {
            bool value;
            if (!TryGetBooleanValue(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool TryGetBooleanValue(string key, out bool value)
        {
            return TryGetBooleanValue(key, false, out value);
        }

        public bool TryGetBooleanValue(string key, bool defaultValue, out bool value)
        {
            bool? boolValue;
            if (TryGetNullableBooleanValue(key, defaultValue, out boolValue)
                && boolValue.HasValue)
            {
                value = boolValue.Value;
                return true;
            }

            value = defaultValue;
            return false;
        }

        public bool? GetNullableBooleanValue(string key)
        {
            bool? value;
            if (!TryGetNullableBooleanValue(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool? GetNullableBooleanValue(string key, bool? defaultValue)
        {
            bool? value;
            if (!TryGetNullableBooleanValue(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool TryGetNullableBooleanValue(string key, out bool? value)
        {
            return TryGetNullableBooleanValue(key, null, out value);
        }

        /// <summary>
        /// A boxed bool matches the bool? test directly. Empty text counts as found with null;
        /// otherwise bool.TryParse decides, accepting true or false in any letter case. Anything
        /// else, a stored int included, falls back to the default.
        /// </summary>
        public bool TryGetNullableBooleanValue(string key, bool? defaultValue,
            out bool? value)
        {
            if (_items.ContainsKey(key))
            {
                var resourceValue = _items[key].Value;
                if (resourceValue == null)
                {
                    value = null;
                    return true;
                }

                if (resourceValue is bool?)
                {
                    value = (bool?)resourceValue;
                    return true;
                }

                if (resourceValue.GetType() == typeof(string))
                {
                    var strValue = (string)resourceValue;
                    if (string.IsNullOrEmpty(strValue))
                    {
                        value = null;
                        return true;
                    }

                    bool boolValue;
                    if (bool.TryParse(strValue, out boolValue))
                    {
                        value = boolValue;
                        return true;
                    }
                }
            }

            value = defaultValue;
            return false;
        }

        public string GetStringValue(string key)
        {
            string value;
            if (!TryGetStringValue(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public string GetStringValue(string key, string defaultValue)
        {
            string value;
            if (!TryGetStringValue(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool TryGetStringValue(string key, out string value)
        {
            return TryGetStringValue(key, null, out value);
        }

        /// <summary>
        /// Only values stored as text are returned; an item converted to bool, int or long at load
        /// time is not turned back into a string, so it reports false with defaultValue.
        /// </summary>
        public bool TryGetStringValue(string key, string defaultValue, out string value)
        {
            if (_items.ContainsKey(key))
            {
                var resourceValue = _items[key].Value;
                if (resourceValue == null)
                {
                    value = null;
                    return true;
                }

                if (resourceValue is string)
                {
                    value = (string)resourceValue;
                    return true;
                }
            }

            value = defaultValue;
            return false;
        }

        public double? GetNullableDoubleValue(string key)
        {
            double? value;
            if (!TryGetNullableDoubleValue(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public double? GetNullableDoubleValue(string key, double? defaultValue)
        {
            double? value;
            if (!TryGetNullableDoubleValue(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public double GetDoubleValue(string key)
        {
            double value;
            if (!TryGetDoubleValue(key, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public double GetDoubleValue(string key, double defaultValue)
        {
            double value;
            if (!TryGetDoubleValue(key, defaultValue, out value))
            {
                ResourceKeyNotFoundEvent.Log(key, DictionaryName);
            }
            return value;
        }

        public bool TryGetDoubleValue(string key, out double value)
        {
            return TryGetDoubleValue(key, 0.0, out value);
        }

        public bool TryGetDoubleValue(string key, double defaultValue, out double value)
        {
            double? doubleValue;
            if (TryGetNullableDoubleValue(key, defaultValue, out doubleValue)
                && doubleValue.HasValue)
            {
                value = doubleValue.Value;
                return true;
            }

            value = defaultValue;
            return false;
        }

        public bool TryGetNullableDoubleValue(string key, out double? value)
        {
            return TryGetNullableDoubleValue(key, null, out value);
        }

        /// <summary>
        /// ParseData never stores a double, so for parsed items only text can succeed. The text is
        /// parsed with NumberStyles.Float under the invariant culture: "1.5e3" gives 1500 and "
        /// -0.25 " gives -0.25, but "1,5" fails. Stored ints and longs are not converted.
        /// </summary>
        public bool TryGetNullableDoubleValue(string key, double? defaultValue,
            out double? value)
        {
            if (_items.ContainsKey(key))
            {
                var resourceItem = _items[key];
                var resourceValue = resourceItem.Value;
                if (resourceValue == null)
                {
                    value = null;
                    return true;
                }

                if (resourceValue is double)
                {
                    value = (double)resourceValue;
                    return true;
                }

                double tmpValue;
                if (resourceValue.GetType() == typeof(string) && double.TryParse(
                    (string)resourceValue, NumberStyles.Float,
                    CultureInfo.InvariantCulture, out tmpValue))
                {
                    value = tmpValue;
                    return true;
                }
            }

            value = defaultValue;
            return false;
        }
    }
}
