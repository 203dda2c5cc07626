using System;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// What a <see cref="MacAction"/> is made of: its controller, name, result type, folder, text
    /// and the code that runs it, synchronous or asynchronous.
    /// </summary>
    public sealed class MacActionArgs
    {
        /// <summary>
        /// Initializes the arguments of a synchronous action.
        /// </summary>
        public MacActionArgs(ActionController controller, string actionName, Type resultType, string folder, string text,
            Func<IActionExecutingContext, IActionResult> execute)
            : this(controller, actionName, resultType, folder, text)
        {
            Execute = execute;
        }

        /// <summary>
        /// Initializes the arguments of an asynchronous action.
        /// </summary>
        public MacActionArgs(ActionController controller, string actionName, Type resultType, string folder, string text,
            Func<IActionExecutingContext, Task<IActionResult>> executeAsync)
            : this(controller, actionName, resultType, folder, text)
        {
            ExecuteAsync = executeAsync;
        }

        private MacActionArgs(ActionController controller, string actionName, Type resultType, string folder, string text)
        {
            Controller = controller;
            ActionName = actionName;
            ResultType = resultType;
            Folder = folder;
            Text = text;
        }

        /// <summary>
        /// Gets or sets the controller of the action.
        /// </summary>
        public ActionController Controller { get; set; }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        public string ActionName { get; }

        /// <summary>
        /// Gets the type that the action returns.
        /// </summary>
        public Type ResultType { get; }

        /// <summary>
        /// Gets the folder of the action.
        /// </summary>
        public string Folder { get; }

        /// <summary>
        /// Gets the text of the action.
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Gets the code of a synchronous action.
        /// </summary>
        public Func<IActionExecutingContext, IActionResult> Execute { get; }

        /// <summary>
        /// Gets the code of an asynchronous action.
        /// </summary>
        public Func<IActionExecutingContext, Task<IActionResult>> ExecuteAsync { get; }
    }
}
