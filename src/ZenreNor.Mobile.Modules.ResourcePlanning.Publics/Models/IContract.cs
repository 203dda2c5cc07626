using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models
{
    /// <summary>
    /// A contract of a staff member (class STAFF_CONTRACT); its fields are reached through the ObjectModel indexer.
    /// </summary>
    public interface IContract : IObjectModel
    {
    }
}
