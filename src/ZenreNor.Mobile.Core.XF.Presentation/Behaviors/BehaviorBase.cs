using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Behaviors
{
    /// <summary>
    /// Base class for behaviors: keeps the object the behavior is attached to, and gives the
    /// behavior that object's binding context, so bindings set on the behavior resolve against it.
    /// </summary>
    /// <typeparam name="T">The type of the object the behavior can be attached to.</typeparam>
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        /// <summary>
        /// Gets the object the behavior is attached to, or null while it is not attached.
        /// </summary>
        public T AssociatedObject { get; private set; }

        /// <summary>
        /// Keeps the object and follows its binding context.
        /// </summary>
        /// <param name="bindable">The object the behavior is attached to.</param>
        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;

            if (bindable.BindingContext != null)
            {
                BindingContext = bindable.BindingContext;
            }

            bindable.BindingContextChanged += OnAssociatedObjectBindingContextChanged;
        }

        /// <summary>
        /// Stops following the binding context and releases the object.
        /// </summary>
        /// <param name="bindable">The object the behavior is detached from.</param>
        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.BindingContextChanged -= OnAssociatedObjectBindingContextChanged;
            AssociatedObject = null;
        }

        private void OnAssociatedObjectBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = AssociatedObject?.BindingContext;
        }
    }
}
