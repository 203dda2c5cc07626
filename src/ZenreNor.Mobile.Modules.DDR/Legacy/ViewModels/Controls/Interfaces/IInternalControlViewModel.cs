/*
 * Contract for a legacy questionnaire control view model, combining the base control, region field
 * container and view model interfaces. Implementers hold their sequence number, treelay item,
 * answer set, step item, and wizard and calculation settings. They also expose members for
 * committing and setting answers, validating, and checking required fields. IAnswerSetHandler
 * takes this type when setting an answer and recomputing visibility.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Extensions;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.EventArguments;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces
{
    public interface IInternalControlViewModel: IBaseControlViewModel, IRegionFieldContainer, Core.Mvvm.IViewModel
    {
        #region Properties

        int SequenceNumber { get; }

        ITreelayItem TreelayItem { get; set; }

        AnswerSetModel AnswerSet { get; set; }

        AnswerSetStepItemModel AnswerSetStepItem { get; set; }

        IWizardProperties WizardProperties { get; set; }

        ICalculationConfiguration CalculationConfiguration { get; set; }

        string ErrorMessage { get; set; }

        string DebugText { get;}

        HiXObjectReference QuestionnaireItemId { get; }

        #endregion
            
        /// <summary>
        /// Committing into the answer set and the async SetAnswerAsync are separate members, so
        /// callers choose whether and when each one runs.
        /// </summary>
        void CommitAnswerInAnswerSet();

        Task<bool> SetAnswerAsync();

        /// <summary>
        /// Validate returns the same ValidationResult type that
        /// ISupportsControlViewModelValidation.ValidateControlViewModels returns.
        /// </summary>
        ValidationResult Validate();
        
        void SetGivenAnswer(IAnswerWrapper answer);

        bool IsFilledRequiredField();
    }
}
