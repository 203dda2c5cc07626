/*
 * Turns a raw exchange object into a lab order test model. It makes no service call.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Repositories
{
    class LabOrderTestRepository : Repository, ILabOrderTestRepository
    {
        public ILabOrderTest GetLabOrderTestFromExchangeObject(ExchangeObject obj)
        {
            return new LabOrderTest(obj);
        }
    }
}
