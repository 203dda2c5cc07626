/*
 * Contract for an object driving a legacy answer set through async initialize and proceed steps,
 * answer setting with visible-control recomputation, and its visibility processor.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Processors;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers.Interfaces
{
    internal interface IAnswerSetHandler
    {
        QuestionnaireVisibilityProcessor QuestionnaireVisibilityProcessor { get; }
        Task InitializeAsync();

        Task ProceedAsync();

        Task SetAnswerAndDetermineVisibleControlViewModelsAsync(IInternalControlViewModel controlViewModel);
    }
}
