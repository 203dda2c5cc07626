/*
 * Dialog view model that edits an arrival and departure time pair and hands that pair back as its
 * commit result. CanCommit refuses a departure before the arrival and sets a localized error text
 * for the view. Otherwise it clears the error and defers to the base rule.
 */
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Extensions;
using System;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    internal class HomecarePatientArrivalAndDepartureTimeSelectionViewModel : ViewModel
    {
        private string _departureTimeError;
        public ArrivalAndDepartureTimeSelection ArrivalAndDepartureTimeSelection { get; }

        public string DepartureTimeError
        {
            get => _departureTimeError;
            private set
            {
                _departureTimeError = value;
                RaisePropertyChanged(nameof(DepartureTimeError));
            }
        }

        public HomecarePatientArrivalAndDepartureTimeSelectionViewModel(TimeSpan arrivalTime, TimeSpan departureTime)
        {
            ArrivalAndDepartureTimeSelection = new ArrivalAndDepartureTimeSelection(arrivalTime, departureTime);
            Mode = ViewModelMode.EditNotNew;
        }

        protected override object DetermineCommitResult()
        {
            return ArrivalAndDepartureTimeSelection;
        }

        public override bool CanCommit()
        {
            if (IsDepartureTimeBeforeArrivalTime())
            {
                DepartureTimeError = ResourceService.GetResource("Agenda", "DepartureTimeBeforeArrivalTimeError");
                return false;
            }

            // Resetting to an empty string removes an error left over from an earlier failed
            // attempt once the times have been corrected.
            DepartureTimeError = string.Empty;
            return base.CanCommit();
        }

        private bool IsDepartureTimeBeforeArrivalTime()
        {
            // Both times go through TruncateSeconds before the comparison, and the comparison is
            // strict, so a departure equal to the arrival is accepted.
            return ArrivalAndDepartureTimeSelection.DepartureTime.TruncateSeconds() < ArrivalAndDepartureTimeSelection.ArrivalTime.TruncateSeconds();
        }
    }
}
