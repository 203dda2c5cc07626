using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValidationResult = ZenreNor.Mobile.Core.Data.ValidationResult;
using ZenreNor.PlatformServices.Report.Contracts;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    /// <summary>
    /// Control that hosts repeatable answer groups inside a memo answer; each group validates
    /// through its own view model.
    /// </summary>
    public class MultiAnswerSetControlViewModel : BaseControlViewModel<MemoValue>
    {
        #region Properties

        public MemoAnswerWrapper MemoAnswerWrapper => AnswerWrapper as MemoAnswerWrapper;

        public List<MultiAnswerSetWrapper> MultiAnswerSets => MemoAnswerWrapper.MultiAnswerSetAnswerWrapper.MultiAnswerSets;

        private MultiAnswerSetConfiguration Configuration => GetConfigurationObject<MultiAnswerSetConfiguration>();

        /// <summary>
        /// Configurations that use field paths based on multiple registrations, or show on tabs,
        /// are handled elsewhere.
        /// </summary>
        public override bool IsSupported => !Configuration.FieldPathBasedOnMultiRegistrations && !Configuration.ShowOnTabs;

        #endregion

        protected override List<ItemAction> GetItemActionsSource()
        {
            return new List<ItemAction>();
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // We need to initialize the AnswerWrappers here otherwise we are not able to support the usage of FieldPathBasedOnMultiRegistrations
            // Before the AnswerWrapper of the MultiAnswerSet are initialized, yet we are already initializing them.
            // So we receive incorrect initialvalues.
            await Task.WhenAll(MultiAnswerSets.Select(multiAnswerSet =>
            {
                // The configuration must be assigned before InitializeAsync, because the group
                // initializes from it.
                multiAnswerSet.Configuration = Configuration;
                return multiAnswerSet.InitializeAsync();
            }));
        }
        public override bool IsFilledRequiredField()
        {
            // True only when every group has filled its required fields; with no groups it is also
            // true.
            return !MultiAnswerSets.Select(multiAnswerSet => HasFilledRequiredFields(multiAnswerSet))
                    .Any(isFilledRequireField => !isFilledRequireField);
        }

        private bool HasFilledRequiredFields(MultiAnswerSetWrapper multiAnswerSet)
        {
            // The cast assumes every group's view model implements
            // ISupportsControlViewModelValidation; otherwise this throws a NullReferenceException.
            return (multiAnswerSet.Target.ViewModel as ISupportsControlViewModelValidation).HasFilledRequiredFields();
        }

        protected override ValidationResult Validate()
        {
            // All groups are validated, not just the first failing one, so every group's errors
            // can be reported at once.
            var invalidValidationResults = MultiAnswerSets.Select(multiAnswerSet => ValidateMultiAnswerSet(multiAnswerSet))
                                                          .Where(validationResult => !validationResult.IsValid)
                                                          .ToList();
            if (invalidValidationResults.Any())
            {
                return ValidationResult.CreateErrors(string.Empty, invalidValidationResults);
            }

            return base.Validate();
        }

        private ValidationResult ValidateMultiAnswerSet(MultiAnswerSetWrapper multiAnswerSet)
        {
            var validationResult = (multiAnswerSet.Target.ViewModel as ISupportsControlViewModelValidation).ValidateControlViewModels();
            
            // We cannot return with a loop terminating validation error here because it could generate wrong UI
            // It is corrected another way

            return validationResult;
        }

        protected override void CommitAnswer()
        {
            // Nothing to commit
            // A Memo does not support an ITypedValue at the moment, instead the MultiAnswerSetWrapper writes the json in the lines of the MemoValue who hold it.
        }
    }
}
