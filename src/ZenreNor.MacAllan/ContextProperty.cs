using System;
using System.Linq;
using System.Reflection;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// A property marked with <see cref="ExportToContextAttribute"/>, read and written through reflection.
    /// </summary>
    internal sealed class ContextProperty : IContextProperty
    {
        private readonly PropertyInfo _propertyInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextProperty"/> class.
        /// </summary>
        internal ContextProperty(PropertyInfo propertyInfo, ExportToContextAttribute exportToContextAttribute)
        {
            _propertyInfo = propertyInfo;
            ExportToContextAttribute = exportToContextAttribute;
        }

        public string Name => _propertyInfo.Name;

        public Type Type => _propertyInfo.PropertyType;

        /// <summary>
        /// A property that can be filled from the context takes in class ids.
        /// </summary>
        public bool IsClassIdConsumer => CanImportFromContext();

        /// <summary>
        /// A property that is published to the context gives out class ids.
        /// </summary>
        public bool IsClassIdProvider => CanExportToContext();

        /// <summary>
        /// The name of the property describes the member.
        /// </summary>
        public string Description => Name;

        public ExportToContextAttribute ExportToContextAttribute { get; }

        /// <summary>
        /// A readable property of one of the engine's export types can be published.
        /// </summary>
        public bool CanExportToContext() => _propertyInfo.CanRead && MacAllanEngine.ContextHelperService.GetValidExportPropertyTypes().Any(type => type.IsAssignableFrom(Type));

        /// <summary>
        /// A writable property of one of the engine's import types can be filled.
        /// </summary>
        public bool CanImportFromContext() => _propertyInfo.CanWrite && MacAllanEngine.ContextHelperService.GetValidImportPropertyTypes().Any(type => type.IsAssignableFrom(Type));

        public object GetValue(object propertyOwner) => _propertyInfo.GetValue(propertyOwner);

        public void SetValue(object propertyOwner, object value) => _propertyInfo.SetValue(propertyOwner, value);

        /// <summary>
        /// The class id of the attribute wins; otherwise the class id of the current value.
        /// </summary>
        public string GetClassId(object propertyOwner)
        {
            if (!string.IsNullOrEmpty(ExportToContextAttribute.ClassId))
            {
                return ExportToContextAttribute.ClassId;
            }

            object value = GetValue(propertyOwner);
            return value == null ? null : ObjectHelper.GetClassId(value);
        }

        public bool HasClassId(object propertyOwner) => !string.IsNullOrEmpty(GetClassId(propertyOwner));

        public bool IsA<T>() => typeof(T).IsAssignableFrom(Type);
    }
}
