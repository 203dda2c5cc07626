/*
 * Registers a Func generator per view type and returns views by type, each through a generic and a
 * Type-based overload.
 */
using System;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IViewService
    {
        void RegisterView<TView>(Func<TView> viewGenerator) where TView : IView;

        void RegisterView(Type viewType, Func<IView> viewGenerator);

        TView GetView<TView>() where TView : IView;

        IView GetView(Type viewType);
    }
}
