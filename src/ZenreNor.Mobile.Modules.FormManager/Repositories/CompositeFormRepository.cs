/*
 * Builds service callers for composite form calls, each one wrapping a service call definition
 * made by Factory. Callers are returned without being executed; the caller runs ExecuteAsync and
 * reads Result. Object and collection callers map the reply to the CompositeForm or
 * CompositeFormData models. GetPreparedStream and AllowCompositeForms use plain callers that
 * return a string or a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.FormManager.Models;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.Mobile.Modules.FormManager.Publics.Repositories;
using ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Repositories
{
    internal class CompositeFormRepository : Repository, ICompositeFormRepository
    {
        /// <inheritdoc />
        public IServiceCaller<ICompositeForm> GetCompositeFormDynamicActionData(HiXObjectReference obj)
        {
            // Fetches the lighter per-form data used to rebuild one dynamic action.
            return Factory.CreateObjectServiceCaller<ICompositeForm, CompositeForm>(new GetCompositeFormDynamicActionDataServiceCallDefinition(obj));
        }

        /// <inheritdoc />
        public IServiceCaller<ICompositeForm> GetCompositeForm(HiXObjectReference obj)
        {
            return Factory.CreateObjectServiceCaller<ICompositeForm, CompositeForm>(new GetCompositeFormServiceCallDefinition(obj));
        }

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<ICompositeForm>> GetCompositeForms()
        {
            // Despite its name, uses the dynamic-action-data collection call, not the mobile forms
            // call used by GetMobileCompositeForms.
            return Factory.CreateCollectionServiceCaller<ICompositeForm, CompositeForm>(new GetCompositeFormsDynamicActionDataServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<ICompositeForm>> GetMobileCompositeForms()
        {
            return Factory.CreateCollectionServiceCaller<ICompositeForm, CompositeForm>(new GetMobileCompositeFormsServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller<ICompositeFormData> CreateCompositeFormData(HiXObjectReference compositeFormId, List<ParameterValueBase> context)
        {
            // context may be null; the definition then sends no context value.
            return Factory.CreateObjectServiceCaller<ICompositeFormData, CompositeFormData>(new CreateCompositeFormDataServiceCallDefinition(compositeFormId, context));
        }

        /// <inheritdoc />
        public IServiceCaller<string> GetPreparedStream(HiXObjectReference obj, string stream)
        {
            return Factory.CreateServiceCaller(new GetStreamServiceCallDefinition(obj, stream));
        }

        /// <inheritdoc />
        public Task<bool> IsMobileCompositeFormsServiceCallerAvailableAsync()
        {
            // Builds a fresh caller only to ask whether the call is available; the call itself is
            // not executed.
            return GetMobileCompositeForms().IsAvailableAsync();
        }

        /// <inheritdoc />
        public IServiceCaller<bool> AllowCompositeForms()
        {
            return Factory.CreateServiceCaller(new AllowCompositeFormsServiceCallDefinition());
        }
    }
}
