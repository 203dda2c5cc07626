namespace ZenreNor.PlatformServices.DCR.Contracts.DcrEnums
{
	/// <summary>
	/// Filter the returned versioncollection of the automaton states by date.
	/// </summary>
	public enum DcrDateRange
	{
		/// <summary>
		/// Retrieve all collections.
		/// </summary>
		All,

		/// <summary>
		/// Retrieve the collections of the last month.
		/// </summary>
		Month,

		/// <summary>
		/// Retrieve the collections of the last week.
		/// </summary>
		Week,

		/// <summary>
		/// Retrieve todays collections.
		/// </summary>
		Today,

		/// <summary>
		/// No period in the future.
		/// </summary>
		DDDDD0,
    }
}
