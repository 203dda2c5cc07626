using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter
{
    /// <summary>
    /// The specialism option of the surgery schedule filter.
    /// </summary>
    public interface ISpecialismFilterOption : IBaseServiceCallerFilterOption<ISpecialism, ISpecialism>
    {
    }
}
