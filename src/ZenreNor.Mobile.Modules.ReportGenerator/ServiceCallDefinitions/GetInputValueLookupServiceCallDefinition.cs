/*
 * Defines one live service call that fetches the lookup choices for a single report input value
 * under a given execution type. The constructors capture the report, an optional parameter
 * reference, the input value and the execution type. ExecuteCallAsync later sends the report's
 * object id, the parameter, the input's name and a fresh empty filter dictionary to
 * GetInputValueLookupByExecutionTypeAsync. The input value's ClassId both labels the results and
 * selects the Lookup view.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions {

    [RequiresHasOperation(typeof(IReportServiceAsync), nameof(IReportServiceAsync.GetInputValueLookupByExecutionTypeAsync))]
    public class GetInputValueLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IReportServiceAsync>, IPerformLiveCallDuringOfflineMode {
        private IReport _report;
        private IUserReportValue _inputValue;
        private ReportExecutionType _executionType;
        private HiXObjectReference _parameter;
        private ClientActionHelperLevel _clientActionHelperLevel;

        /// <summary>
        /// Shorthand for a lookup with no parameter; passing null leaves Level at None.
        /// </summary>
        public GetInputValueLookupServiceCallDefinition(IReport report, IUserReportValue inputValue, ReportExecutionType executionType)
            : this(report, null, inputValue, executionType) {}
         
        public GetInputValueLookupServiceCallDefinition(IReport report, HiXObjectReference parameter, IUserReportValue inputValue, ReportExecutionType executionType) {
            this._report = report;
            this._parameter = parameter;
            this._inputValue = inputValue;
            this._executionType = executionType;
            // Level is fixed here from the parameter. A patient-info object, or any reference
            // whose ClassId equals "PATIENT_PATIENT", yields IncludeMasterCall. A null parameter
            // short-circuits to None before ClassId is read.
            this._clientActionHelperLevel = (parameter != null && (parameter is IPatientInfo || parameter.ClassId.Equals("PATIENT_PATIENT"))) ? ClientActionHelperLevel.IncludeMasterCall : ClientActionHelperLevel.None;
        }
        protected override ClientActionHelperLevel Level {
            get {
                return this._clientActionHelperLevel;
            }
        }

        protected override string ResultClassId {
            get {
                return this._inputValue.ClassId;
            }
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // The filter dictionary is always a new empty one, and the view name is built from the
            // input's ClassId, so a ClassId of ABC gives "Lookup/ABC".
            return this.GetService(context).GetInputValueLookupByExecutionTypeAsync(this._report.ObjectId, this._parameter, this._inputValue.Name,
                new Dictionary<string, PostValue>(), this._executionType,
                CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeClassDefinition | ServiceDataOptions.IncludeQueryConfiguration, viewName: $"Lookup/{ this._inputValue.ClassId}")
            );
        }
    }
}
