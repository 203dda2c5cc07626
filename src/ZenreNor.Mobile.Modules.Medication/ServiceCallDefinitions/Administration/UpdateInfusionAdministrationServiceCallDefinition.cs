/*
 * Changes the infusion values of one administration and returns the updated administration object.
 * It sends both the original values and the new ones. The constructor stores an administration
 * reference plus two groups of four nullable doubles. ExecuteCallAsync creates view options for
 * the administration template, enables field and object validation, and forwards the originals
 * first, then the new values, to UpdateInfusionAdministrationAsync. No time, batch number or scan
 * type is involved.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.UpdateInfusionAdministrationAsync))]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class UpdateInfusionAdministrationServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        protected override string ResultClassId { get; } = "MEDICAT_DEELLST";
        private readonly HiXObjectReference _administrationId;
        /// <summary>
        /// The originals come first, and each group is ordered rate, dosage, totalDosage, volume.
        /// </summary>
        private readonly double? _originalRate;
        private readonly double? _originalDosage;
        private readonly double? _originalTotalDosage;
        private readonly double? _originalVolume;
        private readonly double? _rate;
        private readonly double? _dosage;
        private readonly double? _totalDosage;
        private readonly double? _volume;

        /// <summary>
        /// All eight numeric parameters are double?, so passing a new value in an original slot
        /// still compiles. For example, calling with (id, 5, null, null, null, 6, null, null, null)
        /// sends 5 as originalRate and 6 as rate.
        /// </summary>
        public UpdateInfusionAdministrationServiceCallDefinition(
            HiXObjectReference administrationId,
            double? originalRate,
            double? originalDosage,
            double? originalTotalDosage,
            double? originalVolume,
            double? rate,
            double? dosage,
            double? totalDosage,
            double? volume)
        {
            _administrationId = administrationId;
            _originalRate = originalRate;
            _originalDosage = originalDosage;
            _originalTotalDosage = originalTotalDosage;
            _originalVolume = originalVolume;
            _rate = rate;
            _dosage = dosage;
            _totalDosage = totalDosage;
            _volume = volume;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var option = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration");

            // Both flags are set before the call so they apply to this request.
            option.ValidateFields = true;
            option.ValidateObjects = true;

            return await GetService(context).UpdateInfusionAdministrationAsync(
                _administrationId,
                _originalRate,
                _originalDosage,
                _originalTotalDosage,
                _originalVolume,
                _rate,
                _dosage,
                _totalDosage,
                _volume,
                option).ConfigureAwait(false);
        }
    }
}
