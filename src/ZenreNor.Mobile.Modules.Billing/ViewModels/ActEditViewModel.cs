/*
 * Lets the user edit the count of one existing billing act or delete it, depending on the
 * ChangeMode passed in. Edit writes Number onto the act and sends an update call; on success the
 * act is replaced by the server's version. Delete sends a delete call and flags the act Deleted on
 * success. Unknown disables commit. Number is held between 1 and 999 by the up/down commands, and
 * NumberString mirrors it with an "x" suffix.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Publics.Enums;
using ZenreNor.Mobile.Modules.Billing.Messages;
using ZenreNor.Mobile.Modules.Billing.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Billing.Repositories;
using ZenreNor.Mobile.Modules.Billing.Resources;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.Billing.ViewModels
{
	public class ActEditViewModel : ObjectViewModel<IActInfo>
	{
		#region constructor

		public ActEditViewModel( IPatientInfo patient, IActInfo currentObject, ChangeMode editMode = ChangeMode.Unknown ) : base( currentObject )
		{
			Mode = ViewModelMode.Edit;
			_patient = patient;

			EditMode = editMode;
			// Set once from the constructor argument; assigning EditMode later does not update
			// InEditMode.
			InEditMode = (EditMode == ChangeMode.Edit);

			// Falls back to 1 when no act is given; going through the Number setter also fills
			// NumberString, e.g. 3 gives "3x".
			Number = currentObject?.Number ?? 1 ;
            DateString = currentObject?.DateString;
			ActDate = currentObject?.Date ?? DateTime.Now.Date;

			// Caps at 999: 998 becomes 999, and 999 stays 999. Assigning Number directly bypasses
			// both bounds.
			UpNumberCommand = new Command( obj =>
			{
				if ( Number < 999 )
				{
					Number += 1;
				}
			} );

			DownNumberCommand = new Command( obj =>
			{
				if ( Number > 1 )
				{
					Number -= 1;
				}
			} );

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

        private bool _inEditMode = false;
        public bool InEditMode
        {
            get => _inEditMode;
            set
            {
                _inEditMode = value;
                RaisePropertyChanged(() => InEditMode);
            }
        }

        public ICommand UpNumberCommand { get; private set; }
        public ICommand DownNumberCommand { get; private set; }

        private ChangeMode _editMode = ChangeMode.Unknown;
		public ChangeMode EditMode
		{
			get => _editMode;
			set
			{
				_editMode = value;
				RaisePropertyChanged( () => EditMode );
			}
		}

		private int _number;
		public int Number
		{
			get => _number;
			set
			{
				_number = value;
				// NumberString is recomputed on every assignment, before the Number notification
				// is raised, e.g. 12 yields "12x".
				NumberString = _number.ToString() + "x";
                RaisePropertyChanged(() => Number);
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

		private string _dateString;
		public string DateString
		{
			get => _dateString;
			set
			{
				_dateString = value;
				RaisePropertyChanged( () => DateString );
			}
		}

        private string _numberString;
        public string NumberString
        {
            get => _numberString;
            set
            {
                _numberString = value;
                RaisePropertyChanged(() => NumberString);
            }
        }

        #endregion

        #region can command handlers

        /// <summary>
        /// Without an act, or with the default Unknown mode, commit is unavailable.
        /// </summary>
        public override bool CanCommit()
		{
			return CurrentObject != null && EditMode != ChangeMode.Unknown;
		}

		#endregion

		protected override async Task CommitAsync( CommitViewModelEventArgs e )
		{
			if ( EditMode == ChangeMode.Edit )
			{
				// Only Number is copied onto the act, and it is copied before the call, so after a
				// failed update the act still holds the new count.
				CurrentObject.Number = Number;
				var caller = RepositoryService
							.GetRepository<IBillingRepository>()
							.GetUpdateActServiceCaller( Patient, CurrentObject );

				if ( caller != null )
				{
					ExchangeObjectWithStatus<PostObjectStatus> result = await caller.ExecuteAsync();
					if ( result != null &&
						result.Status == PlatformServices.Shared.Protocol.PostObjectStatus.Ok &&
						result.Object != null )
					{
						// After a successful update, the act returned to the caller is the
						// server's version, not the object passed in.
						CurrentObject = new ActObject( result.Object );
					}
					else
					{
						// Failures only show an alert; e.Cancel is not set, so the base commit
						// below still runs.
						var resourceService = ServiceLocator.Default.GetService<IResourceService>();
						if ( result != null &&
						 result.Status == PlatformServices.Shared.Protocol.PostObjectStatus.Fail &&
						 !string.IsNullOrEmpty( result.Message ) )
						{
							await NavigationService.DisplayAlertAsync( resourceService.GetResource( "Billing", "Edit_Action_Title" ), result.Message, null, null );
						}
						else
						{
							await NavigationService.DisplayAlertAsync( resourceService.GetResource( "Billing", "Edit_Action_Title" ),	resourceService.GetResource( "Billing", "Edit_Fail" ), null, null );
						}
					}
				}
			}
			else if ( EditMode == ChangeMode.Delete )
			{
				var caller = RepositoryService
							.GetRepository<IBillingRepository>()
							.GetDeleteActServiceCaller( Patient, CurrentObject );

				if ( caller != null )
				{
					ExchangeObjectWithStatus<PostObjectStatus> result = await caller.ExecuteAsync();
					if ( result != null &&
						result.Status == PlatformServices.Shared.Protocol.PostObjectStatus.Ok &&
						result.Object != null )
					{
						// Deleted is set only when the server returns Ok with an object; otherwise
						// the act is left untouched apart from the alert.
						CurrentObject.Deleted = true;
					}
					else
					{
						var resourceService = ServiceLocator.Default.GetService<IResourceService>();
						if ( result != null &&
						 result.Status == PlatformServices.Shared.Protocol.PostObjectStatus.Fail &&
						 !string.IsNullOrEmpty( result.Message ) )
						{
							await NavigationService.DisplayAlertAsync( resourceService.GetResource( "Billing", "Delete_Action_Title" ), result.Message, null, null );
						}
						else
						{
							await NavigationService.DisplayAlertAsync( resourceService.GetResource( "Billing", "Delete_Action_Title" ), resourceService.GetResource( "Billing", "Delete_Fail" ), null, null );
						}
					}
				}
			}
			// Runs for every mode, including Unknown and after failed calls.
			await base.CommitAsync( e );
		}

		/// <summary>
		/// Both results are the current act, which after a successful edit is the new ActObject
		/// built from the response.
		/// </summary>
		protected override object DetermineCommitResult()
		{
			return CurrentObject;
		}

		protected override object DetermineDiscardResult()
		{
			return CurrentObject;
		}
	}
}
