using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// A field shown on a function request.
    /// </summary>
    public interface IFunctionRequestField : IObjectModelField
    {
    }
}
