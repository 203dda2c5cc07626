using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A group of tests in a lab order definition.
    /// </summary>
    public interface ILabOrderTestGroup : IObjectModel
    {
    }
}
