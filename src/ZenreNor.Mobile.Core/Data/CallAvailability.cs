/*
 * Wraps the outcome of an availability check and keeps apart whether the call itself succeeded
 * from the availability answer it returned.
 */
namespace ZenreNor.Mobile.Core.Data
{
	public class CallAvailability
	{
		public bool? IsAvailable { get; set; }

		public bool CallSucceeded { get; set; }

		/// <summary>
		/// Converts to false for a null instance or a failed call; otherwise it yields the returned
		/// availability answer.
		/// </summary>
		public static implicit operator bool(CallAvailability callAvailability)
		{
			if (callAvailability == null)
			{
				return false;
			}

			if (callAvailability.CallSucceeded)
			{
				return callAvailability.IsAvailable.Value;
			}

			return false;
		}

		public static CallAvailability True => new CallAvailability { CallSucceeded = true, IsAvailable = true };
		public static CallAvailability Failed => new CallAvailability { CallSucceeded = false, IsAvailable = false };
	}
}
