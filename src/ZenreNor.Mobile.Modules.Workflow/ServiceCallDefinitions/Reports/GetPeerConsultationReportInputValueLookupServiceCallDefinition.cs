/*
 * Fetches the selectable values for one input field of a peer consultation report as a paged
 * collection. The constructor stores the report, the parameter reference and the input value, and
 * derives the helper level from the reference. At execution the query options use no data template
 * and a Lookup view named after the input's class. The server receives only the input's name and
 * an empty filter set.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Reports
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), "GetPeerConsultationReportInputValueLookupAsync")]
    [UsedImplicitly]
    internal class GetPeerConsultationReportInputValueLookupServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
    {
        private readonly IReport _report;
        private readonly HiXObjectReference _parameterObjectId;
        private readonly IUserReportValue _inputValue;
        private readonly ClientActionHelperLevel _clientActionHelperLevel;

        /// <summary>
        /// The result class follows the input field, so each lookup yields objects of whatever
        /// class that input refers to.
        /// </summary>
        protected override string ResultClassId => _inputValue.ClassId;

        protected override ClientActionHelperLevel Level => _clientActionHelperLevel;

        public GetPeerConsultationReportInputValueLookupServiceCallDefinition(IReport report, HiXObjectReference parameterObjectId, IUserReportValue inputValue)
        {
            _report = report;
            _parameterObjectId = parameterObjectId;
            _inputValue = inputValue;

            // Null gives level 1. Otherwise level 2 applies if the reference implements
            // IPatientInfo or its ClassId exactly equals PATIENT_PATIENT; the string comparison is
            // case-sensitive.
            _clientActionHelperLevel = parameterObjectId != null && (parameterObjectId is IPatientInfo || parameterObjectId.ClassId.Equals("PATIENT_PATIENT")) ? ClientActionHelperLevel.GetLevel2 : ClientActionHelperLevel.GetLevel1;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view path is not prefixed with the application view folder; for a ClassId of
            // ORDERCOM_ORDER the view becomes Lookup/ORDERCOM_ORDER.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, null, "Lookup/" + _inputValue.ClassId);

            // A fresh empty dictionary is passed on every call, so lookups never carry filters.
            return await GetService(context).GetPeerConsultationReportInputValueLookupAsync(_report.ObjectId, _parameterObjectId, _inputValue.Name, new Dictionary<string, PostValue>(), queryOptions);
        }
    }
}
