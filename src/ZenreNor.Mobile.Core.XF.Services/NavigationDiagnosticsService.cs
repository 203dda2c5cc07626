/*
 * Keeps a bounded, thread-safe history of navigation records and writes it to the verbose log on
 * demand. AddNavigationRecord drops the oldest record once 100 are held; LogQueue joins the held
 * records, oldest first.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;

using System.Collections.Concurrent;

namespace ZenreNor.Mobile.Core.XF.Services
{
	internal class NavigationDiagnosticsService : INavigationDiagnosticsService
	{
		private const int MaxQueueSize = 100;
		private readonly ConcurrentQueue<NavigationRecord> _modalNavigationRecords = new ConcurrentQueue<NavigationRecord>();

		private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

		public void AddNavigationRecord(NavigationRecord navigationRecord)
		{
			if (_modalNavigationRecords.Count >= MaxQueueSize)
			{
				_modalNavigationRecords.TryDequeue(out _);
			}
			_modalNavigationRecords.Enqueue(navigationRecord);
		}

		public void LogQueue()
		{
			string navigationRecords = string.Empty;
			foreach (var record in _modalNavigationRecords)
			{
				// Each record's ToString output gets its own line; with no records an empty string
				// is still logged.
				navigationRecords += $"{ record }\n";
			}

			LogService.LogVerbose(navigationRecords);
		}
	}
}
