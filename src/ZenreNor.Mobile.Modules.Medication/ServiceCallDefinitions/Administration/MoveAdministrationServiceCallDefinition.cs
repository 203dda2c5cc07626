/*
 * Moves an administration to a new date and time, with a note, through MoveAdministrationAsync,
 * and returns the administration object of class MEDICAT_DEELLST that the service sends back.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "MoveAdministrationAsync")]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class MoveAdministrationServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        private readonly HiXObjectReference _administrationId;
        private readonly DateTime _newDateTime;
        /// <summary>
        /// The note is stored and forwarded as given; null or empty values are not checked here.
        /// </summary>
        private readonly string _note;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.NonCatchingNonTransactional; }
        }

        protected override string ResultClassId
        {
            get { return "MEDICAT_DEELLST"; }
        }

        /// <summary>
        /// The constructor does no validation, so the service receives exactly these three values.
        /// </summary>
        public MoveAdministrationServiceCallDefinition(HiXObjectReference administrationId, DateTime newDateTime, string note)
        {
            _administrationId = administrationId;
            _newDateTime = newDateTime;
            _note = note;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration", ServiceDataOptions.None);
            // Field and object validation are enabled on the AdministrationDataTemplate view
            // options, as in the other Administration-view calls that send
            // ServiceDataOptions.None.
            viewOptions.ValidateFields = true;
            viewOptions.ValidateObjects = true;

            // Arguments go in the order reference, new time, note, options, and the continuation
            // uses ConfigureAwait(false).
            return await GetService(context).MoveAdministrationAsync(_administrationId, _newDateTime, _note, viewOptions).ConfigureAwait(false);
        }
    }
}
