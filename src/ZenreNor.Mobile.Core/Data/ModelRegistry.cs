/*
 * Keeps a static map from class identifier to data template name to model type, and uses it to
 * turn exchange objects into model instances. RegisterModelsFromModule fills the map by scanning
 * every type in the module's assembly for ModelAttribute. CreateModel then looks up the class id
 * and the template and builds the registered type. Whenever the class id is null or either lookup
 * misses, it falls back to a plain ObjectModel. Custom types are only produced for registrations
 * made before CreateModel runs.
 */
using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.Mobile.Core.Data
{
    using PlatformServices = ZenreNor.PlatformServices.Shared.Protocol;
    /// <summary>
    /// Class responsible for managing runtime registered models.
    /// </summary>
    public static class ModelRegistry
    {
        /// <summary>
        /// Outer key is the class id, inner key the template name. For example, attributes ("X", no
        /// template) on T1 and ("X", "Compact") on T2 give RegisteredModels["X"] = {
        /// "DefaultTemplate": T1, "Compact": T2 }.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, Type>> RegisteredModels =
            new Dictionary<string, Dictionary<string, Type>>();

        private const string DefaultDataTemplate = "DefaultTemplate";

        internal static void RegisterModelsFromModule(Type module)
        {
            var assembly = System.Reflection.Assembly.GetAssembly(module);
            foreach (var type in assembly.GetTypes())
            {
                // Only attributes declared directly on the type are read; AllowMultiple lets one
                // type register under several ids or templates.
                foreach (var settingsAttribute in System.Reflection.CustomAttributeExtensions.GetCustomAttributes<ModelAttribute>(type, false))
                {
                    RegisterModel(type, settingsAttribute.ClassId, settingsAttribute.DataTemplate);
                }
            }
        }

        private static void RegisterModel(Type modelType, string classId, string dataTemplate = null)
        {
            if (modelType == null) throw new ArgumentNullException(nameof(modelType));
            if (classId == null) throw new ArgumentNullException(nameof(classId));

            // A missing template is stored under the default name, which is what the
            // single-argument CreateModel looks up.
            if (dataTemplate == null) dataTemplate = DefaultDataTemplate;

            if (!RegisteredModels.TryGetValue(classId, out var registeredModels))
            {
                registeredModels = new Dictionary<string, Type>();
                RegisteredModels[classId] = registeredModels;
            }

            // A second registration for the same class id and template replaces the earlier type.
            registeredModels[dataTemplate] = modelType;
        }

        internal static IEnumerable<ObjectModel> CreateModels(PlatformServices.ExchangeCollection exchangeCollection)
        {
            if (exchangeCollection == null) throw new ArgumentNullException(nameof(exchangeCollection));

            var models = new List<ObjectModel>();

            foreach (var exchange in (SealableCollection<PlatformServices.ExchangeObject>)exchangeCollection)
            {
                models.Add(CreateModel(exchange));
            }

            // The list is copied to an array before being returned.
            return models.ToArray();
        }

        internal static IEnumerable<ObjectModel> CreateModels(
            PlatformServices.ExchangeCollection exchangeCollection,
            string dataTemplate)
        {
            if (exchangeCollection == null) throw new ArgumentNullException(nameof(exchangeCollection));
            if (dataTemplate == null) throw new ArgumentNullException(nameof(dataTemplate));

            var models = new List<ObjectModel>();

            foreach (var exchange in (SealableCollection<PlatformServices.ExchangeObject>)exchangeCollection)
            {
                models.Add(CreateModel(exchange, dataTemplate));
            }

            return models.ToArray();
        }

        internal static ObjectModel CreateModel(PlatformServices.ExchangeObject exchangeObject)
        {
            return CreateModel(exchangeObject, DefaultDataTemplate);
        }

        internal static ObjectModel CreateModel(PlatformServices.ExchangeObject exchangeObject, string dataTemplate)
        {
            if (exchangeObject == null) throw new ArgumentNullException(nameof(exchangeObject));
            if (dataTemplate == null) throw new ArgumentNullException(nameof(dataTemplate));

            var classId = exchangeObject.ClassId;
            // Any missing link in the chain of class id, then template, then type yields a plain
            // ObjectModel rather than an error.
            if (classId is null)
            {
                return new ObjectModel(exchangeObject);
            }

            if (!RegisteredModels.TryGetValue(classId, out var modelsByDataTemplate))
            {
                return new ObjectModel(exchangeObject);
            }

            if (!modelsByDataTemplate.TryGetValue(dataTemplate, out var modelType))
            {
                return new ObjectModel(exchangeObject);
            }

            // The registered type needs a public constructor taking the exchange object and must
            // derive from ObjectModel, or this call throws.
            return (ObjectModel)Activator.CreateInstance(modelType, exchangeObject);
        }
    }
}
