using System;
using System.Collections.Generic;
using System.Text;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities
{
    /// <summary>
    /// The StringDictionary is a generic key/value Dictionary&lt;string, string&gt; that has a DelimitedText method. 
    /// This in contrast with the ToString of the Dictionary&lt;string, string&gt; that will return for example:
    /// ... METHOD = "POST" HEADERS = "Accept=Application/JSON, Content-Type=Application/JSON " URL = "https://test1.example" ...
    /// 
    /// The StringDictionary is new, hence being a child of <see cref="Dictionary{TKey, TValue}"/>, so no backwards compatibility needed.
    /// </summary>
    public class StringDictionary : Dictionary<string, string>
    {
        // default delimiter
        public const Char DEFAULT_DELIMITER = ',';
        /// <summary>
        /// The default separator between a key and its value, as in key=value.
        /// </summary>
        public const Char DEFAULT_NAMEVALUESEPARATOR = '=';
        /// <summary>
        /// Values wrapped in this character may contain the delimiter, for example "a=x,y" read as
        /// one pair.
        /// </summary>
        public const Char DEFAULT_ESCAPECHARACTER = '\"';

        // message bus settings
        private char _Delimiter;
        private char _NameValueSeparator;
        private char _EscapeCharacter;

        /// <summary>
        /// Constructor for basic StringDictionary.
        /// </summary>
        public StringDictionary()
        {
            this._Delimiter = DEFAULT_DELIMITER;
            _NameValueSeparator = DEFAULT_NAMEVALUESEPARATOR;
            _EscapeCharacter = DEFAULT_ESCAPECHARACTER;
        }

        /// <summary>
        /// Constructor for basic StringDictionary with Delimiter.
        /// </summary>
        /// <param name="delimiter"></param>
        public StringDictionary(Char delimiter, Char nameValueSeparator)
        {
            this._Delimiter = delimiter;
            this._NameValueSeparator = nameValueSeparator;
            this._EscapeCharacter = DEFAULT_ESCAPECHARACTER;
        }

        /// <summary>
        /// Constructor for StringDictionary, using default delimiter, nameValueSeparator, escapeCharacter.
        /// </summary>
        /// <param name="values"></param>
        public StringDictionary(string values)
            : this(values, DEFAULT_DELIMITER, DEFAULT_NAMEVALUESEPARATOR)
        {
        }
        /// <summary>
        /// Constructor for StringDictionary, with delimiter and nameValueSeparator, using default escapeCharacter.
        /// </summary>
        /// <param name="values"></param>
        public StringDictionary(string values, char delimiter, char namevalueseparator)
        {
            this._Delimiter = delimiter;
            this._NameValueSeparator = namevalueseparator;
            _EscapeCharacter = DEFAULT_ESCAPECHARACTER;
            Parse(values);
        }

        /// <summary>
        /// Constructor for StringDictionary, with delimiter, nameValueSeparator and escapeCharacter.
        /// </summary>
        /// <param name="values"></param>
        public StringDictionary(string values, char delimiter, char nameValueSeparator, char escapeCharacter)
        {
            this._Delimiter = delimiter;
            this._NameValueSeparator = nameValueSeparator;
            this._EscapeCharacter = escapeCharacter;
            Parse(values);
        }

        /// <summary>
        /// Constructor for StringDictionary, using default delimiter, nameValueSeparator, escapeCharacter.
        /// </summary>
        /// <param name="namedValues"></param>
        public StringDictionary(string[] namedValues)
            : this(namedValues, 0, namedValues.Length, DEFAULT_DELIMITER, DEFAULT_NAMEVALUESEPARATOR)
        {
        }
        /// <summary>
        /// Constructor for StringDictionary, using default delimiter, nameValueSeparator, escapeCharacter.
        /// Besides namedValues, can provide startIndex.
        /// </summary>
        /// <param name="namedValues"></param>
        public StringDictionary(string[] namedValues, int startIndex)
            : this(namedValues, startIndex, namedValues.Length - startIndex, DEFAULT_DELIMITER, DEFAULT_NAMEVALUESEPARATOR)
        {
        }
        /// <summary>
        /// Constructor for StringDictionary, using default delimiter, nameValueSeparator, escapeCharacter.
        /// Besides namedValues, can provide startIndex and length.
        /// </summary>
        /// <param name="namedValues"></param>
        public StringDictionary(string[] namedValues, int startIndex, int length)
            : this(namedValues, startIndex, length, DEFAULT_DELIMITER, DEFAULT_NAMEVALUESEPARATOR)
        {
        }
        /// <summary>
        /// Constructor for StringDictionary, using default escapeCharacter.
        /// Besides namedValues, can provide startIndex, delimiter and nameValueSeparator.
        /// </summary>
        /// <param name="namedValues"></param>
        public StringDictionary(string[] namedValues, int startIndex, char delimiter, char namevalueseparator)
            : this(namedValues, startIndex, namedValues.Length - startIndex, delimiter, namevalueseparator)
        {
        }
        /// <summary>
        /// Constructor for StringDictionary, with custom delimiter and nameValueSeparator and default escapeCharacter.
        /// Besides namedValues, can provide startIndex and length.
        /// </summary>
        /// <param name="namedValues"></param>
        public StringDictionary(string[] namedValues, int startIndex, int length, char delimiter, char namevalueseparator)
        {
            this._Delimiter = delimiter;
            this._NameValueSeparator = namevalueseparator;
            this._EscapeCharacter = DEFAULT_ESCAPECHARACTER;
            for (int i = startIndex; i < startIndex + length; i++)
            {
                // A pair with more than one separator, such as a=b=c, gives three parts and throws
                // here instead of being truncated.
                string[] namevalue = namedValues[i].Split(namevalueseparator);
                if (namevalue.Length != 2)
                {
                    throw new Exception("Unable to parse " + namedValues[i] + " using delimiter " + delimiter);
                }
                // Add throws on a duplicate key, so repeated keys in the input fail construction.
                Add(namevalue[0], namevalue[1]);
            }
        }

        /// <summary>
        /// Parse namevalue string, with delimiter
        /// </summary>
        /// <param name="values"></param>
        private void Parse(string values)
        {
            // Null or empty input leaves the dictionary empty instead of throwing.
            if ((values == null) || (string.Empty.Equals(values)))
            {
                return;
            }
            // Empty entries from doubled or trailing delimiters are dropped, so "a=1,,b=2" gives
            // two pairs.
            string[] namedValues = values.Split(new char[] { this._Delimiter }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < namedValues.Length; i++ )
            {
                string pair = namedValues[i];

                // If the value starts with the escape character, then look for the next item that ends with it
                if (pair.StartsWith(EscapeCharacter.ToString()))
                {
                    // TrimStart removes every leading escape character, not just one.
                    pair = pair.TrimStart(new char[] { EscapeCharacter });
                    // Without a closing escape character the loop joins all remaining pieces into
                    // this one pair.
                    if (pair.EndsWith(EscapeCharacter.ToString()))
                    {
                        pair = pair.TrimEnd(new char[] { EscapeCharacter });
                    }
                    else
                    for (int j = (i + 1); j < namedValues.Length; j++)
                    {
                        string nextpair = namedValues[j];
                        // Joins with the Delimiter property, which can differ from the delimiter
                        // used by the split if it was changed after construction.
                        pair += Delimiter + nextpair;

                        if (nextpair.EndsWith(EscapeCharacter.ToString()))
                        {
                            pair = pair.TrimEnd(new char[] { EscapeCharacter });
                            i = j;
                            break;
                        }
                    }
                }

                // Only the first two parts are kept, so "a=b=c" stores a with value b and drops c.
                string[] namevalue = pair.Split(_NameValueSeparator);
                if (namevalue.Length < 2)
                {
                    throw new Exception("Missing namevalue separator at position: " + i + " pair <" + pair + ">. OriginalString: <" + values + ">");
                }
                // Duplicate keys throw because Add does not overwrite.
                Add(namevalue[0], namevalue[1]);
            }
        }

        /// <summary>
        /// Get or Set the Delimiter to use.
        /// </summary>
        public Char Delimiter
        {
            get { return _Delimiter; }
            set { _Delimiter = value; }
        }

        /// <summary>
        /// Get or Set the EscapeCharacter to use.
        /// </summary>
        public Char EscapeCharacter
        {
            get { return _EscapeCharacter; }
            set { _EscapeCharacter = value; }
        }

        /// <summary>
        /// Returns the string value related with key or null if not found.
        /// </summary>
        public string Get(string key)
        {
            // Missing keys give null rather than the KeyNotFoundException of the indexer; null key
            // still throws.
            if (ContainsKey(key))
            {
                return this[key];
            }
            return null;
        }

        /// <summary>
        /// Add a range of values to the dictionary.
        /// </summary>
        /// <param name="values">string values to add, should have the name value pairs seperated by delimiter</param>
        public void AddRange(string values)
        {
            // Uses the default characters, not the Delimiter and NameValueSeparator properties of
            // this instance.
            AddRange(values, DEFAULT_DELIMITER, DEFAULT_NAMEVALUESEPARATOR);
        }

        /// <summary>
        /// Add a range of values to the dictionary using the given delimiter.
        /// </summary>
        /// <param name="values">string values to add, should have the name value pairs seperated by delimiter</param>
        /// <param name="delimiter">delimiter, if the Delimiter property should not be used</param>
        public void AddRange(string values, Char delimiter, Char nameValueSeparator)
        {
            // No escape handling here, and a null string throws.
            foreach (string namevaluepair in values.Split(delimiter))
            {
                string[] namevalue = namevaluepair.Split(nameValueSeparator);
                // A bare key with no separator is stored with a null value; empty entries are
                // skipped.
                if (namevalue.Length == 1 && !string.IsNullOrEmpty(namevalue[0]))
                {
                    Add(namevalue[0], null);
                }
                else if (namevalue.Length == 2 && !string.IsNullOrEmpty(namevalue[0]))
                {
                    Add(namevalue[0].Trim(), namevalue[1].Trim());
                }
            }
        }

        /// <summary>
        /// Builds a new StringDictionary with all the given key/value pairs from the given 'keys'. 
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="remove"></param>
        /// <returns></returns>
        private StringDictionary CloneRange(string[] keys, bool remove)
        {
            // The escape character is not copied, so the result always uses the default one.
            StringDictionary returnValue = new StringDictionary();
            returnValue.Delimiter = this._Delimiter;
            returnValue.NameValueSeparator = this._NameValueSeparator;
            foreach (string key in keys)
            {
                // Keys not present are skipped, so the result may hold fewer keys than requested.
                if (ContainsKey(key))
                {
                    returnValue.Add(key, this[key]);
                    // Removing inside the loop is allowed because the loop walks the keys array,
                    // not this dictionary.
                    if (remove)
                    {
                        Remove(key);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Clone a list of keys as a unique StringDictionary, keeping the source
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        public StringDictionary CloneRange(string[] keys)
        {
            return CloneRange(keys, false);
        }

        /// <summary>
        /// Extract a key range from the StringDictionary as StringDictionary, removing from the source
        /// </summary>
        /// <param name="keys"></param>
        /// <returns>Extracted sub header fields</returns>
        public StringDictionary ExtractRange(string[] keys)
        {
            return CloneRange(keys, true);
        }

        /// <summary>
        /// Get or Set the NameValueSeparator to use.
        /// </summary>
        public Char NameValueSeparator
        {
            get { return _NameValueSeparator; }
            set { _NameValueSeparator = value; }
        }

        /// <summary>
        /// Serialize the StringDictionary to a string using a predefined delimiter.
        /// </summary>
        /// <returns>Serialized StringDictionary delimited text</returns>
        public String DelimitedText()
        {
            // Uses the default characters, not this instance's Delimiter and NameValueSeparator
            // properties.
            return DelimitedText(DEFAULT_DELIMITER, DEFAULT_NAMEVALUESEPARATOR);
        }

        /// <summary>
        /// Serialize the StringDictionary to a string using the given delimiter. 
        /// </summary>
        /// <param name="delimiter">Delimiter</param>
        /// <returns>Serialized StringDictionary delimited text</returns>
        public String DelimitedText(Char delimiter, Char nameValueSeparator)
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<string, string>.Enumerator enumerator = GetEnumerator();
            bool hasNext = enumerator.MoveNext();
            while (hasNext)
            {
                KeyValuePair<string, string> current = enumerator.Current;
                sb.Append(current.Key);
                sb.Append(nameValueSeparator);
                sb.Append(current.Value);
                hasNext = enumerator.MoveNext();
                // The delimiter goes only between pairs, so an empty dictionary gives an empty
                // string and no trailing delimiter is written.
                if (hasNext)
                {
                    sb.Append(delimiter);
                }
            }
            return sb.ToString();

        }
    }
}
