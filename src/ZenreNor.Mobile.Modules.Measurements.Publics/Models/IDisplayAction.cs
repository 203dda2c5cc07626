/*
 * Action display settings: whether the action is shown and whether its execution time is fixed.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IDisplayAction : IObjectModel
    {
        bool ShowAction { get; }

        bool FixedExecutionTime { get; }
    }
}
