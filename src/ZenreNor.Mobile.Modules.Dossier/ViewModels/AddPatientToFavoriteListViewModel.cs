namespace ZenreNor.Mobile.Modules.Dossier.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Core.Resources;
    using ZenreNor.Mobile.Modules.Dossier.Models;
    using ZenreNor.Mobile.Modules.Dossier.Repositories;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// Edit form that adds the current patient to one of the user's personal lists, with an
    /// optional description and reason.
    /// </summary>
    public class AddPatientToFavoriteListViewModel : ObjectViewModel<ObjectModel>
    {
        /// <summary>
        /// Gets a boolean value indicating whether any error is visible.
        /// </summary>
        public bool IsGeneralErrorVisible => !string.IsNullOrEmpty(GeneralErrorText);

        private string _generalErrorText;
        /// <summary>
        /// Gets or sets the general error text.
        /// </summary>
        /// <value>The general error text.</value>
        public string GeneralErrorText
        {
            get => _generalErrorText;
            set
            {
                _generalErrorText = value;
                RaisePropertyChanged();
                // IsGeneralErrorVisible is derived from GeneralErrorText, so its change is raised
                // here too.
                RaisePropertyChanged(nameof(IsGeneralErrorVisible));
            }
        }

        private string _selectedListErrorMessage;
        /// <summary>
        /// Gets or sets the selected list error message.
        /// </summary>
        /// <value>The selected list error message.</value>
        public string SelectedListErrorMessage
        {
            get => _selectedListErrorMessage;
            set
            {
                _selectedListErrorMessage = value;
                RaisePropertyChanged();
            }
        }

        private List<IObjectModel> _favoriteLists;
        /// <summary>
        /// Gets or set the favorite lists.
        /// </summary>
        /// <value>The favorite lists.</value>
        public List<IObjectModel> FavoriteLists
        {
            get => _favoriteLists;
            set
            {
                _favoriteLists = value;
                RaisePropertyChanged();
            }
        }

        private IObjectModel _selectedList;
        /// <summary>
        /// Gets or sets the selected favorite list.
        /// </summary>
        /// <value>The selected favorite list.</value>
        public IObjectModel SelectedList
        {
            get => _selectedList;
            set
            {
                _selectedList = value;
                RaisePropertyChanged();
                // Choosing a list clears both error texts; setting null leaves any shown error in
                // place.
                if (!(SelectedList is null))
                {
                    GeneralErrorText = string.Empty;
                    SelectedListErrorMessage = string.Empty;
                }
            }
        }

        private string _description = string.Empty;
        /// <summary>
        /// Gets or sets the description of the patient
        /// </summary>
        /// <value>The description of the patient</value>
        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                RaisePropertyChanged();
            }
        }

        private string _reason = string.Empty;
        /// <summary>
        /// Gets or sets the reason of the patient
        /// </summary>
        /// <value>The reason of the patient</value>
        public string Reason
        {
            get => _reason;
            set
            {
                _reason = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="AddPatientToFavoriteListViewModel"/>
        /// </summary>
        /// <param name="favoriteLists">The user's favorite lists</param>
        public AddPatientToFavoriteListViewModel(IEnumerable<IObjectModel> favoriteLists)
        {
            // The form opens in edit mode so that it can be committed or discarded.
            Mode = ViewModelMode.Edit;
            FavoriteLists = favoriteLists.ToList();
            // The first list is preselected; with an empty list set, SelectedList stays null and
            // saving shows the mandatory-field message.
            SelectedList = FavoriteLists.FirstOrDefault();
        }

        /// <inheritdoc/>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Discarding always asks the user with a prompt instead of closing silently.
            return Task.FromResult(ConfirmationResult.CreatePromptMessage());
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            var isSaved = await SaveCurrentPatientToFavoriteListAsync().WithActivityIndicatorAsync(this);
            // A failed save cancels the commit so the form stays open and shows the error.
            e.Cancel = !isSaved;
        }

        private async Task<bool> AddPatientToFavoriteListAsync(HiXObjectReference selectedListId, string description, string reason)
        {
            var addPatientResult = new AddPatientToFavoriteListResult((await FavoriteListRepository.Instance.GetAddToFavoriteListServiceCaller(selectedListId, description, reason).ExecuteAsync()).Result);

            return await ValidateServiceCallResultAsync(addPatientResult);
        }

        private async Task<bool> ValidateServiceCallResultAsync(AddPatientToFavoriteListResult addPatientResult)
        {
            // Only the Added status counts as success; every other status shows the result's error
            // message and keeps the form open.
            if (!(addPatientResult is null) && addPatientResult.Status == PlatformServices.PatientRecord.Contracts.AddPatientToPersonalListStatus.Added)
            {
                return true;
            }

            GeneralErrorText = addPatientResult.ErrorMessage;
            return false;
        }

        private async Task<bool> SaveCurrentPatientToFavoriteListAsync()
        {
            // A list must be chosen; the service is not called without one.
            if (SelectedList is null)
            {
                SelectedListErrorMessage = string.Format(ResourceService.GetResource("Dossier", "FavoriteLists_FieldIsMandatory"));
                return false;
            }
            return await AddPatientToFavoriteListAsync(SelectedList.ObjectId, Description, Reason);
        }
    }
}
