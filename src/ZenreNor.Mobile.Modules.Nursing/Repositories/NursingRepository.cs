/*
 * Exposes a shared instance of the nursing repository and builds a caller that fetches the
 * homecare care card template.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Nursing.Repositories
{
    public class NursingRepository : Repository, INursingRepository
    {
        private static NursingRepository _instance;

        public static NursingRepository Instance
        {
            get
            {
                // Resolved lazily from the default service locator and cached; the cast requires
                // the registered INursingRepository to be this class.
                return _instance ?? (_instance = (NursingRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<INursingRepository>());
            }
        }

        public IServiceCaller<IAnswerOverviewTemplate> GetHomecareCareCardServiceCaller()
        {
            // ObjectModel.For wraps the result, and the as cast yields null when the built model
            // is not an IAnswerOverviewTemplate.
            return Factory.CreateObjectServiceCaller<IAnswerOverviewTemplate>(new GetHomecareCareCardServiceCallDefinition(), obj => ObjectModel.For(obj) as IAnswerOverviewTemplate);
        }
    }
}
