using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <inheritdoc />
    /// <summary>
    /// The viewModel used to display the MealMoments for a specific time.
    /// </summary>
    public class MealMomentOnDateSelectionViewModel : NutritionBaseCollectionViewModel<MealMomentOnDate>
    {
        /// <summary>
        /// Stays null until an item is selected, so a commit without a selection returns null.
        /// </summary>
        private MealMomentOnDate _resultMealMomentOnDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="MealMomentOnDateSelectionViewModel" /> class.
        /// </summary>
        /// <param name="dataProvider">The data provider that describes the available MealMoments.</param>
        public MealMomentOnDateSelectionViewModel(DataProvider dataProvider) : base(dataProvider)
        {
            SelectionCommand = new AsyncCommand(MealMomentOnDateSelected);
        }

        private async Task MealMomentOnDateSelected(object mealMomentOnDate)
        {
            // The selection command must pass a MealMomentOnDate; any other type throws an invalid
            // cast.
            _resultMealMomentOnDate = (MealMomentOnDate)mealMomentOnDate;

            // Committing closes the screen and hands back the chosen meal moment as the result.
            await CommitAndCloseAsync();
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            return _resultMealMomentOnDate;
        }
    }
}
