/*
 * Two service call definitions here each fetch a collection of dosage-on-time records for one
 * medicine within a start/end window from IAdministrationServiceAsync. One goes through the
 * prescription-product operation and the other through the trade-product operation. Each stores
 * its three constructor arguments in read-only fields. When ExecuteCallAsync runs with a context,
 * it builds query options for the AdministrationDosageOnTimeDataTemplateV2 template and the
 * AdministrationDosageOnTime view, then forwards the fields and options to the service. The two
 * classes differ only in the service operation named in their attribute and called.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    /// <summary>
    /// The operation name in the attribute is the method ExecuteCallAsync calls, and the template
    /// name equals the literal passed to CreateQueryOptions, so keep each pair in step when
    /// renaming.
    /// </summary>
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrablePrescriptionProductDosagesForMedicineAsync")]
    [RequiresHasDataTemplate("AdministrationDosageOnTimeDataTemplateV2")]
    public class GetAdministrablePrescriptionProductDosagesForMedicineServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// The medicine reference and time window are fixed at construction and passed to the
        /// service unchanged; nothing here checks that the start lies before the end.
        /// </summary>
        private readonly HiXObjectReference _medicineId;
        private readonly DateTime _startDateTime;
        private readonly DateTime _endDateTime;

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        protected override string ResultClassId
        {
            get
            {
                return "MEDICAT_DOSISOPTIJD";
            }
        }

        public GetAdministrablePrescriptionProductDosagesForMedicineServiceCallDefinition(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime)
        {
            _medicineId = medicineId;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view path is the application view folder joined to AdministrationDosageOnTime by
            // plain string concatenation, so any separator between the two must already be part of
            // the folder value.
            var queryOptions = CreateQueryOptions(context, "AdministrationDosageOnTimeDataTemplateV2",
                ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.Custom);
            return await GetService(context).GetAdministrablePrescriptionProductDosagesForMedicineAsync(_medicineId,
                _startDateTime, _endDateTime, queryOptions);
        }
    }

    /// <summary>
    /// This class has the same shape as the prescription-product class above but is bound to the
    /// trade-product operation; its result class id, data template and view are identical.
    /// </summary>
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrableTradeProductDosagesForMedicineAsync")]
    [RequiresHasDataTemplate("AdministrationDosageOnTimeDataTemplateV2")]
    public class GetAdministrableTradeProductDosagesForMedicineServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
    {
        private readonly HiXObjectReference _medicineId;
        private readonly DateTime _startDateTime;
        private readonly DateTime _endDateTime;

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        protected override string ResultClassId
        {
            get
            {
                return "MEDICAT_DOSISOPTIJD";
            }
        }

        public GetAdministrableTradeProductDosagesForMedicineServiceCallDefinition(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime)
        {
            _medicineId = medicineId;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "AdministrationDosageOnTimeDataTemplateV2",
                ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.Custom);
            return await GetService(context).GetAdministrableTradeProductDosagesForMedicineAsync(_medicineId,
                _startDateTime, _endDateTime, queryOptions);
        }
    }
}
