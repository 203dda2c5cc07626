/*
 * Defines a live service call that generates a report's results for one patient reference with
 * caller-supplied filter values. The constructor stores the inputs and fixes Level to
 * IncludeMasterCall whatever patient is passed. ExecuteCallAsync forwards them unchanged to
 * GeneratePatientOrientedReportDynamicAsync, with query options naming a ReportResultView for the
 * report. Results are labelled with the report's ResultClassId.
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

    [RequiresHasOperation(typeof(IReportServiceAsync), nameof(IReportServiceAsync.GeneratePatientOrientedReportDynamicAsync))]
    public class GetPatientOrientedReportResultsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IReportServiceAsync>, IPerformLiveCallDuringOfflineMode {
        private IReport _report;
        private HiXObjectReference _patient;
        private Dictionary<string, PostValue> _filterValues;
        private ClientActionHelperLevel _clientActionHelperLevel;

        public GetPatientOrientedReportResultsServiceCallDefinition(IReport report, HiXObjectReference patient, Dictionary<string, PostValue> filterValues) {
            this._report = report;
            this._patient = patient;
            this._filterValues = filterValues;
            // Unlike the selection and plain result calls, the level here does not depend on the
            // argument's type.
            this._clientActionHelperLevel = ClientActionHelperLevel.IncludeMasterCall;
        }

        protected override ClientActionHelperLevel Level {
            get {
                return this._clientActionHelperLevel;
            }
        }

        protected override string ResultClassId {
            get {
                return this._report.ResultClassId;
            }
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // The patient reference and filter dictionary go through as stored, so null values
            // reach the service as null. The view name is "ReportResultView/" followed by the
            // report reference's ObjectIds.
            return this.GetService(context).GeneratePatientOrientedReportDynamicAsync(this._report.ObjectId, this._patient, this._filterValues, CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeClassDefinition | ServiceDataOptions.IncludeQueryConfiguration, viewName: string.Format("ReportResultView/{0}", this._report.ObjectId.ObjectIds)));
        }
    }

}
