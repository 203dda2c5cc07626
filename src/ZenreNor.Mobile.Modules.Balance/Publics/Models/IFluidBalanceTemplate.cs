using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Balance.Publics.Models
{
    /// <summary>
    /// The fluid balance template of the user's setting; its ObjectId is the template id.
    /// </summary>
    public interface IFluidBalanceTemplate : IObjectModel
    {
        /// <summary>
        /// Gets the context the balance is kept for: "PAT" (the patient) or "OPN" (the admittance).
        /// </summary>
        string ContextTypeId { get; }
    }
}
