/*
 * Placeholder service call definitions for TService, one without and one with a TResult, that do
 * nothing. They ask for no helper level and report that they can never execute. They answer
 * availability with a fresh CallAvailability and complete a call without touching any service.
 */
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    internal class EmptyHasServiceCallDefinition<TService> : HasServiceCallDefinition<TService>
        where TService : class
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        /// <summary>
        /// Always false, so callers that check before executing never run this definition.
        /// </summary>
        public override Task<bool> CanExecuteAsync(ServiceCallContext context)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Overriding this hook means the base hook never clears its flag. The base
        /// IsAvailableInfoAsync therefore returns this new CallAvailability as it is and never
        /// consults the version checker.
        /// </summary>
        private protected override Task<CallAvailability> InternalIsAvailableInfoAsync()
        {
            return Task.FromResult(new CallAvailability());
        }

        protected override Task ExecuteCallAsync(ServiceCallContext context)
        {
            // Completes at once without resolving TService from the context.
            return Task.CompletedTask;
        }
    }

    internal class EmptyHasServiceCallDefinition<TService, TResult> : HasServiceCallDefinition<TService, TResult>
        where TService : class
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        /// <summary>
        /// No result class id is reported for this definition.
        /// </summary>
        protected override string ResultClassId => null;

        public override Task<bool> CanExecuteAsync(ServiceCallContext context)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Answers availability with a new CallAvailability and does no other work.
        /// </summary>
        private protected override Task<CallAvailability> InternalIsAvailableAsync()
        {
            return Task.FromResult(new CallAvailability());
        }

        protected override Task<TResult> ExecuteCallAsync(ServiceCallContext context)
        {
            // Completes with default(TResult), which is null for reference types and the zero or
            // default value for value types, and calls no service.
            return Task.FromResult(default(TResult));
        }
    }
}
