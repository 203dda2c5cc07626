using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Views
{
    /// <summary>
    /// The selection of a questionnaire to start an answer set from.
    /// </summary>
    public interface ISelectQuestionnaireView : IView
    {
    }
}
