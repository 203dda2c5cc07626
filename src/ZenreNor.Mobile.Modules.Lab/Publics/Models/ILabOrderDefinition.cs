using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// The definition of a lab order: the groups of tests that can be ordered.
    /// </summary>
    public interface ILabOrderDefinition : IObjectModel
    {
    }
}
