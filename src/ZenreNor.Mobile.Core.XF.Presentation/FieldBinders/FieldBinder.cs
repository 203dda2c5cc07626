/*
 * Base class for every control-specific binder, bridging the untyped IFieldBinder calls to typed
 * overrides by casting the BindableObject to TTarget. ApplyFieldBinding first checks
 * compatibility, which throws when it fails. For writable fields on InputView subclasses with a
 * parent object, it attaches a PredefinedTextBehavior, and only then calls the subclass's
 * ApplyBinding. RemoveFieldBinding, ShowError and RemoveError forward to overridable methods,
 * where the error methods do nothing by default.
 */
using System;
using System.Linq;
using System.Threading;
using ZenreNor.Mobile.Core.Data;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.FieldBinders
{
    // ReSharper disable once ClassNeverInstantiated.Local
    internal abstract class FieldBinder<TTarget> : IFieldBinder, IDisposable
        where TTarget : BindableObject
    {
        /// <summary>
        /// Ensures OnDisposed runs at most once, however many times Dispose is called.
        /// </summary>
        private bool _isDisposed;

        protected CancellationTokenSource CancellationTokenSource { get; set; }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a TTarget, so callers must pair
        /// each control with its matching binder.
        /// </summary>
        bool IFieldBinder.CanApplyBinding(BindableObject obj, IObjectModelField field)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            return CanApplyBinding((TTarget)obj, field);
        }

        /// <summary>
        /// By default every field type is accepted; subclasses narrow this by overriding.
        /// </summary>
        protected virtual bool CanApplyBinding(TTarget target, IObjectModelField field) => true;

        // ReSharper disable once RedundantNameQualifier
        void IFieldBinder.ApplyFieldBinding(BindableObject obj, IObjectModelField field, IValueConverter valueConverter)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            // The check goes through the interface method, so it repeats the null check and cast
            // before calling the typed override.
            if (!((IFieldBinder) this).CanApplyBinding(obj, field))
                throw new NoCompatibleFieldBinderException(GetType(), field);

            // IsSubclassOf is false for InputView itself, so only derived types such as Entry,
            // Editor and SearchBar reach this branch.
            if (obj.GetType().IsSubclassOf(typeof(InputView)))
            {
                var inputView = (InputView) obj;
                if (CanAddPredefinedTextBehavior(inputView, field))
                {
                    AddPredefinedTextBehavior(inputView, field);
                }
            }

            ApplyBinding((TTarget)obj, field, valueConverter);
        }

        /// <summary>
        /// Returns false for read-only fields and for views that already have a
        /// PredefinedTextBehavior, which stops duplicates on rebinding. It also returns false when
        /// the field has no parent, or its parent's type carries
        /// DisablePredefinedTextFieldBindingAttribute.
        /// </summary>
        private bool CanAddPredefinedTextBehavior(InputView inputView, IObjectModelField field)
        {
            if (field.IsReadOnly)
                return false;

            if (inputView.Behaviors.OfType<Behaviors.PredefinedTextBehavior>().Any())
                return false;

            // The field must implement IInternalObjectModelField; otherwise this cast throws
            // InvalidCastException.
            var parent = ((IInternalObjectModelField) field).Parent;
            if (parent == null || Attribute.IsDefined(parent.GetType(), typeof(PredefinedText.DisablePredefinedTextFieldBindingAttribute)))
                return false;

            return true;
        }

        private void AddPredefinedTextBehavior(InputView view, IObjectModelField field)
        {
            var internalField = ((IInternalObjectModelField) field);

            // The behavior identifies its field by the parent's ObjectId and the field's
            // ServerFieldPath. This relies on Parent being non-null, which
            // CanAddPredefinedTextBehavior has already checked.
            var behavior = new Behaviors.PredefinedTextBehavior
            {
                TargetObjectId = internalField.Parent.ObjectId,
                FieldName = internalField.ServerFieldPath
            };
            view.Behaviors.Add(behavior);
        }

        protected abstract void ApplyBinding(TTarget target, IObjectModelField field, IValueConverter valueConverter);

        void IFieldBinder.RemoveFieldBinding(BindableObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            RemoveBinding((TTarget) obj);
        }

        protected abstract void RemoveBinding(TTarget target);
        /// <summary>
        /// The flag is set before OnDisposed runs, so a second call made during OnDisposed does not
        /// run it again.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;
                OnDisposed();
            }
        }

        protected virtual void OnDisposed()
        {
        }
        /// <summary>
        /// The bindable is cast to TTarget without a null check, unlike the binding methods.
        /// </summary>
        void IFieldBinder.ShowError(BindableObject bindable, string error)
        {
            ShowError((TTarget) bindable, error);
        }

        protected virtual void ShowError(TTarget target, string error)
        {
        }

        void IFieldBinder.RemoveError(BindableObject bindable, string error)
        {
            RemoveError((TTarget) bindable, error);
        }

        protected virtual void RemoveError(TTarget target, string error)
        {
        }
    }
}
