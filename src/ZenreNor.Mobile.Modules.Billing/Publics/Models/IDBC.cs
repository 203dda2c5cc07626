using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Billing.Publics.Models
{
    /// <summary>
    /// A DBC (diagnosis treatment combination) a workflow order can be billed on.
    /// </summary>
    public interface IDBC : IObjectModel
    {
    }
}
