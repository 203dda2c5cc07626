namespace ZenreNor.MacAllan
{
    /// <summary>
    /// A property whose values are published to the context, with the kind of value it holds.
    /// </summary>
    internal sealed class PublishedProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublishedProperty"/> class.
        /// </summary>
        internal PublishedProperty(IContextProperty contextProperty)
        {
            PropertyName = contextProperty.Name;
            Description = contextProperty.Description;
            PropertyType = ObjectHelper.IsAssignableFromObject(contextProperty.Type)
                ? PublishedPropertyType.Object
                : ObjectHelper.IsAssignableFromCollection(contextProperty.Type) ? PublishedPropertyType.Collection : PublishedPropertyType.Unknown;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        internal string PropertyName { get; }

        /// <summary>
        /// Gets the description of the property.
        /// </summary>
        internal string Description { get; }

        /// <summary>
        /// Gets whether the property holds an object or a collection.
        /// </summary>
        internal PublishedPropertyType PropertyType { get; }
    }
}
