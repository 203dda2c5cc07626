using ZenreNor.Mobile.Core.XF.Presentation.Controls;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
	/// <summary>
	///     Behavior that is attached to <see cref="View" />.
	/// </summary>
	public class FocusOnPageAppearingBehavior : BehaviorBase<View>
	{
		/// <summary>
		/// Gets or sets the current root templated view.
		/// </summary>
		/// <value>
		/// The current root templated view.
		/// </value>
		public RootTemplatedView CurrentRootTemplatedView { get; set; }

		/// <summary>
		/// When overridden in a derived class, executes code after the behavior has been attached.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnAttachedTo(BindableObject bindable)
		{
			base.OnAttachedTo(bindable);
			// CurrentRootTemplatedView is read only on attach and detach, so it must be set before
			// the behavior is attached to take effect.
			if (CurrentRootTemplatedView != null)
			{
				CurrentRootTemplatedView.FocusOnAppearing(AssociatedObject);
			}
		}

		/// <summary>
		/// When overridden in a derived class, executes code before the behavior is removed.
		/// </summary>
		/// <param name="bindable">The bindable.</param>
		protected override void OnDetachingFrom(BindableObject bindable)
		{
			base.OnDetachingFrom(bindable);
			if (CurrentRootTemplatedView != null)
			{
				// Detach hands null to the same method that received the view on attach.
				CurrentRootTemplatedView.FocusOnAppearing(null);
			}
		}
	}
}
