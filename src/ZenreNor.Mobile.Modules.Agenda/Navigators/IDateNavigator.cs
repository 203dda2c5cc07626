using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.Navigators
{
    /// <summary>
    /// Decides which dates an agenda screen can show and to which date its previous and next day buttons go.
    /// </summary>
    public interface IDateNavigator
    {
        /// <summary>
        /// The first date that can be picked.
        /// </summary>
        DateTime MinimumDate { get; }

        /// <summary>
        /// The last date that can be picked.
        /// </summary>
        DateTime MaximumDate { get; }

        /// <summary>
        /// Binds the navigator to the view model whose selected date and sub-agenda it navigates from, and returns it.
        /// </summary>
        IDateNavigator Initialize(IDateNavigationViewModel dateNavigationViewModel);

        /// <summary>
        /// The date the next day button goes to.
        /// </summary>
        Task<DateTime> GetNextDayAsync();

        /// <summary>
        /// The date the previous day button goes to.
        /// </summary>
        Task<DateTime> GetPreviousDayAsync();
    }
}
