namespace ZenreNor.Mobile.Core.Data {
	using System;

	/// <summary>
	/// Model of the result of a confirmation service call.
	/// </summary>
	public sealed class ConfirmationResult {
		/// <summary>
		/// Only the factory methods create instances, so the confirmed state is fixed at creation.
		/// </summary>
		private ConfirmationResult(bool isConfirmed) {
			this.IsConfirmed = isConfirmed;
		}

		/// <summary>
		/// Gets a value indicating whether the confirmation has been confirmed.
		/// </summary>
		public bool IsConfirmed { get; }

		/// <summary>
		/// Create a confirmed result
		/// </summary>
		public static ConfirmationResult CreateConfirmed() {
			return new ConfirmationResult(true);
		}

		/// <summary>
		/// Creates a prompt message that will be displayed for confirmation.
		/// </summary>
		public static ConfirmationResult CreatePromptMessage() {
			return new ConfirmationResult(false);
		}

		/// <summary>
		/// Creates a prompt message that will be displayed for confirmation.
		/// </summary>
		/// <param name="message">The message to confirm.</param>
		[Obsolete]
		public static ConfirmationResult CreateMessage(string message = null) {
			// The message argument is ignored; this behaves exactly like CreatePromptMessage.
			return new ConfirmationResult(false);
		}
	}
}
