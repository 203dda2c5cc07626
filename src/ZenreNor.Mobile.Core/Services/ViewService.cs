/*
 * Keeps a map from view type to a factory that creates that view, guarded by a lock so
 * registration and lookup can come from different threads. Each type is registered once, and its
 * factory runs on every lookup.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class ViewService : IViewService
    {
        private readonly Dictionary<Type, Func<IView>> _registeredViews = new Dictionary<Type, Func<IView>>();

        public void RegisterView<TView>(Func<TView> viewGenerator) where TView : IView
        {
            if (viewGenerator == null) throw new ArgumentNullException(nameof(viewGenerator));

            // Wrapped in a lambda because Func<TView> converts to Func<IView> only when TView is a
            // reference type.
            RegisterView(typeof(TView), () => viewGenerator());
        }

        public void RegisterView(Type viewType, Func<IView> viewGenerator)
        {
            if (viewType == null) throw new ArgumentNullException(nameof(viewType));
            if (viewGenerator == null) throw new ArgumentNullException(nameof(viewGenerator));

            lock (_registeredViews)
            {
                // A second registration for the same type throws instead of replacing the first.
                if (_registeredViews.ContainsKey(viewType)) throw new Exception($"A view of type {viewType.Name} has already been registered");
                _registeredViews[viewType] = viewGenerator;
            }
        }

        /// <summary>
        /// The cast throws if a factory registered through the Type overload returns something
        /// other than TView.
        /// </summary>
        public TView GetView<TView>() where TView : IView => (TView) GetView(typeof(TView));

        public IView GetView(Type viewType)
        {
            if (viewType == null) throw new ArgumentNullException(nameof(viewType));

            lock (_registeredViews)
            {
                if (!_registeredViews.ContainsKey(viewType)) throw new Exception($"No view of type {viewType.Name} has been registered");

                // The factory runs while the lock is held, on every call.
                return _registeredViews[viewType]();
            }
        }
    }
}
