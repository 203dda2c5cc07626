 using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     Provides the interface for implementing a chart control.
    /// </summary>
    public interface IChartDataProvider
    {
        /// <summary>
        /// The data points plotted by the chart.
        /// </summary>
        List<DateTimePoint> DataCollection { get; set; }

        /// <summary>
        /// Areas drawn on the chart as reference ranges.
        /// </summary>
        List<ChartArea> ReferenceAreas { get; set; }

        string GetChartTitle();
    }
}
