using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter
{
    /// <summary>
    /// The specialist option of the surgery schedule filter.
    /// </summary>
    public interface ISpecialistFilterOption : IBaseServiceCallerFilterOption<IPhysician, IPhysician>
    {
    }
}
