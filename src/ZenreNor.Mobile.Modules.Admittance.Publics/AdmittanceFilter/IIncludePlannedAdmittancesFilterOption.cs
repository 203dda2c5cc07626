using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter
{
    /// <summary>
    /// The filter option whether the planned admittances are included.
    /// </summary>
    public interface IIncludePlannedAdmittancesFilterOption : IBaseAdmittanceFilterOption<bool>
    {
    }
}
