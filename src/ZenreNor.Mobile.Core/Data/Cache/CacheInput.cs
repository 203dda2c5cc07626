using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents input for a runtime cache operation.
    /// </summary>
    /// <remarks>You should not inherit from this class.</remarks>
    [DataContract]
    [KnownType(typeof(CacheInput<>))]
    public abstract class CacheInput
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CacheInput"/> class.
        /// </summary>
        protected CacheInput()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the name of cache input.
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Gets a value that represents the value of cache input.
        /// </summary>
        [IgnoreDataMember]
        public abstract object UntypedValue { get; }

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="CacheInput"/> class using the given name and value.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="name">The name of the input.</param>
        /// <param name="value">The value of the input.</param>
        /// <returns>A new instance of the <see cref="CacheInput"/> class.</returns>
        public static CacheInput<TValue> For<TValue>(string name, TValue value)
        {
            // The name is checked after the value is wrapped, so a null name throws before the
            // input is returned.
            return new CacheInput<TValue>(value) { Name = name ?? throw new ArgumentNullException(nameof(name)) };
        }
    }

    /// <summary>
    /// Represents a collection of <see cref="CacheInput"/> instances with the same value type.
    /// </summary>
    [Serializable]
    [DataContract]
    internal class CacheInputs
    {
        /// <summary>
        /// Gets the collection of <see cref="CacheInput"/> instances.
        /// </summary>
        [DataMember]
        public List<CacheInput> Values { get; set; } = new List<CacheInput>();
    }

    /// <summary>
    /// Represents input for a runtime cache operation.
    /// </summary>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    [DataContract]
    public sealed class CacheInput<TValue> : CacheInput
    {
        /// <summary>
        /// Parameterless constructor for the data contract serializer.
        /// </summary>
        private CacheInput()
        {
        }

        /// <summary>
        /// Internal, so the Name is only set through CacheInput.For.
        /// </summary>
        internal CacheInput(TValue value)
        {
            Value = value;
        }

        #region Public Properties

        /// <summary>
        /// Gets the original value.
        /// </summary>
        [DataMember]
        public TValue Value { get; private set; }

        /// <summary>
        /// Gets the value as an untyped object.
        /// </summary>
        [IgnoreDataMember]
        public override object UntypedValue
        {
            // Returns the typed value boxed, for callers that do not know TValue.
            get
            {
                return Value;
            }
        }

        #endregion
    }
}
