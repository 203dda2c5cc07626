/*
 * Registers the DDR module's repositories and its localized strings with the application's
 * services. Each repository interface is mapped to a factory lambda, so Register constructs no
 * repository itself; an instance is built only when the service invokes the lambda. The
 * questionnaire interfaces are bound to the legacy implementations through the LegacyRepositories
 * alias.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.Mobile.Modules.DDR.Resources;
using LegacyRepositories = ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;

namespace ZenreNor.Mobile.Modules.DDR
{
    public class DDRModule : IModule
    {
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IQuestionnaireRepository>(
                () => new LegacyRepositories.QuestionnaireRepository());
            repositoryService.RegisterRepository<IQuestionnaireConfigurationRepository>(
                () => new LegacyRepositories.QuestionnaireConfigurationRepository());
            repositoryService.RegisterRepository<IPatientStatusRepository>(() => new PatientStatusRepository());
            repositoryService.RegisterRepository<IAnswerSetRepository>(() => new AnswerSetRepository());

            // String lookups for this module go through the key "DDR", which is backed by the
            // Strings resource manager.
            resourceService.RegisterRepository("DDR", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
