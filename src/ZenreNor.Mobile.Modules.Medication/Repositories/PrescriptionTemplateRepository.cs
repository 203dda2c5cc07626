namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
    using System.Collections.Generic;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Modules.Medication.Models;
    using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription;
    using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
    using ZenreNor.Mobile.Core.Services;
    using ZenreNor.Mobile.Core.Services.Interface;

    /// <summary>
    /// PrescriptionTemplateRepository.
    /// </summary>
    public class PrescriptionTemplateRepository : Repository, IPrescriptionTemplateRepository
    {
        /// <summary>
        /// Gets an instance of the prescription template repository.
        /// </summary>
        public static PrescriptionTemplateRepository Instance => (PrescriptionTemplateRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPrescriptionTemplateRepository>();

        /// <summary>
        /// Gets a collection of prescription templates.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <returns>A IServicecaller that returns a collection of prescription templates.</returns>
        public IServiceCaller<IEnumerable<PrescriptionTemplateModel>> GetPrescriptionTemplates(string searchCriteria)
        {
            // Uses the V2 definition, while PrescriptionRepository.GetPrescriptionTemplates uses
            // the earlier one, so the two template lists can differ for the same search text.
            return this.Factory.CreateCollectionServiceCaller<PrescriptionTemplateModel>(new PrescriptionTemplatesServiceCallDefinitionV2(searchCriteria));
        }
    }
}
