using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter
{
    /// <summary>
    /// The filter option for the possible specialisms.
    /// </summary>
    public interface ISpecialismFilterOption : IBaseAdmittanceServiceCallerFilterOption<ISpecialism>
    {
    }
}
