/*
 * Defines an internal, flow-level call that fetches standard dispatch texts as a collection with
 * result class MEDICAT_STAFHTXT. It declares DataAccessMode as Write and carries no
 * RequiresHasOperation attribute.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription
{
    internal class GetStandardWarningDispatchTextsServiceCallDefinition : HasCollectionServiceCallDefinition<IMedicationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Flow;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.Write;
        protected override string ResultClassId { get; } = "MEDICAT_STAFHTXT";

        public GetStandardWarningDispatchTextsServiceCallDefinition()
        {
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // An empty data template and the StandardDispatchText view go straight into
            // CreateViewOptions. Although the base is a collection definition, view options rather
            // than query options are passed to GetStandardDispatchTextsAsync.
            var viewOptions = CreateViewOptions(context, string.Empty, ApplicationInfo.ApplicationViewFolder + "StandardDispatchText", ServiceDataOptions.None);
            return await GetService(context).GetStandardDispatchTextsAsync(viewOptions);
        }
    }
}
