using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// A type of fluid loss.
    /// </summary>
    public interface IFluidLossType : IObjectModel
    {
    }
}
