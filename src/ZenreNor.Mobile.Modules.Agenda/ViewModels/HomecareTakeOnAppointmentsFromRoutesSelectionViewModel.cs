/*
 * Lets the user pick several homecare appointments from a list supplied by the caller and returns
 * the picked ones. The view model acts as its own and only data provider, serving the given list
 * without any service call, and the commit result is the current selection cast to
 * IHomecareAppointment.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class HomecareTakeOnAppointmentsFromRoutesSelectionViewModel : CollectionViewModel<IPatientInfo>,
        ISupportsDataProvider
    {
        private List<IHomecareAppointment> _Appointments;

        public List<IHomecareAppointment> Appointments
        {
            get => _Appointments;
            private set
            {
                _Appointments = value;
                RaisePropertyChanged();
            }
        }

        public HomecareTakeOnAppointmentsFromRoutesSelectionViewModel(List<IHomecareAppointment> appointments)
        {
            Appointments = appointments;

            SelectionMode = CollectionViewSelectionMode.Multiple;
            Mode = ViewModelMode.View;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            if (Appointments == null)
            {
                // A null list reports retrieval as not initiated rather than as an empty result.
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(Appointments));
        }

        #nullable disable

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        protected override object DetermineCommitResult()
        {
            // Every selected item must be an IHomecareAppointment, or the cast throws.
            return SelectedCollection.Cast<IHomecareAppointment>().ToList();
        }
    }
}
