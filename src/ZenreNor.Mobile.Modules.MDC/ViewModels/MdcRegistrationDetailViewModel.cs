/*
 * Detail screen for one MDC registration, showing its answer sets as a paged list and a button to
 * fill in or edit the user's preparation answer set. Initialization first asks the service whether
 * an answer set may be added, which sets CanShowPreparationButton. It then reloads the
 * registration with its definition and preparation answer set and copies those two onto
 * CurrentMdcRegistration. The preparation command opens the legacy answer set editor, links a
 * newly created answer set to the registration, and then refreshes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.MDC.Models;
using ZenreNor.Mobile.Modules.MDC.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.MacAllan.ActionLink;

namespace ZenreNor.Mobile.Modules.MDC.ViewModels
{
	public class MdcRegistrationDetailViewModel : ViewModel, ISupportsDataProvider
	{
		private MdcRegistration _currentMdcRegistration;

		/// <summary>
		/// Set only from the service check; the CurrentMdcRegistration setter also announces this
		/// property so bindings read it again.
		/// </summary>
		private bool _canShowPreparationButton;
		public MdcRegistration CurrentMdcRegistration
		{
			get => _currentMdcRegistration;
			set
			{
				_currentMdcRegistration = value;
				RaisePropertyChanged(nameof(CurrentMdcRegistration));
				// Necessary to re-initialize after refresh
				RaisePropertyChanged(nameof(CanShowPreparationButton));
			}
		}

		public ICommand NavigateToPreparationViewCommand { get; protected set; }

		public bool CanShowPreparationButton
		{
			get => _canShowPreparationButton;
			private set
			{
				_canShowPreparationButton = value;
				RaisePropertyChanged(nameof(CanShowPreparationButton));
			}
		}

		public MdcRegistrationDetailViewModel(IObjectModel mdcRegistration)
		{
			// The argument is cast, so passing anything other than an MdcRegistration throws
			// InvalidCastException.
			CurrentMdcRegistration = (MdcRegistration)mdcRegistration;
			NavigateToPreparationViewCommand = new AsyncCommand(obj => NavigateToMdcPreparationViewAsync());
		}

		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();
			await CheckCanAddMdcAnswerSetAsync();
			// Retrieve the MdcRegistration, including the MdcDefinition and AnswerSetPreparationForUser, of the selected CurrentMdcRegistration.
			await GetMdcRegistrationInformationAsync();
		}

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}

		public async Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Each call builds a new pager from the current registration id. The callback turns
			// each loaded page into initialized MdcRegistrationAnswerSet objects.
			IPager<IEnumerable<MdcRegistrationAnswerSet>> answerSetsPager = MdcRepository
				.Instance
				.GetMdcRegistrationAnswerSetsServiceCaller(CurrentMdcRegistration.ObjectId)
				.AsPager();
			SetCallingContext(answerSetsPager);
			return DataProvider.CreateWithServiceCallerStatus(
				answerSetsPager,
				async arg => await InitializeMdcRegistrationAnswerSetsAsync(arg as ObservableCollection<IObjectModel>));
		}

		private async Task CheckCanAddMdcAnswerSetAsync()
		{
			if(CurrentMdcRegistration != null)
			{
				// Check whether the MdcAnswerSet is incomplete to determine whether the preparation button should be shown.
				ServiceCallResult<bool> canAddMdcAnswerSet =
					await MdcRepository.Instance.CanAddMdcAnswerSetServiceCaller(CurrentMdcRegistration.ObjectId)
						.ExecuteAsync();
				// The ServiceCallResult<bool> is assigned directly to the bool property through
				// its conversion to bool.
				CanShowPreparationButton = canAddMdcAnswerSet;
			}
		}

		private async Task<IEnumerable<IObjectModel>> InitializeMdcRegistrationAnswerSetsAsync(ObservableCollection<IObjectModel> answerSets)
		{
			// Null or empty input yields null rather than an empty list. Otherwise each item must
			// be a MdcRegistrationAnswerSet for the cast, and all items are initialized
			// concurrently through Task.WhenAll.
			if(answerSets != null && answerSets.Any())
			{
				ObservableCollection<MdcRegistrationAnswerSet> mdcRegistrationAnswerSets =
					new ObservableCollection<MdcRegistrationAnswerSet>(answerSets.Cast<MdcRegistrationAnswerSet>());

				await Task.WhenAll(mdcRegistrationAnswerSets.Select(mdcRegistrationAnswerSet =>
					mdcRegistrationAnswerSet.InitializeAsync()));

				return mdcRegistrationAnswerSets;
			}

			return null;
		}

		private async Task GetMdcRegistrationInformationAsync()
		{
			// Loads the same registration again with the preparation template and an empty last
			// argument. When nothing comes back, CurrentMdcRegistration keeps its existing
			// definition and preparation answer set.
			IServiceCaller<MdcRegistration> mdcRegistrationServiceCaller = MdcRepository.Instance.GetMdcRegistrationServiceCaller(
				CurrentMdcRegistration.ObjectId,
				"MdcRegistrationWithPreparationTemplate",
				"");

			await mdcRegistrationServiceCaller.ExecuteAsync();

			MdcRegistration mdcRegistration = mdcRegistrationServiceCaller.DataSource;
			if(mdcRegistration == null)
				return;
			CurrentMdcRegistration.MdcDefinition = mdcRegistration.MdcDefinition;
			CurrentMdcRegistration.AnswerSetPreparationForUser = mdcRegistration.AnswerSetPreparationForUser;
		}

		private async Task NavigateToMdcPreparationViewAsync()
		{
			IAnswerSetModel answerSetModel = await GetAnswerSetModelAsync();

			// A null model ends the command without linking or refreshing.
			if(answerSetModel != null)
				await AddMdcRegistrationPreparationAnswerSetAsync(_currentMdcRegistration.ObjectId, answerSetModel.ObjectId);
		}

		private async Task<IAnswerSetModel> GetAnswerSetModelAsync()
		{
			// A void preparation id creates a new answer set from the definition's
			// MdcAnswerSetPreparation id and the registration id; otherwise the existing one opens
			// for editing. Both branches depend on GetMdcRegistrationInformationAsync having
			// filled MdcDefinition and AnswerSetPreparationForUser.
			return CurrentMdcRegistration.AnswerSetPreparationForUser.ObjectId.IsVoid
				? await ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/AddAnswerSet", CurrentMdcRegistration.MdcDefinition.MdcAnswerSetPreparation.ObjectId, _currentMdcRegistration.ObjectId, true)
				: await ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/EditAnswerSetAsync", CurrentMdcRegistration.AnswerSetPreparationForUser.ObjectId, true);
		}

		private async Task AddMdcRegistrationPreparationAnswerSetAsync(HiXObjectReference currentMdcRegistrationId, HiXObjectReference answerSetId)
		{
			// The link call runs only for a newly created answer set. The local id is set
			// afterwards, so the next use of the command edits instead of adding again, and the
			// refresh runs in both cases.
			if(CurrentMdcRegistration.AnswerSetPreparationForUser.ObjectId.IsVoid)
			{
				await MdcRepository.Instance.AddMdcRegistrationPreparationAnswerSetServiceCaller(currentMdcRegistrationId, answerSetId).ExecuteAsync();
				CurrentMdcRegistration.AnswerSetPreparationForUser.ObjectId = answerSetId;
			}
			await ((ISupportsRefresh)this).RefreshAsync();
		}
	}
}
