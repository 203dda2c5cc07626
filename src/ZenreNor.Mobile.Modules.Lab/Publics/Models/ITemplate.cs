using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A lab template: the tests shown in the lab overview.
    /// </summary>
    public interface ITemplate : IObjectModel
    {
    }
}
