/*
 * Base for service calls against a TService, which is resolved from the call context at the
 * definition's Level, with a class id and an availability check. IsAvailableInfoAsync first calls
 * the overridable InternalIsAvailableInfoAsync. The base version of that hook clears
 * _isAvailableOverriden, so a subclass that does not override it is judged by the version checker
 * for its runtime type. An override's answer is returned directly. The class id is held privately
 * and exposed only through IClassIdProvider and ISupportSetClassId.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Has
{
    public abstract class HasServiceCallDefinition<TService> : ServiceCallDefinition, IHasServiceCallDefinition, IClassIdProvider, ISupportSetClassId where TService : class
    {
        /// <summary>
        /// One checker per instance; it is asked about GetType(), the concrete subclass.
        /// </summary>
        protected HasVersionChecker<TService> VersionChecker { get; } = new HasVersionChecker<TService>();

        private const string ViewMode = "App";

        /// <summary>
        /// Starts true and is only ever set to false, by the base hook; once false it stays false
        /// for the life of the instance.
        /// </summary>
        private bool _isAvailableOverriden = true;

        private string _classId;

        protected abstract ClientActionHelperLevel Level { get; }

        protected TService GetService(ServiceCallContext context)
        {
            // The Level chosen by the subclass goes with the request, so each definition asks the
            // context for the service at its own helper level.
            return context.GetService<TService>(this.Level);
        }




        ClientActionHelperLevel IHasServiceCallDefinition.Level => this.Level;

        string IClassIdProvider.ClassId => this._classId;


        public async override Task<bool> CanExecuteAsync(ServiceCallContext context)
        {
            // The default always allows execution; subclasses override this to refuse it.
            return await Task.FromResult(true);
        }

        public sealed override async Task<bool> IsAvailableAsync()
        {
            // Relies on the conversion from CallAvailability to bool, so both availability answers
            // come from the sealed info method.
            return (bool)await IsAvailableInfoAsync();
        }

        public sealed override async Task<CallAvailability> IsAvailableInfoAsync()
        {
            // Must run before the flag check, because the flag only turns false during this call
            // when the base hook is used.
            var theirResult = await InternalIsAvailableInfoAsync();
            if (this._isAvailableOverriden)
            {
                return theirResult;
            }

            // Reached only when the base hook ran, so its placeholder result above is discarded
            // and the version checker's answer is returned.
            return await this.VersionChecker.IsAvailableInfoAsync(GetType());
        }

        private protected virtual Task<CallAvailability> InternalIsAvailableInfoAsync()
        {
            this._isAvailableOverriden = false;
            return Task.FromResult(new CallAvailability());
        }

        private void SetClassId(string classId)
        {
            // Null, empty or whitespace ids are ignored and the stored id is kept; for example,
            // SetClassId(" ") after SetClassId("A") leaves "A".
            if (string.IsNullOrWhiteSpace(classId))
            {
                return;
            }

            this._classId = classId;
        }

        void ISupportSetClassId.SetClassId(string classId)
        {
            this.SetClassId(classId);
        }
    }
}
