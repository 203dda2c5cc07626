/*
 * Wraps an IShellAction in a Xamarin.Forms BindableObject so that its Title, Subtitle, Icon and
 * Detail can be used as bindable properties. The action is stored in a read-only bindable
 * property, and the container's four properties are bound to the same-named properties of that
 * action. Binding happens on the UI thread, through the IUIThreadService taken from
 * ServiceLocator.Default. Disposing the container passes disposal on to the wrapped action.
 */
using System;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    /// <inheritdoc cref="IShellActionContainer"/>
    public class ShellActionContainer: BindableObject, IShellActionContainer, IDisposable
    {
        /// <summary>
        /// Constructor of the <see cref="ShellActionContainer"/>
        /// </summary>
        /// <param name="shellAction">When the <paramref name="shellAction"/> is given, it is set via <see cref="SetShellAction"/></param>
        public ShellActionContainer(IShellAction shellAction = null)
        {
            // With no action given, ShellAction stays at its default null and the four properties
            // stay unbound until SetShellAction is called.
            if(shellAction != null)
            {
                SetShellAction(shellAction);
            }
        }

        /// <inheritdoc cref="IShellActionContainer"/>
        public void SetShellAction(IShellAction shellAction)
        {
            // ShellAction is stored at once on the calling thread, but the bindings are only
            // queued. Until that work runs on the UI thread, Title and the other properties can
            // still hold their earlier or default values.
            ShellAction = shellAction;
            ServiceLocator.Default.GetService<IUIThreadService>()
                .RunOnUIThread(() =>
                {
                    // Each binding uses the action as its source and the property name as its
                    // path. Calling SetShellAction again replaces these bindings, so the container
                    // then follows the new action.
                    SetBinding(TitleProperty, new Binding("Title", source: shellAction));
                    SetBinding(SubtitleProperty, new Binding("Subtitle", source: shellAction));
                    SetBinding(IconProperty, new Binding("Icon", source: shellAction));
                    SetBinding(DetailProperty, new Binding("Detail", source: shellAction));
                });
        }
        
        /// <summary>
        /// Encapsulated <see cref="BindableProperty"/> which returns the <see cref="IShellAction"/> set via <see cref="SetShellAction"/>
        /// </summary>
        public IShellAction ShellAction
        {
            get
            {
                // The getter reads through the key's BindableProperty. Writing needs the key
                // itself, so only this class can change the value.
                return (IShellAction)GetValue(ShellActionPropertyKey.BindableProperty);
            }
            private set
            {
                SetValue(ShellActionPropertyKey, value);
            }
        }

        /// <inheritdoc cref="IShellAction"/>
        public string Detail
        {
            get
            {
                return (string)GetValue(DetailProperty);
            }
            set
            {
                SetValue(DetailProperty, value);
            }
        }

        /// <inheritdoc cref="IShellAction"/>
        public object Icon
        {
            get
            {
                return GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        /// <inheritdoc cref="IShellAction"/>
        public string Subtitle
        {
            get
            {
                return (string)GetValue(SubtitleProperty);
            }
            set
            {
                SetValue(SubtitleProperty, value);
            }
        }
        
        /// <inheritdoc cref="IShellAction"/>
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <inheritdoc cref="IDisposable"/>
        public void Dispose()
        {
            // Only an action that implements IDisposable is disposed. The container's bindings and
            // stored reference are left as they are.
            if(ShellAction is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        #region Bindable Properties

        /// <inheritdoc cref="BindablePropertyKey"/>
        public static readonly BindablePropertyKey ShellActionPropertyKey = BindableProperty.CreateReadOnly("ShellAction", typeof(IShellAction), typeof(ShellActionContainer), default(IShellAction));

        /// <inheritdoc cref="BindableProperty"/>
        /// <seealso cref="IShellAction"/>
        public static readonly BindableProperty DetailProperty = BindableProperty.Create("Detail", typeof(string), typeof(ShellActionContainer));

        /// <inheritdoc cref="BindableProperty"/>
        /// <seealso cref="IShellAction"/>
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(object), typeof(ShellActionContainer));

        /// <inheritdoc cref="BindableProperty"/>
        /// <seealso cref="IShellAction"/>
        public static readonly BindableProperty SubtitleProperty = BindableProperty.Create("Subtitle", typeof(string), typeof(ShellActionContainer));

        /// <inheritdoc cref="BindableProperty"/>
        /// <seealso cref="IShellAction"/>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(ShellActionContainer));

        #endregion
    }
}
