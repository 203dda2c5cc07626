using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Views
{
    /// <summary>
    /// The selection of a free time slot of the sub-agendas.
    /// </summary>
    public interface ISelectTimeSlotView : IView
    {
    }
}
