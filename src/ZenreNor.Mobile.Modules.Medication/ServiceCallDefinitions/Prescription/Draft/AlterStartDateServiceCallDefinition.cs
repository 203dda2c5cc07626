/*
 * Sets a new start date on a prescription draft and returns the draft as read back through the
 * draft edit template and view. The stored reference and date go to AlterStartDateAsync unchanged.
 * The view options start empty and are then given a fixed template, a view under the application
 * view folder and a request for editable objects.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft
{
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterStartDateAsync))]
    [RequiresHasDataTemplate("PrescriptionDraftEditDataTemplate")]
    internal class AlterStartDateServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync>
    {
        private readonly HiXObjectReference _prescription;
        /// <summary>
        /// The whole DateTime is passed on, including any time part and its Kind; this class does
        /// not trim it to a date.
        /// </summary>
        private readonly DateTime _startDate;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";

        public AlterStartDateServiceCallDefinition(HiXObjectReference prescription, DateTime startDate)
        {
            _prescription = prescription;
            _startDate = startDate;
        }
        
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.VersionControl);
            viewOptions.DataTemplate = "PrescriptionDraftEditDataTemplate";
            viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionDraftEdit";
            viewOptions.EditableObjects = true;
            return await GetService(context).AlterStartDateAsync(_prescription, _startDate, viewOptions);
        }
    }
}
