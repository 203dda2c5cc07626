using System;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// The view model for adding an indirect time.
    /// </summary>
    public class AddHomecareIndirectTimeViewModel : HomecareIndirectTimeViewModel
    {
        /// <summary>
        /// Gets the view title.
        /// </summary>
        public override string Title => ResourceService.GetResource( "Agenda", "HomeCare_Add_IndirectTime_Title" );

        /// <summary>
        /// Gets a value indicating whether the edited appointment can be deleted from the actual data source.
        /// </summary>
        /// <value><c>true</c> if the appointment can be deleted.</value>
        public override bool CanDelete => false;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddHomecareIndirectTimeViewModel"/> class.
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda.</param>
        /// <param name="dateWindow">The date window.</param>
        /// <param name="useLiveContext">if set to <c>true</c> the view-model will attempt to use live context for its web service calls.</param>
        public AddHomecareIndirectTimeViewModel(IAgenda selectedAgenda, TimeWindow dateWindow, bool useLiveContext) : base(selectedAgenda, dateWindow, useLiveContext) { }

        /// <summary>
        /// Populates the view-model with data from the data source asynchronously.
        /// </summary>
        /// <returns>A task.</returns>
        protected override async Task PopulateObjectDataAsync()
        {
            // The base populates shared state such as the activity type lookup first, so the
            // values set below are not overwritten by it.
            await base.PopulateObjectDataAsync();

            Memo = String.Empty;
            // Date is taken as the start of the selected day, so adding the current hour gives a
            // whole hour with no minutes; at 14:37 the entry starts at 14:00 on that day.
            StartDateTime = Date.AddHours( DateTime.Now.Hour );
            // A new entry starts with zero duration; the user moves the end time forward.
            EndDateTime = StartDateTime;
        }
    }
}
