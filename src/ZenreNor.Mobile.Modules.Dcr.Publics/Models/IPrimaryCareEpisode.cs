/*
 * Read-only validatable object model exposing an id, an attention flag, a remark, an external code
 * and a start date.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    public interface IPrimaryCareEpisode : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Id { get; }

        bool AttentionValue { get; }

        string Remark { get; }

        string ExternalCode { get; }

        /// <summary>
        /// This is nullable, so callers must handle an episode that has no start date.
        /// </summary>
        DateTime? StartDate { get; }
    }
}
