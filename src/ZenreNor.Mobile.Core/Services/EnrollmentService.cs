/*
 * Holds the connection clusters registered for the app, the active cluster and the selected
 * environment. Selecting a cluster applies its color through an optional color scheme service.
 * Selecting an environment registers its server session with the session service. Every
 * environment change is stored with its call stack in a queue of about ten entries, including the
 * reset to null on each logoff message, and LogSelectedEnviromentChangeHistory writes that queue
 * as an error. Dispose removes the logoff subscription made in the constructor.
 */
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class EnrollmentService : IEnrollmentService, IDisposable
    {
        /// <summary>
        /// Cap on stored history entries; the oldest is dropped once an eleventh is added.
        /// </summary>
        private const int MaxSelectedEnvironmentChangeHistoryCount = 10;

        private IEnumerable<IConnectionCluster> _connectionClusters;
        private IServerSessionService _sessionService;

        private ConcurrentQueue<string> _selectedEnvironmentChangeHistory = new ConcurrentQueue<string>();

        public EnrollmentService(IServerSessionService sessionService)
        {
            _sessionService = sessionService;
            // Starts empty, so RegisterConnectionClusters accepts the first registration and
            // ConnectionClusters throws until then.
            _connectionClusters = new List<IConnectionCluster>();

            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<UserLoggedOffMessage>(this, HandleUserLoggedOff);
        }

        public IConnectionCluster ActiveConnectionCluster { get; private set; }

        public IEnumerable<IConnectionCluster> ConnectionClusters
        {
            get
            {
                if (!_connectionClusters.Any())
                {
                    throw new InvalidOperationException($"There have been no connections set. Please register connections through {nameof(RegisterConnectionClusters)} method.");
                }

                return _connectionClusters;
            }
        }

        public void RegisterConnectionClusters(IEnumerable<IConnectionCluster> connectionClusters)
        {
            // Only the first non-empty list is kept, and later calls return without change.
            // Registering an empty list still lets another registration follow.
            if (_connectionClusters == null || _connectionClusters.Any())
            {
                return;
            }

            _connectionClusters = connectionClusters;
        }

        public Task SetActiveConnectionClusterAsync(IConnectionCluster connectionCluster)
        {
            if (connectionCluster == null)
            {
                // A null argument selects the first cluster flagged as production.
                connectionCluster = _connectionClusters.FirstOrDefault(cluster => cluster.IsProductionConnection);
            }

            if (connectionCluster != ActiveConnectionCluster)
            {
                ActiveConnectionCluster = connectionCluster;
            }

            // The color is applied on every call, even when the cluster did not change.
            return SetColorScheme(ActiveConnectionCluster.ClusterColor);
        }

        public Task SetColorScheme(string style = null)
        {
            var colorSchemeService = ServiceLocator.Default.GetOptionalService<IColorSchemeService>();
            // The color scheme service is optional; without it this returns a completed task.
            return colorSchemeService?.SetColorSchemeAsync(style) ?? Task.CompletedTask;
        }

        public SelectedEnvironment SelectedEnvironment { get; private set; }

        public void SetSelectedEnvironment(SelectedEnvironment selectedEnvironment)
        {
            SelectedEnvironment = selectedEnvironment;
            // The change is recorded before the session is registered, and it is recorded even
            // when the value is null.
            AddToSelectedEnviromentChangeHistory(selectedEnvironment);

            if (SelectedEnvironment != null)
            {
                // Only a non-null environment registers its session; clearing the environment
                // registers nothing.
                _sessionService.RegisterSessions(new List<ServerSession>() { SelectedEnvironment.Session });
            }
        }

        public void LogSelectedEnviromentChangeHistory(string message)
        {
            ServiceLocator.Default.GetService<ILogService>().LogError($"{message} The change history for selectedEnvironment is as follows: \n {GetSelectedEnviromentChangeHistoryString()}");
        }

        private void AddToSelectedEnviromentChangeHistory(SelectedEnvironment selectedEnvironment)
        {
            // fNeedFileInfo asks for file names and line numbers, which appear only where symbol
            // files are available.
            string callStack = new StackTrace(fNeedFileInfo: true).ToString();

            _selectedEnvironmentChangeHistory.Enqueue($"SelectedEnvironment was set to {selectedEnvironment?.ToString() ?? "null"}. CallStack: {callStack}");

            // Enqueue, then trim: with 10 entries stored, an eleventh raises the count to 11 and
            // the oldest is dequeued, leaving 10.
            if (_selectedEnvironmentChangeHistory.Count > MaxSelectedEnvironmentChangeHistoryCount)
            {
                _selectedEnvironmentChangeHistory.TryDequeue(out _);
            }
        }

        private string GetSelectedEnviromentChangeHistoryString()
        {
            StringBuilder historyStringBuilder = new StringBuilder();

            foreach (var changeHistoryEntry in _selectedEnvironmentChangeHistory)
            {
                // Each entry goes on its own line, from oldest to newest.
                historyStringBuilder.Append($"\n {changeHistoryEntry}");
            }

            return historyStringBuilder.ToString();
        }

        private void HandleUserLoggedOff(object sender, UserLoggedOffMessage userLoggedOffMessage)
        {
            // Clearing through SetSelectedEnvironment also adds a null entry to the change
            // history.
            SetSelectedEnvironment(null);
        }

        public void Dispose()
        {
            // Undoes the constructor's subscription, so logoff messages stop reaching a disposed
            // instance.
            ServiceLocator.Default.GetService<IMessagingService>().Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}
