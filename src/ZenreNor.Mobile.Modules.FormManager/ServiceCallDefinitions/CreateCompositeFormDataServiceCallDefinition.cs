/*
 * Declares the service call that fetches composite form data for a form reference and a list of
 * parameter values, both captured at construction. It is marked to call live even in offline mode,
 * and its result is tagged with the FORMBASE_CFDATA class id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.FormManager.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ICompositeFormServiceAsync), nameof(ICompositeFormServiceAsync.GetCompositeFormDataAsync))]
    internal class CreateCompositeFormDataServiceCallDefinition : HasServiceCallDefinition<ICompositeFormServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _compositeFormId;
        private readonly List<ParameterValueBase> _context;
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        protected override String ResultClassId { get; } = "FORMBASE_CFDATA";

        public CreateCompositeFormDataServiceCallDefinition(HiXObjectReference compositeFormId, List<ParameterValueBase> context)
        {
            _compositeFormId = compositeFormId;
            _context = context;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The version checker returns the template name to request, given a versioned and an
            // unversioned candidate; full data is then requested in that template.
            string dataTemplate = await ((HasVersionChecker)VersionChecker).DataTemplateVersionerAsync("CompositeFormDataTemplate_V2",  "CompositeFormDataTemplate");
            ServiceViewOptions viewOptions = CreateViewOptions(context, dataTemplate, null, ServiceDataOptions.FullData);
            return await GetService(context).GetCompositeFormDataAsync(_compositeFormId, _context, viewOptions);
        }
    }
}
