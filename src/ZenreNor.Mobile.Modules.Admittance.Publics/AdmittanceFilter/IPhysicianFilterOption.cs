using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter
{
    /// <summary>
    /// The filter option for the possible physicians.
    /// </summary>
    public interface IPhysicianFilterOption : IBaseAdmittanceServiceCallerFilterOption<IPhysician>
    {
    }
}
