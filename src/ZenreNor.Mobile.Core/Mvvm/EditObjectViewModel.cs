using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// This viewmodel extends the object viewmodel to edit objects. 
    /// </summary>
    /// <typeparam name="TObjectModel">Type of the TEditable</typeparam>
    public abstract class EditObjectViewModel<TObjectModel> : ViewModel
        where TObjectModel : IObjectModel
    {
        /// <summary>
        /// Amount of errors in the object
        /// </summary>
        private int _objectErrorsCount;

        /// <summary>
        /// Amount of warnings in the object
        /// </summary>
        private int _objectWarningsCount;

        /// <summary>
        /// Amount of errors in the fields
        /// </summary>
        private int _fieldErrorsCount;

        /// <summary>
        /// Amount of warnings in the fields
        /// </summary>
        private int _fieldWarningsCount;

        /// <summary>
        /// The _editable object model
        /// </summary>
        private TObjectModel _editableObjectModel;

        /// <summary>
        /// Gets / sets the value that indicates whether the generic validation text should be displayed or not.
        /// </summary>
        private bool _displayGenericText;

        #region Constructors

        /// <summary>
        /// Create a view model to edit an object.
        /// </summary>
        public EditObjectViewModel()
        {
            // Both constructors put the view model in edit mode.
            Mode = ViewModelMode.Edit;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditObjectViewModel{TObjectModel}" /> class.
        /// </summary>
        /// <param name="editableObjectModel">The editable object model.</param>
        public EditObjectViewModel(TObjectModel editableObjectModel)
        {
            Mode = ViewModelMode.Edit;
            EditableObjectModel = editableObjectModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the editable object model.
        /// </summary>
        /// <value>The editable object model.</value>
        public TObjectModel EditableObjectModel
        {
            get => _editableObjectModel;
            set
            {
                _editableObjectModel = value;
                RaisePropertyChanged(nameof(EditableObjectModel));
            }
        }

        /// <summary>
        /// Gets / sets the value that indicates whether the validation
        /// text that covers ALL errors should be displayed.
        /// </summary>
        /// <value><c>true</c> if [display generic validation text]; otherwise, <c>false</c>.</value>
        public bool DisplayGenericValidationText
        {
            get => _displayGenericText;
            set
            {
                _displayGenericText = value;
                RaisePropertyChanged(nameof(DisplayGenericValidationText));
            }
        }

        /// <summary>
        /// Gets the validation errors occured text.
        /// </summary>
        /// <value>The validation errors occured text.</value>
        public string ValidationErrorsOccuredText => ServiceLocator.Default.GetService<IResourceService>().GetResource("CoreApplication", "ValidationErrorsOccurred");

        #endregion

        #region Validation display

        /// <summary>
        /// Gets or sets a value indicating whether or not to display validation messages.
        /// Defaults to 'True'.
        /// 
        /// </summary>
        /// <value><c>true</c> if [display object validation messages]; otherwise, <c>false</c>.</value>
        public bool DisplayObjectValidationMessages { get; set; } = true;

        /// <summary>
        /// Private backing for the warnings from the validation.
        /// </summary>
        private IEnumerable<ExchangeValidationResult 	> _warnings = new List<ExchangeValidationResult>();

        /// <summary>
        /// Updates the validation messages.
        /// </summary>
        /// <returns><c>true</c> if no errors exist, <c>false</c> if errors exist.</returns>
        public bool UpdateValidationMessages()
        {
            // With no model there is nothing to validate, and false reports it as not committable;
            // counts and flags stay as they were.
            if (EditableObjectModel == null)
            {
                return false;
            }

            // All counters restart at zero so repeated calls do not add up results from earlier
            // runs.
            _objectErrorsCount = 0;
            _objectWarningsCount = 0;
            _fieldErrorsCount = 0;
            _fieldWarningsCount = 0;

            DisplayGenericValidationText = false;
            DisplayFloatingValidationButton = false;

            // With messages shown, every object error is counted; otherwise any number of errors
            // counts as one and a generic text is displayed.
            if (DisplayObjectValidationMessages)
            {
                _objectErrorsCount = EditableObjectModel.ValidationResults?
                    .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Error)
                    .Count() ?? 0;

                // The warnings are a lazy query over the model's results, so they are enumerated
                // again each time they are read and follow later changes in that list.
                Warnings = EditableObjectModel.ValidationResults?
                    .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Warning);

                _objectWarningsCount = Warnings?.Count() ?? 0;
            }
            else
            {
                // When no validation messages are displayed,
                // there is a label with a validation text.
                if (EditableObjectModel.ValidationResults?
                    .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Error)
                    .Count() > 0)
                {
                    // Example: five object errors with messages hidden still give AmountOfErrors 1
                    // from the object part.
                    _objectErrorsCount = 1;
                    DisplayGenericValidationText = true;
                }

                Warnings = EditableObjectModel.ValidationResults?
                    .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Warning);

                _objectWarningsCount = Warnings?.Count() ?? 0;
            }

            // Only these two model kinds have their fields counted; any other IObjectModel
            // contributes object level results only.
            if (EditableObjectModel is ObjectModel objectModel)
            {
                foreach (var field in objectModel.GetAvailableFields())
                {
                    _fieldErrorsCount += field.ValidationResults?
                        .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Error)
                        .Count() ?? 0;

                    _fieldWarningsCount += field.ValidationResults?
                        .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Warning)
                        .Count() ?? 0;


                    // We should only display one button on the view
                    if (_fieldWarningsCount > 0 || _fieldErrorsCount > 0)
                    {
                        DisplayFloatingValidationButton = true;
                    }
                }
            }
            else if (EditableObjectModel is DynamicObjectModel dynamicModel)
            {
                // This enables 'dynamic' models to work with validation
                foreach (var field in dynamicModel.DataSource.Values)
                {
                    _fieldErrorsCount += field.ValidationResults?
                        .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Error)
                        .Count() ?? 0;

                    _fieldWarningsCount += field.ValidationResults?
                        .Where(validationResult => validationResult != null && validationResult.Severity == ExchangeValidationResult.SeverityLevel.Warning)
                        .Count() ?? 0;

                    // We should only display one button on the view
                    if (_fieldWarningsCount > 0 || _fieldErrorsCount > 0)
                    {
                        DisplayFloatingValidationButton = true;
                    }
                }

            }

            // These three are computed or privately set, so they are raised by hand once all
            // counts are final.
            RaisePropertyChanged("DisplayValidationMessages");
            RaisePropertyChanged("TextValidationBar");
            RaisePropertyChanged("DisplayFloatingValidationButton");

            // Warnings never block; only errors, or the generic text, make the result false.
            if (_objectErrorsCount + _fieldErrorsCount > 0 || DisplayGenericValidationText)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the amount of errors in the model.
        /// </summary>
        /// <value>The amount of errors.</value>
        public int AmountOfErrors => _objectErrorsCount + _fieldErrorsCount;

        /// <summary>
        /// Gets the amount of warnings in the model.
        /// </summary>
        /// <value>The amount of warnings.</value>
        public int AmountOfWarnings => _objectWarningsCount + _fieldWarningsCount;

        /// <summary>
        /// Gets a value indicating whether or not to show the button and
        /// the warnings/errors container.
        /// </summary>
        /// <value><c>true</c> if [display validation messages]; otherwise, <c>false</c>.</value>
        public bool DisplayValidationMessages => AmountOfErrors > 0 || AmountOfWarnings > 0;

        /// <summary>
        /// Gets / Sets the value that indicates wether to display validation navigation buttons.
        /// </summary>
        /// <value><c>true</c> if [display floating validation button]; otherwise, <c>false</c>.</value>
        public bool DisplayFloatingValidationButton { get; private set; }

        /// <summary>
        /// Gets or sets the warnings.
        /// </summary>
        /// <value>The warnings.</value>
        public IEnumerable<ExchangeValidationResult> Warnings
        {
            get => _warnings;
            set
            {
                _warnings = value;
                RaisePropertyChanged("HasWarnings");
                RaisePropertyChanged("Warnings");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has warnings.
        /// </summary>
        /// <value><c>true</c> if this instance has warnings; otherwise, <c>false</c>.</value>
        public bool HasWarnings => Warnings?.Any() == true;

        /// <summary>
        /// Gets the validation bar text
        /// </summary>
        /// <value>The text validation bar.</value>
        public string TextValidationBar => string.Format(ResourceService.GetResource("Errors", "ValidationBarErrorWarningMessage"), AmountOfErrors, AmountOfWarnings);

        #endregion

        #region ViewModel overrides

        /// <summary>
        /// Validates this viewmodel.
        /// </summary>
        /// <returns><c>true</c> if ok, otherwise <c>false</c>.</returns>
        protected override Task<ValidationResult> ValidateAsync()
        {
            // Models that validate themselves take over validation; all others fall back to the
            // base view model.
            if (EditableObjectModel is ISupportsValidation supportsValidationModel)
            {
                return supportsValidationModel.ValidateAsync();
            }
            else
            {
                return base.ValidateAsync();
            }
        }

        /// <inheritdoc />
        protected override Task CommitAsync(CommitViewModelEventArgs e)
        {
            return base.CommitAsync(e);
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            return EditableObjectModel;
        }

        /// <summary>
        /// A null commit result aborts with false and keeps the current model; otherwise the
        /// returned model replaces it before it is revalidated.
        /// </summary>
        internal override async Task<bool> InternalCommitAsync()
        {
            var editableObjectModel = await CommitEditableObjectAsync();

            if (editableObjectModel == null)
            {
                return false;
            }

            EditableObjectModel = editableObjectModel;

            return UpdateValidationMessages();
        }

        #endregion

        #region Commit

        /// <summary>
        /// Commits the editable object.
        /// Can be used to perform a commit action that should return a different result object.
        /// For example, a viewmodel that edits an entity could commit with a different retrieval action and return the committed result.
        /// Defaults to returning the EditableObjectModel.
        /// </summary>
        /// <returns>Editable object.</returns>
        public virtual Task<TObjectModel> CommitEditableObjectAsync()
        {
            return Task.FromResult(EditableObjectModel);
        }

        #endregion
    }
}
