/*
 * Caches, for the life of the process, whether the user may move activities and which activity
 * data template and view to use. Each value is filled lazily by the Determine methods and then
 * reused. A logged-off message clears the cache, and Dispose drops that subscription. Callers must
 * await the matching Determine method before reading a property, because the properties start as
 * null or empty.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities
{
    internal class ActivityVersioningHolder : IDisposable
    {
        private static ActivityVersioningHolder _instance;

        public static ActivityVersioningHolder Instance => _instance ??= new ActivityVersioningHolder();
        #region Dependencies

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        #endregion

        public bool? MoveActivitiesAllowed { get; set; }

        public string DataTemplate { get; private set; }
        public string View { get; private set; }

        private ActivityVersioningHolder()
        {
            // Subscribed once, when the singleton is first created.
            MessagingService.Subscribe<UserLoggedOffMessage>(this, msg => ClearConstants());
        }

        private void ClearConstants()
        {
            MoveActivitiesAllowed = null;
            // View is left as it is, but an empty DataTemplate is enough to make
            // DetermineActiveVersionAsync probe again.
            DataTemplate = string.Empty;
        }

        internal async Task DetermineIsUserAllowedToMoveActivitiesAsync()
        {
            // Null means not yet asked, so the service is called at most once between logoffs.
            if (MoveActivitiesAllowed == null)
            {
                var result = await ActivityPlanRepository.Instance.GetIsUserAllowedToMoveActivitiesServiceCaller().ExecuteAsync();
                MoveActivitiesAllowed = (bool)result;
            }
        }

        internal async Task DetermineActiveVersionAsync(HasVersionChecker<INursingServiceAsync> versionChecker, ServiceCallContext context)
        {
            // Templates are probed newest first. For example, if the server has v3 and v2, the
            // result is v3 with the NursingActivities view. Only v4 switches the view to
            // NursingActivitiesV2. If no template exists, DataTemplate stays empty and the next
            // call probes again.
            if (string.IsNullOrEmpty(DataTemplate) || string.IsNullOrEmpty(View))
            {
                View = Views.NursingActivities;
                if ((bool)await versionChecker.DataTemplatesExistsAsync("ActivityDataTemplate_v4"))
                {
                    DataTemplate = "ActivityDataTemplate_v4";
                    View = Views.NursingActivitiesV2;
                }else if ((bool)await versionChecker.DataTemplatesExistsAsync("ActivityDataTemplate_v3"))
                {
                    DataTemplate = "ActivityDataTemplate_v3";
                }else if ((bool)await versionChecker.DataTemplatesExistsAsync("ActivityDataTemplate_v2"))
                {
                    DataTemplate = "ActivityDataTemplate_v2";
                }
                else if ((bool)await versionChecker.DataTemplatesExistsAsync("ActivityDataTemplate"))
                {
                    DataTemplate = "ActivityDataTemplate";
                }
            }
        }

        public void Dispose()
        {
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}
