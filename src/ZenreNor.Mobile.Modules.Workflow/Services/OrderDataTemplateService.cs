using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Modules.Workflow.Publics.Services;

namespace ZenreNor.Mobile.Modules.Workflow.Services
{
    /// <inheritdoc cref="IOrderDataTemplateService"/>
    public class OrderDataTemplateService : IOrderDataTemplateService, IDisposable
    {
        /// <summary>
        /// A dictionary which stores a <see cref="Type"/> and the corresponding <see cref="Func{}"/>.
        /// </summary>
        public Dictionary<Type, Func<object>> DataTemplateDictionary { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="OrderDataTemplateService"/>.
        /// </summary>
        public OrderDataTemplateService()
        {
            DataTemplateDictionary = new Dictionary<Type, Func<object>>();
        }

        /// <inheritdoc cref="IOrderDataTemplateService"/>
        /// <returns>Either the <see cref="object"/> for this <paramref name="type"/> in the <see cref="DataTemplateDictionary"/>, or null if no such object exists.</returns>
        public object GetDataTemplate(Type type)
        {
            // Matches only the interfaces of type, never type itself, so a template registered for
            // a concrete class is never found. When several interfaces are registered, which one
            // wins follows GetInterfaces order.
            foreach (var interfaceType in type.GetInterfaces())
            {
                if (DataTemplateDictionary.TryGetValue(interfaceType, out var func))
                    return func.Invoke();
            }

            return null;
        }

        /// <inheritdoc cref="IOrderDataTemplateService"/>
        /// <exception cref="ArgumentException">Thrown when the <paramref name="type"/> already exists in the <see cref="DataTemplateDictionary"/>.</exception>
        public void RegisterDataTemplate(Type type, Func<object> func)
        {
            // Duplicates are rejected instead of overwritten, so a second registration for the
            // same type fails instead of replacing the first.
            if (DataTemplateDictionary.ContainsKey(type))
                throw new ArgumentException($"{type} already exists in dictionary");

            DataTemplateDictionary[type] = func;
        }

        /// <summary>
        /// Clear the dictionary of available <see cref="Type"/> and <see cref="Func{}"/> combinations.
        /// </summary>
        public void Dispose()
        {
            // After disposal the service stays usable but empty, and GetDataTemplate returns null
            // for every type.
            DataTemplateDictionary.Clear();
        }
    }
}
