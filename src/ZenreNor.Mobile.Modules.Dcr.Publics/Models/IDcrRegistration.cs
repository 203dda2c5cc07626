/*
 * Validatable object model whose only member of its own exposes the episode collection items.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    public interface IDcrRegistration : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        IEnumerable<IIcpcEpisodeCollectionItem> EpisodeCollectionItems { get; }
    }
}
