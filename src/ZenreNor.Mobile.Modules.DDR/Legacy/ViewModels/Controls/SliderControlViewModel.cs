/*
 * Maps a slider position to an integer answer within bounds taken from the slider configuration.
 * The position is held as a double in CurrentValue: SetGivenAnswer loads it from the stored
 * integer, and CommitAnswer converts it back with Convert.ToInt32. Validate adds range checks
 * after the base checks, and ClearAnswer resets the position to the start value.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System;
using System.Globalization;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Represents the slider control view model
    /// </summary>
    public class SliderControlViewModel : BaseControlViewModel<IntegerValue>
    {
        private double _currentValue;
        private ISliderConfiguration _sliderConfiguration;

        /// <summary>
        /// Gets the start label
        /// </summary>
        public string StartLabel
        {
            get
            {
                // An empty custom label counts as absent, so the numeric start value is shown
                // instead, for example "0".
                return !string.IsNullOrEmpty(SliderConfiguration.CustomStartLabel)
                    ? SliderConfiguration.CustomStartLabel
                    : SliderConfiguration.StartValue.ToString();
            }
        }

        /// <summary>
        /// Gets the end label
        /// </summary>
        public string EndLabel
        {
            get
            {
                return !string.IsNullOrEmpty(SliderConfiguration.CustomEndLabel)
                    ? SliderConfiguration.CustomEndLabel
                    : SliderConfiguration.EndValue.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the current value
        /// </summary>
        public double CurrentValue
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
        /// Gets the slider configuration
        /// </summary>
        public ISliderConfiguration SliderConfiguration => _sliderConfiguration ?? (_sliderConfiguration = GetConfigurationObject<ISliderConfiguration>());

        /// <inheritdoc />
        protected override void CommitAnswer()
        {
            // Convert.ToInt32 rounds half to even, so 2.5 commits as 2 and 3.5 as 4.
            Answer.Value = Convert.ToInt32(CurrentValue);
        }

        /// <inheritdoc />
        protected override void SetGivenAnswer()
        {
            // Without an answer, the slider keeps its current position.
            if (Answer == null)
            {
                return;
            }

            // Going through the property raises the change notification, so the view moves the
            // slider.
            CurrentValue = Convert.ToInt32(Answer.Value);
        }

        protected override ValidationResult Validate()
        {
            var result = base.Validate();
            // Range checks run only when base validation passed, so a base error is returned
            // unchanged and takes precedence.
            if (result.IsValid)
            {
                // Bounds are inclusive: with StartValue 1 and EndValue 10, the values 1 and 10
                // pass while 0 and 11 fail.
                if (CurrentValue < SliderConfiguration.StartValue)
                {
                    return ValidationResult.CreateError(string.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("DDR", "MinimalNumericError"), TreelayItem, SliderConfiguration.StartValue));
                }

                if (CurrentValue > SliderConfiguration.EndValue)
                {
                    return ValidationResult.CreateError(string.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("DDR", "MaximumNumericError"), TreelayItem, SliderConfiguration.EndValue));
                }
            }
            return result;
        }

        /// <inheritdoc />
        public override bool IsFilledRequiredField()
        {
            return !(CurrentValue == double.NaN);
        }

        /// <inheritdoc />
        protected override void ClearAnswer()
        {
            // Clearing moves the slider to its start value instead of leaving it empty.
            CurrentValue = SliderConfiguration.StartValue;
        }
    }
}
