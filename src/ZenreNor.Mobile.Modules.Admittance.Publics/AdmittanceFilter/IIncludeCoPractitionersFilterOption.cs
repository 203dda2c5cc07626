using ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter.Base;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.AdmittanceFilter
{
    /// <summary>
    /// The filter option whether the patients of the co-practitioners are included.
    /// </summary>
    public interface IIncludeCoPractitionersFilterOption : IBaseAdmittanceFilterOption<bool?>
    {
    }
}
