/*
 * Repository that returns a service caller for the answer sets of one questionnaire on one linked
 * object. The HasOptions argument carries the data template, view name, filter set and sort
 * options for that call.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Repositories
{
    public interface IAnswerSetRepository : IRepository
    {
        IServiceCaller<IEnumerable<IAnswerSet>> GetAnswerSetsForLinkedObjectServiceCaller(HiXObjectReference questionnaireId,
            HiXObjectReference linkedObjectId, HasOptions hasOptions);
    }
}
