/*
 * Records shell actions as deferred entries that each yield actions when awaited, and ToListAsync
 * builds the final list from them in the order they were added. A single action is wrapped at once
 * in a one-element result. A range entry calls its source and runs configure for each item only
 * when the list is built. Each build therefore creates new ShellAction objects for ranges but
 * returns the same single actions again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    /// <summary>
    /// Collects the shell actions in the order they are added; range sources are read, and their
    /// actions configured, when the list is built.
    /// </summary>
    internal sealed class ShellActions : IShellActions
    {
        /// <summary>
        /// Each entry gives the actions of one Add call, so the order of entries is the order of
        /// the built list.
        /// </summary>
        private readonly List<Func<Task<IEnumerable<IShellAction>>>> _entries = new List<Func<Task<IEnumerable<IShellAction>>>>();

        /// <inheritdoc />
        public void Add(string uri) => AddAction(new ShellAction(uri));

        /// <inheritdoc />
        public void Add(Action<ShellAction> configure, string uri) => AddAction(new ShellAction(configure, uri));

        /// <inheritdoc />
        public void Add(Func<ShellAction, Task> configure, string uri) => AddAction(new ShellAction(configure, uri));

        /// <inheritdoc />
        public void AddRange<T>(Func<Task<IEnumerable<T>>> source, Action<ShellAction, T> configure)
        {
            // Wraps the synchronous configure in an already completed task so both overloads share
            // one path.
            AddRange(source, (action, item) =>
            {
                configure(action, item);
                return Task.CompletedTask;
            });
        }

        /// <inheritdoc />
        public void AddRange<T>(Func<Task<IEnumerable<T>>> source, Func<ShellAction, T, Task> configure)
        {
            _entries.Add(async () =>
            {
                var actions = new List<IShellAction>();
                // A null result from the source counts as empty, so the range adds no actions
                // instead of throwing.
                foreach (T item in await source() ?? Enumerable.Empty<T>())
                {
                    var action = new ShellAction();
                    // Configure is awaited before the action is added, so actions keep the source
                    // order and are fully configured when listed.
                    await configure(action, item);
                    actions.Add(action);
                }

                return actions;
            });
        }

        /// <inheritdoc />
        public void AddGroup() => AddAction(new ShellGroupAction());

        /// <inheritdoc />
        public void AddGroup(Action<ShellGroupAction> configure) => AddAction(new ShellGroupAction(configure));

        /// <inheritdoc />
        public void AddGroup(Func<ShellGroupAction, Task> configure) => AddAction(new ShellGroupAction(configure));

        /// <inheritdoc />
        public void AddExecutableGroup(string uri) => AddExecutableGroup(_ => { }, uri);

        /// <inheritdoc />
        public void AddExecutableGroup(Action<ExecuteShellGroupAction> configure, string uri) => AddAction(new ExecuteShellGroupAction(configure, uri, new ShellAction(uri)));

        /// <inheritdoc />
        public void AddExecutableGroup(Func<ExecuteShellGroupAction, Task> configure, string uri) => AddAction(new ExecuteShellGroupAction(configure, uri, new ShellAction(uri)));

        /// <summary>
        /// Builds the list of actions in the order they were added.
        /// </summary>
        public async Task<List<IShellAction>> ToListAsync()
        {
            var list = new List<IShellAction>();
            foreach (var entry in _entries)
            {
                // Entries are awaited one after another; a failing source or configure fails the
                // whole build.
                list.AddRange(await entry());
            }

            return list;
        }

        private void AddAction(IShellAction action)
        {
            // Every build returns this same action instance.
            _entries.Add(() => Task.FromResult<IEnumerable<IShellAction>>(new[] { action }));
        }
    }
}
