/*
 * Drives the last step of adding billing acts for a patient from a template group. The constructor
 * fixes the date range and copies the selected template items. It also starts two unawaited loads
 * that fill the applicant and executor lists and preselect the first entry of each. Commit posts
 * one add-act call per still-selected item, stamped with applicant, executor, date and a location
 * taken from the current context filter. Items that succeed get their act attached and are
 * deselected, so after a partial failure a second commit resends only the failed ones. Whatever
 * the outcome, the base commit runs and an AddActActionMessage is sent.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Messages;
using ZenreNor.Mobile.Modules.Billing.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Billing.Resources;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Billing.ViewModels
{
	public class ActAddViewModel : ObjectViewModel<ITemplateGroup>
	{
		#region constructor

		public ActAddViewModel( IPatientInfo patient, ITemplateGroup currentObject ) : base( currentObject )
		{
			Mode = ViewModelMode.Edit;
			// _patient must be assigned before the executor load starts below, because
			// GetExecutorsForCurrentUserAsync reads Patient.ObjectId synchronously before its
			// first await.
			_patient = patient;
			HeaderText = ServiceLocator.Default.GetService<IResourceService>()
					   .GetResource( "Billing", "Add_Action_Title" ) + " (3 / 3) ";
			ActDate = DateTime.Now.Date;
			MaxDate = DateTime.Now.Date;
			// Unlike ActDate and MaxDate, this keeps the current time of day, so the lower bound
			// is exactly one year before now rather than midnight.
			MinDate = DateTime.Now.AddYears( -1 );

			Applicants = new List<IPhysician>();
			Executors = new List<IPhysician>();
			// Both loads are async void and not awaited, so the constructor returns with empty
			// lists; they are plain List<T> instances, so only the later Applicant/Executor
			// assignments raise notifications.
			GetApplicantsForCurrentUserAsync();
			GetExecutorsForCurrentUserAsync();

			SelectedTemplateItems = new ObservableCollection<object>();
			// Each selected item's Number is reset to OrgNumber; commit copies Number into
			// OrgNumber after editing, so reopening shows the last committed count. The casts
			// require every item to be a TemplateItemObject.
			foreach ( var tItem in currentObject.TemplateItems.Where( x => x.Selected ) )
			{
				( (TemplateItemObject)tItem ).Number = ( (TemplateItemObject)tItem ).OrgNumber;
				SelectedTemplateItems.Add( tItem );
			}
		}

		#endregion

		#region properties

		private IPatientInfo _patient = null;
		public IPatientInfo Patient
		{
			get => _patient;
			private set
			{
				_patient = value;
				RaisePropertyChanged( () => Patient );
			}
		}

		private DateTime _actDate;
		public DateTime ActDate
		{
			get => _actDate;
			set
			{
				_actDate = value;
				RaisePropertyChanged( () => ActDate );
			}
		}

		private string _headerText;
		public string HeaderText
		{
			get => _headerText;
			set
			{
				_headerText = value;
				RaisePropertyChanged( () => HeaderText );
			}
		}

		private List<IPhysician> _applicants;
		public List<IPhysician> Applicants
		{
			get => _applicants;
			set
			{
				_applicants = value;
				RaisePropertyChanged( () => Applicants );
			}
		}

		private IPhysician _applicant;
		public IPhysician Applicant
		{
			get => _applicant;
			set
			{
				_applicant = value;
				RaisePropertyChanged( () => Applicant );
			}
		}

		private List<IPhysician> _executors;
		public List<IPhysician> Executors
		{
			get => _executors;
			set
			{
				_executors = value;
				RaisePropertyChanged( () => Executors );
			}
		}

		private IPhysician _executor;
		public IPhysician Executor
		{
			get => _executor;
			set
			{
				_executor = value;
				RaisePropertyChanged( () => Executor );
			}
		}

		private DateTime _maxDate;
		public DateTime MaxDate
		{
			get => _maxDate;
			set
			{
				_maxDate = value;
				RaisePropertyChanged( () => MaxDate );
			}
		}

		private DateTime _minDate;
		public DateTime MinDate
		{
			get => _minDate;
			set
			{
				_minDate = value;
				RaisePropertyChanged( () => MinDate );
			}
		}

		public ObservableCollection<object> SelectedTemplateItems { get; set; }

		#endregion

		#region Applicant

		/// <summary>
		/// Merges the input-context physicians with the physician of the current admittance,
		/// deduplicated by Name. A null DataSource returns before the admittance physician is added
		/// and before any Applicant is chosen.
		/// </summary>
		private async void GetApplicantsForCurrentUserAsync()
		{
			var serviceCaller = RepositoryService
							   .GetRepository<ISystemRepository>()
							   .GetInputContextPhysiciansServiceCaller();
			await serviceCaller.ExecuteAsync();

			if ( serviceCaller.DataSource == null )
			{
				return;
			}

			foreach ( var physician in serviceCaller.DataSource )
			{
				if ( !Applicants.Exists( x => x.Name == physician.Name ) )
				{
					Applicants.Add( physician );
				}
			}

			var admittanceCaller = RepositoryService
								  .GetRepository<IBillingRepository>()
								  .GetPhysicianFromCurrentAdmittanceServiceCaller();

			if ( admittanceCaller != null )
			{
				var result = await admittanceCaller.ExecuteAsync();
				var admittancePhysician = result.Result;

				// The admittance physician is appended last, so it only becomes the default
				// applicant when the input-context list produced nothing.
				if ( admittancePhysician != null && !Applicants.Exists( x => x.Name == admittancePhysician.Name ) )
				{
					Applicants.Add( admittancePhysician );
				}
			}


			if ( Applicants.Count > 0 )
			Applicant = Applicants.First();
		}

		#endregion

		#region Executors

		/// <summary>
		/// Chooses the executor source by the patient object's class: for "SEH_SEHREG" the fellow
		/// practitioners of the registration, otherwise the input-context physicians. Entries are
		/// deduplicated by PhysicianCode, not by Name as applicants are.
		/// </summary>
		private async void GetExecutorsForCurrentUserAsync()
		{
			List<IPhysician> physicians;
			if ( Patient.ObjectId?.ClassId == "SEH_SEHREG" )
			{
				var caller = RepositoryService
							.GetRepository<IRegistrationRepository>()
							.GetRegistrationServiceCaller( Patient.ObjectId );

				if ( caller != null )
				{
					await caller.ExecuteAsync();
					var registration = caller.DataSource;

					// A missing registration yields an empty list, so no executor is preselected;
					// a missing caller returns before any list work.
					physicians = new List<IPhysician>();
					if ( registration != null )
					{
						foreach ( var fellowPractitioner in registration.FellowPractitioners )
						{
							physicians.Add( fellowPractitioner.Physician );
						}
					}
				}
				else
				{
					return;
				}
			}
			else
			{
				var serviceCaller = RepositoryService
							.GetRepository<ISystemRepository>()
							.GetInputContextPhysiciansServiceCaller();
				await serviceCaller.ExecuteAsync();

				physicians = serviceCaller.DataSource?.ToList();
			}


			if ( physicians != null )
			{
				foreach ( var physician in physicians )
				{
					if ( !Executors.Exists( x => x.PhysicianCode == physician.PhysicianCode ) )
					{
						Executors.Add( physician );
					}
				}
			}

			if ( Executors.Count > 0 )
			Executor = Executors.First();
		}

		#endregion

		#region command handlers

		/// <summary>
		/// Commit and discard both hand back the same template group, whose items carry any acts
		/// and Selected flags set during commit.
		/// </summary>
		protected override object DetermineCommitResult()
		{
			return CurrentObject;
		}

		protected override object DetermineDiscardResult()
		{
			return CurrentObject;
		}

		protected override async Task CommitAsync( CommitViewModelEventArgs e )
		{
			// When there are no template items or no applicant or executor, nothing is posted, but
			// the base commit and the message below still run.
			if ( CurrentObject?.TemplateItems != null && CurrentObject.TemplateItems.Count != 0 && Applicant != null && Executor != null)
			{
				// Location falls back in order: first entry of Locations, then Location if its
				// ObjectId is not void. Any exception while resolving it leaves the empty string,
				// and posting proceeds anyway.
				string location = "";

				try
				{
					var contextFilter = await ServiceLocator.Default.GetService<IContextFilterService>().GetCurrentContextFilterAsync() as IContextFilter;
					if ( contextFilter != null )
					{
						var firstLocation = contextFilter.Locations?.FirstOrDefault();
						if ( firstLocation != null )
						{
							location = firstLocation.ObjectId.ObjectIds[ 0 ];
						}

						if ( string.IsNullOrWhiteSpace( location ) && !contextFilter.Location.ObjectId.IsVoid )
						{
							location = contextFilter.Location.ObjectId.ObjectIds[ 0 ];
						}
					}
				}
				catch ( Exception )
				{
					// ignored
				}

				// Only items still marked Selected are posted; each success clears the flag, which
				// is what keeps a retry from posting the same act twice.
				foreach ( var templateItem in CurrentObject.TemplateItems.Where( x => x.Selected ) )
				{
					templateItem.ApplicantCode = Applicant.ObjectId.ObjectIds[ 0 ];
					templateItem.ExecutorCode = Executor.ObjectId.ObjectIds[ 0 ];
					templateItem.ApplicantName = Applicant.Name;
					templateItem.ExecutorName = Executor.Name;
					templateItem.Date = ActDate.Date;
					// OrgNumber takes the edited Number here so the value the constructor restores
					// matches what was sent.
					templateItem.OrgNumber = templateItem.Number;
					templateItem.LocationCode = location;
					var caller = RepositoryService
								.GetRepository<IBillingRepository>()
								.GetAddActServiceCaller( Patient, templateItem );
					// A null caller skips the item silently: it stays selected and e.Cancel is not
					// set.
					if ( caller != null )
					{
						ExchangeObjectWithStatus<PostObjectStatus> result = await caller.ExecuteAsync();
						if ( result != null &&
							 result.Status == PlatformServices.Shared.Protocol.PostObjectStatus.Ok &&
							 result.Object != null )
						{
							templateItem.Act = new ActObject( result.Object );
							templateItem.Selected = false;
						}
						else
						{
							var resourceService = ServiceLocator.Default.GetService<IResourceService>();
							// The server's own message is shown only for a Fail status with text;
							// a null result, another status, or Ok without an object gets the
							// generic Add_Fail text.
							if ( result != null &&
							 result.Status == PlatformServices.Shared.Protocol.PostObjectStatus.Fail &&
							 !string.IsNullOrEmpty( result.Message ) )
							{
								await NavigationService.DisplayAlertAsync( resourceService.GetResource( "Billing", "Add_Action_Title" ), result.Message, null, null );
							}
							else
							{
								await NavigationService.DisplayAlertAsync( resourceService.GetResource( "Billing", "Add_Action_Title" ),	resourceService.GetResource( "Billing", "Add_Fail" ), null, null );
							}

							// The loop keeps going after a failure, so several failed items each
							// show their own alert before commit ends.
							e.Cancel = true;
						}
					}
				}

				if ( e.Cancel )
				// Remove all Succeeded Acts because these are ready.
				{
					// Iterates a snapshot from ToArray because removing from the
					// ObservableCollection while enumerating it directly would throw.
					foreach ( var templateItem in SelectedTemplateItems.ToArray() )
					{
						if ( ( (TemplateItemObject)templateItem ).Act != null )
						{
							SelectedTemplateItems.Remove( templateItem );
						}
					}
				}
			}

			// The message is sent after the base commit regardless of e.Cancel or whether anything
			// was posted.
			await base.CommitAsync( e );
			MessagingService.Send<AddActActionMessage>( new AddActActionMessage(), this );

		}

		#endregion
	}
}
