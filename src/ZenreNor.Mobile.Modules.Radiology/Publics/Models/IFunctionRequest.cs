using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// A (draft) function request, edited before its procedure codes are picked in the node tree.
    /// </summary>
    public interface IFunctionRequest : IObjectModel
    {
        /// <summary>
        /// Prepares the fields of the request for editing.
        /// </summary>
        Task InitializeFieldsAsync();

        /// <summary>
        /// Shows or hides the clinical state field.
        /// </summary>
        void SetClinicalStateFieldVisible(bool isVisible);
    }
}
