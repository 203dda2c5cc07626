using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Radiology.Models;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    /// <summary>
    /// This is an implementation of the service call definition specifically designed for clinical state acquisition.
    /// </summary>
    [RequiresHasOperation(typeof(IRadiologyConfigurationServiceAsync), nameof(IRadiologyConfigurationServiceAsync.GetFunctionRequestClinicalStatussesAsync))]
    internal class GetFunctionRequestClinicalStatussesServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IRadiologyConfigurationServiceAsync>
    {
        /// <summary>
        /// Specifies the view that is used to display (most recent version of) the search data.
        /// </summary>
        private const string ClinicalStateTemplate = "RadiologyRequestClinicalStatusses";
        /// <summary>
        /// Stays null until the template check below finds the clinical status template; a null
        /// template is then passed into the query options.
        /// </summary>
        private string _dataTemplate;

        /// <summary>
        /// The <see cref="ClientActionHelper"/> level needed for this ServiceCallDefinition.
        /// </summary>
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.None; } }

        /// <summary>
        /// The template is only requested when the back end reports that it exists, so older back
        /// ends still answer with their default data.
        /// </summary>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Once set, the field keeps the template for later calls on this same instance.
            if (await VersionChecker.DataTemplatesExistsAsync(ClinicalStateTemplate))
            {
                _dataTemplate = ClinicalStateTemplate;
            }

            // No view is passed, unlike the procedure calls.
            var options = CreateQueryOptions(context, _dataTemplate, null, ServiceDataOptions.Creator | ServiceDataOptions.Modifier);
            return await GetService(context).GetFunctionRequestClinicalStatussesAsync(options);
        }

        /// <summary>
        /// The HiX class id of <see cref="ClinicalState"/>
        /// </summary>
        protected override string ResultClassId { get; } = "CSZISLIB_KLINPOLI";
    }
}
