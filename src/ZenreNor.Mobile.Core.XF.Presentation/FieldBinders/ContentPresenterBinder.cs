/*
 * Passes a field and its value converter on to whatever view a ContentPresenter holds, including
 * content swapped in later, through FieldBinding attached values. ApplyBinding subscribes to
 * ChildAdded and ChildRemoved and stores the handlers in a weak table keyed by presenter.
 * RemoveBinding, or a later rebinding, can then unsubscribe exactly those delegates.
 */
using System;
using System.Runtime.CompilerServices;
using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    /// <inheritdoc />
    internal class ContentPresenterBinder : FieldBinder<ContentPresenter>
    {
        /// <summary>
        /// Weak keys let a presenter be collected even while its entry exists, and the entry then
        /// goes with it.
        /// </summary>
        private static readonly ConditionalWeakTable<ContentPresenter, Handlers> AttachedHandlers =
            new ConditionalWeakTable<ContentPresenter, Handlers>();

        /// <summary>
        /// Holds the exact delegate instances, since unsubscribing needs the same objects that were
        /// added.
        /// </summary>
        private sealed class Handlers
        {
            public EventHandler<ElementEventArgs> Added;
            public EventHandler<ElementEventArgs> Removed;
        }

        private static void DetachHandlers(ContentPresenter target)
        {
            Handlers handlers;
            if (AttachedHandlers.TryGetValue(target, out handlers))
            {
                target.ChildAdded -= handlers.Added;
                target.ChildRemoved -= handlers.Removed;
                // Dropping the entry keeps a later Add for the same presenter from throwing on a
                // duplicate key.
                AttachedHandlers.Remove(target);
            }
        }
        /// <inheritdoc />
        protected override void ApplyBinding(ContentPresenter target, IObjectModelField field, IValueConverter valueConverter)
        {
            // The handlers pass the field to content that is swapped in later. Handlers from an
            // earlier binding of the same presenter are detached first.
            DetachHandlers(target);
            var handlers = new Handlers();
            handlers.Added = (sender, e) =>
                                 {
                                     FieldBinding.SetValueConverter(e.Element, valueConverter);
                                     FieldBinding.SetField(e.Element, field);
                                 };
            target.ChildAdded += handlers.Added;

            // A removed child has its field and converter cleared, so it no longer reflects this
            // field.
            handlers.Removed = (sender, e) =>
                                   {
                                       FieldBinding.SetValueConverter(e.Element, null);
                                       FieldBinding.SetField(e.Element, null);
                                   };
            target.ChildRemoved += handlers.Removed;
            AttachedHandlers.Add(target, handlers);

            // Content that was present before subscribing raised no ChildAdded, so it gets the
            // field directly.
            if (target.Content != null)
            {
                FieldBinding.SetValueConverter(target.Content, valueConverter);
                FieldBinding.SetField(target.Content, field);
            }
        }

        /// <inheritdoc />
        protected override void RemoveBinding(ContentPresenter target)
        {
            DetachHandlers(target);
            if (target.Content != null)
            {
                FieldBinding.SetValueConverter(target.Content, null);
                FieldBinding.SetField(target.Content, null);
            }
        }
    }
}
