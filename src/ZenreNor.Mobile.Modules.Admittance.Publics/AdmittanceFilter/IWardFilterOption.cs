using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter
{
    /// <summary>
    /// The filter option for the possible wards.
    /// </summary>
    public interface IWardFilterOption : IBaseAdmittanceServiceCallerFilterOption<IWard>
    {
    }
}
