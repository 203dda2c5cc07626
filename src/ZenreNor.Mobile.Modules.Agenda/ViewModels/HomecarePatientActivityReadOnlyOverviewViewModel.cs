/*
 * Builds a read-only overview for one patient by fetching a single page view through ActionLink
 * during data initialization and adding it to Pages. Pages and SelectedPageIndex are the state a
 * paging view can work with. The patient object decides which view is requested. An appointment
 * slot gets the restricted start page. An object with one of two patient class ids gets the
 * patient info view. Any other patient leaves Pages empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class HomecarePatientActivityReadOnlyOverviewViewModel : ViewModel
    {
        private readonly ServiceCallContext _context;
        private int _selectedPageIndex;
        private ObservableCollection<IViewViewModelPair> _pages = new ObservableCollection<IViewViewModelPair>();

        public HomecarePatientActivityReadOnlyOverviewViewModel(IPatientInfo patient, ServiceCallContext context)
        {
            // The context is required because every ActionLink call in InitializeDataAsync passes
            // it on.
            _context = context ?? throw new ArgumentNullException(nameof(context));
            Patient = patient;
        }

        public IPatientInfo Patient { get; }

        public ObservableCollection<IViewViewModelPair> Pages
        {
            get => _pages;
            set
            {
                // Replacing the whole collection raises a property change so bindings move to the
                // new instance, while items added later through Add are announced by the
                // collection itself.
                _pages = value;
                
                RaisePropertyChanged(nameof(Pages));
            }
        }

        public int SelectedPageIndex
        {
            get => _selectedPageIndex;
            set
            {
                _selectedPageIndex = value;
                RaisePropertyChanged(nameof(SelectedPageIndex));
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // The slot test runs first, so a patient that is also an appointment slot never
            // reaches the class-id branch.
            if (Patient is IAppointmentSlot slot)
            {
                var view = await ActionLink.ExecuteAsync<IViewViewModelPair>("HomecareActivityOverview/GetPatientRestrictedStartPageView", slot, _context);
                Pages.Add(view);
            }
            else if (Patient.ObjectId?.ClassId == "PATIENT_PATIENT" ||
                     Patient.ObjectId?.ClassId == "PATIENT_PATLAST")
            {
                var view = await ActionLink.ExecuteAsync<IViewViewModelPair>("PatientInfo/GetPatientInfoView",
                    Patient,
                    null, true, _context);
                Pages.Add(view);
            }
        }
    }
}
