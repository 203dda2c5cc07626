namespace ZenreNor.Mobile.Core.Services.Interface
{
	/// <summary>
	/// Interface for retrieving Android clipboard data.
	/// </summary>
	/// <remarks>
	/// On iOS this is an empty interface.
	/// </remarks>
	public interface ISupportClipboardWatching
	{
		/// <summary>
		/// Stops watching; the calls are meant to be paired with WatchClipboardForChanges.
		/// </summary>
		void UnwatchClipboardForChanges();

		void WatchClipboardForChanges();
	}
}
