/*
 * Represents a shell action that groups other actions under a URI and carries an optional primary
 * action. When it is built with an initializer, that initializer is wrapped so that, after it runs
 * in InitializeAsync, the URI becomes the link if Link is still unset.
 */
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    public class ExecuteShellGroupAction : ShellAction
    {
        public IShellActions ShellActions { get; private set; } = new ShellActions();
        private readonly Func<ExecuteShellGroupAction, Task>? _initialization;

        internal ExecuteShellGroupAction(string uri, ShellAction primaryAction) : base(uri)
        {
            PrimaryAction = primaryAction;
        }

        /// <summary>
        /// A synchronous initializer is adapted to the task-based constructor by running it on the
        /// thread pool through Task.Run.
        /// </summary>
        internal ExecuteShellGroupAction(Action<ExecuteShellGroupAction> initialization, string uri, ShellAction primaryAction) 
            : this(a => Task.Run(() => initialization(a)), uri, primaryAction)
        { }

        internal ExecuteShellGroupAction(Func<ExecuteShellGroupAction, Task> initialization, string uri, ShellAction primaryAction)
        {
            if (string.IsNullOrEmpty(uri))
                throw new ArgumentException($"'{nameof(uri)}' cannot be null or empty.", nameof(uri));

            if (initialization == null)
                throw new ArgumentNullException(nameof(initialization));

            Id = uri;
            // The wrapper runs the caller's initializer first and then sets the link from uri only
            // when initialization produced none.
            _initialization = async a =>
            {
                await initialization(a);
                if (Link == null)
                    SetLink(uri);
            };
            PrimaryAction = primaryAction;
        }

        /// <summary>
        /// With the uri-only constructor there is no initializer, so initialization completes at
        /// once.
        /// </summary>
        protected override Task InitializeAsync() => _initialization?.Invoke(this) ?? Task.CompletedTask;

        public ShellAction? PrimaryAction { get; set; }
    }
}
