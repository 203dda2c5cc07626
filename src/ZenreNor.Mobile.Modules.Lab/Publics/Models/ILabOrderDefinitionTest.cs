using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A test that can be ordered in a lab order definition.
    /// </summary>
    public interface ILabOrderDefinitionTest : IObjectModel
    {
    }
}
