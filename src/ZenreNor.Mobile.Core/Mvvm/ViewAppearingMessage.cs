using System;

namespace ZenreNor.Mobile.Core.Mvvm
{
	/// <summary>
	///     Defines a message that is is sent when the view is appearing.
	/// </summary>
	internal sealed class ViewAppearingMessage : IMessage
	{
		/// <summary>
		///     Initialize a <see cref="ViewAppearingMessage" />.
		/// </summary>
		/// <param name="view">The <see cref="IView" /></param>
		public ViewAppearingMessage(IView view)
		{
			// A null view is rejected at construction, so subscribers can use View without a null
			// check.
			View = view ?? throw new ArgumentNullException(nameof(view));
		}

		/// <summary>
		///     Gets the <see cref="IView" /> that is appearing.
		/// </summary>
		public IView View { get; }
	}
}
