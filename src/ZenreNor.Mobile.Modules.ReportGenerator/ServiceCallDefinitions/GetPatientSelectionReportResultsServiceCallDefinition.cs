/*
 * Defines a live service call that generates patient-selection report results from a report, an
 * optional parameter object and filter values. The constructor derives Level from the parameter's
 * runtime type. ExecuteCallAsync passes the parameter's ObjectId, or null when there is no
 * parameter, to GeneratePatientSelectionReportDynamicAsync together with the filters and a query
 * for the report's ReportResultView. Results carry the report's ResultClassId.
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

    [RequiresHasOperation(typeof(IReportServiceAsync), nameof(IReportServiceAsync.GeneratePatientSelectionReportDynamicAsync))]
    public class GetPatientSelectionReportResultsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IReportServiceAsync>, IPerformLiveCallDuringOfflineMode {
        private IReport _report;
        private ObjectModel _parameterObject;
        private Dictionary<string, PostValue> _filterValues;
        private ClientActionHelperLevel _clientActionHelperLevel;

        public GetPatientSelectionReportResultsServiceCallDefinition(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues) {
            this._report = report;
            this._parameterObject = parameterObject;
            this._filterValues = filterValues;
            // Only a parameter implementing IPatientInfo gives IncludeMasterCall; a null parameter
            // fails the is-test and gives None.
            this._clientActionHelperLevel = (parameterObject is IPatientInfo) ? ClientActionHelperLevel.IncludeMasterCall : ClientActionHelperLevel.None;
        }

        protected override string ResultClassId {
            get {
                return this._report.ResultClassId;
            }
        }

        protected override ClientActionHelperLevel Level {
            get {
                return this._clientActionHelperLevel;
            }
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // The null-conditional lets a missing parameter object be sent as a null reference
            // instead of throwing. The report itself must be non-null, since its ObjectId is read
            // twice.
            return this.GetService(context).GeneratePatientSelectionReportDynamicAsync(this._report.ObjectId, this._parameterObject?.ObjectId, this._filterValues, CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeClassDefinition | ServiceDataOptions.IncludeQueryConfiguration, viewName: string.Format("ReportResultView/{0}", this._report.ObjectId.ObjectIds)));
        }
    }

}
