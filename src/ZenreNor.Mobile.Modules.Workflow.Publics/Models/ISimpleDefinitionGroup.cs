/*
 * Groups simple definitions in a mutable list together with a display type string for the group.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    public interface ISimpleDefinitionGroup : IObjectModel
    {
        List<ISimpleDefinition> SimpleDefinitions { get; }

        string DisplayType { get; }
    }
}
