/*
 * Lets the user pick a new moment and an optional note for one administration, then sends the move
 * to the administration repository. Date, Time and the combined DateTime are three views of the
 * same two fields, and each setter raises change events for every view it affects. The constructor
 * starts the picker at the current moment. CommitAsync replaces CurrentObject with what the server
 * returns, and that object becomes the commit result. A failed call cancels the commit instead.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class MoveAdministrationViewModel: ObjectViewModel<Administration>
    {
        private string _note = String.Empty;
        private TimeSpan _time;
        private DateTime _date;

        /// <summary>
        /// Taken from the administration when the view model is built and never changed after that.
        /// </summary>
        public AdministrationItem Item { get; }

        public string Note
        {
            get => _note;
            set
            {
                _note = value;
                RaisePropertyChanged(nameof(Note));
            }
        }

        public TimeSpan Time
        {
            get => _time;
            set
            {
                _time = value;
                RaisePropertyChanged(nameof(Time));
                // DateTime is computed from Date and Time, so a change to either must also notify
                // its bindings.
                RaisePropertyChanged(nameof(DateTime));
            }
        }

        public DateTime Date
        {
            get => _date;
            set
            {
                // Stored as given. Only the DateTime setter cuts the value down to midnight.
                _date = value;
                RaisePropertyChanged(nameof(Date));
                RaisePropertyChanged(nameof(DateTime));
            }
        }

        public DateTime DateTime
        {
            // A Date at midnight plus a Time of 14:30 gives 14:30 on that day. If Date carries its
            // own time of day, that time is added on as well.
            get => Date + Time;
            set
            {
                // Splits the moment into midnight and an offset, so that Date + Time rebuilds the
                // same value.
                _date = value.Date;
                _time = value.TimeOfDay;
                RaisePropertyChanged(nameof(Date));
                RaisePropertyChanged(nameof(Time));
                RaisePropertyChanged(nameof(DateTime));
            }
        }

        public MoveAdministrationViewModel(Administration administration) : base(administration)
        {
            Mode = ViewModelMode.Update;
            // The fully qualified name is needed because, inside this class, DateTime means the
            // property, not the type.
            DateTime = System.DateTime.Now;
            Item = administration.AdministrationItem;
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            var result = await AdministrationRepository.Instance.MoveAdministration(CurrentObject.ObjectId, DateTime, Note).ExecuteAsync().WithActivityIndicatorAsync(this);
            // A null response or a null Result cancels the commit, so the view stays open and
            // CurrentObject stays unchanged.
            if (result?.Result == null)
            {
                e.Cancel = true;
                return;
            }

            // The returned administration takes the place of the old one and is handed back
            // through DetermineCommitResult.
            CurrentObject = result.Result;
        }

        protected override object DetermineCommitResult() => CurrentObject;

        /// <summary>
        /// Discarding reports null, so the caller can tell no move happened.
        /// </summary>
        protected override object DetermineDiscardResult() => null;
    }
}
