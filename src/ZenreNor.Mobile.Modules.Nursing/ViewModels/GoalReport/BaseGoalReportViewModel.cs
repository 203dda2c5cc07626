using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.GoalReport
{
    /// <inheritdoc />
    /// <summary>
    /// Provides the base view model for the <see cref="T:Mobile.Modules.Nursing.Models.GoalReport" />.
    /// </summary>
    public class BaseGoalReportViewModel : CollectionViewModel<GoalRegistration>
    {
        /// <summary>
        /// Gets or sets the item actions related to goal report answer sets.
        /// </summary>
        /// <value>
        /// The goal registration item actions.
        /// </value>
        public List<ItemAction> GoalRegistrationItemActions { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ZenreNor.Mobile.Modules.Nursing.ViewModels.GoalReport.BaseGoalReportViewModel" /> class.
        /// </summary>
        public BaseGoalReportViewModel()
        {
            // The Edit action casts its argument with "as", so any object that is not an
            // IAnswerSet arrives as null and is ignored.
            GoalRegistrationItemActions = new List<ItemAction>
            {
                new ItemAction(ResourceService.GetResource("Application", "Edit"),
                    async obj => await EditGoalReportAnswerSetAsync(obj as IAnswerSet))
            };
        }

        /// <summary>
        /// Edits the <paramref name="answerSet"/> asynchronously.
        /// </summary>
        /// <param name="answerSet">The answer set.</param>
        /// <returns></returns>
        private async Task EditGoalReportAnswerSetAsync(IAnswerSet answerSet)
        {
            // Silently returns for a missing or wrongly typed answer set, so no navigation takes
            // place.
            if (answerSet == null)
            {
                return;
            }

            // Passed so that the edit screen saves the answer set on its own.
            const bool autoSave = true;
            IAnswerSetModel result = await ActionLink.ExecuteAsync<IAnswerSetModel>(
                    "LegacyAnswerSet/EditAnswerSetAsync", answerSet.ObjectId, autoSave);

            // A null result means nothing was saved, so the list is refreshed only after a real
            // edit.
            if (result != null)
            {
                await ((ISupportsRefresh)this).RefreshAsync();
            }
        }
    }
}
