/*
 * Repository returning a service caller for answer overview templates. It takes no parameters, so
 * it gives no way to narrow the request.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Repositories
{
    public interface IPatientStatusRepository : IRepository
    {
        IServiceCaller<IEnumerable<IAnswerOverviewTemplate>> GetMyMobileAnswerOverviewTemplatesServiceCaller();
    }
}
