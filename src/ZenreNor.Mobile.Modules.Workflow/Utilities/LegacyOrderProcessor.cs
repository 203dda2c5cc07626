using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Workflow.Resources;

namespace ZenreNor.Mobile.Modules.Workflow.Utilities
{
    /// <summary>
    /// Processes orders using the 'old' pre-workflow 3.0 order processing model.
    /// </summary>
    public class LegacyOrderProcessor
    {
        /// <summary>
        /// Set by ShowErrorAsync and never reset, so after the first reported error CanProceed
        /// stays false for the life of this processor.
        /// </summary>
        private bool _errorOccured;

        /// <summary>
        /// Volatile guard so TryMakeNextStepVisibleAsync does not start a second traversal while
        /// one is still running.
        /// </summary>
        private volatile bool _isProceeding;

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyOrderProcessor"/> class.
        /// </summary>
        /// <param name="order">The <see cref="IOrder"/> which will be processed.</param>
        public LegacyOrderProcessor(IOrder order)
        {
            Order = order;
            Steps = new List<IOrderStep>();
        }

        /// <summary>
        /// Steps which have been handled and completed.
        /// </summary>
        public List<IOrderStep> Steps { get; }

        /// <summary>
        /// Gets the <see cref="IOrder"/> which is being processed.
        /// </summary>
        public IOrder Order { get; }

        private INavigationService NavigationService => ZenreNor.Mobile.Core.ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.INavigationService>();

        private IRepositoryService RepositoryService => ZenreNor.Mobile.Core.ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.IRepositoryService>();

        private IResourceService ResourceService => ZenreNor.Mobile.Core.ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.IResourceService>();

        /// <summary>
        /// Try to make the next step visible.
        /// If no visible steps remain, it will try to traverse the order.
        /// </summary>
        /// <returns>Returns once the next step is made visible.</returns>
        public async Task TryMakeNextStepVisibleAsync()
        {
            // With pending steps the current one is shown; only when the order has no open steps
            // does it traverse, and then only if no error has been reported.
            if (Order.Steps != null && Order.Steps.Any(s => !s.IsCompleted))
                await MakeCurrentStepVisibleAsync();
            else if (CanExecuteProceed())
                await TryToProceedAsync();
        }

        private bool CanExecuteProceed()
        {
            return !_isProceeding && CanProceed();
        }

        private async Task TryToProceedAsync()
        {
            try
            {
                _isProceeding = true;
                await ProceedAsync();
            }
            finally
            {
                // Cleared in finally so a failed traversal does not leave the guard stuck and
                // block every later attempt.
                _isProceeding = false;
            }
        }

        private async Task MakeCurrentStepVisibleAsync()
        {
            // The step to show is the last incomplete one; a step without activities is ignored
            // and nothing is shown.
            var step = Order.Steps.LastOrDefault(s => !s.IsCompleted);

            if (step != null && step.Activities.Any())
            {
                // The step is recorded before it is initialized or shown, because ProceedAsync
                // reads Steps.LastOrDefault to find the wizards to finish.
                Steps.Add(step);
                await step.InitializeAsync();
                var proceed = false;

                // A step whose only activity is a questionnaire is shown as a modal questionnaire
                // instead of the step view.
                if (step.HasQuestionnaireActivity && step.Activities.Count() == 1)
                    proceed = await HandleStepWithQuestionnaireActivityAsync(step);
                else
                    proceed = await HandleOrderStepAsync(step);

                // Proceeding from here calls back into ProceedAsync, which may show the next step,
                // so steps chain until one is left open or the order ends.
                if (proceed)
                    await ProceedAsync();
            }
        }

        private async Task<bool> HandleOrderStepAsync(IOrderStep step)
        {
            // A result decided directly needs no user input, so the step proceeds at once; a
            // result decided by the target cannot be handled here and is reported as an error.
            if (step.HasActivityWithDirectlyDeterminedResult)
            {
                if (step.HasActivityWithResultDeterminedByTarget)
                {
                    await ShowErrorAsync(Strings.UnsupportedOrderStepError);
                    return false;
                }

                return true;
            }

            // Any activity without a target means the step cannot be shown, so the order stays
            // where it is.
            if (step.Activities.Any(activity => activity.Target == null))
                return false;

            return await ActionLink.ExecuteAsync<bool>("Order/ShowLegacyOrderStepView", step, Order.Name);
        }

        private async Task<bool> HandleStepWithQuestionnaireActivityAsync(IOrderStep step)
        {
            var activity = step.Activities.FirstOrDefault(act => act.IsQuestionnaireActivity);

            // Assumes HasQuestionnaireActivity guarantees a questionnaire activity exists;
            // otherwise activity is null and this line throws.
            if (activity.Target == null)
                return false;

            var answerSet = await NavigationService.PushModalWithNavigationAsync<ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets.IAnswerSetModel>(activity.Target, true);

            // A null answer set means the modal was dismissed without answers, so the order does
            // not proceed.
            return answerSet != null;
        }

        /// <summary>
        /// Checks whether an error occured while processing the order.
        /// </summary>
        /// <returns>Returns <c>true</c> if no errors occured, <c>false</c> otherwise.</returns>
        public bool CanProceed()
        {
            // Casts to the concrete Order; an IOrder of another type gives null and throws here.
            return !_errorOccured && string.IsNullOrEmpty((Order as Order).LastErrorMessage);
        }

        /// <summary>
        /// Tries to proceed to the next step in the order, it traverses the order and it determines which steps are visible.
        /// </summary>
        /// <returns>Returns once the next step is made visible or the order's termination state has been reached.</returns>
        public async Task ProceedAsync()
        {
            // Every wizard of the last shown step that can proceed is advanced; if one stays
            // incomplete, control stays on that step and no traversal happens.
            var lastStep = Steps.LastOrDefault();

            if (lastStep != null && !lastStep.IsCompleted)
            {
                var wizards = GetWizardsForStep(lastStep);

                foreach (var wizard in wizards)
                {
                    if (wizard.CanProceed())
                    {
                        await wizard.ProceedAsync();

                        if (!wizard.IsCompleted)
                            return;
                    }
                }
            }

            if (!await TraverseOrderAsync())
                return;

            await MakeCurrentStepVisibleAsync();
        }

        private async Task<bool> TraverseOrderAsync()
        {
            if (!Order.IsCompleted)
            {
                var orderRepository = RepositoryService.GetRepository<IOrderRepository>() as OrderRepository;
                // Asked once per traversal, not once per loop pass.
                var useErrorHandling = await orderRepository.CanTraverseOrderWithErrorHandling();

                // Each pass asks the server for the next state until the order completes or an
                // incomplete step with activities appears.
                while (!Order.IsCompleted)
                {
                    var result = await orderRepository.TraverseOrderAsync(Order, useErrorHandling);

                    // A null result ends the loop with an error; without this the loop could
                    // repeat the same call forever.
                    if (result == null)
                    {
                        await ShowErrorAsync(Strings.UnknownError);
                        return false;
                    }

                    if (useErrorHandling && !string.IsNullOrEmpty(Order.LastErrorMessage))
                    {
                        await ShowErrorAsync(Order.LastErrorMessage);
                        return false;
                    }

                    var hasVisibleStep = Order.Steps?.LastOrDefault(s => !s.IsCompleted)?.Activities.Any() ?? false;

                    if (hasVisibleStep)
                        break; // show next step
                }
            }

            // A completed order is committed and false is returned, so the caller shows no further
            // step.
            if (Order.IsCompleted)
            {
                await ((ZenreNor.Mobile.Core.Data.IObjectModel)Order).CommitChangesAsync();
                return false;
            }

            return true;
        }

        private async Task ShowErrorAsync(string errorMessage)
        {
            _errorOccured = true;
            // Sets the error flag before the alert, so proceeding is blocked even if the alert
            // fails.
            await NavigationService.DisplayAlertAsync(Strings.ErrorProcessingOrder, errorMessage, null, null);
        }

        private IEnumerable<IWizard> GetWizardsForStep(IOrderStep step)
        {
            // Returns an empty list when a step has no activities; the Where below does not check
            // for null.
            if (step.Activities == null)
                return new List<IWizard>();

            // Only activity targets whose view model is an IWizard count; other activities are
            // skipped.
            return step.Activities
                .Where(act => act.Target != null && act.Target.ViewModel != null)
                .Select(act => act.Target.ViewModel)
                .OfType<IWizard>();
        }
    }
}
