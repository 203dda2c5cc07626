using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    /// <summary>
    /// A region in the step-by-step order entry that can check its own fields.
    /// </summary>
    public interface IWorkflowRegionViewModel
    {
        /// <summary>
        ///  Kijkt welke velden er niet aan de verwachtingen voldoen.
        /// </summary>
        Task<ValidationResult> ValidateContentAsync();
    }
}
