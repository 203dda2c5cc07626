using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// This factory class has the methods from which action links can be created, using action URI's and optionally parameters.
    /// </summary>
    /// <remarks>
    /// <para>With an action URI an action link can be created, a navigation link or an action for example. Action links created by this class are used in surface elements (buttons etc.) that are used on a user interface.</para>
    /// </remarks>
    public sealed class ActionLinkFactory : IActionLinkFactory
    {
        private ActionLinkFactory()
        {
        }

        #region -- Static handling methods --

        /// <summary>
        /// Tries to create an action link for the specified <paramref name="uri"/>.
        /// </summary>
        /// <param name="actionLink">If an action link is created for the specified <paramref name="uri"/>, <see langword="true"/> is returned and the action link is returned in this parameter. If no action link can be created, this parameter returns <see langword="null"/>.</param>
        /// <param name="uri">The uri of the action of which an action link should be created.</param>
        /// <param name="parameters">The parameters that should be set while creating the action link.</param>
        /// <returns>If an action link is created for the specified <paramref name="uri"/>, <see langword="true"/> is returned, otherwise <see langword="false"/>.</returns>
        public static Boolean TryCreate(out ActionLink actionLink, String uri, params Object[] parameters)
        {
            // An unparsable uri returns false, like any other failure in the overload it calls.
            actionLink = null;
            ActionUri actionUri;
            try { actionUri = ActionUri.Parse(uri); } catch { return false; }
            return TryCreate(out actionLink, actionUri, parameters);
        }

        /// <summary>
        /// Tries to create an action link for the specified <paramref name="actionUri"/>; any exception during creation results in <see langword="false"/>.
        /// </summary>
        /// <param name="actionLink">If an action link is created for the specified <paramref name="actionUri"/>, <see langword="true"/> is returned and the action link is returned in this parameter. If no action link can be created, this parameter returns <see langword="null"/>.</param>
        /// <param name="actionUri">The <see cref="ActionUri">actionUri</see> to the action of which an action link should be created.</param>
        /// <param name="parameters">The parameters that should be set while creating the action link.</param>
        /// <returns>If an action link is created for the specified <paramref name="actionUri"/>, <see langword="true"/> is returned, otherwise <see langword="false"/>.</returns>
        public static Boolean TryCreate(out ActionLink actionLink, ActionUri actionUri, params Object[] parameters)
        {
            // Assigned first so the out parameter is null on every false return, including one
            // caused by an exception.
            actionLink = null;

            try
            {
                // When the custom provider used in CreateActionLink matches, it creates the link;
                // otherwise only checks that the action exists.
                if (_customActionLinkProvider?.Match(actionUri.ControllerName) ?? false)
                {
                    actionLink = Create(actionUri, parameters);
                    return actionLink != null;
                }

                ActionController actionController = ActionControllerFactory.Instance.CreateControllerByName(actionUri.ControllerName);

                if (actionController.HasAction(actionUri.ActionName))
                {
                    actionLink = Create(actionUri, parameters);
                    return true;
                }
            }
            catch
            {
            }

            // Reached both when the action does not exist and when any exception was swallowed, so
            // callers cannot tell the two apart.
            return false;
        }

        /// <summary>
        /// Determines whether the action with the specified <paramref name="uri"/> is marked as a service action.
        /// </summary>
        public static Boolean IsServiceAction(String uri)
        {
            return ActionHelper.IsServiceAction(uri);
        }

        /// <summary>
        /// Creates an action link for the specified <paramref name="action"/>.
        /// </summary>
        /// <param name="action">The <see cref="MacAction"/> for which an action link should be created.</param>
        [DebuggerStepThrough]
        internal static ActionLink Create(MacAction action)
        {
            // Makes a bare link with no parameters and no execution settings, unlike
            // CreateActionLink.
            return MacAllanEngine.ActionLinkProvider.Create(action);
        }

        /// <summary>
        /// Creates an action link for the specified <paramref name="actionUri"/> with the optional parameters.
        /// </summary>
        /// <param name="actionUri">The <see cref="ActionUri">actionUri</see> to the action of which an action link should be created.</param>
        /// <param name="parameters">The parameters that are set when the action link is created.</param>
        [DebuggerStepThrough]
        public static ActionLink Create(ActionUri actionUri, params Object[] parameters)
        {
            return Instance.CreateActionLink(actionUri, parameters);
        }

        /// <summary>
        /// Creates an action link for the specified <paramref name="uri"/> with the optional parameters.
        /// </summary>
        /// <param name="uri">The uri of the action of which an action link should be created.</param>
        /// <param name="parameters">The parameters that should be set while creating the action link.</param>
        /// <exception cref="NullReferenceException"><paramref name="uri"/> is <see langword="null"/></exception>
        /// <exception cref="ArgumentException"><paramref name="uri"/> does not specify an <see cref="ActionController">ActionController</see> name or action name</exception>
        /// <exception cref="ActionControllerNotFoundException">A <see cref="ActionController">ActionController</see> could not be found by the specified <paramref name="uri"/></exception>
        /// <exception cref="ActionControllerNotInitializedException">A <see cref="ActionController">ActionController</see> could not be initialized by the specified <paramref name="uri"/> because a session was not available</exception>
        /// <exception cref="ActionNotFoundException">The action could not be found by the specified <paramref name="uri"/> on a certain <see cref="ActionController">ActionController</see></exception>
        [DebuggerStepThrough]
        public static ActionLink Create(String uri, params Object[] parameters)
        {
            return Instance.CreateActionLink(ActionUri.Parse(uri), parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with an <paramref name="actionUri"/> and returns the result from that action execution.
        /// </summary>
        /// <typeparam name="TResult">The type that should be returned from the action execution.</typeparam>
        /// <param name="actionUri">The <see cref="ActionUri">actionUri</see> that points to the action that is going to be executed.</param>
        /// <param name="parameters">The parameters that are going to be set before executing the action.</param>
        /// <returns>The resulting value of type <typeparamref name="TResult"/> from action execution.</returns>
        [DebuggerStepThrough]
        public static TResult Execute<TResult>(ActionUri actionUri, params Object[] parameters)
        {
            return Instance.ExecuteActionLink<TResult>(actionUri, parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with the specified <paramref name="uri"/> and returns the result from that action execution.
        /// </summary>
        /// <typeparam name="TResult">The type that should be returned from the action execution.</typeparam>
        /// <param name="uri">The uri that points to the action that is going to be executed.</param>
        /// <param name="parameters">The parameters that are going to be set before executing the action.</param>
        /// <returns>The resulting value of type <typeparamref name="TResult"/> from action execution.</returns>
        [DebuggerStepThrough]
        public static TResult Execute<TResult>(String uri, params Object[] parameters)
        {
            return Instance.ExecuteActionLink<TResult>(ActionUri.Parse(uri), parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with an <paramref name="actionUri"/> and returns the result from that action execution.
        /// </summary>
        /// <typeparam name="TResult">The type that should be returned from the action execution.</typeparam>
        /// <param name="actionUri">The <see cref="ActionUri">actionUri</see> that points to the action that is going to be executed.</param>
        /// <param name="parameters">The parameters that are going to be set before executing the action.</param>
        /// <returns>The resulting value of type <typeparamref name="TResult"/> from action execution.</returns>
        [DebuggerStepThrough]
        public static Task<TResult> ExecuteAsync<TResult>(ActionUri actionUri, params Object[] parameters)
        {
            return Instance.ExecuteActionLinkAsync<TResult>(actionUri, parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with the specified <paramref name="uri"/> and returns the result from that action execution.
        /// </summary>
        /// <typeparam name="TResult">The type that should be returned from the action execution.</typeparam>
        /// <param name="uri">The uri that points to the action that is going to be executed.</param>
        /// <param name="parameters">The parameters that are going to be set before executing the action.</param>
        /// <returns>The resulting value of type <typeparamref name="TResult"/> from action execution.</returns>
        [DebuggerStepThrough]
        public static Task<TResult> ExecuteAsync<TResult>(String uri, params Object[] parameters)
        {
            return Instance.ExecuteActionLinkAsync<TResult>(ActionUri.Parse(uri), parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with the specified <paramref name="actionUri"/>.
        /// </summary>
        /// <exception cref="ActionControllerNotFoundException">The <see cref="ActionController">ActionController</see> cannot be found.</exception>
        /// <exception cref="ActionControllerNotInitializedException">The <see cref="ActionController">ActionController</see> was not initialized correctly.</exception>
        /// <exception cref="ActionNotFoundException">The action cannot be found inside the controller.</exception>
        [DebuggerStepThrough]
        public static void Execute(ActionUri actionUri, params Object[] parameters)
        {
            // VoidResult stands in for a result type so the void form can share the generic
            // execution path; the result is discarded.
            Instance.ExecuteActionLink<VoidResult>(actionUri, parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with the specified <paramref name="uri"/>.
        /// </summary>
        /// <exception cref="ActionControllerNotFoundException">The <see cref="ActionController">ActionController</see> cannot be found.</exception>
        /// <exception cref="ActionControllerNotInitializedException">The <see cref="ActionController">ActionController</see> was not initialized correctly.</exception>
        /// <exception cref="ActionNotFoundException">The action cannot be found inside the controller.</exception>
        [DebuggerStepThrough]
        public static void Execute(String uri, params Object[] parameters)
        {
            Instance.ExecuteActionLink<VoidResult>(ActionUri.Parse(uri), parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with the specified <paramref name="actionUri"/>.
        /// </summary>
        /// <exception cref="ActionControllerNotFoundException">The <see cref="ActionController">ActionController</see> cannot be found.</exception>
        /// <exception cref="ActionControllerNotInitializedException">The <see cref="ActionController">ActionController</see> was not initialized correctly.</exception>
        /// <exception cref="ActionNotFoundException">The action cannot be found inside the controller.</exception>
        [DebuggerStepThrough]
        public static Task ExecuteAsync(ActionUri actionUri, params Object[] parameters)
        {
            // Returned as a plain Task so callers await completion without seeing the VoidResult
            // value.
            return Instance.ExecuteActionLinkAsync<VoidResult>(actionUri, parameters);
        }

        /// <summary>
        /// Executes the action that is linked to with the specified <paramref name="uri"/>.
        /// </summary>
        /// <exception cref="ActionControllerNotFoundException">The <see cref="ActionController">ActionController</see> cannot be found.</exception>
        /// <exception cref="ActionControllerNotInitializedException">The <see cref="ActionController">ActionController</see> was not initialized correctly.</exception>
        /// <exception cref="ActionNotFoundException">The action cannot be found inside the controller.</exception>
        [DebuggerStepThrough]
        public static Task ExecuteAsync(String uri, params Object[] parameters)
        {
            return Instance.ExecuteActionLinkAsync<VoidResult>(ActionUri.Parse(uri), parameters);
        }

        #endregion -- Static handling methods --

        #region -- Instance --

        /// <summary>
        /// Gets an <see cref="IActionLinkFactory"/> instance.
        /// </summary>
        public static IActionLinkFactory Instance { get; } = new ActionLinkFactory();

        #endregion -- Instance --

        #region -- IActionLinkFactory --

        /// <summary>
        /// Executes the action that is linked to with an <paramref name="actionUri"/> and returns the result from that action execution.
        /// </summary>
        /// <typeparam name="TResult">The type that should be returned from the action execution.</typeparam>
        /// <param name="actionUri">The <see cref="ActionUri">actionUri</see> that points to the action that is going to be executed.</param>
        /// <param name="parameters">The parameters that are going to be set before executing the action.</param>
        /// <returns>The resulting value of type <typeparamref name="TResult"/> from action execution.</returns>
        [DebuggerStepThrough]
        public TResult ExecuteActionLink<TResult>(ActionUri actionUri, params Object[] parameters)
        {
            // A new link is created on every call, so nothing is cached between executions.
            return CreateActionLink(actionUri, parameters).Execute<TResult>();
        }

        /// <summary>
        /// Executes the action that is linked to with an <paramref name="actionUri"/> and returns the result from that action execution.
        /// </summary>
        /// <typeparam name="TResult">The type that should be returned from the action execution.</typeparam>
        /// <param name="actionUri">The <see cref="ActionUri">actionUri</see> that points to the action that is going to be executed.</param>
        /// <param name="parameters">The parameters that are going to be set before executing the action.</param>
        /// <returns>The resulting value of type <typeparamref name="TResult"/> from action execution.</returns>
        [DebuggerStepThrough]
        public Task<TResult> ExecuteActionLinkAsync<TResult>(ActionUri actionUri, params Object[] parameters)
        {
            return CreateActionLink(actionUri, parameters).ExecuteAsync<TResult>();
        }

        #endregion -- IActionLinkFactory --

        #region -- Custom actionLinks --

        /// <summary>
        /// Static, so one provider serves the whole process; loading another replaces the previous
        /// one.
        /// </summary>
        private static ICustomActionLinkProvider _customActionLinkProvider;

        [DebuggerStepThrough]
        internal static void LoadCustomActionLinkProvider(ICustomActionLinkProvider provider)
        {
            _customActionLinkProvider = provider;
        }

        #endregion -- Custom actionLinks --

        #region -- Create ActionLinks --

        /// <summary>
        /// Creates an action link for the specified <paramref name="actionUri"/> with the optional parameters.
        /// </summary>
        /// <param name="actionUri">The <see cref="ActionUri">actionUri</see> to the action of which an action link should be created.</param>
        /// <param name="parameters">The parameters that are set when the action link is created.</param>
        public ActionLink CreateActionLink(ActionUri actionUri, params Object[] parameters)
        {
            // If there is a custom provider available and the controller.action is registered in the provider, explicitly call the
            // custom provider to execute the action. Otherwise use the standard action controller infrastructure.
            // This prevents performance impact with every actionlink execution.
            if ((_customActionLinkProvider?.Match(actionUri.ControllerName) ?? false))
            {
                // Links from the custom provider come back as it built them; the execution
                // settings assigned in the other branch are not applied here.
                return _customActionLinkProvider.CreateActionLink(actionUri.ActionName, parameters);
            }
            else
            {
                ActionController actionController = ActionControllerFactory.Instance.CreateControllerByName(actionUri.ControllerName);
                ActionLink actionLink = MacAllanEngine.ActionLinkProvider.Create(actionController, actionUri.ActionName, parameters);

                // The settings are created from the finished link, so they are assigned after
                // creation and not passed into it.
                ActionExecutionSettings actionExecutionSettings = MacAllanEngine.CreateActionExecutionSettings(actionLink);
                actionLink.Settings = actionExecutionSettings;

                return actionLink;
            }
        }

        #endregion -- Create ActionLinks --
    }
}
