using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// A radiology request made from a request definition in a workflow.
    /// </summary>
    public interface IRadiologyRequest : IObjectModel
    {
    }
}
