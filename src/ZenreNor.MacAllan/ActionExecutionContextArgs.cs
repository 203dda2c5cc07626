/*
 * Value bundle of everything one action run needs: controller, action, parameters, context object,
 * local context, settings, the wait and skip-filter flags, and a result callback. Every member
 * except LocalContext is fixed at construction.
 */
using System;
using ZenreNor.Framework.ContextProvider;

namespace ZenreNor.MacAllan
{
    internal struct ActionExecutionContextArgs
    {
        /// <summary>
        /// Used when only the action is known: no controller or context object, empty parameters
        /// and local context, shared empty settings, both flags false, and no callback.
        /// </summary>
        public ActionExecutionContextArgs(MacAction action)
            : this(null, action, ActionLinkParameterCollection.Empty, null, ListContextProvider.Empty, EmptySettings, false, false, null) { }

        /// <summary>
        /// Built once and shared by every value made with the single-action constructor.
        /// </summary>
        private static ActionExecutionSettings EmptySettings { get; } = MacAllanEngine.CreateActionExecutionSettings(null);

        public ActionExecutionContextArgs(ActionController controller, MacAction action, ActionLinkParameterCollection parameters,
            object contextObject, IContextProvider localContext, ActionExecutionSettings settings, bool waitForCompletion, bool skipCanFilters,
            Delegate resultCallback)
        {
            this.Controller = controller;
            this.Action = action;
            this.Parameters = parameters;
            this.WaitForCompletion = waitForCompletion;
            this.LocalContext = localContext;
            this.ContextObject = contextObject;
            this.SkipCanFilters = skipCanFilters;
            this.Settings = settings;
            this.ResultCallback = resultCallback;
        }

        public bool WaitForCompletion { get; }

        public bool SkipCanFilters { get; }

        public MacAction Action { get; }

        public ActionController Controller { get; }

        public ActionLinkParameterCollection Parameters { get; }

        public object ContextObject { get; }

        /// <summary>
        /// Because this is a struct, setting LocalContext changes only the copy it is set on.
        /// </summary>
        public IContextProvider LocalContext { get; set; }

        public Delegate ResultCallback { get; }

        public ActionExecutionSettings Settings { get; }
    }
}
