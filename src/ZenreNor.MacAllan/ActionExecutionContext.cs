/*
 * Holds the state of one action execution. The constructor assigns the controller, action,
 * parameters and flags from the arguments, builds the context through the abstract CreateContext,
 * and snapshots that context's objects together with the link's extra application context.
 * CreateContext runs inside the base constructor, before any subclass constructor body, so
 * subclasses must not rely on fields they set there. Hashing uses only the action Uri, while
 * equality also compares the context object and parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZenreNor.Framework.ContextProvider;

namespace ZenreNor.MacAllan
{
    [System.Diagnostics.DebuggerDisplay("ActionExecutionContext {Action.Uri} {Action.Folder}/{Action.Text}", Name = "ActionExecutionContext {Action.Uri} {Action.Folder}/{Action.Text}")]
    internal abstract class ActionExecutionContext : IActionExecutingContext, IEquatable<ActionExecutionContext>
    {
        /// <summary>
        /// Stays null when the context is empty and the link adds no extras, so
        /// ApplicationContextAtCreation falls back to an empty sequence.
        /// </summary>
        private readonly List<Object> _applicationContextAtCreation;

        internal ActionExecutionContext(ActionLink actionLink, ActionExecutionContextArgs arguments)
        {
            this.Controller = arguments.Controller;
            this.Action = arguments.Action;
            this.Parameters = arguments.Parameters;
            this.StopExecution = false;
            this.WaitForCompletion = arguments.WaitForCompletion;
            this.LocalContext = arguments.LocalContext;
            this.ContextObject = arguments.ContextObject;
            this.SkipCanFilters = arguments.SkipCanFilters;
            this.Settings = arguments.Settings;
            this.ResultCallback = arguments.ResultCallback;
            this.ActionLink = actionLink;

            // Runs after every property assignment above, so CreateContext already sees them.
            this.Context = CreateContext();

            if (!Context.IsEmpty)
                _applicationContextAtCreation = Context.GetObjectsAndCollections().ToList();

            if (actionLink != null)
            {
                ExpectedResultType = actionLink.ActionResultGenericType;
                IsClone = actionLink.IsClone;
                // Extras are merged without duplicates: a context holding A and B plus extras B
                // and C gives A, B, C.
                foreach (Object o in actionLink.ExtraApplicationContext)
                {
                    if (_applicationContextAtCreation == null)
                        _applicationContextAtCreation = new List<object>();
                    if (!_applicationContextAtCreation.Contains(o))
                        _applicationContextAtCreation.Add(o);
                }
            }

            // The read-only wrapper views the same list, so ClearApplicationContextAtCreation also
            // empties what callers see here.
            ApplicationContextAtCreation = _applicationContextAtCreation == null
                ? Enumerable.Empty<Object>()
                : new ReadOnlyCollection<Object>(_applicationContextAtCreation);
        }

        public IContext Context { get; }

        protected abstract IContext CreateContext();

        public bool IsPreparingForExecution { get; internal set; } = true;
        public IEnumerable<Object> ApplicationContextAtCreation { get; }
        public bool WaitForCompletion { get; protected set; }
        public bool StopExecution { get; set; }
        public bool IsClone { get; set; }
        public bool SkipCanFilters { get; set; }
        public Object Result { get; set; }
        public Type ExpectedResultType { get; set; }
        public MacAction Action { get; protected set; }
        public ActionLinkParameterCollection Parameters { get; protected set; }
        public Object ContextObject { get; protected set; }
        public IActionResult ActionResult { get; set; }
        public ActionController Controller { get; }
        public IContextProvider LocalContext { get; protected set; }
        public ActionExecutionSettings Settings { get; set; }
        public ActionLink ActionLink { get; }
        public Delegate ResultCallback { get; internal set; }
        internal bool StableCanExecute => this.Action.StableCanExecute;

        /// <summary>
        /// Null when the action names no stable parameter; otherwise the parameter is looked up by
        /// that name.
        /// </summary>
        internal ActionLinkParameter StableParameter => this.Action.StableCanExecuteParameterName != null ? this.Parameters[this.Action.StableCanExecuteParameterName] : null;

        /// <summary>
        /// Only the Uri is hashed, which keeps hashing consistent with Equals, since equal contexts
        /// always share a Uri.
        /// </summary>
        public override int GetHashCode() => this.Action.Uri.GetHashCode();

        public override bool Equals(Object obj) => this.Equals(obj as ActionExecutionContext);

        public bool Equals(ActionExecutionContext other)
        {
            // The hash comparison is a cheap early exit before the Uri, context object and
            // parameter checks.
            if (other != null && this.GetHashCode().Equals(other.GetHashCode())
                && this.Action.Uri == other.Action.Uri
                && Object.Equals(this.ContextObject, other.ContextObject)
                && this.Parameters.Equals(other.Parameters))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ClearApplicationContextAtCreation()
        {
            _applicationContextAtCreation?.Clear();
        }

        /// <summary>
        /// A null context gives false. Otherwise a callback is needed, plus either
        /// WaitForCompletion or an expected type other than VoidResult. With no action link,
        /// ExpectedResultType stays null, which also counts as waiting.
        /// </summary>
        public static Boolean HasDelayedActionResult(IActionExecutingContext context) => context != null && context.ResultCallback != null && IsWaitingForResult(context);

        private static Boolean IsWaitingForResult(IActionExecutingContext context) => context.WaitForCompletion || context.ExpectedResultType != typeof (VoidResult);
    }
}
