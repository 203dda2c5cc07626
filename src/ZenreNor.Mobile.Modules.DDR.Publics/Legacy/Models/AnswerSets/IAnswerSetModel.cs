using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets
{
    /// <summary>
    /// Interface for models representing an answer set.
    /// </summary>
    public interface IAnswerSetModel : IObjectModel
    {
        /// <summary>
        /// Reference of the answer set on the server, set again after posting.
        /// </summary>
        HiXObjectReference ObjectId { get; set; }

        /// <summary>
        /// Executes a POST action on the current answer set.
        /// </summary>
        /// <returns>Returns the id of the newly created Server Answer Set object.</returns>
        Task<HiXObjectReference> PostAsync();
    }
}
