using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Models
{
    /// <summary>
    /// A moment at which a balance was validated.
    /// </summary>
    public interface IBalanceValidation : IObjectModel
    {
    }
}
