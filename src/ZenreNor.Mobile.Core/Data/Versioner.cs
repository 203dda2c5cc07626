using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Provides a way to select a service call version that can be executed.
    /// </summary>
    public static class Versioner
    {
        /// <summary>
        /// Selects a service call version to use in scenario's where service call results are defined.
        /// </summary>
        /// <typeparam name="TService">The instance type.</typeparam>
        /// <param name="versions">
        /// A collection of <see cref="HasServiceCallDefinition{TService}"/> for each version.
        /// The collection is iterated from top to bottom until a result for <see cref="IServiceCallDefinition.IsAvailableAsync"/> is
        /// returned that is <b>true</b>.
        /// When no results succeeded, the application will throw an <see cref="InvalidOperationException"/> exception.
        /// </param>
        /// <returns>A <see cref="IHasServiceCallDefinition{TService}"/> to turn to version to use into.</returns>
        /// <exception cref="ArgumentException">Thrown when no version is passed for versioning.</exception>
        public static Versioner<TService> For<TService>(params HasServiceCallDefinition<TService>[] versions)
            where TService : class
        {
            // An empty list would leave nothing to select, so it is rejected up front.
            if (versions == null || versions.Length == 0)
            {
                throw new ArgumentException("Versions cannot be empty");
            }

            return new Versioner<TService>(versions);
        }

        /// <summary>
        /// Selects a service call version to use in scenario's where service call results are expected.
        /// </summary>
        /// <typeparam name="TService">The instance type.</typeparam>
        /// <typeparam name="TResult">The traverser result type.</typeparam>
        /// <param name="versions">
        /// A collection of <see cref="HasServiceCallDefinition{TService, TResult}"/> for each version.
        /// The collection is iterated from top to bottom until a result for <see cref="IServiceCallDefinition.IsAvailableAsync"/> is
        /// returned that is <b>true</b>.
        /// When no results succeeded, the application will throw an <see cref="InvalidOperationException"/> exception.
        /// </param>
        /// <returns>A <see cref="IHasServiceCallDefinition{TService}"/> to turn to version to use into.</returns>
        /// <exception cref="ArgumentException">Thrown when no version is passed for versioning.</exception>
        public static Versioner<TService, TResult> For<TService, TResult>(params HasServiceCallDefinition<TService, TResult>[] versions)
            where TService : class
        {
            if (versions == null || versions.Length == 0)
            {
                throw new ArgumentException("Versions cannot be empty");
            }

            return new Versioner<TService, TResult>(versions);
        }
    }

    /// <summary>
    /// A versioner which implements the logic to query a collection of versions.
    /// </summary>
    /// <typeparam name="TService">The instance type.</typeparam>
    public class Versioner<TService> : HasServiceCallDefinition<TService>, IVersioner, ISupportsPaging
        where TService : class
    {
        private readonly HasServiceCallDefinition<TService>[] _versions;
        private HasServiceCallDefinition<TService> _activeVersion;

        internal Versioner(HasServiceCallDefinition<TService>[] versions)
        {
            _versions = versions ?? throw new ArgumentNullException(nameof(versions));
            // Subscribes only when a messaging service is registered; without one the chosen
            // version survives a log off.
            ServiceLocator.Default.GetOptionalService<IMessagingService>()?.Subscribe<UserLoggedOffMessage>(this, UserLoggedOff);
        }

        private void UserLoggedOff(object sender, UserLoggedOffMessage message)
        {
            // Clearing the version makes the next InitializeAsync select again, since a different
            // user may have different versions available.
            ActiveVersion = null;
        }

        /// <summary>
        /// Gets the version of the service call definition that will be used when the service call will be executed.
        /// </summary>
        public HasServiceCallDefinition<TService> ActiveVersion
        {
            get => _activeVersion;
            private set => _activeVersion = value;
        }

        /// <summary>
        /// Initializes the Versioner instance.
        /// </summary>
        /// <returns>A task that initializes the instance.</returns>
        public async Task InitializeAsync()
        {
            ActiveVersion = await GetActiveVersionAsync();
        }

        private protected override Task<CallAvailability> InternalIsAvailableInfoAsync()
        {
            // Before InitializeAsync sets a version this dereferences null and throws.
            return ActiveVersion.IsAvailableInfoAsync();
        }

        /// <summary>
        /// Determines if the selected service call version can be executed.
        /// </summary>
        /// <param name="context">The service call context.</param>
        /// <returns>A task representing if the selected version can be executed.</returns>
        public override async Task<bool> CanExecuteAsync(ServiceCallContext context)
        {
            return await ActiveVersion.CanExecuteAsync(context);
        }

        private async Task<HasServiceCallDefinition<TService>> GetActiveVersionAsync()
        {
            if (ActiveVersion == null)
            {
                foreach (var version in _versions)
                {
                    var info = await version.IsAvailableInfoAsync();
                    // A failed availability check stops the search instead of trying older
                    // versions; control then falls through to the empty definition.
                    if (!info.CallSucceeded)
                    {
                        break;
                    }

                    if (info.IsAvailable.Value)
                    {
                        ActiveVersion = version;
                        return ActiveVersion;
                    }
                }

                // When no version is available, an empty definition is used instead of throwing,
                // despite what the For documentation says.
                ActiveVersion = new EmptyHasServiceCallDefinition<TService>();
            }

            return ActiveVersion;
        }

        /// <summary>
        /// When no version is set, or it does not page, paging is off with a page size of zero.
        /// </summary>
        bool ISupportsPaging.IsPagingEnabled => (ActiveVersion as ISupportsPaging)?.IsPagingEnabled ?? false;

        int ISupportsPaging.PageSize => (ActiveVersion as ISupportsPaging)?.PageSize ?? 0;

        HiXObjectReference ISupportsPaging.LastObjectId
        {
            get => (ActiveVersion as ISupportsPaging)?.LastObjectId;
            set
            {
                var pagingVersion = ActiveVersion as ISupportsPaging;
                if (pagingVersion != null)
                {
                    // Setting the last object id is ignored when the active version does not
                    // support paging.
                    pagingVersion.LastObjectId = value;
                }
            }
        }

        protected override ClientActionHelperLevel Level => ((IHasServiceCallDefinition)ActiveVersion).Level;

        IServiceCallDefinition IVersioner.ActiveVersion => ActiveVersion;

        protected override Task ExecuteCallAsync(ServiceCallContext context) => ((IServiceCallDefinition)ActiveVersion).ExecuteCallAsync(context);
    }
}
