using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering
{
    /// <summary>
    /// Represents the value of a filter.
    /// Typed <see cref="FilterValue{T}"/> classes can be created for many common types to allow for serialization.
    /// </summary>
    /// <seealso cref="FilterValues"/>
    [Serializable]
    [DataContract]
    [KnownType(typeof(FilterValue<>))]
    internal abstract class FilterValue
    {
        /// <summary>
        /// The unique id of the filter.
        /// </summary>
        [DataMember]
        [NotNull]
        public string Id { get; set; }

        /// <summary>
        /// The untyped value of the filter.
        /// </summary>
        [IgnoreDataMember]
        [NotNull]
        public abstract object UntypedValue { get; }
    }
}
