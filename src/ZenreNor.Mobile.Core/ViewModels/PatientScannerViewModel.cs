using System.Collections.Generic;
using System.Windows.Input;

using ZenreNor.Mobile.Core.Services;

using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.ViewModels
{
	public class PatientScannerViewModel : ViewModel, IViewAppearingAware, IViewDisappearingAware
	{
		private PatientScanViewType _selectedView;
		private string _selectedOption;
		private List<ActionSheetItem> _selectableViews;
		private string _scanResultText;
		private bool _isScanning;
		private bool _isAnalyzing;
		private bool _isVisible;
		private bool _isLoadedAndActive;

		/// <summary>
		/// Property used to get the currently selected patient scanner view
		/// </summary>
		public PatientScanViewType SelectedView
		{
			get { return _selectedView; }
			set
			{
				_selectedView = value;
				RaisePropertyChanged(nameof(SelectedView));
			}
		}

		/// <summary>
		/// Property used for getting and setting the selected option.
		/// </summary>
		public string SelectedOption
		{
			get { return _selectedOption; }
			set
			{
				_selectedOption = value;
				RaisePropertyChanged(nameof(SelectedOption));
				// Each set writes to storage, including the set made during construction.
				PersistSelectedOption();
			}
		}

		/// <summary>
		/// Property used for getting and setting the list of selectable views in the action sheet.
		/// </summary>
		public List<ActionSheetItem> SelectableViews
		{
			get { return _selectableViews; }
			set
			{
				_selectableViews = value;
				RaisePropertyChanged(nameof(SelectableViews));
			}
		}

		/// <summary>
		/// Property used for getting and setting the text retured by a scan result.
		/// </summary>
		public string ScanResultText
		{
			get { return _scanResultText; }
			set
			{
				_scanResultText = value;
				RaisePropertyChanged(nameof(ScanResultText));
			}
		}

		/// <summary>
		/// Property used for getting and setting the state of the scanning in the background. 
		/// </summary>
		public bool IsScanning
		{
			get { return _isScanning; }
			private set
			{
				_isScanning = value;
				RaisePropertyChanged(nameof(IsScanning));
			}
		}

		/// <summary>
		/// Property used for getting and setting the state of scanning.
		/// </summary>
		public bool IsAnalyzing
		{
			get { return _isAnalyzing; }
			private set
			{
				_isAnalyzing = value;
				RaisePropertyChanged(nameof(IsAnalyzing));
			}
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			private set { SetProperty(ref _isVisible, value); }
		}

		public ICommand ScanResultCommand { get; set; }

		/// <summary>
		/// Constructor that sets the initial values of the different properties.
		/// </summary>
		public PatientScannerViewModel()
		{
			// Both start true, so scanning is active as soon as the view model exists.
			IsScanning = true;
			IsAnalyzing = true;
			// Runs last, after the flags are set; it can throw when the stored view has no
			// matching option.
			InitializePesistedOption();
		}

		/// <summary>
		/// Persits the SelectedView property per user
		/// </summary>
		private void PersistSelectedOption()
		{
			// Persists SelectedView, not the option text, under the same key that initialization
			// reads.
			PersistencyService.PersistForCurrentUser(new PersistedWrapper(SelectedView, "SelectedView"));
		}

		/// <summary>
		/// Gets and initializes the pesisted SelectedView property value.
		/// </summary>
		private void InitializePesistedOption()
		{
			// With nothing stored this presumably yields the enum default, which SetSelectedOption
			// must support or it throws.
			SelectedView = PersistencyService.GetObjectForCurrentUser<PersistedWrapper, PatientScanViewType>("SelectedView");
			// Setting SelectedOption persists again, so loading also writes the value back.
			SetSelectedOption(SelectedView);
		}

		/// <summary>
		/// Method for setting the Seleceted Option based on the PatientScanViewType.
		/// </summary>
		/// <param name="view"> Property containing the PatientScanViewType, which is based on an enum type</param>
		public void SetSelectedOption(PatientScanViewType view)
		{
			switch (view)
			{
				case PatientScanViewType.ActivityPlan:
					SelectedOption = ResourceService.GetResource("CoreApplication", "ActivityPlanView_Navigation_Title");
					break;

				case PatientScanViewType.Administration:
					SelectedOption = ResourceService.GetResource("CoreApplication", "AdministrationsView_Navigation_Title");
					break;

				default:
					// Any view type without a case here throws, including new enum members.
					throw new System.NotSupportedException();
			}
		}

		public void OnViewDisappearing()
		{
			IsVisible = false;
		}

		public void OnViewAppearing()
		{
			// Appearance before loading leaves IsVisible false; OnFullyLoadedAndActive applies it
			// later.
			if (_isLoadedAndActive)
			{
				IsVisible = true;
			}
		}

		protected override void OnFullyLoadedAndActive()
		{
			_isLoadedAndActive = true;
			OnViewAppearing();
		}
	}
}
