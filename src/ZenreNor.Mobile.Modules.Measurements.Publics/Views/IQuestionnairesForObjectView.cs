using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Views
{
    /// <summary>
    /// The questionnaires that belong to one object, such as a fluid administration or loss.
    /// </summary>
    public interface IQuestionnairesForObjectView : IView
    {
    }
}
