using ZenreNor.Mobile.Core.Commands;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Represents a base view model for three state controls.
    /// </summary>
    public abstract class ThreeStateBaseControlViewModel<TThreeStateValue> : BaseControlViewModel<TThreeStateValue> where TThreeStateValue : ThreeStateValue
    {
        private bool _hasText;
        private ThreeStateBoolean _currentState;

        /// <summary>
        /// Gets or sets the image click command.
        /// </summary>
        public Command ImageClickCommand { get; set; }

        /// <summary>
        /// Gets or sets the current state.
        /// </summary>
        public ThreeStateBoolean CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                // The previous state is kept so a commit happens only on a real change; setting
                // the same state again raises PropertyChanged but saves nothing.
                var previousState = _currentState;
                _currentState = value;

                RaisePropertyChanged(nameof(CurrentState));
                // Setting the state from a loaded answer also commits it when the state differs
                // from the current one.
                if (!previousState.Equals(_currentState))
                {
                    CommitAnswerInAnswerSet();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has text.
        /// </summary>
        public bool HasText
        {
            get
            {
                return _hasText;
            }
            set
            {
                _hasText = value;
                RaisePropertyChanged(nameof(HasText));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeStateBaseControlViewModel{TThreeStateValue}"/> class.
        /// </summary>
        public ThreeStateBaseControlViewModel()
        {
            ImageClickCommand = new Command(obj =>
            {
                ExecuteImageClick();
            },
            obj =>
            {
                // Clicks are ignored while the control is not editable.
                return IsEditable;
            });
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            // A missing answer or value is shown as Undetermined.
            CurrentState = Answer?.Value ?? ThreeStateBoolean.Undetermined;
        }

        /// <summary>
        /// Executes the image click.
        /// </summary>
        private void ExecuteImageClick()
        {
            // Clicks cycle through the states: Undetermined to Yes, Yes to No, and No back to
            // Undetermined.
            switch (CurrentState)
            {
                case ThreeStateBoolean.Undetermined:
                    CurrentState = ThreeStateBoolean.Yes;
                    break;
                case ThreeStateBoolean.No:
                    CurrentState = ThreeStateBoolean.Undetermined;
                    break;
                case ThreeStateBoolean.Yes:
                    CurrentState = ThreeStateBoolean.No;
                    break;
            }

            // Runs after the state change so subclasses react to the new state.
            InvalidateCurrentState();
        }

        /// <summary>
        /// Invalidates the current state.
        /// </summary>
        protected virtual void InvalidateCurrentState() { }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            Answer.Value = CurrentState;
        }

        /// <inheritdoc />
        public override bool IsFilledRequiredField()
        {
            // Only Yes or No counts as an answer for a required field.
            return CurrentState != ThreeStateBoolean.Undetermined;
        }

        /// <inheritdoc />
        protected override void ClearAnswer()
        {
            CurrentState = ThreeStateBoolean.Undetermined;
        }
    }

    /// <summary>
    /// Represents the three state control
    /// </summary>
    public class ThreeStateControlViewModel : ThreeStateBaseControlViewModel<ThreeStateValue>
    {
        /// <summary>
        /// Creates an instance of a <see cref="ThreeStateControlViewModel" />
        /// </summary>
        public ThreeStateControlViewModel()
        {
            HasText = false;
        }
    }

    /// <summary>
    /// Represents a three state control with a text input.
    /// </summary>
    public class ThreeStateTextControlViewModel : ThreeStateBaseControlViewModel<ThreeStateTextValue>
    {
        private string _currentValue;
        private bool _canEditText;

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        public string CurrentValue
        {
            get
            {
                return _currentValue;
            }
            set
            {
                _currentValue = value;
                RaisePropertyChanged(nameof(CurrentValue));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can edit text.
        /// </summary>
        public bool CanEditText
        {
            get
            {
                return _canEditText;
            }
            set
            {
                // Text editing stays off while the control is not editable, whatever value is
                // requested.
                _canEditText = value && IsEditable;
                RaisePropertyChanged(nameof(CanEditText));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeStateTextControlViewModel"/> class.
        /// </summary>
        public ThreeStateTextControlViewModel()
        {
            HasText = true;
        }

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            // The state is written first, then the text, so both go into the same answer.
            base.CommitAnswer();
            Answer.Text = CurrentValue;
        }

        /// <inheritdoc />
        protected override void InvalidateCurrentState()
        {
            // Going back to Undetermined wipes the text and locks it, so text never stays without
            // a Yes or No.
            if (CurrentState.Equals(ThreeStateBoolean.Undetermined))
            {
                CurrentValue = string.Empty;
                CanEditText = false;
            }
            else
            {
                CanEditText = true;
            }

            // Tells the view to re-read IsEditable along with the text flags.
            RaisePropertyChanged(nameof(IsEditable));
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            // The text is set before the state because the state setter may commit, and the commit
            // copies CurrentValue into the answer.
            CurrentValue = Answer?.Text;
            base.SetGivenAnswer();

            // Brings text editability in line with the loaded state.
            InvalidateCurrentState();
        }

        /// <inheritdoc />
        protected override void ClearAnswer()
        {
            base.ClearAnswer();
            // The base clear resets the state to Undetermined; the text is emptied here as well.
            CurrentValue = string.Empty;
        }
    }
}
