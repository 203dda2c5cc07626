using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// This class can be used to check whether specific operations or data templates are available on the HAS.
    /// </summary>
    public class HasVersionChecker
    {
        protected const string ArgumentExceptionText = "Parameter must be an array with at least 1 element";
        private IVersioningCachingService CachingService => ServiceLocator.Default.GetService<IVersioningCachingService>();

        protected internal HasVersionChecker() { }

        protected internal ClientActionHelper GetClientActionHelper()
        {
            IHasContext currentContext;
            FlowTracer.TryGet(out currentContext);
            var communicationService = (IInternalHasCommunicationService) (currentContext == null ? ServiceLocator.Default.GetService<IHasCommunicationService>() : currentContext.CommunicationService);

            return communicationService.AuthenticatedClientActionHelper
                   ?? communicationService.UnauthenticatedClientActionHelper;
        }

        /// <summary>
        /// The cache key is the service type name followed by the operations joined with a
        /// comma, so distinct lists such as "ab"+"c" and "a"+"bc" each get their own cached answer.
        /// </summary>
        private async Task<CallAvailability> OperationsExistsAsync(Type serviceType, string[] operations)
        {
            string value = serviceType + string.Join(",", operations);
            ClientActionHelper clientActionHelper = GetClientActionHelper();
            // Without any client action helper nothing is asked or cached; Failed is returned each
            // time so a later call can still succeed.
            if (clientActionHelper == null)
            {
                return CallAvailability.Failed;
            }

            // The service type is only known at runtime from attributes, so the generic
            // ServiceOperationExistsAsync overload is bound by reflection; the parameter types
            // pick the string-plus-params overload.
            MethodInfo method = typeof(ClientActionHelper).GetMethod("ServiceOperationExistsAsync", new [] { typeof(string), typeof(string[]) });
            method = method.MakeGenericMethod(serviceType);
            // Operations must be non-empty here; First() throws otherwise, which the caller
            // guarantees by only coming here when at least one operation attribute exists.
            return await CachingService.FetchVersioningCallAsync("ServiceOperationsExists", value, () => (Task<bool>)method.Invoke(clientActionHelper, new object[] { operations.First(), operations.Skip(1).ToArray() }));
        }

        private async Task<CallAvailability> OperationsAndTemplatesExistsAsync(Type serviceType, string[] operations, string[] dataTemplates)
        {
            string value = serviceType + string.Join(",", operations) + string.Join(string.Empty, dataTemplates);
            ClientActionHelper clientActionHelper = GetClientActionHelper();
            if (clientActionHelper == null)
            {
                return CallAvailability.Failed;
            }

            // This overload takes operation and template arrays together, so one server check
            // covers both.
            MethodInfo method = typeof(ClientActionHelper).GetMethod("ServiceOperationExistsAsync", new [] { typeof(string[]), typeof(string[]) });
            method = method.MakeGenericMethod(serviceType);
            return await CachingService.FetchVersioningCallAsync("ServiceOperationsAndDataTemplatesExists", value, () => (Task<bool>)method.Invoke(clientActionHelper, new object[] { operations, dataTemplates }));
        }

        /// <summary>
        /// This method can be used to check whether the given data templates are available on the HAS.
        /// </summary>
        /// <param name="dataTemplates">One or more data templates.</param>
        /// <returns>True when the provided data templates are all available on the HAS. False otherwise.</returns>
        public async Task<CallAvailability> DataTemplatesExistsAsync(params string[] dataTemplates)
        {
            if (dataTemplates == null || dataTemplates.Length == 0)
            {
                throw new ArgumentException(ArgumentExceptionText, nameof(dataTemplates));
            }

            // Starts as null so that concatenation yields just the joined names, e.g. "A","B"
            // gives "AB" as the cache key.
            string dataTemplateNames = null;
            foreach (string dataTemplateName in dataTemplates)
            {
                dataTemplateNames += dataTemplateName;
            }

            ClientActionHelper clientActionHelper = GetClientActionHelper();
            if (clientActionHelper == null)
            {
                return CallAvailability.Failed;
            }

            // The server call takes the first template separately and the rest as an array,
            // matching the at-least-one rule checked above.
            return await CachingService.FetchVersioningCallAsync("DataTemplatesExists", dataTemplateNames, async () => await clientActionHelper.DataTemplatesExistsAsync(dataTemplates.First(), dataTemplates.Skip(1).ToArray()));
        }

        /// <summary>
        /// Returns the first of the given templates that exists, checked in order one by one, or
        /// null when none does; each check is cached on its own.
        /// </summary>
        public async Task<string> DataTemplateVersionerAsync(params string[] dataTemplates)
        {
            if (dataTemplates == null || dataTemplates.Length == 0)
            {
                throw new ArgumentException(ArgumentExceptionText, nameof(dataTemplates));
            }

            foreach (string dataTemplate in dataTemplates)
            {
                if ((bool)await DataTemplatesExistsAsync(dataTemplate))
                {
                    return dataTemplate;
                }
            }

            return null;
        }

        /// <summary>
        /// This method can be used to check whether an IHasServiceCallDefinition is available on the HAS.
        /// </summary>
        /// <typeparam name="T">A type inheriting IHasServiceCallDefinition.</typeparam>
        /// <returns>True when the IHasServiceCallDefinition is available on the HAS. False otherwise.</returns>
        public async Task<bool> IsAvailableAsync<T>() where T : IHasServiceCallDefinition
        {
            return (bool)await IsAvailableInfoAsync(typeof(T));
        }

        /// <summary>
        /// Attributes are read with inheritance, so requirements declared on base definitions also
        /// apply.
        /// </summary>
        internal Task<CallAvailability> IsAvailableInfoAsync(Type serviceCallDefinition)
        {
            Type serviceType = null;
            var templates = new List<string>();
            var operations = new List<string>();

            var customOperationAttributes = serviceCallDefinition.GetCustomAttributes(typeof(RequiresHasOperationAttribute), true);
            foreach (RequiresHasOperationAttribute attribute in customOperationAttributes)
            {
                operations.Add(attribute.Operation);
                // When several operation attributes exist, the service type of the last one
                // enumerated is used for all operations.
                serviceType = attribute.ServiceType;
            }

            var customDataTemplateAttributes = serviceCallDefinition.GetCustomAttributes(typeof(RequiresHasDataTemplateAttribute), true);
            foreach (RequiresHasDataTemplateAttribute attribute in customDataTemplateAttributes)
            {
                templates.Add(attribute.DataTemplate);
            }

            if (operations.Count > 0)
            {
                if (templates.Count > 0)
                {
                    return OperationsAndTemplatesExistsAsync(serviceType, operations.ToArray(), templates.ToArray());
                }

                return OperationsExistsAsync(serviceType, operations.ToArray());
            }

            // A definition with no requirement attributes is treated as available without
            // contacting the server.
            return templates.Count > 0 ? DataTemplatesExistsAsync(templates.ToArray()) : Task.FromResult(new CallAvailability { CallSucceeded = true, IsAvailable = true });
        }
    }

    /// <summary>
    /// This generic version of HasVersionChecker can be used to check whether specific operations are available on a specific service.
    /// </summary>
    /// <typeparam name="TService">A type of service attribute.</typeparam>
    public sealed class HasVersionChecker<TService> : HasVersionChecker
    {
        private IVersioningCachingService CachingService => ServiceLocator.Default.GetService<IVersioningCachingService>();

        internal HasVersionChecker() { }

        /// <summary>
        /// This method can be used to check whether the specified operations are available on the service attribute.
        /// </summary>
        /// <param name="operations">One or more names of operations.</param>
        /// <returns>True when the provided operations are all available on the service attributes. False otherwise.</returns>
        public Task<CallAvailability> ServiceOperationsExistsAsync(params string[] operations)
        {
            return ServiceOperationsExistsAsync(operations, false);
        }

        /// <summary>
        /// skipLog is passed through to the server call only when the result is not already cached.
        /// </summary>
        internal async Task<CallAvailability> ServiceOperationsExistsAsync(string[] operations, bool skipLog)
        {
            if (operations == null || operations.Length == 0)
            {
                throw new ArgumentException(ArgumentExceptionText, nameof(operations));
            }

            if (GetClientActionHelper() == null)
            {
                return CallAvailability.Failed;
            }

            // Same key layout and cache category as the non-generic operation check, so both share
            // cached answers for the same service and operations.
            var operationsParameter = $"{typeof(TService)}{string.Join(",", operations)}";
            return await CachingService.FetchVersioningCallAsync("ServiceOperationsExists", operationsParameter, () => CallServiceOperationExists(operations, skipLog));
        }

        private async Task<bool> CallServiceOperationExists(string[] operations, bool skipLog)
        {
            ClientActionHelper clientActionHelper = GetClientActionHelper();
            if (clientActionHelper == null)
            {
                // The Failed availability is converted to bool so it fits the bool-returning
                // factory used by the cache.
                return (bool)CallAvailability.Failed;
            }

            return await clientActionHelper.ServiceOperationExistsAsync<TService>(operations.First(), operations.Skip(1).ToArray());
        }

        /// <summary>
        /// This method can be used to check whether the specified operations and data templates are available on the service attribute.
        /// </summary>
        /// <param name="operations">One or more names of operations.</param>
        /// <param name="dataTemplates">One or more names of data templates.</param>
        /// <returns>True when the provided operations and data templates are all available on the service attribute. False otherwise.</returns>
        public async Task<CallAvailability> ServiceOperationsAndDataTemplatesExistsAsync(string[] operations, string[] dataTemplates)
        {
            if (operations == null || operations.Length == 0)
            {
                throw new ArgumentException(ArgumentExceptionText, nameof(operations));
            }

            if (dataTemplates == null || dataTemplates.Length == 0)
            {
                throw new ArgumentException(ArgumentExceptionText, nameof(dataTemplates));
            }

            // Keys for this check live in a separate cache category from the operations-only
            // check, so they never collide with it.
            string value = $"{typeof(TService)}{string.Join(",", operations)}{string.Join(string.Empty, dataTemplates)}";
            ClientActionHelper clientActionHelper = GetClientActionHelper();
            if (clientActionHelper == null)
            {
                return CallAvailability.Failed;
            }

            return await CachingService.FetchVersioningCallAsync("ServiceOperationsAndDataTemplatesExists", value, async () => await clientActionHelper.ServiceOperationExistsAsync<TService>(operations, dataTemplates));
        }
    }
}
