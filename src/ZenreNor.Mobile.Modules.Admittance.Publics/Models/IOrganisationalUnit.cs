using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Models
{
    /// <summary>
    /// An organisational unit (OPNAME_EENHEID) whose beds and ward locations can be requested.
    /// </summary>
    public interface IOrganisationalUnit : IObjectModel
    {
    }
}
