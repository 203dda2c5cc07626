/*
 * Backs the patient information page, starting from the patient passed in. Initialization asks
 * whether a passport photo can be taken, reloads the full patient record by patient number, and
 * fetches the practitioner source chosen by DossierSettings. Commands dial numbers read from
 * CurrentObject fields, open maps for the address, take a passport photo and open contact details.
 * An optional ServiceCallContext replaces the context of both service callers this class builds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.PhoneCall;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Publics;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models.Enums;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Dossier.ViewModels
{
	class PatientInfoViewModel : ObjectViewModel<ObjectModel>
	{
		private IPatientInfo _patient;
		private byte[] _patientPhoto;
		private IServiceCaller<IEnumerable<ICoreDataRow>> _patientInfoServiceCaller;
		private IGeneralPractitioner _generalPractitioner;

		/// <summary>
		/// When it is not null, this replaces the context of the patient and practitioner callers
		/// and is also handed to the contact-details view model.
		/// </summary>
		private readonly ServiceCallContext ContextOverride;

		public bool ShowPractioner { get; }

		public AsyncCommand PatientDialerCommand { get; }
		public AsyncCommand PassportPhotoCommand { get; }
		public AsyncCommand PharmacyDialerCommand { get; }
		public AsyncCommand GeneralPractitionerDialerCommand { get; }
		public AsyncCommand GeneralPracticeDialerCommand { get; }
		public AsyncCommand NavigateContactsCommand { get; }
		public AsyncCommand OpenMapsCommand { get; }
		private bool _canTakePassportPhoto;

		/// <summary>
		/// Resolved from the service locator on each access rather than held in a field.
		/// </summary>
		private IMapsService MapsService => ServiceLocator.Default.GetService<IMapsService>();

		public IPatientInfo Patient
		{
			get => _patient;
			private set
			{
				_patient = value;
				RaisePropertyChanged(nameof(Patient));
			}
		}

		public byte[] PatientPhoto
		{
			get => _patientPhoto;
			private set
			{
				_patientPhoto = value;
				RaisePropertyChanged(nameof(PatientPhoto));
			}
		}

		public IList<IPatientNavigationObject> PatientNavigationObjects { get; }

		public IServiceCaller<IEnumerable<ICoreDataRow>> PatientInfoServiceCaller
		{
			get => _patientInfoServiceCaller;
			private set
			{
				_patientInfoServiceCaller = value;
				RaisePropertyChanged(nameof(PatientInfoServiceCaller));
			}
		}

		public IGeneralPractitioner GeneralPractitioner
		{
			get => _generalPractitioner;
			private set
			{
				_generalPractitioner = value;
				RaisePropertyChanged(nameof(GeneralPractitioner));
			}
		}

		public PatientInfoViewModel(IPatientInfo patient, IServiceCaller<IEnumerable<ICoreDataRow>> serviceCaller, bool showPractionerPage, ServiceCallContext contextOverride)
		{
            ContextOverride = contextOverride;
			Patient = patient;
			// The patient is cast to ObjectModel, so it must also be an ObjectModel or the
			// constructor throws InvalidCastException. The field lookups in the commands rely on
			// this.
			CurrentObject = (ObjectModel)patient;

			// Maps can open only when the AddressLine field is not an EmptyObjectModelField. A
			// null CurrentObject also allows it, because the is-test is false for null.
			// RetrievePatientAsync re-evaluates this after reloading.
			OpenMapsCommand = new AsyncCommand(async obj => await OpenMapsAsync(obj), obj=> !(CurrentObject?["AddressLine"] is EmptyObjectModelField));

			// PassportPhotoExecute is awaited, so this command completes after the photo
			// arrives, and any exception it throws reaches the command.
			PassportPhotoCommand = new AsyncCommand(async (obj) =>
			{
				await PassportPhotoExecute();
			});

			// Dials the numbers stored on IPatientInfo, while the display name comes from the
			// PatientListName field.
			PatientDialerCommand = new AsyncCommand(async (obj) =>
			{
				await ConvertNumberAsync(Patient);
			});

			// Each of the three dialer commands below passes a first number, a second number and a
			// display name, all read from CurrentObject fields and cast to string.
			PharmacyDialerCommand = new AsyncCommand(async (obj) =>
			{
				await CallPatientHandler.CallPhoneNumberAsync(
					(string) CurrentObject["PharmaciPhoneNumber1"].Value,
					(string) CurrentObject["PharmaciPhoneNumber2"].Value,
					(string)CurrentObject["PharmaciName"].Value);
			});

			GeneralPractitionerDialerCommand = new AsyncCommand(async (obj) =>
			{
				await CallPatientHandler.CallPhoneNumberAsync(
					(string) CurrentObject["GeneralPractitionerPhoneNumber1"].Value,
					(string) CurrentObject["GeneralPractitionerPhoneNumber2"].Value,
					(string)CurrentObject["GeneralPractitionerName"].Value);
			});

			GeneralPracticeDialerCommand = new AsyncCommand(async (obj) =>
			{
				await CallPatientHandler.CallPhoneNumberAsync(
					(string) CurrentObject["GeneralPracticePhoneNumber1"].Value,
					(string) CurrentObject["GeneralPracticePhoneNumber2"].Value,
					(string)CurrentObject["GeneralPracticeName"].Value);
			});

			// Opens the contact details as a view and view-model pair built lazily by factories,
			// passing the current patient and the context override.
			NavigateContactsCommand = new AsyncCommand((obj) => NavigationService.NavigateToAsync(new ViewViewModelPair(()=>ServiceLocator.Default.GetService<IViewService>().GetView<IPatientDetailContactView>(), ()=>new PatientDetailContactViewModel(Patient, ContextOverride)), true));

			PatientNavigationObjects = new ObservableCollection<IPatientNavigationObject>();
			PatientInfoServiceCaller = serviceCaller;
			ShowPractioner = showPractionerPage;
		}

		private async Task PassportPhotoExecute()
		{
			// The multimedia module is reached through an action link name. The returned bytes
			// replace the photo and raise a change notification.
			PatientPhoto = await ActionLink.ExecuteAsync<byte[]>("MultimediaPassportPhoto/TakePassportPhotoAsync", Patient);
		}

		private async Task OpenMapsAsync(object patient)
		{
			// Maps open only after the user confirms the alert.
			var isOpenMaps = await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Dossier", "PatientDetail_OpenMaps"), " ", ResourceService.GetResource("Commands", "YesCommand"));
			if(isOpenMaps)
			{
				try
				{
					// Any failure to open maps is logged and swallowed, so the command itself does
					// not fail.
					MapsService.OpenMaps(CurrentObject["AddressLine"].DisplayValue);
				}
				catch (Exception e)
				{
					LogService.LogException(e);
				}
			}
		}

		private async Task ConvertNumberAsync(object patient)
		{
			var patientInfo = (IPatientInfo) patient;
			await CallPatientHandler.CallPhoneNumberAsync(patientInfo.PhoneNumber1, patientInfo.PhoneNumber2, (string)CurrentObject["PatientListName"].Value);
		}

		public bool CanTakePassportPhoto
		{
			get { return _canTakePassportPhoto; }
			set
			{
				_canTakePassportPhoto = value;
				RaisePropertyChanged(nameof(CanTakePassportPhoto));
			}
		}

		protected override async Task InitializeDataAsync()
		{
			// The photo capability is checked through an action link with the passport photo
			// action type, before the patient reload.
			CanTakePassportPhoto = await ActionLink.ExecuteAsync<bool>("MultimediaAction/CanTakePhoto", ActionType.PassportPhoto);
			// The activity indicator covers only the patient reload, not the practitioner fetch
			// that follows.
			await RetrievePatientAsync().WithActivityIndicatorAsync(this);
			await RetrievePractitionerAsync();
		}

		private async Task RetrievePatientAsync()
		{
			try
			{
				var patientServiceCaller = RepositoryService.GetRepository<IPatientRepository>()
					.PatientsByNumberServiceCaller(Patient.PatientNumber, ApplicationInfo.ApplicationViewFolder + "HomecarePatientByNumber");

                if (ContextOverride != null)
                    patientServiceCaller.Context = ContextOverride;

				ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => SetCallingContext(patientServiceCaller));
				var result = (await patientServiceCaller.ExecuteAsync()).Result;
				// A null or empty result leaves the patient passed to the constructor in place.
				if (result?.FirstOrDefault() == null) return;
				Patient = result.First();

				// This cast requires the returned patient to be an ObjectModel as well.
				CurrentObject = (ObjectModel)Patient;
			}
			finally
			{
				// Runs even when the call throws or returns nothing, so the maps command's
				// availability follows the latest CurrentObject.
				OpenMapsCommand?.InvalidateCanExecute();
			}
		}

		private async Task RetrievePractitionerAsync()
		{
			IServiceCaller<IGeneralPractitioner> caller = null;

			// Only two settings are handled. Any other value throws NotSupportedException before a
			// service call is made.
			switch (DossierSettings.PractitionerViewSetting)
			{
				case PractitionerViewSettings.FromCurrentAdmittance:
					caller = RepositoryService.GetRepository<Modules.Admittance.Publics.Repositories.IAdmittanceRepository>().GetPhysicianFromCurrentAdmittanceServiceCaller();
					break;

				case PractitionerViewSettings.FromGeneralPractitioner:
					caller = RepositoryService.GetRepository<IGeneralPractitionerRepository>().GeneralPractitionerServiceCaller();
					break;

				default:
					throw new NotSupportedException($"{nameof(PractitionerViewSettings)} {DossierSettings.PractitionerViewSetting} not supported");
			}

			if (ContextOverride != null)
				caller.Context = ContextOverride;

            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => SetCallingContext(caller));
			var generalPractitioner = await caller.ExecuteAsync();
			// A null result sets GeneralPractitioner to null.
			GeneralPractitioner = generalPractitioner.Result;
		}
	}
}
