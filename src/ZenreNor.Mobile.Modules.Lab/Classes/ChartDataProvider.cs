using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Lab.Classes
{
    /// <summary>
    /// Builds the points for a chart from one lab test's results, padded to the visible window, and
    /// adds a reference band taken from the last result's limit text.
    /// </summary>
    public class ChartDataProvider : Notifier, IChartDataProvider
    {
        private DateTime _visibleStartDate;
        private DateTime _visibleEndDate;
        private List<DateTimePoint> _dataCollection;
        private List<ChartArea> _referenceAreas;
        private ObjectModel _lastResult;

        /// <summary>
        /// Constructor for the chart data provider.
        /// </summary>
        public ChartDataProvider(List<IResult> results, IResult lastResult, DateTime visibleStartDate, DateTime visibleEndDate)
        {
            // Both lists are created before initialization, which adds to ReferenceAreas and
            // replaces DataCollection.
            ReferenceAreas = new List<ChartArea>();
            DataCollection = new List<DateTimePoint>();

            _visibleStartDate = visibleStartDate;
            _visibleEndDate = visibleEndDate;

            // The cast throws if lastResult is not an ObjectModel, and a null lastResult makes
            // initialization throw when it reads the limit.
            _lastResult = (ObjectModel)lastResult;

            InitializeChartDataProvider(CreateResultsForObject(results));
        }

        /// <summary>
        /// Constructor for the chart data provider with a given data collection.
        /// </summary>
        /// <param name="dataCollection">Collection of dates and values</param>
        public ChartDataProvider(List<DateTimePoint> dataCollection)
        {
            // No reference areas and no padding here: the chart shows exactly the given points.
            ReferenceAreas = new List<ChartArea>();
            DataCollection = dataCollection;
        }

        /// <summary>
        /// Gets the DataCollection containing all dates and numeric values of a lab test
        /// </summary>
        public List<DateTimePoint> DataCollection
        {
            get { return _dataCollection; }
            set
            {
                _dataCollection = value;
                RaisePropertyChanged(nameof(DataCollection));
            }
        }

        /// <summary>
        /// The reference regions for the chart, bounded by the lower and upper limit
        /// </summary>
        public List<ChartArea> ReferenceAreas
        {
            get { return _referenceAreas; }
            // No change notification, so the areas must be filled before the chart binds.
            set { _referenceAreas = value; }
        }

        /// <summary>
        /// The default title is an empty string
        /// </summary>
        /// <returns>string.Empty</returns>
        public virtual string GetChartTitle()
        {
            return string.Empty;
        }

        private List<DateTimePoint> CreateResultsForObject(IEnumerable<IObjectModel> results)
        {
            var dateTimePoints = new List<DateTimePoint>();

            // Every element must be an IResult, or the cast in the loop throws.
            foreach (IResult result in results)
            {
                var dateTimePoint = new DateTimePoint(result.Examination.ExtractionDateTime, result.NumericResultValue);
                dateTimePoints.Add(dateTimePoint);
            }

            return dateTimePoints;
        }

        private void InitializeChartDataProvider(List<DateTimePoint> dateTimePoints)
        {
            var lowerBound = double.MinValue;
            var upperBound = double.MaxValue;

            // Null-valued points pin the axis to the visible window; the padding points are added
            // at the end, so the list is not sorted by date.
            if (dateTimePoints.Any(x => x.Date == _visibleStartDate) == false)
            {
                //Adds the visibleStartDate when this one is not already included with the same dateTimePoints
                //e.g. when there is a upper bound, but there are no results before or at 
                //the same moment. Then we just add the visibleStartDate as result.
                dateTimePoints.Add(new DateTimePoint(_visibleStartDate, null));
            }

            if (dateTimePoints.Any(x => x.Date == _visibleEndDate) == false)
            {
                //Adds the visibleEndDate when this one is not already included with the same dateTimePoints
                //e.g. when there is a lower bound, but there are no results before or at 
                //the same moment. Then we just add the visibleEndDate as result.
                dateTimePoints.Add(new DateTimePoint(_visibleEndDate, null));
            }

            DataCollection = dateTimePoints;

            // Without a Grensval field no reference area is added; bounds that are not parsed
            // become NaN, and open-ended bounds become double.MinValue or MaxValue.
            if (_lastResult["Grensval"] != null)
            {
                GetReferenceValues(_lastResult["Grensval"].Value.ToString(), out lowerBound, out upperBound);

                ReferenceAreas.Add(new ChartArea
                {
                    Start = lowerBound,
                    End = upperBound
                });
            }
        }

        private void GetReferenceValues(string borderValues, out double minimum, out double maximum)
        {
            // Parses a fixed sample list on every call and throws the results away.
            LabLimitParser.Test();
            var limit = LabLimitParser.Parse(borderValues);

            // Example: ">90" gives 90 to MaxValue, and "0.00 - 0.14" gives 0 to 0.14.
            switch (limit.Style)
            {
                case LimitStyle.BiggerThan:
                    minimum = limit.Min;
                    maximum = double.MaxValue;
                    return;
                case LimitStyle.SmallerThan:
                    minimum = double.MinValue;
                    maximum = limit.Max;
                    return;
                case LimitStyle.Range:
                    minimum = limit.Min;
                    maximum = limit.Max;
                    return;
                // Unknown or unparsed limits give NaN for both bounds, so the area has no usable
                // extent.
                default:
                    minimum = double.NaN;
                    maximum = double.NaN;
                    return;
            }
        }
    }
}
