using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// This class represents a call for querying a service provided by HumanAccessService. 
    /// By inheriting from this class, the service can be queried by visualization layer classes (MenuPage, ListPage, etc.)
    /// </summary>
    public abstract class HasServiceCallDefinition<TService, TResult> : ServiceCallDefinition<TResult>, IHasServiceCallDefinition<TResult>, IClassIdProvider, ISupportSetClassId where TService : class
    {
        private const ServiceDataOptions StandardServiceDataOption = ServiceDataOptions.IncludeObjectId;
        private const string ViewMode = "App";
        private string _classId;

        /// <summary>
        /// Always return this property so it returns a value, including a possible parent instances. If the actual result doesn't
        /// return a result, the level of the resulting instances continues to increase. Without this property, you will fail to retrieve
        /// deeper instances, that are only available through the resulting parent instances.
        /// </summary>
        protected abstract ClientActionHelperLevel Level { get; }

        internal virtual TService InternalGetService(ServiceCallContext context)
        {
            return context.GetService<TService>(Level);
        }

        protected TService GetService(ServiceCallContext context)
        {
            return InternalGetService(context);
        }

        private IVersioningCachingService CachingService => ServiceLocator.Default.GetService<IVersioningCachingService>();
        protected virtual string ResultClassId { get; } = string.Empty;
        protected HasVersionChecker<TService> VersionChecker { get; } = new HasVersionChecker<TService>();
        private bool _isAvailableOverriden = true;

        /// <summary>
        /// IsAvailableAsync is being cached in CachingService. Object is defined by the type of service+operationname.
        /// This means that IsAvailableInfoAsync per service definition can only be checked once.
        /// </summary>
        public sealed override async Task<bool> IsAvailableAsync()
        {
            // The explicit conversion turns the availability info into a plain answer; the same
            // cast is used throughout the version checker.
            return (bool)await IsAvailableInfoAsync();
        }

        /// <summary>
        /// IsAvailableAsync is being cached in CachingService. Object is defined by the type of service+operationname.
        /// This means that IsAvailableInfoAsync per service definition can only be checked once.
        /// </summary>
        public sealed override async Task<CallAvailability> IsAvailableInfoAsync()
        {
            // The hook runs first because the base implementation is what clears
            // _isAvailableOverriden; a subclass override that does not call base keeps the flag
            // true and its own result is returned.
            CallAvailability internalResult = await InternalIsAvailableAsync();
            if (_isAvailableOverriden)
            {
                return internalResult;
            }

            // Reached only when the base hook ran: availability then comes from the RequiresHas
            // attributes on the concrete runtime type, not on this base class.
            return await VersionChecker.IsAvailableInfoAsync(GetType());
        }

        private protected virtual Task<CallAvailability> InternalIsAvailableAsync()
        {
            // Clearing the flag marks that no subclass supplied its own availability, so the
            // caller falls back to the attribute-based version check.
            _isAvailableOverriden = false;
            return Task.FromResult(new CallAvailability());
        }

        public override Task<bool> CanExecuteAsync(ServiceCallContext context)
        {
            var service = GetService(context);
            return Task.FromResult(service != null);
        }

        private void SetClassId(string classId)
        {
            // A non-empty ResultClassId always wins over a class id passed in, so storing the
            // passed id would have no visible effect.
            if (!string.IsNullOrWhiteSpace(ResultClassId))
            {
                // We need to override the resultClassId this HasServiceCallDefinition will at the end return.
                // Therefore, when we already have a value in it, we don't need to apply the passed id
                return;
            }

            // Blank input is ignored so an earlier valid id is never overwritten with an empty
            // one.
            if (string.IsNullOrWhiteSpace(classId))
            {
                return;
            }

            _classId = classId;
        }

        string IClassIdProvider.ClassId
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(ResultClassId))
                {
                    // When we have a concrete value for the resultClassId, override the value set for it
                    return ResultClassId;
                }

                return _classId;
            }
        }

        ClientActionHelperLevel IHasServiceCallDefinition.Level => Level;

        void ISupportSetClassId.SetClassId(string classId)
        {
            SetClassId(classId);
        }

        internal virtual ServiceQueryOptions CreateQueryOptionsInternal(ServiceCallContext context, string dataTemplate, string viewName, ServiceDataOptions serviceDataOptions)
        {
            ServiceQueryOptions queryOptions = new ServiceQueryOptions
            {
                ViewMode = ViewMode
            };

            if (dataTemplate != null)
            {
                queryOptions.DataTemplate = dataTemplate;
            }

            // A view override on the context takes precedence over the viewName argument, even
            // when the argument is non-null.
            if (context?.HASViewUriOverride != null)
            {
                queryOptions.ViewName = context.HASViewUriOverride;
            }
            else if (viewName != null)
            {
                queryOptions.ViewName = viewName;
            }

            // Sorting and searching are opt-in through interfaces on the concrete definition;
            // definitions without them get no sort or filter options.
            var sortingService = this as ISupportsSorting;
            if (sortingService != null && sortingService.SortFields.Count > 0)
            {
                foreach (var sortField in sortingService.SortFields)
                {
                    queryOptions.SortOptions.Add(sortField);
                }
            }

            var searchService = this as ISupportsSearching;
            if (searchService != null && !string.IsNullOrWhiteSpace(searchService.SearchText))
            {
                // Surrounding double quotes are stripped and signal an exact phrase: "\"flu
                // shot\"" searches for flu shot with the flag true, while flu shot alone gives
                // false.
                queryOptions.FilterOptions.Filters.Add(new SearchFilterExpression(searchService.SearchText.Trim('"'), searchService.SearchText.StartsWith("\"") && searchService.SearchText.EndsWith("\"")));
            }

            queryOptions.DataOptions = serviceDataOptions;
            return queryOptions;
        }

        protected ServiceQueryOptions CreateQueryOptions(ServiceCallContext context, string dataTemplate = null, string viewName = null, ServiceDataOptions dataOptions = StandardServiceDataOption)
        {
            return CreateQueryOptionsInternal(context, dataTemplate, viewName, dataOptions);
        }

        /// <summary>
        /// Mirrors the query option setup but without sorting or search filters, which view options
        /// do not receive here.
        /// </summary>
        protected ServiceViewOptions CreateViewOptions(ServiceCallContext context, string dataTemplate = null, string viewName = null, ServiceDataOptions serviceDataOptions = StandardServiceDataOption)
        {
            ServiceViewOptions viewOptions = new ServiceViewOptions
            {
                ViewMode = ViewMode
            };

            if (dataTemplate != null)
            {
                viewOptions.DataTemplate = dataTemplate;
            }

            if (context?.HASViewUriOverride != null)
            {
                viewOptions.ViewName = context.HASViewUriOverride;
            }
            else if (viewName != null)
            {
                viewOptions.ViewName = viewName;
            }

            viewOptions.DataOptions = serviceDataOptions;
            return viewOptions;
        }
    }
}
