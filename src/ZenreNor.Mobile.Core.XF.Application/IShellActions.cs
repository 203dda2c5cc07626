using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.XF.Application.Shell;

namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    /// Every Add call takes a URI relative to the root URI. The configure callbacks, sync or async,
    /// prepare the action before it is used.
    /// </summary>
    public interface IShellActions
    {
        /// <summary>
        /// Adds a new shell action.
        /// </summary>
        /// <param name="uri">The identifying URI of the action (uri is relative to root uri).</param>
        void Add(string uri);

        /// <summary>
        /// Adds a new shell action.
        /// </summary>
        /// <param name="configure">A configure call which lets you prepare the shell action.</param>
        /// <param name="uri">The identifying URI of the action (uri is relative to root uri).</param>
        void Add(Action<ShellAction> configure, string uri);

        /// <summary>
        /// Adds a new shell action.
        /// </summary>
        /// <param name="configure">An asynchronous configure call which lets you prepare the shell action.</param>
        /// <param name="uri">The identifying URI of the action (uri is relative to root uri).</param>
        void Add(Func<ShellAction, Task> configure, string uri);

        /// <summary>
        /// Adds multiple shell actions. Each entry share the same controller.
        /// </summary>
        /// <param name="source">Asynchronous source for every item of type T.</param>
        /// <param name="configure">Configure call lets you set the action type (action type is relative to root uri) and other required preparations.</param>
        void AddRange<T>(Func<Task<IEnumerable<T>>> source, Action<ShellAction, T> configure);

        /// <summary>
        /// Adds multiple shell actions. Each entry share the same controller.
        /// </summary>
        /// <param name="source">Asynchronous source for every item of type T.</param>
        /// <param name="configure">Asynchronous configure call lets you set the action type (action type is relative to root uri) and other required preparations.</param>
        void AddRange<T>(Func<Task<IEnumerable<T>>> source, Func<ShellAction, T, Task> configure);

        /// <summary>
        /// Adds a new group to the collection.
        /// </summary>
        void AddGroup();

        /// <summary>
        /// Adds a new group to the collection.
        /// </summary>
        /// <param name="configure">Configure call lets you set the action type and other required preparations.</param>
        void AddGroup(Action<ShellGroupAction> configure);

        /// <summary>
        /// Adds a new group to the collection.
        /// </summary>
        /// <param name="configure">Asynchronous configure call lets you set the action type and other required preparations.</param>
        void AddGroup(Func<ShellGroupAction, Task> configure);

        /// <summary>
        /// Adds a new executable group to the collection.
        /// </summary>
        /// <param name="uri">The identifying URI of the group.</param>
        void AddExecutableGroup(string uri);

        /// <summary>
        /// Adds a new executable group to the collection.
        /// </summary>
        /// <param name="configure">Configure call lets you set the action type and other required preparations.</param>
        /// <param name="uri">The identifying URI of the group.</param>
        void AddExecutableGroup(Action<ExecuteShellGroupAction> configure, string uri);

        /// <summary>
        /// Adds a new executable group to the collection.
        /// </summary>
        /// <param name="configure">Asynchronous configure call lets you set the action type and other required preparations.</param>
        /// <param name="uri">The identifying URI of the group.</param>
        void AddExecutableGroup(Func<ExecuteShellGroupAction, Task> configure, string uri);
    }
}
