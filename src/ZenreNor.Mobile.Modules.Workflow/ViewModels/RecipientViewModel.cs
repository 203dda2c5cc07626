/*
 * Lets the user pick a prepared recipient for a workflow activity and posts its object id on
 * commit. InitializeDataAsync chooses between two lookup providers. When a prefilled id was
 * supplied, it then fetches that item into Recipient. Validation requires a recipient with a
 * non-void id and sets ErrorMessage; ValidateContentAsync also shows that message as a toast.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Models.LookupProviders;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    public class RecipientViewModel : ViewModel, IWorkflowRegionViewModel
    {
        private readonly IWorkflow _workflow;
        private readonly IWorkflowActivity _activity;
        /// <summary>
        /// When this reference is void, nothing is prefilled.
        /// </summary>
        private readonly HiXObjectReference _prefilledRecipientId;
        
        private ILookupProvider _lookupProvider;
        private IPreparedRecipient _recipient;
        private string _errorMessage;
        private bool _useLegacySearch;

        public ILookupProvider LookupProvider
        {
            get => _lookupProvider;
            set
            {
                _lookupProvider = value;
                RaisePropertyChanged(nameof(LookupProvider));
            }
        }

        public IPreparedRecipient Recipient
        {
            get => _recipient;
            set
            {
                _recipient = value;
                RaisePropertyChanged(nameof(Recipient));
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                // Notifies only when the text actually changes.
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    RaisePropertyChanged(nameof(ErrorMessage));
                }
            }
        }

        [Obsolete("Remove when all customers have migrated to HiX version 6.3 or higher")]
        public bool UseLegacySearch
        {
            get => _useLegacySearch;
            private set
            {
                _useLegacySearch = value;
                RaisePropertyChanged(nameof(UseLegacySearch));
            }
        }

        /// <summary>
        /// False both when no recipient is chosen and when its ObjectId is void.
        /// </summary>
        public bool HasValidValue => Recipient != null && !Recipient.ObjectId.IsVoid;

        public RecipientViewModel(IWorkflow workflow, IWorkflowActivity activity, HiXObjectReference preparedRecipientId)
        {
            _workflow = workflow;
            _activity = activity;
            _prefilledRecipientId = preparedRecipientId;
        }
        
        public async Task<ValidationResult> ValidateContentAsync()
        {
            var validationResult = await ValidateAsync();
            if (!validationResult.IsValid)
            {
                // Shows an error toast for 4000 ms. The result is still returned to the caller.
                await NavigationService.ShowToastAsync(validationResult.ErrorMessage, false, 4000, ToastType.Error);
            }

            return validationResult;
        }

        protected override Task<ValidationResult> ValidateAsync()
        {
            ValidationResult validationResult;

            if (HasValidValue)
            {
                // Clears any earlier message once the value is valid.
                ErrorMessage = string.Empty;
                validationResult = ValidationResult.CreateValid();
            }
            else
            {
                ErrorMessage = ResourceService.GetResource("Workflow", "FieldRequiredMessage");
                validationResult = ValidationResult.CreateError(ErrorMessage);
            }

            return Task.FromResult(validationResult);
        }

        protected override async Task InitializeDataAsync()
        {
            ILookupProvider preparedRecipientLookupProvider = new PreparedRecipientLookupProvider(_workflow, _activity);
            // The flag ends up true only when the prepared recipient lookup is not searchable and
            // the repository reports legacy search as supported. In every other case, the provider
            // built above is kept.
            bool preparedRecipientLookupIsNotSearchable = !await DataProvider.IsSearchableAsync(preparedRecipientLookupProvider?.ServiceCaller);

            if (preparedRecipientLookupIsNotSearchable)
            {
                preparedRecipientLookupIsNotSearchable = await OrderRepository.Instance.IsLegacySearchForPreparedRecipientLookupSupported();
            }

            UseLegacySearch = preparedRecipientLookupIsNotSearchable;

            // When UseLegacySearch is true, the SearchablePreparedRecipientLookupProvider is used;
            // otherwise the provider built above is used.
            LookupProvider = !UseLegacySearch
                                 ? preparedRecipientLookupProvider
                                 : new SearchablePreparedRecipientLookupProvider(_workflow, _activity);

            if (!_prefilledRecipientId.IsVoid)
            {
                var preparedRecipient = await LookupProvider.FetchItemAsync(_prefilledRecipientId);
                // A fetched item that is not an IPreparedRecipient leaves Recipient null, which
                // then fails validation.
                Recipient = preparedRecipient as IPreparedRecipient;
            }
        }

        protected override object DetermineCommitResult()
        {
            // Dereferences Recipient, so a recipient must be set before commit.
            return new PostValue(PostValueFieldType.Control, Recipient.ObjectId);
        }
    }
}
