/*
 * Defines a live service call that generates a report's results for an optional parameter object
 * and caller-supplied filter values. It mirrors the patient-selection result call but targets
 * GenerateReportDynamicAsync. The constructor sets Level from whether the parameter is patient
 * info. ExecuteCallAsync sends the report id, the parameter's ObjectId or null, the filters and a
 * query for the report's ReportResultView.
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

    [RequiresHasOperation(typeof(IReportServiceAsync), nameof(IReportServiceAsync.GenerateReportDynamicAsync))]
    public class GetReportResultsServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IReportServiceAsync>, IPerformLiveCallDuringOfflineMode {
        private IReport _report;
        private ObjectModel _parameterObject;
        private Dictionary<string, PostValue> _filterValues;
        private ClientActionHelperLevel _clientActionHelperLevel;

        public GetReportResultsServiceCallDefinition(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues) {
            this._report = report;
            this._parameterObject = parameterObject;
            this._filterValues = filterValues;
            // A patient-info parameter yields IncludeMasterCall; any other object, or null, yields
            // None.
            this._clientActionHelperLevel = (parameterObject is IPatientInfo) ? ClientActionHelperLevel.IncludeMasterCall : ClientActionHelperLevel.None;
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
            // The report reference's ObjectIds forms the view suffix, so reports with different
            // ids request different views.
            return this.GetService(context).GenerateReportDynamicAsync(this._report.ObjectId, this._parameterObject?.ObjectId, this._filterValues, CreateQueryOptions(context, dataOptions: ServiceDataOptions.IncludeClassDefinition | ServiceDataOptions.IncludeQueryConfiguration, viewName: string.Format("ReportResultView/{0}", this._report.ObjectId.ObjectIds)));
        }
    }

}
