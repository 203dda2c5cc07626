/*
 * Asks the administration service whether the given administration is approved and returns the
 * boolean answer.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    /// <summary>
    /// Derives from HasServiceCallDefinition with bool as its result type and declares no
    /// RequiresHasOperation attribute.
    /// </summary>
    public class IsAdministrationApprovedServiceCallDefinition : HasServiceCallDefinition<IAdministrationServiceAsync, bool>
    {
        private HiXObjectReference _administrationId;

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        /// <summary>
        /// The result is a plain bool rather than an exchange object, and ResultClassId returns
        /// null.
        /// </summary>
        protected override string ResultClassId
        {
            get
            {
                return null;
            }
        }

        public IsAdministrationApprovedServiceCallDefinition(HiXObjectReference administrationId)
        {
            _administrationId = administrationId;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // No view or query options are built; only the administration reference is sent.
            return await GetService(context).IsAdministrationApprovedAsync(_administrationId);
        }
    }
}
