/*
 * Keeps a typed reference to the control the behavior is attached to, set on attach and cleared on
 * detach. While attached, the behavior's binding context follows the control's, so bindings
 * declared on the behavior resolve against the control's data.
 */
using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Behaviours
{
	public class CustomBehavior<T> : Behavior<T> where T : BindableObject
	{
		protected T AssociatedObject;

		protected override void OnAttachedTo(T bindable)
		{
			base.OnAttachedTo(bindable);
			AssociatedObject = bindable;
			AssociatedObject.BindingContextChanged += AssociatedObject_BindingContextChanged;
		}

		protected override void OnDetachingFrom(T bindable)
		{
			base.OnDetachingFrom(bindable);
			AssociatedObject.BindingContextChanged -= AssociatedObject_BindingContextChanged;
			// Clearing the reference lets subclasses tell after an await that the behavior has
			// been detached.
			AssociatedObject = null;
		}

		private void AssociatedObject_BindingContextChanged(object sender, EventArgs e)
		{
			BindingContext = ((BindableObject)sender).BindingContext;
		}
	}
}
