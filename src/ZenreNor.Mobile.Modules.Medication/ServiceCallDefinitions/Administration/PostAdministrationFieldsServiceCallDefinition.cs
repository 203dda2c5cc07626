/*
 * Sends a single dosage value for one administration and returns the updated administration as one
 * object. ExecuteCallAsync builds view options with the administration template and the
 * AccessionLog flag. It then passes the stored reference and dosage to
 * PostAdministrationFieldsAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    public class PostAdministrationFieldsServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override string ResultClassId => "MEDICAT_DEELLST";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        /// <summary>
        /// NoCache is set as the data access mode, unlike the parse definitions, which keep
        /// whatever the base class provides.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        private HiXObjectReference _administrationId;
        private double _dosage;

        public PostAdministrationFieldsServiceCallDefinition(HiXObjectReference administrationId, double dosage)
        {
            _administrationId = administrationId;
            // The dosage is passed on unchanged, with no range or sign check on the client.
            _dosage = dosage;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration",
                ServiceDataOptions.AccessionLog);

            return await GetService(context).PostAdministrationFieldsAsync(_administrationId, _dosage, options);
        }
    }
}
