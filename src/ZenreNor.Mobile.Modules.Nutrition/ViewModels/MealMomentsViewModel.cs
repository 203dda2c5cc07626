using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// Serves as a viewmodel for a mealmoment selection collection-view.
    /// </summary>
    public class MealMomentsViewModel : CollectionViewModel<Meal>
    {
        /// <summary>
        /// Gets or sets the selected item in the collection
        /// </summary>
        public Meal SelectedItem { get; set; }

        /// <summary>
        /// Represents the command that will be executed when an item is selected from the collection view.
        /// </summary>
        public ICommand SelectItem { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MealMomentsViewModel"/> class.
        /// </summary>
        public MealMomentsViewModel(IEnumerable<Meal> mealMoments)
        {
            // The given collection is shown as is; no loading or filtering happens here.
            CurrentCollection = mealMoments;
            SelectItem = new AsyncCommand(SelectMenuItemExecute);
        }

        private async Task SelectMenuItemExecute(object arg)
        {
            // The argument must be a Meal; any other type throws an invalid cast before the screen
            // closes.
            SelectedItem = (Meal)arg;
            await this.CommitAndCloseAsync();
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            return SelectedItem;
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            // Discarding yields null, so a caller can tell cancellation from a chosen meal.
            return null;
        }

    }
}
