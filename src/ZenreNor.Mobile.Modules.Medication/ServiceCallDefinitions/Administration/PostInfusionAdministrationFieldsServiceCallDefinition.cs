/*
 * Posts four infusion values (rate, dosage, total dosage and volume) for one administration and
 * returns the updated administration object. The constructor only stores them. ExecuteCallAsync
 * creates view options with the administration template and AccessionLog, then forwards everything
 * to PostInfusionAdministrationFieldsAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    public class PostInfusionAdministrationFieldsServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override string ResultClassId => "MEDICAT_DEELLST";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        private readonly HiXObjectReference _administrationId;
        /// <summary>
        /// These are non-nullable, unlike in the Update infusion definitions, so each call sends a
        /// number for all four values.
        /// </summary>
        private readonly double _rate;
        private readonly double _dosage;
        private readonly double _totalDosage;
        private readonly double _volume;

        public PostInfusionAdministrationFieldsServiceCallDefinition(HiXObjectReference administrationId, double rate, double dosage, double totalDosage, double volume)
        {
            _administrationId = administrationId;
            _rate = rate;
            _dosage = dosage;
            _totalDosage = totalDosage;
            _volume = volume;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration",
                ServiceDataOptions.AccessionLog);

            // The four doubles share one type, so swapping two of them here or in the constructor
            // still compiles. The order must stay rate, dosage, totalDosage, volume to match the
            // constructor.
            return await GetService(context).PostInfusionAdministrationFieldsAsync(_administrationId, _rate, _dosage, _totalDosage, _volume, options);
        }
    }
}
