using System;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Tokens;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Context of an action to be executed.
    /// </summary>
    public sealed class ActionInfoContext
    {
        /// <summary>
        /// Initializes a new instance of ActionInfoContext.
        /// </summary>
        /// <param name="settings">Settings to use.</param>
        /// <param name="serviceType">Service type.</param>
        /// <param name="action">Action to execute.</param>
        /// <param name="correlationProvider">Correlation Provider which is used to associate multiple operations and logs in a trace per action.</param>
        /// <param name="token">Security Token to use as part of security.</param>
        /// <param name="executeUsing">Specifies which type of client is used to execute the request.</param>
        public ActionInfoContext(ClientActionHelperSettings settings,
            Type serviceType,
            ActionInfo action,
            ClientCorrelationProvider correlationProvider,
            SecurityToken token,
            ExecuteAs? executeUsing)
        {
            // Settings are cloned, so later changes to the caller's settings object do not reach
            // this context; a null settings argument leaves Settings null.
            Settings = settings?.Clone();
            // The service type is stored unchecked and may be null; the constructor validates none
            // of its arguments.
            ServiceInterface = serviceType;
            Action = action;
            CorrelationProvider = correlationProvider;
            SecurityToken = token;
            // Null means no execution mode was given; the value is stored as passed with no
            // default applied.
            ExecuteUsing = executeUsing;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>The settings.</value>
        internal ClientActionHelperSettings Settings
        {
            get;
            // All setters are private and ExecuteUsing is get-only, so the context keeps its
            // constructor values for its whole lifetime, apart from changes made inside the shared
            // objects it references.
            private set;
        }

        /// <summary>
        /// Gets the action information.
        /// </summary>
        /// <value>The action information.</value>
        public ActionInfo Action
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the security token.
        /// </summary>
        /// <value>The security token.</value>
        public SecurityToken SecurityToken
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the correlation provider.
        /// </summary>
        /// <value>The correlation provider.</value>
        public ClientCorrelationProvider CorrelationProvider
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the type of the service interface.
        /// </summary>
        /// <value>The type of the service interface.</value>
        public Type ServiceInterface
        {
            get; private set;
        }

        /// <summary>
        /// Gets which type of client is used to execute the request.
        /// </summary>
        /// <value>The type of client used to execute the request.</value>
        public ExecuteAs? ExecuteUsing
        {
            get;
        }
    }
}
