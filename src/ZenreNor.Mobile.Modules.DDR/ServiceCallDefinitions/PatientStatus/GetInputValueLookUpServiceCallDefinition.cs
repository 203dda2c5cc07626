/*
 * Defines a paged lookup of the values for one report input field, scoped to a template and an
 * optional context object and narrowed by filter values. The input value drives both sides of the
 * call: its ClassId sets the result class and the lookup view, and its Name tells the service
 * which field to look up. ExecuteCallAsync combines these into full query options and calls the
 * patient status service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.PatientStatus
{
    [RequiresHasOperation(typeof(IPatientStatusServiceAsync), nameof(IPatientStatusServiceAsync.GetInputValueLookUpAsync))]
    internal class GetInputValueLookUpServiceCallDefinition :
        HasPagedCollectionServiceCallDefinition<IPatientStatusServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _templateId;
        private readonly HiXObjectReference? _contextObjectId;
        /// <summary>
        /// Must be non-null: both ResultClassId and ExecuteCallAsync dereference it.
        /// </summary>
        private readonly IUserReportValue _inputValue;
        private readonly Dictionary<string, PostValue> _filterValues;

        // Prevents the code from trying to store the initial page  in an offline factory.
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        /// <summary>
        /// Read from _inputValue on each access, so the result class follows the input field
        /// instead of being a fixed string.
        /// </summary>
        protected override string ResultClassId => _inputValue.ClassId;

        public GetInputValueLookUpServiceCallDefinition(HiXObjectReference templateId, HiXObjectReference? contextObjectId, IUserReportValue inputValue, Dictionary<string, PostValue> filterValues)
        {
            this._templateId = templateId;
            this._contextObjectId = contextObjectId;
            this._inputValue = inputValue;
            this._filterValues = filterValues;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Example: an input value with ClassId "ABC" gives the view name "Lookup/ABC"; no data
            // template is passed.
            var serviceOptions = CreateQueryOptions(context, null, $"Lookup/{_inputValue.ClassId}", ServiceDataOptions.Full);
            return GetService(context).GetInputValueLookUpAsync(_templateId, _contextObjectId, _inputValue.Name, _filterValues, serviceOptions);
        }
    }
}
