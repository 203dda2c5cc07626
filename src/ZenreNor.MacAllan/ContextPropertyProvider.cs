using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Finds the properties of a type that are published to the context, once per type.
    /// </summary>
    internal sealed class ContextPropertyProvider
    {
        private readonly ConcurrentDictionary<Type, IReadOnlyList<IContextProperty>> _exportToContextProperties = new ConcurrentDictionary<Type, IReadOnlyList<IContextProperty>>();

        private ContextPropertyProvider()
        {
        }

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        internal static ContextPropertyProvider Instance { get; } = new ContextPropertyProvider();

        /// <summary>
        /// Returns the public properties of the type that carry an <see cref="ExportToContextAttribute"/>
        /// and can be published.
        /// </summary>
        internal IEnumerable<IContextProperty> GetExportToContextProperties(Type type)
            => _exportToContextProperties.GetOrAdd(type, FindExportToContextProperties);

        /// <summary>
        /// Returns the published properties of the type of the property provider.
        /// </summary>
        internal IEnumerable<IContextProperty> GetExportToContextProperties(object propertyProvider)
            => GetExportToContextProperties(propertyProvider.GetType());

        private static IReadOnlyList<IContextProperty> FindExportToContextProperties(Type type)
        {
            return (from propertyInfo in type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    let attribute = propertyInfo.GetCustomAttribute<ExportToContextAttribute>(true)
                    where attribute != null
                    select new ContextProperty(propertyInfo, attribute))
                .Where(contextProperty => contextProperty.CanExportToContext())
                .ToList<IContextProperty>();
        }
    }
}
