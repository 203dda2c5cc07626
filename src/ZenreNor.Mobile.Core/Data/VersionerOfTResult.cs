using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Versioner used to determine which version of a call should be used
    /// </summary>
    /// <typeparam name="TService">The service class</typeparam>
    /// <typeparam name="TResult">The data type the call returns</typeparam>
    public class Versioner<TService, TResult> : HasServiceCallDefinition<TService, TResult>, IVersioner<TResult>, IVersioner, ISupportsPaging, ISupportsSearching where TService : class
    {
        /// <summary>
        /// Candidate versions in order of preference; the first one the server reports as available
        /// becomes the active version.
        /// </summary>
        private readonly HasServiceCallDefinition<TService, TResult>[] _versions;
        private HasServiceCallDefinition<TService, TResult> _activeVersion;

        internal Versioner(HasServiceCallDefinition<TService, TResult>[] versions)
        {
            _versions = versions ?? throw new ArgumentNullException(nameof(versions));

            // Subscribed for the lifetime of this instance so that a logoff clears the chosen
            // version and the next user gets a fresh negotiation.
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<UserLoggedOffMessage>(this, UserLoggedOff);
        }

        private void UserLoggedOff(object sender, UserLoggedOffMessage message)
        {
            // Clearing the field makes the next InitializeAsync query the server again instead of
            // reusing the previous user's choice.
            ActiveVersion = null;
        }

        /// <summary>
        /// The version of the call that should be used taking into account the available information and services
        /// </summary>
        public HasServiceCallDefinition<TService, TResult> ActiveVersion { get => _activeVersion; private set => _activeVersion = value; }

        string ISupportsSearching.SearchText
        {
            // Versions that cannot search read as an empty search text, and setting the text on
            // them does nothing.
            get => (ActiveVersion as ISupportsSearching)?.SearchText ?? string.Empty;
            set
            {
                if (ActiveVersion is ISupportsSearching searchingVersion)
                {
                    searchingVersion.SearchText = value;
                }
            }
        }

        /// <summary>
        /// Initialized the client call so that the version can be determined
        /// </summary>
        public async Task InitializeAsync() => ActiveVersion = await GetActiveVersionAsync();

        /// <summary>
        /// Determine whether the call is available through the current active version.
        /// </summary>
        private protected override Task<CallAvailability> InternalIsAvailableAsync()
            => ActiveVersion.IsAvailableInfoAsync();

        /// <summary>
        /// Determine run condition through the current active version.
        /// </summary>
        public override async Task<bool> CanExecuteAsync(ServiceCallContext context)
        {
            // ActiveVersion is null until InitializeAsync has run, or after a logoff, so calling
            // this then throws a NullReferenceException.
            return await ActiveVersion.CanExecuteAsync(context);
        }

        /// <summary>
        /// Determines which version should be used, based on if there is an active version set.
        /// </summary>
        private async Task<HasServiceCallDefinition<TService, TResult>> GetActiveVersionAsync()
        {
            // A version that is already chosen is kept; only a null field starts a new probe.
            if (_activeVersion == null)
            {
                foreach (var version in _versions)
                {
                    var availability = await version.IsAvailableInfoAsync();
                    // If the availability check itself fails, the probe stops rather than falling
                    // back to older versions, and the empty definition is used.
                    if (!availability.CallSucceeded)
                    {
                        break;
                    }

                    // Value is read only after CallSucceeded is true, on the assumption that a
                    // successful check always fills IsAvailable.
                    if (availability.IsAvailable.Value)
                    {
                        ActiveVersion = version;
                        return ActiveVersion;
                    }
                }

                // With no version available, or an empty array, a non-null empty definition is
                // stored so that callers never see null after initialization.
                ActiveVersion = new EmptyHasServiceCallDefinition<TService, TResult>();
            }

            return ActiveVersion;
        }

        /// <summary>
        /// Versions without paging report paging as disabled with a page size of 0.
        /// </summary>
        bool ISupportsPaging.IsPagingEnabled => (ActiveVersion as ISupportsPaging)?.IsPagingEnabled ?? false;

        int ISupportsPaging.PageSize => (ActiveVersion as ISupportsPaging)?.PageSize ?? 0;

        ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference ISupportsPaging.LastObjectId
        {
            get => (ActiveVersion as ISupportsPaging)?.LastObjectId;
            set
            {
                var supportsPaging = ActiveVersion as ISupportsPaging;
                if (supportsPaging != null)
                {
                    supportsPaging.LastObjectId = value;
                }
            }
        }

        /// <summary>
        /// Provides the protocol level for the active version.
        /// </summary>
        protected override ClientActionHelperLevel Level => ((IHasServiceCallDefinition)ActiveVersion).Level;

        /// <summary>
        /// Provides the protocol class identifier for the active version, if applicable.
        /// </summary>
        protected override string ResultClassId => ((IClassIdProvider)ActiveVersion)?.ClassId;

        /// <summary>
        /// The explicit interface members expose the same active version, so they are also null
        /// before initialization.
        /// </summary>
        IServiceCallDefinition<TResult> IVersioner<TResult>.ActiveVersion => ActiveVersion;
        IServiceCallDefinition IVersioner.ActiveVersion => ActiveVersion;

        protected override Task<TResult> ExecuteCallAsync(ServiceCallContext context)
        {
            return ((IServiceCallDefinition<TResult>)ActiveVersion).ExecuteCallAsync(context);
        }
    }
}
