using System;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents a parameter used for uniquely identifying a cache item.
    /// </summary>
    [Serializable]
    [DataContract]
    internal struct CacheParameter
    {
        /// <summary>
        /// Name and type are required; the value may be null.
        /// </summary>
        public CacheParameter(string name, Type parameterType, object value)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            ParameterType = parameterType ?? throw new ArgumentNullException(nameof(parameterType));
            Value = value;
        }
        /// <summary>
        /// The name of the <see cref="IParameterCollection.ParameterNames"/> that this shared property belongs to or the
        /// propertyinfo of the available in the service call where the function of the attribute resides.
        /// </summary>
        [DataMember] public string Name { get; }

        /// <summary>
        /// The actual underlying type of the value
        /// </summary>
        [DataMember] public Type ParameterType { get; }

        /// <summary>
        /// The actual value at the time of the cache
        /// </summary>
        [DataMember] public object Value { get; }
    }
}
