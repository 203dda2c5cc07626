/*
 * Repeatedly times one of two remote calls, a holiday fetch or a ping, and publishes running
 * statistics through property-change notifications. Each of the two commands toggles its own
 * measuring loop. Starting one loop clears the other's flag, bumps a shared session counter and
 * resets the statistics. Each loop waits a second, times one call, records the duration and stops
 * after MaxMeasurementCount samples. A loop whose captured session no longer matches the counter
 * exits without recording.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Performance.ViewModels
{
    /// <inheritdoc cref="ZenreNor.Mobile.Core.Mvvm.ViewModel" />
    public class PerformanceViewModel : ViewModel
    {
        /// <summary>
        /// Pause before every call, so samples are spaced at least one second plus the call time
        /// apart.
        /// </summary>
        private const int _delayInMs = 1000;

        private DateTime _timingStartedAt;

        private DateTime _timingStoppedAt;

        private bool _isMeasuringData;

        private bool _isMeasuringPing;

        /// <summary>
        /// Incremented on every start; loops compare their captured copy to detect that a newer run
        /// has replaced them.
        /// </summary>
        private int _sessionId;

        private int _itemCount;

        private int _measurementCount;

        private int _sumDuration;

        private int _minDuration;

        private int _maxDuration;

        private double _meanDuration;

        /// <summary>
        /// Mean over at most the last ten recorded durations.
        /// </summary>
        private double _meanDurationOfLast10Calls;

        private int _durationInMilliseconds;

        /// <inheritdoc />
        public PerformanceViewModel()
        {
            // Each command invocation flips the matching flag, so the same command both starts and
            // stops a run.
            MeasurePerformanceWithDataCommand = new Command(async _ => await MeasurePerformanceWithDataAsync());
            MeasurePerformanceWithPingCommand = new Command(async _ => await MeasurePerformanceWithPingAsync());
        }

        /// <summary>
        /// Gets MaxMeasurementCount.
        /// </summary>
        public int MaxMeasurementCount => 100;

        /// <summary>
        /// Gets or sets if IsMeasuringData.
        /// </summary>
        public bool IsMeasuringData
        {
            get => _isMeasuringData;
            private set
            {
                _isMeasuringData = value;
                RaisePropertyChanged(nameof(IsMeasuringData));
            }
        }

        /// <summary>
        /// Gets or sets if IsMeasuringPing.
        /// </summary>
        public bool IsMeasuringPing
        {
            get => _isMeasuringPing;
            private set
            {
                _isMeasuringPing = value;
                RaisePropertyChanged(nameof(IsMeasuringPing));
            }
        }

        /// <summary>
        /// Gets or sets ItemCount.
        /// </summary>
        public int ItemCount
        {
            get => _itemCount;
            private set
            {
                _itemCount = value;
                RaisePropertyChanged(nameof(ItemCount));
            }
        }

        /// <summary>
        /// Gets or sets MeasurementCount.
        /// </summary>
        public int MeasurementCount
        {
            get => _measurementCount;
            private set
            {
                _measurementCount = value;
                RaisePropertyChanged(nameof(MeasurementCount));
            }
        }

        /// <summary>
        /// Gets or sets SumDuration.
        /// </summary>
        public int SumDuration
        {
            get => _sumDuration;
            private set
            {
                _sumDuration = value;
                RaisePropertyChanged(nameof(SumDuration));
            }
        }

        /// <summary>
        /// Gets or sets MinDuration.
        /// </summary>
        public int MinDuration
        {
            get => _minDuration;
            private set
            {
                _minDuration = value;
                RaisePropertyChanged(nameof(MinDuration));
            }
        }

        /// <summary>
        /// Gets or sets MaxDuration.
        /// </summary>
        public int MaxDuration
        {
            get => _maxDuration;
            private set
            {
                _maxDuration = value;
                RaisePropertyChanged(nameof(MaxDuration));
            }
        }

        /// <summary>
        /// Gets or sets MeanDuration.
        /// </summary>
        public double MeanDuration
        {
            get => _meanDuration;
            private set
            {
                _meanDuration = value;
                RaisePropertyChanged(nameof(MeanDuration));
            }
        }

        /// <summary>
        /// Gets or sets MeanDurationOfLast10Calls.
        /// </summary>
        public double MeanDurationOfLast10Calls
        {
            get => _meanDurationOfLast10Calls;
            private set
            {
                _meanDurationOfLast10Calls = value;
                RaisePropertyChanged(nameof(MeanDurationOfLast10Calls));
            }
        }

        /// <summary>
        /// Gets or sets DurationInMilliseconds.
        /// </summary>
        public int DurationInMilliseconds
        {
            get => _durationInMilliseconds;
            private set
            {
                _durationInMilliseconds = value;
                RaisePropertyChanged(nameof(DurationInMilliseconds));
            }
        }

        /// <summary>
        /// Gets MeasurePerformanceWithDataCommand.
        /// </summary>
        public Command MeasurePerformanceWithDataCommand { get; }

        /// <summary>
        /// Gets MeasurePerformanceWithPingCommand.
        /// </summary>
        public Command MeasurePerformanceWithPingCommand { get; }

        /// <summary>
        /// Keeps the last non-empty holiday result; ItemCount mirrors its size.
        /// </summary>
        private List<IHolidays> _holidaysList = new List<IHolidays>();

        /// <summary>
        /// Every duration recorded in the current run; CalculateData recomputes all statistics from
        /// it.
        /// </summary>
        private List<int> _durations = new List<int>();

        /// <summary>
        /// ItemCount is not reset here, so it keeps the size of the last successful fetch across
        /// runs.
        /// </summary>
        private void ClearData()
        {
            _durations.Clear();
            MeasurementCount = 0;
            SumDuration = 0;
            MinDuration = 0;
            MaxDuration = 0;
            MeanDuration = 0;
            MeanDurationOfLast10Calls = 0;
            DurationInMilliseconds = 0;
        }

        /// <summary>
        /// Expects StopTiming to have set DurationInMilliseconds; after the Add the list is never
        /// empty, so Min, Max and Average do not throw.
        /// </summary>
        private void CalculateData()
        {
            _durations.Add(DurationInMilliseconds);
            SumDuration = _durations.Sum();
            MinDuration = _durations.Min();
            MaxDuration = _durations.Max();
            // Rounded to one decimal, e.g. 100, 101, 101 gives 100.666… and shows 100.7.
            MeanDuration = Math.Round(_durations.Average(), 1);
            // With fewer than ten entries the negative Skip count skips nothing, e.g. 3 entries
            // average all 3; with 15 it skips 5 and averages the last 10.
            MeanDurationOfLast10Calls = Math.Round(_durations.Skip(_durations.Count - 10).Average(), 1);
        }

        private async Task MeasurePerformanceWithDataAsync()
        {
            // When stopping, session keeps the current counter value, and the loop below exits at
            // once because the flag is now false.
            IsMeasuringData = !IsMeasuringData;
            var session = _sessionId;

            if (IsMeasuringData)
            {
                // Setting the ping flag to false ends a running ping loop, and the new session
                // number invalidates it even if its call is still in flight.
                IsMeasuringPing = false;
                session = ++_sessionId;
                // Clearing after the session bump means a superseded loop cannot add to the new
                // run's statistics.
                ClearData();
            }

            // The flag is tested only here, so a stop during the wait or the call still records
            // that run, unless a newer session has started meanwhile.
            while (IsMeasuringData && session == _sessionId)
            {
                await Task.Delay(_delayInMs);

                StartTiming();
                await RetrieveHolidaysAsync();
                StopTiming();
                // A run started during the call has already cleared the data, so this sample is
                // dropped rather than mixed into the new run.
                if (session != _sessionId) break;

                CalculateData();

                MeasurementCount++;
                // After the hundredth sample the flag drops and the while condition ends the loop.
                if (MeasurementCount >= MaxMeasurementCount)
                {
                    IsMeasuringData = false;
                }
            }
        }

        /// <summary>
        /// Same sequence as the data measurement, but it times a ping and turns the data flag off
        /// when starting.
        /// </summary>
        private async Task MeasurePerformanceWithPingAsync()
        {
            IsMeasuringPing = !IsMeasuringPing;
            var session = _sessionId;

            if (IsMeasuringPing)
            {
                IsMeasuringData = false;
                session = ++_sessionId;
                ClearData();
            }

            while (IsMeasuringPing && session == _sessionId)
            {
                await Task.Delay(_delayInMs);

                StartTiming();
                await PingAsync();
                StopTiming();
                // Drops the sample if a newer session began during the ping.
                if (session != _sessionId) break;

                CalculateData();

                MeasurementCount++;
                if (MeasurementCount >= MaxMeasurementCount)
                {
                    IsMeasuringPing = false;
                }
            }
        }

        private async Task RetrieveHolidaysAsync()
        {
            // The timed interval covers the repository lookup as well as the remote call.
            var result = await RepositoryService.GetRepository<IHolidaysRepository>()
                .GetHolidaysWithoutCachingServiceCaller()
                .ExecuteAsync();

            // A null result, null list or empty list leaves the previous list and ItemCount
            // unchanged.
            if (result?.Result?.Any() != true)
            {
                return;
            }

            _holidaysList = result.Result.ToList();
            ItemCount = _holidaysList.Count;
        }

        private async Task PingAsync()
        {
            // The reply is discarded; only the elapsed time is used.
            await RepositoryService.GetRepository<IPingRepository>().GetPingServiceCaller().ExecuteAsync();
        }

        private void StartTiming()
        {
            _timingStartedAt = DateTime.UtcNow;
        }

        private void StopTiming()
        {
            _timingStoppedAt = DateTime.UtcNow;
            // Rounded up to whole milliseconds, e.g. 12.3 ms becomes 13, and any nonzero interval
            // counts as at least 1.
            DurationInMilliseconds = (int)Math.Ceiling((_timingStoppedAt - _timingStartedAt).TotalMilliseconds);
        }

        /// <inheritdoc />
        protected override void Dispose()
        {
            // Clearing both flags ends each loop at its next condition check; a call already in
            // progress still finishes and records its sample.
            IsMeasuringData = false;
            IsMeasuringPing = false;
        }
    }
}
