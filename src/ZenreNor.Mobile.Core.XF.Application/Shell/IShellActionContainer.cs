using System;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    /// <summary>
    /// Holds the <see cref="IShellAction"/> shown in a tab or list slot; disposing it disposes the
    /// action.
    /// </summary>
    public interface IShellActionContainer : IDisposable
    {
        /// <summary>
        /// The action set via <see cref="SetShellAction"/>, or null for an empty slot.
        /// </summary>
        IShellAction ShellAction { get; }

        /// <summary>
        /// Puts <paramref name="shellAction"/> in this container and binds its title, subtitle, icon
        /// and detail.
        /// </summary>
        void SetShellAction(IShellAction shellAction);
    }
}
