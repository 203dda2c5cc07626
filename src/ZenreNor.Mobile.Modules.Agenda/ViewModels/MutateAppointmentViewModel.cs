using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.PredefinedText.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared;
using JetBrains.Annotations;
using MA = ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
	/// <summary>
	/// Abstract ViewModel for creating and updating appointments.
	/// </summary>
	[PublicAPI]
	public abstract class MutateAppointmentViewModel : ViewModel
	{
		#region Fields

		private DurationProvider _durationProvider;
		private bool _isFillingFromTimeSlot = false;
		private List<IAgenda> _agendas;
		private List<ISubAgenda> _subAgendas;
		private List<IAppointmentCode> _appointmentCodes;
		private List<ILocation> _subagendaLocations;
		private IAgenda _selectedAgenda;
		private ISubAgenda _selectedSubagenda;
		private IAppointmentCode _selectedAppointmentCode;
		private ILocation _selectedLocation;
		private ITimeSlot _selectedTimeSlot;
		private IPhysician _requestingPhysician;
		private string _memo;
		private string _description;
		private DateTime _startDateTime;
		private DateTime _endDateTime;
		private CustomDuration _selectedDuration;
		private PredefinedTextProvider _memoPredefinedTextProvider;

		#endregion

		#region Public Properties

		public abstract string Title { get; }

		public List<IAgenda> Agendas
		{
			get => _agendas;
			private set
			{
				_agendas = value;
				RaisePropertyChanged();
			}
		}

		public List<ISubAgenda> Subagendas
		{
			get => _subAgendas;
			private set
			{
				_subAgendas = value;
				RaisePropertyChanged();
			}
		}

		public List<IAppointmentCode> AppointmentCodes
		{
			get => _appointmentCodes;
			private set
			{
				_appointmentCodes = value;
				RaisePropertyChanged();
			}
		}

		public List<ILocation> SubagendaLocations
		{
			get => _subagendaLocations;
			private set
			{
				_subagendaLocations = value;
				RaisePropertyChanged();
			}
		}

		public IAgenda SelectedAgenda
		{
			get => _selectedAgenda;
			set
			{
				// A picker's binding writes back the value it was given; a second run of the
				// lookups would replace the lists after a pick from them.
				if (Equals(_selectedAgenda, value)) return;
				_selectedAgenda = value;
				// The task is not awaited, so this setter returns and raises its change before the
				// lookups finish. Sub-calendars and codes arrive later through their own property
				// changes; code that picks from those lists awaits AgendaFieldsTask first.
				AgendaFieldsTask = SetFieldsForAgendaAsync();
				RaisePropertyChanged();
			}
		}

		public ISubAgenda SelectedSubagenda
		{
			get => _selectedSubagenda;
			set
			{
				// A picker's binding writes back the value it was given; a second run of the
				// lookups would replace the lists after a pick from them.
				if (Equals(_selectedSubagenda, value)) return;
				_selectedSubagenda = value;
				// Not awaited, as with the agenda setter. Codes and locations for the new
				// sub-calendar fill in after the setter has returned (awaited by SubagendaFieldsTask).
				SubagendaFieldsTask = SetFieldsForSubagendaAsync();
				RaisePropertyChanged();
			}
		}

		/// <summary>The lookups that the last <see cref="SelectedAgenda"/> and <see cref="SelectedSubagenda"/> started; a list picked from before they end is replaced.</summary>
		protected Task AgendaFieldsTask { get; private set; } = Task.CompletedTask;
		protected Task SubagendaFieldsTask { get; private set; } = Task.CompletedTask;

		public IAppointmentCode SelectedAppointmentCode
		{
			get => _selectedAppointmentCode;
			set
			{
				_selectedAppointmentCode = value;
				RaisePropertyChanged();
			}
		}

		public ILocation SelectedLocation
		{
			get => _selectedLocation;
			set
			{
				_selectedLocation = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// The requesting physician for this appointment.
		/// This property has no underlying service calls with it.
		/// It's value is getting fetched from the <see cref="GetRequestingPhysicianAsync()"/>
		/// </summary>
		public IPhysician RequestingPhysician
		{
			get => _requestingPhysician;
			set
			{
				_requestingPhysician = value;
				RaisePropertyChanged();
			}
		}

		public string Memo
		{
			get => _memo;
			set
			{
				_memo = value;
				RaisePropertyChanged();
			}
		}

		public string Description
		{
			get => _description;
			set
			{
				_description = value;
				RaisePropertyChanged();
			}
		}

		public DateTime StartDateTime
		{
			get => _startDateTime;
			set
			{
				// The equality guard stops the property-changed event and the end-date adjustment
				// from firing again when a binding writes back the same value.
				if (_startDateTime != value){
					_startDateTime = value;
					RaisePropertyChanged();
					AdjustValuesBasedOnStartDate();
					RaisePropertyChanged(nameof(StartTime));
					RaisePropertyChanged(nameof(StartDate));
				}
			}
		}

		public TimeSpan StartTime
		{
			get => StartDateTime.TimeOfDay;
			// Keeps the date and replaces only the time of day. For example, StartDate 3 May with
			// the value 14:30 gives 3 May 14:30, which goes through the StartDateTime setter and
			// its end adjustment.
			set => StartDateTime = StartDate + value;
		}

		public DateTime StartDate
		{
			get => StartDateTime.Date;
			// The value is assumed to be a date at midnight. Any time part in it would be added to
			// the current StartTime.
			set => StartDateTime = value + StartTime;
		}
		
		public DateTime EndDateTime
		{
			get => _endDateTime;
			set
			{
				// Same guard as for the start. Without it, writing an unchanged end would still
				// recompute the duration.
				if (_endDateTime != value){
					_endDateTime = value;
					RaisePropertyChanged();
					AdjustValuesBasedOnEndDate();
					RaisePropertyChanged(nameof(EndTime));
					RaisePropertyChanged(nameof(EndDate));
				}
			}
		}

		public TimeSpan EndTime
		{
			get => EndDateTime.TimeOfDay;
			set => EndDateTime = EndDate + value;
		}

		public DateTime EndDate
		{
			get => EndDateTime.Date;
			set => EndDateTime = value + EndTime;
		}

		public CustomDuration SelectedDuration
		{
			get => _selectedDuration;
			set
			{
				_selectedDuration = value;
				AdjustBasedOnDuration(value);
				RaisePropertyChanged();
			}
		}

		public PredefinedTextProvider MemoPredefinedTextProvider
		{
			get => _memoPredefinedTextProvider;
			set
			{
				_memoPredefinedTextProvider = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Command that retrieves the duration from the duration provider.
		/// </summary>
		public ICommand SelectDurationCommand { get; private set; }

		#endregion

		#region Constructor

		public MutateAppointmentViewModel()
		{
			// Modify mode is set before the commands are built so the screen opens editable.
			Mode = ViewModelMode.Modify;
			SelectTimeSlotCommand = new AsyncCommand(async _ => await NavigateToTimeSlotSelectionPageAsync());
			// The text group key and the Memo property name tie predefined texts to the memo
			// field.
			MemoPredefinedTextProvider = new PredefinedTextProvider("AGENDA_AFSPRAAK", nameof(Memo));
			InitializeDurationProvider();
		}

		private void InitializeDurationProvider()
		{
			_durationProvider = DurationProvider.Create();

			SelectDurationCommand = new AsyncCommand(async (_) => await GetDurationAsync());
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Loads the agendas and the requesting physician and sets the date and time fields.
		/// </summary>
		/// <returns></returns>
		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();

			await DetermineAgendaLookupAsync();
			RequestingPhysician = await GetRequestingPhysicianAsync();

			SetDateTimeFields();
		}

		/// <summary>
		/// Resets the input fields related to the timeslot to their initial state.
		/// It doesn't affect the agenda or the subagenda.
		/// </summary>
		protected void ResetInputFieldsFromTimeSlot()
		{
			// Only the stored slot is cleared. Dates and duration filled from that slot stay as
			// they are.
			_selectedTimeSlot = null;
		}

		/// <summary>
		/// Resets the input fields related to the subagenda to their initial state.
		/// Which includes the location and the timeslot of the subagenda.
		/// It also redetermines the appointmentcodes of the agenda.
		/// </summary>
		/// <returns></returns>
		private async Task ResetInputFieldsFromSubagendaAsync()
		{
			// Codes are reloaded for the agenda because the sub-calendar's own code list no longer
			// applies. With no agenda the lookup clears the codes instead.
			await DetermineAgendaAppointmentCodeLookupAsync();
			SubagendaLocations = null;
			SelectedLocation = null;
			ResetInputFieldsFromTimeSlot();
		}

		/// <summary>
		/// Resets the input fields related to the agenda to their initial state.
		/// It clears the subagenda and then resets the fields related to the subagenda
		/// by calling <see cref="ResetInputFieldsFromSubagendaAsync"/>.
		/// </summary>
		private async Task ResetInputFieldsFromAgendaAsync()
		{
			// Setting this to null also triggers the unawaited sub-calendar reset through the
			// setter, so the reset below may run twice.
			SelectedSubagenda = null;
			await ResetInputFieldsFromSubagendaAsync();
		}

		/// <summary>
		/// When the <see cref="SelectedAgenda"/> is not set, it shows an error message.
		/// Otherwise it attempts to navigate to the <see cref="TimeSlotListView"/> to let the user select a timeslot.
		/// If the selected timeslot isn't <see langword="null"/> the fields are filled from that timeslot.
		/// </summary>
		/// <returns></returns>
		private async Task NavigateToTimeSlotSelectionPageAsync()
		{
			if(!CanNavigateToTimeSlotSelection()){ return; }

			// A null selection means every sub-calendar of the agenda is offered to the slot
			// search. Otherwise only the chosen one is offered.
			var subagendas = SelectedSubagenda == null
				? Subagendas //If the user didn't enter a specific subagenda
				: new List<ISubAgenda> {SelectedSubagenda}; //Take the subagenda the user has selected

			var selectedTimeSlot = await MA.ActionLink.ExecuteAsync<ITimeSlot>(
				MA.ActionUri.Create<AppointmentController>(nameof(AppointmentController.ShowSelectTimeSlotView)),
				subagendas,
				SelectedAppointmentCode,
				SelectedLocation);

			await ProcessSelectedTimeSlotAsync(selectedTimeSlot);
		}

		private async Task ProcessSelectedTimeSlotAsync(ITimeSlot selectedTimeSlot)
		{
			// A null result means the picker returned nothing, and the form is left unchanged.
			if(selectedTimeSlot != null){
				await SetFieldsFromTimeSlotAsync(selectedTimeSlot);
			}
		}

		/// <summary>
		/// Determines the agenda lookup by calling the <see cref="IAgendaRepository.MyAgendasServiceCaller"/>.
		/// <see cref="IAgendaRepository"/>
		/// </summary>
		private async Task DetermineAgendaLookupAsync()
		{
			var agendaLookupResult =
				await RepositoryService.GetRepository<IAgendaRepository>()
					.MyAgendasServiceCaller()
					.ExecuteAsync();

			Agendas = agendaLookupResult.Result.ToList();
		}

		/// <summary>
		/// At the end of this method it determines the subagendalookup and the appointmentcodelookup.
		/// </summary>
		/// <returns></returns>
		protected async Task SetFieldsForAgendaAsync()
		{
			if (SelectedAgenda == null)
			{
				await ResetInputFieldsFromAgendaAsync();
				Subagendas = null;
			}
			else
			{
				SelectedSubagenda = null;
				await DetermineSubAgendaLookupAsync();
				await DetermineAgendaAppointmentCodeLookupAsync();
			}
		}

		/// <summary>
		/// If the <see cref="SelectedAgenda"/> is <see langword="null"/> we set the Subagendas to null.
		/// Otherwise it wraps the call to the <see cref="ISubAgendaRepository.GetSubAgendasForAgendaServiceCaller"/>
		/// and fills the <see cref="Subagendas"/> with the return value of the service caller.
		/// </summary>
		/// <returns></returns>
		protected async Task DetermineSubAgendaLookupAsync()
		{
			if (SelectedAgenda == null){
				Subagendas = null;
				return;
			}

			var agenda = SelectedAgenda;
			var subagendaLookupResult = await SubAgendaRepository.Instance
				.GetSubAgendasForAgendaServiceCaller(agenda.ObjectId)
				.ExecuteAsync();
			if (agenda != SelectedAgenda){
				return;
			}
			Subagendas = subagendaLookupResult.Result.ToList();
		}

		/// <summary>
		/// Sets the AppointmentCodes and the Locations async by calling their respective lookups
		/// </summary>
		/// <returns></returns>
		protected async Task SetFieldsForSubagendaAsync()
		{
			if (SelectedSubagenda == null){
				await ResetInputFieldsFromSubagendaAsync();
			}
			else{
				await DetermineSubagendaAppointmentCodeLookupAsync();
				await DetermineSubagendaLocationLookupAsync();
			}
		}

		/// <summary>
		/// Tries to determine the SubagendaLocationLookup.
		/// If the <see cref="SelectedSubagenda"/> is <see langword="null"/> it will 'reset' the Subagenda info.
		/// Otherwise it calls the <see cref="ISubAgendaRepository"/> and fills the <see cref="SubagendaLocations"/>
		/// </summary>
		/// <returns></returns>
		private async Task DetermineSubagendaLocationLookupAsync()
		{
			if (SelectedSubagenda == null){
				SubagendaLocations = null;
				SelectedLocation = null;
				return;
			}

			var subAgendaLocationsResult = await SubAgendaRepository.Instance
				.GetLocationsForSubagenda(SelectedSubagenda)
				.ExecuteAsync();
			SubagendaLocations = subAgendaLocationsResult.Result.ToList();
		}

		/// <summary>
		/// Determines the AppointmentCodes for the <see cref="SelectedAgenda"/>.
		/// The call is wrapped with an activity indicator.
		/// </summary>
		/// <returns></returns>
		private async Task DetermineAgendaAppointmentCodeLookupAsync()
		{
			if (SelectedAgenda == null){
				//Reset AppointmentCodes
				AppointmentCodes = null;
				SelectedAppointmentCode = null;
				return;
			}

			var agenda = SelectedAgenda;
			ServiceCallResult<IEnumerable<IAppointmentCode>> appointmentCodes = await AppointmentCodeRepository.Instance.GetAppointmentCodesForAgenda(agenda).ExecuteAsync().WithActivityIndicatorAsync(this);

			if (agenda != SelectedAgenda){
				return;
			}
			AppointmentCodes = appointmentCodes.Result.ToList();
		}

		private async Task DetermineSubagendaAppointmentCodeLookupAsync()
		{
			ServiceCallResult<IEnumerable<IAppointmentCode>> appointmentCodes = await AppointmentCodeRepository.Instance.GetAppointmentCodesForSubagenda(SelectedSubagenda).ExecuteAsync().WithActivityIndicatorAsync(this);

			AppointmentCodes = appointmentCodes.Result.ToList();
		}

		private async Task SetFieldsFromTimeSlotAsync(ITimeSlot selectedTimeSlot)
		{
			_selectedTimeSlot = selectedTimeSlot;
			SetSubagendaFromTimeSlot(selectedTimeSlot);
			await SubagendaFieldsTask;
			await SetLocationFromTimeSlotAsync(selectedTimeSlot);
			SetAppointmentCodeFromTimeSlot(selectedTimeSlot);
			SetDateTimeWithDurationProviderFieldsFromTimeSlot(selectedTimeSlot);
		}

		/// <summary>
		/// Sets the <see cref="SelectedSubagenda"/> that matches the <see cref="ISubAgenda.ObjectId"/> that the <see cref="selectedTimeSlot"/> has.
		/// </summary>
		/// <param name="selectedTimeSlot"></param>
		private void SetSubagendaFromTimeSlot(ITimeSlot selectedTimeSlot)
		{
			// Returns null when the slot's sub-calendar is not in the loaded list. The setter then
			// runs the reset path and clears the location and code lists.
			SelectedSubagenda = Subagendas.FirstOrDefault(subagenda => subagenda.ObjectId == selectedTimeSlot.Subagenda.ObjectId);
		}

		/// <summary>
		/// Sets the <see cref="SelectedLocation"/> that matches with the <see cref="ILocation.ObjectId"/> that the <see cref="selectedTimeSlot"/> has.
		/// If the <see cref="SubagendaLocations"/> are <see langword="null"/> we first determine the subagendalocationlookup.
		/// </summary>
		/// <param name="selectedTimeSlot"></param>
		/// <returns></returns>
		private async Task SetLocationFromTimeSlotAsync(ITimeSlot selectedTimeSlot)
		{
			// Fills the location list on demand if the sub-calendar setter's unawaited lookup has
			// not yet done so.
			if (SubagendaLocations == null){
				await DetermineSubagendaLocationLookupAsync();
			}

			SelectedLocation = SubagendaLocations.FirstOrDefault(subagendaLocation =>
				subagendaLocation.ObjectId == selectedTimeSlot.Location.ObjectId);
		}

		/// <summary>
		/// Check if the amount of <see cref="IAppointmentCode"/> is only one.
		/// If so we fill the <see cref="SelectedAppointmentCode"/> with the appointmentcode that has the same ObjectId.
		/// </summary>
		/// <param name="selectedTimeSlot"></param>
		private void SetAppointmentCodeFromTimeSlot(ITimeSlot selectedTimeSlot)
		{
			// A code is preselected only when the slot allows exactly one code. With several
			// allowed codes the user's current choice is kept.
			if (_selectedTimeSlot.AppointmentCodes.Count() == 1){
				SelectedAppointmentCode = AppointmentCodes.FirstOrDefault(
					appointmentCode => appointmentCode.ObjectId == selectedTimeSlot.AppointmentCodes.FirstOrDefault().ObjectId);
			}
		}

		/// <summary>
		/// Fills the <see cref="SelectedDuration"/> with a new <see cref="CustomDuration"/> with the <see cref="ITimeSlot.Duration"/> from the <see cref="selectedTimeSlot"/>.
		/// Sets <see cref="StartDateTime"/> and the <see cref="EndDateTime"/> by wrapping the values from the <see cref="selectedTimeSlot"/> inside of the <see cref="FillDateTimeFields"/>.
		/// </summary>
		/// <param name="selectedTimeSlot"></param>
		private void SetDateTimeWithDurationProviderFieldsFromTimeSlot(ITimeSlot selectedTimeSlot)
		{
			// The duration is assigned before the dates. The end computed here from the old start
			// is then overwritten by FillDateTimeFields with the slot's own start and end, with no
			// further adjusting.
			SelectedDuration = new CustomDuration(selectedTimeSlot.Duration);
			FillDateTimeFields(selectedTimeSlot.StartDateTime, selectedTimeSlot.EndDateTime, true);
		}

		/// <summary>
		/// When the <see cref="StartDateTime"/> is adjusted we need to adjust the <see cref="EndDateTime"/>.
		/// </summary>
		private void AdjustValuesBasedOnStartDate()
		{
			if(!_isFillingFromTimeSlot && SelectedDuration != null)
			{
				EndDateTime = StartDateTime.AddMinutes(SelectedDuration.DurationInMinutes);
			}
		}

		/// <summary>
		/// Adjusts the enddatetime based on the duration
		/// </summary>
		/// <param name="duration"></param>
		private void AdjustBasedOnDuration(CustomDuration duration)
		{
			var startDateTimeAdjusted = StartDateTime.AddMinutes(duration.DurationInMinutes);

			if (startDateTimeAdjusted != EndDateTime){
				EndDateTime = startDateTimeAdjusted;
			}
		}

		/// <summary>
		/// When the <see cref="EndDateTime"/> is adjusted we need to adjust the <see cref="SelectedDuration"/>.
		/// </summary>
		private void AdjustValuesBasedOnEndDate()
		{
			if(!_isFillingFromTimeSlot && SelectedDuration != null)
			{
				// The duration is whole minutes: the (int) cast truncates toward zero. An end of
				// 10:45:30 after a start of 10:00 gives 45. An end before the start gives a
				// negative duration, which ValidateDurationField later rejects.
				var difference = (int)(EndDateTime.Subtract(StartDateTime)).TotalMinutes;
				// This check ends the loop between the two setters. Assigning SelectedDuration
				// moves EndDateTime to start plus duration, which is the value it already has, so
				// EndDateTime's setter does nothing further.
				if (difference != SelectedDuration.DurationInMinutes){
					SelectedDuration = new CustomDuration(difference);
				}
			}
		}

		/// <summary>
		/// <see cref="ValidateAsync"/>
		/// Returns true when the duration isn't positive.
		/// </summary>
		/// <returns></returns>
		private bool ValidateDurationField()
		{
			// Reads as the reverse of its name: true means the duration is invalid. A null
			// SelectedDuration throws here, but ValidateAsync only reaches this after the
			// mandatory fields pass.
			return (SelectedDuration.DurationInMinutes <= 0);
		}

		/// <summary>
		/// <see cref="ValidateAsync"/>
		/// Validates the StartDateTime and the EndDateTime, they can't be the empty date.
		/// </summary>
		/// <returns></returns>
		private bool ValidateDateTimeFields()
		{
			return (StartDateTime != SharedConstants.CSDateTime.CSEMPTYDT) && (EndDateTime != SharedConstants.CSDateTime.CSEMPTYDT);
		}
		#endregion

		#region Abstract Methods

		/// <summary>
		/// Sets the DateTime fields.
		/// </summary>
		protected abstract void SetDateTimeFields();

		/// <summary>
		/// Gets the requesting physician for this appointment.
		/// When this property is retrieved from the server it needs to be set inside the <see cref="RequestingPhysician"/>.
		/// Note: The <see cref="AsyncCommand{TExecuteParameter}"/> is not needed in this case so nor the <see cref="WithActivityIndicatorAsync{T}"/>.
		/// </summary>
		/// <returns></returns>
		protected abstract Task<IPhysician> GetRequestingPhysicianAsync();

		#endregion

		#region Selection Commands
		
		/// <summary>
		/// Wraps an AsyncCommand around the <see cref="NavigateToTimeSlotSelectionPageAsync"/>
		/// </summary>
		public ICommand SelectTimeSlotCommand { get; }

		#endregion

		#region Protected

		protected bool CommitResult { get; set; }

		/// <summary>
		/// Fills the <see cref="StartDateTime"/> and the <see cref="EndDateTime"/> with the arguments provided by <see cref="startDateTime"/> and <see cref="endDateTime"/>.
		/// Afterwards resets the <see cref="_isFillingFromTimeSlot"/> to false.
		/// </summary>
		/// <param name="startDateTime"></param>
		/// <param name="endDateTime"></param>
		/// <param name="isFillingFromSelectedTimeSlot"></param>
		protected void FillDateTimeFields(DateTime startDateTime, DateTime endDateTime, bool isFillingFromSelectedTimeSlot = false)
		{
			try{
				// While this flag is set, the Start and End setters do not derive each other from
				// SelectedDuration. Without it, setting StartDateTime first would move EndDateTime
				// to start plus the old duration before the real end is assigned.
				_isFillingFromTimeSlot = isFillingFromSelectedTimeSlot;
				// Start is set before end. When the flag is false, setting the end afterwards
				// recomputes SelectedDuration from the final pair.
				StartDateTime = startDateTime;
				EndDateTime = endDateTime;
			}
			finally{
				// The flag is reset in finally so a throwing setter cannot leave start and end
				// permanently unlinked from the duration.
				_isFillingFromTimeSlot = false;
			}
		}
		
		private async Task GetDurationAsync()
		{
			var duration = await _durationProvider.GetDurationAsync();

			if(duration != null)
			{
				SelectedDuration = duration;
			}
		}
		
		protected AppointmentMutationHolder CreateAppointmentMutationHolder()
		{
			return new AppointmentMutationHolder(
					SelectedAgenda,
					SelectedSubagenda,
					SelectedAppointmentCode,
					RequestingPhysician,
					SelectedLocation,
					Memo,
					Description)
				.FillDates(StartDateTime, EndDateTime);
		}
		
		/// <summary>
		/// Checks if we can navigate to the timeslotselection.
		/// When the <see cref="SelectedAgenda"/> is null it will display an error toast message and return false.
		/// </summary>
		/// <returns></returns>
		private bool CanNavigateToTimeSlotSelection()
		{
			var canNavigateToTimeSlotSelection = SelectedAgenda != null;
			if (!canNavigateToTimeSlotSelection){
				// Not awaited, so the toast is shown while this method returns false at once.
				NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "MutateAppointment_CannotSelectTimeSlot"));
			}


			return canNavigateToTimeSlotSelection;
		}

		/// <summary>
		/// Initial validator for the DataEntry fields
		/// </summary>
		/// <returns></returns>
		protected override Task<ValidationResult> ValidateAsync()
		{
			// Mandatory fields are checked before duration, so a missing field is reported first.
			if(!ValidateMandatoryFields()){
				return Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource("Agenda", "MutateAppointment_ValidateFieldsError")));
			}
			if (ValidateDurationField()){
				return Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource("Agenda", "MutateAppointment_ValidateDurationError")));
			}
			return base.ValidateAsync();
		}
		
		/// <summary>
		/// <see cref="ValidateAsync"/>
		/// </summary>
		/// <returns></returns>
		private bool ValidateMandatoryFields()
		{
			return  ValidateDateTimeFields() && 
			        SelectedAgenda != null && 
			        SelectedSubagenda != null && 
			        SelectedAppointmentCode != null && 
			        SelectedLocation != null && 
			        RequestingPhysician != null;
		}
		
		protected override object DetermineCommitResult()
		{
			return CommitResult;
		}

		protected override object DetermineDiscardResult()
		{
			// Discard returns the same flag as commit, so callers can tell from either result
			// whether a change was saved.
			return CommitResult;
		}

		#endregion
	}
}
