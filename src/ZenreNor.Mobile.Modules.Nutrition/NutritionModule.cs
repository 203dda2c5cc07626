/*
 * Plugs the nutrition module into the core by mapping each of its repository interfaces to a
 * factory lambda, and by registering its localized strings under the "Nutrition" key. The core
 * hands the repository and resource services to Register, which is the module's only entry point.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;

namespace ZenreNor.Mobile.Modules.Nutrition
{
    /// <summary>
    /// Implements IModule so the core can call Register with its repository and resource services.
    /// </summary>
    public class NutritionModule : IModule
    {
        /// <summary>
        /// Each registration passes a lambda that builds a new repository only when the repository
        /// service invokes it, so construction is left to that service rather than done inline
        /// here.
        /// </summary>
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            // Register repositories
            repositoryService.RegisterRepository<IMenuRepository>(() => new MenuRepository());
            // Every repository interface is registered exactly once, and no registration reads
            // another, so their order does not matter.
            repositoryService.RegisterRepository<IPatientMenuRepository>(() => new PatientMenuRepository());
            repositoryService.RegisterRepository<IPatientMenuHolderRepository>(() => new PatientMenuHolderRepository());
            repositoryService.RegisterRepository<IPatientMealGroupRepository>(() => new PatientMealGroupRepository());
            repositoryService.RegisterRepository<IMealMomentRepository>(() => new MealMomentRepository());
            repositoryService.RegisterRepository<IExtraMenuRepository>(() => new ExtraMenuRepository());
            repositoryService.RegisterRepository<IDishRepository>(() => new DishRepository());
            repositoryService.RegisterRepository<IPatientMenuDishInputRepository>(() => new PatientMenuDishInputRepository());
            repositoryService.RegisterRepository<IPatientMenuDishRepository>(() => new PatientMenuDishRepository());
            repositoryService.RegisterRepository<IPreparationRoundRepository>(() => new PreparationRoundRepository());

            // Register resources
            resourceService.RegisterRepository("Nutrition", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
