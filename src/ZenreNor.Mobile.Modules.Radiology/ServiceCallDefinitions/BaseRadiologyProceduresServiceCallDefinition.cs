using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    /// <summary>
    /// This is an implementation of the service call definition specifically designed for radiology procedures data acquisition. 
    /// </summary>
    internal abstract class BaseRadiologyProceduresServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IRadiologyServiceAsync>
    {
        /// <summary>
        /// Specifies the view that is used to display (most recent version of) the procedures data.
        /// </summary>
        protected const string RadiologyDataTemplate = "RadiologyProcedureReportsTemplate";
        /// <summary>
        /// Built once per process from the application view folder, so every derived definition
        /// shares the same view path.
        /// </summary>
        protected static string PatientRadiologyView = ApplicationInfo.ApplicationViewFolder +"PatientRadiology";

        /// <summary>
        /// The <see cref="ClientActionHelper"/> level needed for this ServiceCallDefinition.
        /// </summary>
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.Application; } }

        /// <summary>
        /// The HiX class id of item
        /// </summary>
        protected override string ResultClassId { get; } = "RONTGEN_RONTVERR";

        /// <summary>
        /// Creates an instance of the base radiology procedures service call definition
        /// </summary>
        protected BaseRadiologyProceduresServiceCallDefinition()
        {
        }

        /// <summary>
        /// Shared by all derived procedure calls, so changing the template, view or sort order here
        /// changes the functional examinations, procedures and not-deleted procedures lists
        /// together.
        /// </summary>
        protected virtual ServiceQueryOptions CreateQueryOptions(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, RadiologyDataTemplate, PatientRadiologyView, ServiceDataOptions.Creator | ServiceDataOptions.Modifier);
            // Newest examination date first; ties fall back to requester specialism and then
            // procedure description, both in the default direction.
            options.SortOptions = new SortOptionItems { new SortOption("ONDERZOEK.ONDERZOEKSDATUM", SortDirection.Descending), new SortOption("ONDERZOEK.AANVRAGER.Specialisme.Omschrijving"), new SortOption("VERRICHTING.OMSCHRIJVING") };
            return options;
        }
    }
}
