using System;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// The view model for editing an indirect time.
    /// </summary>
    public class EditHomecareIndirectTimeViewModel : HomecareIndirectTimeViewModel
    {
        /// <summary>
        /// Gets or sets the edited indirect time.
        /// </summary>
        public IHomecareAppointment IndirectTime { get; set; }

        /// <summary>
        /// Gets the view title.
        /// </summary>
        public override string Title => ResourceService.GetResource( "Agenda", "HomeCare_Edit_IndirectTime_Title" );

        /// <summary>
        /// Gets a value indicating whether the edited appointment can be deleted from the actual data source.
        /// </summary>
        /// <value><c>true</c> if the appointment can be deleted.</value>
        public override bool CanDelete => true;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditHomecareIndirectTimeViewModel"/> class.
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda.</param>
        /// <param name="dateWindow">The date window.</param>
        /// <param name="indirectTime">The indirect time.</param>
        /// <param name="useLiveContext">if set to <c>true</c> the view-model will attempt to use live context for its web service calls.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="indirectTime"/> is <c>null</c>.</exception>
        public EditHomecareIndirectTimeViewModel( IAgenda selectedAgenda, TimeWindow dateWindow, IHomecareAppointment indirectTime, bool useLiveContext ) : base( selectedAgenda, dateWindow, useLiveContext )
        {
            // Every populate, delete and description call reads this appointment, so a null value
            // is rejected here instead of failing later.
            IndirectTime = indirectTime ?? throw new ArgumentNullException( nameof( indirectTime ) );
        }

        /// <summary>
        /// Populates the view-model with data from the data source asynchronously.
        /// </summary>
        /// <returns>A task.</returns>
        protected override async Task PopulateObjectDataAsync()
        {
            await base.PopulateObjectDataAsync();

            // Runs after the base populate because the lookup must be filled first. Only the first
            // object id of each activity type is compared with the appointment's mutation reason;
            // if none matches, the selection stays null.
            SelectedActivityType = ActivityTypesLookup.FirstOrDefault( mutationReason => mutationReason.ObjectId.ObjectIds.First() == IndirectTime.MutationReasonObjectId );
            Memo = IndirectTime.Memo;
            // Start is set before end, in the same order the add screen uses, so both times load
            // as stored.
            StartDateTime = IndirectTime.StartDateTime;
            EndDateTime = IndirectTime.EndDateTime;
        }

        /// <summary>
        /// Deletes the edited appointment from the actual data source asynchronously.
        /// <para>This method will only be called if the <see cref="ViewModelModificationModule.ConfirmDelete()"/> call was successful.</para>
        /// </summary>
        /// <returns><c>true</c> if the appointment has been successfully deleted; otherwise <c>false</c>.</returns>
        protected override async Task<Boolean> DoDeleteAsync()
        {
            var deleteAction = RepositoryService.GetRepository<IAppointmentRepository>().DeleteIndirectTimeServiceCaller( IndirectTime.ObjectId );
            // Only the online delete switches to the live context; the offline delete runs the
            // same caller without it.
            await deleteAction.SetLiveContextAsync();
            return await deleteAction.ExecuteAsync();
        }

        /// <summary>
        /// Deletes the edited appointment from the offline data source asynchronously.
        /// <para>This method will only be called if the <see cref="ViewModelModificationModule.ConfirmDelete()"/> call was successful.</para>
        /// </summary>
        /// <returns><c>true</c> if the appointment has been successfully deleted; otherwise <c>false</c>.</returns>
        protected override async Task<Boolean> DoDeleteOfflineAsync()
        {
            // Uses the same repository caller and object id as the online delete; without the live
            // context it runs against whatever context the caller has by default.
            var deleteAction = RepositoryService.GetRepository<IAppointmentRepository>().DeleteIndirectTimeServiceCaller( IndirectTime.ObjectId );
            return await deleteAction.ExecuteAsync();
        }

        /// <summary>
        /// Gets the object description.
        /// </summary>
        /// <returns>The object description.</returns>
        protected override String GetObjectDescription()
        {
            // Used as the description of the object, for example when the user is asked to confirm
            // the delete.
            return IndirectTime.Description;
        }
    }
}
