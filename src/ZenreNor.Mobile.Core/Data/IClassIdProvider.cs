namespace ZenreNor.Mobile.Core.Data
{
	/// <summary>
	/// Informs us that we're dealing with an IClassIdProvider caller, for example PagedServiceCaller.
	/// </summary>
	internal interface IClassIdProvider
	{
		/// <summary>
		/// Null means the caller has no class id. Consumers treat null or empty as absent.
		/// </summary>
		string ClassId { get; }
	}
}
