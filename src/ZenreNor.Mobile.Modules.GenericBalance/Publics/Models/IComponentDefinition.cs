using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Models
{
    /// <summary>
    /// The settings of a single balance component.
    /// </summary>
    public interface IComponentDefinition : IObjectModel
    {
    }
}
