using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// The definition a radiology request is made from.
    /// </summary>
    public interface IRadiologyRequestDefinition : IObjectModel
    {
    }
}
