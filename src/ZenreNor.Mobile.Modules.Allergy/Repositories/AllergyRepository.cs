/*
 * Supplies allergy service callers built from the two service call definitions: a paged caller
 * typed to the public interface, and an unpaged caller typed to the concrete model.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Allergy.Publics.Models;
using ZenreNor.Mobile.Modules.Allergy.Publics.Repositories;
using ZenreNor.Mobile.Modules.Allergy.ServiceCallDefinitions;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Allergy.Repositories
{
    public class AllergyRepository : Repository, IAllergyRepository
    {
        /// <summary>
        /// Resolves the instance registered in AllergyModule through the global service locator.
        /// The cast throws if a different implementation is registered for IAllergyRepository.
        /// </summary>
        public static AllergyRepository Instance => (AllergyRepository) ServiceLocator.Default
            .GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IAllergyRepository>();

        IServiceCaller<IEnumerable<IAllergyObject>> IAllergyRepository.PatientAllergyPagedServiceCaller()
        {
            var serviceCallDefinition = new GetAllergiesPagedServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IAllergyObject, Models.AllergyObject>(serviceCallDefinition);
        }

        /// <summary>
        /// Used by AllergyWidgetViewModel through Instance, because this method is not part of the
        /// explicit interface implementation above.
        /// </summary>
        public IServiceCaller<IEnumerable<Models.AllergyObject>> GetAllergies()
        {
            return Factory.CreateCollectionServiceCaller<Models.AllergyObject>(new GetAllergiesServiceCallDefinition());
        }
    }
}
