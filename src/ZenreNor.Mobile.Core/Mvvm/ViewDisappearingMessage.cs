using System;

namespace ZenreNor.Mobile.Core.Mvvm
{
	/// <summary>
	///     Defines a message that is is sent when the view is disappearing.
	/// </summary>
	internal sealed class ViewDisappearingMessage : IMessage
	{
		/// <summary>
		///     Initialize a <see cref="ViewDisappearingMessage" />.
		/// </summary>
		/// <param name="view">The <see cref="IView" /></param>
		public ViewDisappearingMessage(IView view)
		{
			// A null view throws here, so every disappearing message has a non-null View for its
			// subscribers.
			View = view ?? throw new ArgumentNullException(nameof(view));
		}

		/// <summary>
		///     Gets the <see cref="IView" /> that is disappearing.
		/// </summary>
		public IView View { get; }
	}
}
