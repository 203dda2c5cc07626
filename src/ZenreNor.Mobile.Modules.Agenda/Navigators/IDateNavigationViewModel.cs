using System;

namespace ZenreNor.Mobile.Modules.Agenda.Navigators
{
    /// <summary>
    /// A view model whose date an <see cref="IDateNavigator"/> moves: the selected date and sub-agenda.
    /// </summary>
    public interface IDateNavigationViewModel
    {
        /// <summary>
        /// The date shown.
        /// </summary>
        DateTime SelectedDate { get; }

        /// <summary>
        /// The id of the selected sub-agenda, or null.
        /// </summary>
        string SelectedSubAgenda { get; }
    }
}
