using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Models the view to show and select a (To)date-time for the nursing activity.
    /// </summary>
    /// <seealso cref="ViewModel" />
    internal sealed class SelectDateTimeViewModel : ViewModel
    {
        /// <summary>
        /// Gets or sets the selected (to)date for the activity.
        /// </summary>
        /// <value>The selected (to)date.</value>
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Holds the starting date; it is returned when the user discards.
        /// </summary>
        public DateTime ActivityDate { get; set; }

        #region Constructors

        public SelectDateTimeViewModel(DateTime currentDate)
        {
            // Edit mode, so the view offers commit and discard actions.
            this.Mode = ViewModelMode.Edit;
            this.ToDate = currentDate;
            this.ActivityDate = currentDate;
        }

        #endregion

        #region Commit
        /// <summary>
        /// Confirms the discard without asking the user.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Discarding never asks for confirmation, because it only returns the original date.
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }

        /// <summary>
        /// Determines the value of the commit result.
        /// <remarks>The assigned dates will be returned to the caller.</remarks>
        /// </summary>
        /// <returns>The value of the commit result.</returns>
        protected override object DetermineCommitResult() => ToDate;

        /// <summary>
        /// Determines the value of the discard result.
        /// <remarks>The assigned dates will be returned to the caller.</remarks>
        /// </summary>
        /// <returns>The value of the discard result.</returns>
        protected override object DetermineDiscardResult() => ActivityDate;

        #endregion
    }
}
