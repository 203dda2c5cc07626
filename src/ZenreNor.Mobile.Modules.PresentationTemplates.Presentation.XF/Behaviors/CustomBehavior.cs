/*
 * Base behavior that keeps the element it is attached to and copies that element's binding context
 * onto itself whenever it changes, so bindings declared on the behavior resolve against the same
 * data as the element.
 */
namespace ZenreNor.Mobile.Modules.PresentationTemplates.Presentation.XF.Behaviors
{
    using Xamarin.Forms;

    public class CustomBehavior<T> : Behavior<T>
		where T : BindableObject
    {
        protected T AssociatedObject { get; private set; }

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
            // Cleared after unsubscribing, so AssociatedObject is null whenever the behavior is
            // detached.
            AssociatedObject = null;
        }

		void AssociatedObject_BindingContextChanged(object sender, System.EventArgs e)
        {
            BindingContext = ((BindableObject)sender).BindingContext;
        }
	}
}
