/*
 * Edits a numeric answer as a nullable double, CurrentValue. The stored answer is a DoubleValue
 * when the configuration allows decimals and a LongValue when it does not, and CreateEmptyAnswer
 * makes that choice. SetGivenAnswer and CommitAnswer convert between CurrentValue and whichever
 * typed answer is present. Validate adds the configured minimum and maximum checks, but only after
 * the base validation passes.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System;
using System.Globalization;
using ValidationResult = ZenreNor.Mobile.Core.Data.ValidationResult;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class NumericControlViewModel : BaseControlViewModel<TypedValueBase>
    {
        private double? _currentValue;
        private NumericConfiguration _numericConfiguration;
        
        public double? CurrentValue
        {
            get { return _currentValue; }
            set
            {
                _currentValue = value;
                RaisePropertyChanged(nameof(CurrentValue));
            }
        }

        public NumericConfiguration NumericConfiguration
        {
            // Loaded from the control configuration on first read and cached afterwards.
            get { return _numericConfiguration ?? (_numericConfiguration = GetConfigurationObject<NumericConfiguration>()); }
        }


        /// <summary>
        /// Both typed views use a direct cast, so each one is only valid when Answer is of that
        /// type. The is checks below guard these uses.
        /// </summary>
        public DoubleValue DoubleAnswer => (DoubleValue)Answer;

        public LongValue LongAnswer => (LongValue)Answer;

        /// <summary>
        /// For example, Decimals = 2 yields a DoubleValue answer, while Decimals = 0 yields a
        /// LongValue.
        /// </summary>
        public bool HasDecimals => NumericConfiguration.Decimals > 0;

        public override bool IsFilledRequiredField()
        {
            return CurrentValue.HasValue;
        }

        protected override TypedValueBase CreateEmptyAnswer()
        {
            if (HasDecimals)
            {
                return new DoubleValue();
            }

            return new LongValue();
        }

        protected override ValidationResult Validate()
        {
            var baseValidation = base.Validate();
            if (baseValidation.IsValid)
            {
                if (NumericConfiguration.MinValue != null)
                {
                    // A null CurrentValue compares false against any bound, so an empty field
                    // passes both range checks here.
                    if (CurrentValue < NumericConfiguration.MinValue)
                    {
                        return ValidationResult.CreateError(string.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("DDR", "MinimalNumericError"), NumericConfiguration.MinValue));
                    }
                }

                if (NumericConfiguration.MaxValue != null)
                {
                    if (CurrentValue > NumericConfiguration.MaxValue)
                    {
                        return ValidationResult.CreateError(string.Format(CultureInfo.CurrentCulture, ResourceService.GetResource("DDR", "MaximumNumericError"), NumericConfiguration.MaxValue));
                    }
                }
            }

            return baseValidation;
        }

        protected override void CommitAnswer()
        {
            if (Answer is DoubleValue)
            {
                DoubleAnswer.Value = CurrentValue;
            }
            else if (Answer is LongValue)
            {
                if (CurrentValue.HasValue)
                {
                    // Convert.ToInt64 rounds to the nearest whole number, with midpoints going to
                    // the even value: 2.5 becomes 2, 3.5 becomes 4 and 2.6 becomes 3.
                    LongAnswer.Value = Convert.ToInt64(CurrentValue);
                }
                else
                {
                    LongAnswer.Value = null;
                }
            }
        }

        protected override void SetGivenAnswer()
        {
            // An answer of any other type leaves CurrentValue unchanged.
            if (Answer is DoubleValue)
            {
                CurrentValue = DoubleAnswer.Value;
            }
            else if (Answer is LongValue)
            {
                CurrentValue = LongAnswer.Value;
            }
        }

        protected override void ClearAnswer()
        {
            CurrentValue = null;
        }
    }
}
