/*
 * Sets a new stop time on a prescription draft by sending the stored reference and DateTime to
 * AlterStopTimeAsync. The view options select the draft edit template and view and request
 * editable objects, and the result is the updated draft.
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
    [RequiresHasOperation(typeof(IPrescriptionDraftServiceAsync), nameof(IPrescriptionDraftServiceAsync.AlterStopTimeAsync))]
    [RequiresHasDataTemplate("PrescriptionDraftEditDataTemplate")]
    internal class AlterStopTimeServiceCallDefinition : HasObjectServiceCallDefinition<IPrescriptionDraftServiceAsync>
    {
        private readonly HiXObjectReference _prescription;
        /// <summary>
        /// The full DateTime is passed on with no part dropped, so the date portion also reaches
        /// the server.
        /// </summary>
        private readonly DateTime _stopTime;
        
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override string ResultClassId => "MEDICAT_RECDEELDRFT";
        
        public AlterStopTimeServiceCallDefinition(HiXObjectReference prescription, DateTime stopTime)
        {
            _prescription = prescription;
            _stopTime = stopTime;
        }
        
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Template and view start as null and are assigned on the next lines. The view name is
            // the application view folder followed directly by PrescriptionDraftEdit, with no
            // separator added.
            ServiceViewOptions viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.VersionControl);
            viewOptions.DataTemplate = "PrescriptionDraftEditDataTemplate";
            viewOptions.ViewName = ApplicationInfo.ApplicationViewFolder + "PrescriptionDraftEdit";
            viewOptions.EditableObjects = true;
            return await GetService(context).AlterStopTimeAsync(_prescription, _stopTime, viewOptions);
        }
    }
}
