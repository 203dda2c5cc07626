using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter
{
    /// <summary>
    /// The hospital location option of the surgery schedule filter.
    /// </summary>
    public interface IHospitalLocationFilterOption : IBaseServiceCallerFilterOption<IHospitalLocation, IHospitalLocation>
    {
    }
}
