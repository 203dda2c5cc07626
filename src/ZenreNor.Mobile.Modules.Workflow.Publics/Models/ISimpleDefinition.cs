/*
 * Pairs an order definition with whether it starts checked, an integer limit and a settable group,
 * the group type listing such definitions in turn.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a SimpleDefinition
    /// </summary>
    public interface ISimpleDefinition : IObjectModel
    {
        IOrderDefinition OrderDefinition { get; }

        bool IsCheckedInitially { get; }

        int Limit { get; }

        ISimpleDefinitionGroup Group { get; set; }
    }
}
