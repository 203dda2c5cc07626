namespace ZenreNor.PlatformServices.Measurements.Contracts
{
	/// <summary>
	/// Represents the time unit used in a chart.
	/// </summary>
	public enum ChartTimeUnit
	{
		/// <summary>
		/// A millisecond.
		/// </summary>
		Millisecond,

		/// <summary>
		/// A second.
		/// </summary>
		Second,

		/// <summary>
		/// A minute.
		/// </summary>
		Minute,

		/// <summary>
		/// An hour.
		/// </summary>
		Hour,

		/// <summary>
		/// A day.
		/// </summary>
		Day,

		/// <summary>
		/// A week.
		/// </summary>
		Week,

		/// <summary>
		/// A month.
		/// </summary>
		Month,

		/// <summary>
		/// A year.
		/// </summary>
		Year
	}
}
