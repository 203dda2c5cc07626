/*
 * Gives out collection callers for primary care episodes and for attentions. Each is built from a
 * parameterless call definition through the inherited Factory, nothing is fetched until a returned
 * caller is run, and the repository holds no state.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dcr.ServiceCallDefinitions.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Dcr.Models;

namespace ZenreNor.Mobile.Modules.Dcr.Repositories
{
    public class PrimaryCareRepository : Repository, IPrimaryCareRepository
    {
        public IServiceCaller<IEnumerable<IPrimaryCareEpisode>> GetPrimaryCareEpisodesServiceCaller()
        {
            // The definition takes no arguments, so every caller built here describes the same
            // request, with no filter, template or view.
            return Factory.CreateCollectionServiceCaller<IPrimaryCareEpisode, PrimaryCareEpisode>(new GetPrimaryCareEpisodesServiceCallDefinition());
        }

        public IServiceCaller<IEnumerable<IAttention>> GetAttentionsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<IAttention, Attention>(
                new  GetAttentionsServiceCallDefinition());
        }
    }
}
