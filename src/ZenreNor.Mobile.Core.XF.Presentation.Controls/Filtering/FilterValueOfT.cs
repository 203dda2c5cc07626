using System;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// The typed value of a filter, e.g. a date or an object reference, that can be persisted.
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    [Serializable]
    [DataContract]
    internal sealed class FilterValue<T> : FilterValue
    {
        /// <summary>
        /// The value of the filter.
        /// </summary>
        [DataMember]
        public T Value { get; set; }

        /// <inheritdoc />
        public override object UntypedValue => Value;
    }
}
