/*
 * A shell action whose initialization is a delegate supplied by the caller. The delegate is run
 * with the group itself, so the caller can set up the group when InitializeAsync runs.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    /// <summary>
    /// The <see cref="ShellGroupAction"/> combines multiple <see cref="IShellAction"/>.
    /// </summary>
    public class ShellGroupAction : ShellAction
    {
        private readonly Func<ShellGroupAction, Task> _initialization;

        /// <summary>
        /// Gets or sets the actions that should be grouped.
        /// </summary>
        public IShellActions ShellActions { get; private set; } = new ShellActions();

        internal ShellGroupAction()
            : this(_ => Task.CompletedTask)
        {

        }

        internal ShellGroupAction(Action<ShellGroupAction> initialization)
            : this(a => Task.Run(() => initialization(a)))
        {

        }

        internal ShellGroupAction(Func<ShellGroupAction, Task> initialization)
        {
            if (initialization == null)
            {
                throw new ArgumentNullException(nameof(initialization));
            }

            // The delegate is wrapped here. Every constructor ends up here, and the null check
            // above means InitializeAsync always has a delegate to call.
            _initialization = async a => await initialization(a);
        }

        /// <inheritdoc/>
        protected override Task InitializeAsync()
        {
            return _initialization(this);
        }
    }
}
