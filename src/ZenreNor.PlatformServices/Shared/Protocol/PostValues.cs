namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using ZenreNor.PlatformServices.Diagnostics;
    using ZenreNor.PlatformServices.Shared.Common;
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// The post values of a request.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class PostValues
    {
        /// <summary>
        /// The field list is created lazily, so an instance that was deserialized with no fields
        /// still returns an empty collection and not null.
        /// </summary>
        private NamedCollection<PostValueField> _fields;

        /// <summary>
        /// Initializes a new instance of the <see cref="PostValues"/> class.
        /// </summary>
        private PostValues()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PostValues"/> class.
        /// </summary>
        /// <param name="classId">The class id.</param>
        /// <param name="mode">The mode.</param>
        public PostValues(string classId, PostValuesMode mode)
        {
            // Neither the class id nor the mode is checked, and both are immutable afterwards.
            this.ClassId = classId;
            this.Mode = mode;

        }

        /// <summary>
        /// Gets or sets the fields.
        /// </summary>
        [DataMember]
        public NamedCollection<PostValueField> Fields
        {
            get
            {
                // The setter accepts null, and the next read replaces it with an empty collection.
                if (_fields == null)
                {
                    _fields = new NamedCollection<PostValueField>();
                }
                return _fields;
            }
            set
            {
                _fields = value;
            }
        }


        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        [DataMember]
        public PostValuesMode Mode { get; private set; }

        /// <summary>
        /// Gets or sets the class id.
        /// </summary>
        [DataMember]
        public string ClassId { get; private set; }

        /// <summary>
        /// Gets the value, throws when not found or when wrong type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName">Name of the field.</param>
        /// <returns></returns>
        public T GetValue<T>(string fieldName)
        {
            T value;
            // Both a missing field and a type mismatch throw here, although the message always
            // says the field is missing.
            if (!this.TryGetValue<T>(fieldName, default(T), out value))
            {
                throw new InvalidOperationException("PostValues does not contain field: " + fieldName);
            }
            return value;
        }

        /// <summary>
        /// Trys to get the value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public T TryGetValue<T>(string fieldName)
        {
            T value;
            // The bool result is discarded, so a missing field and a stored default cannot be told
            // apart.
            this.TryGetValue<T>(fieldName, (T)default(T), out value);
            return value;
        }

        ///<summary>
        /// Trys to get the value, returns defaultValue if not found or on error
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public T TryGetValue<T>(string fieldName, T defaultValue)
        {
            T value;
            this.TryGetValue<T>(fieldName, defaultValue, out value);
            return value;

        }

        /// <summary>
        /// Tries to get the value as out parameter
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if succeeded; <c>false</c> otherwise</returns>
        public bool TryGetValue<T>(string fieldName, out T value)
        {
            return this.TryGetValue<T>(fieldName, (T)default(T), out value);
        }

        /// <summary>
        /// Tries to get the value as out parameter
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if succeeded; <c>false</c> otherwise.</returns>
        public bool TryGetValue<T>(string fieldName, T defaultValue, out T value)
        {
            // An empty name throws an ArgumentNullException as well, not only null.
            if (string.IsNullOrEmpty(fieldName)) throw new ArgumentNullException("fieldName");

            // An exact top-level match is tried before the dotted-path walk.
            if (this.Fields.ContainsKey(fieldName))
            {
                PostValueField field = this.Fields[fieldName];
                // A stored null only passes when T is string; any other mismatch returns the
                // default value.
                if ((field.Value is T) || (typeof(T) == typeof(string) && field.Value == null))
                {
                    value = (T)field.Value;
                    return true;
                }
                else
                {
                    InfoEvent.Log("TryGetValue: DataType of field '" + fieldName + "' does not match. Requested: " + CommonUtility.GetTypeName(typeof(T)) + " Actual: " + (field.Value == null ? "null" : CommonUtility.GetTypeName(field.Value.GetType())));
                    value = defaultValue; return false;

                }
            }

            // For example, "a.b.c" walks field a (Object), then b (Object), and reads c from
            // there.
            PostValues temp = this;
            string[] names = fieldName.Split('.'); //split and look for values in nested post values
            int len = names.Length;

            if (len > 1)
            {
                for (int i = 0; i < len; i++)
                {
                    string curName = names[i];
                    // A missing path segment ends the walk and falls through to the not-found
                    // result.
                    if (!temp.Fields.ContainsKey(curName)) break;
                    PostValueField curField = temp.Fields[curName];

                    if (i != (len - 1) && curField.ValueType == PostValueFieldType.Object && curField.Value is PostValues)
                    {
                        // Only an Object field that holds PostValues continues the walk.
                        temp = (PostValues)curField.Value;
                    }
                    else if (i == (len - 1))
                    {
                        // Unlike the top-level match, there is no special case for string here, so
                        // a null leaf value fails for every T.
                        if (curField.Value is T)
                        {
                            value = (T)curField.Value;
                            return true;
                        }
                        else
                        {
                            InfoEvent.Log("TryGetValue: DataType of field '" + fieldName + "' does not match. Requested: " + CommonUtility.GetTypeName(typeof(T)) + " Actual: " + (curField.Value == null ? "null" : CommonUtility.GetTypeName(curField.Value.GetType())));
                            value = defaultValue; return false;
                        }
                    }
                    else
                    {
                        // The walk stops when a middle segment is not an Object holding PostValues.
                        break;
                    }
                }
            }
            // Only names with a dot reach the nested search. A plain name that did not match at
            // top level goes straight here.
            InfoEvent.Log("TryGetValue: failed to find field: " + fieldName);
            value = defaultValue; return false;
        }

    }
}
