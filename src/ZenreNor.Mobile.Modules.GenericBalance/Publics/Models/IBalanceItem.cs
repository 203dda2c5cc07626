using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Models
{
    /// <summary>
    /// One registered item (value and unit) of a balance component.
    /// </summary>
    public interface IBalanceItem : IObjectModel
    {
    }
}
