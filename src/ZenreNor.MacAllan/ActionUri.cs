using System;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// The address of an action: a controller name and an action name, written as "Controller/Action".
    /// </summary>
    public sealed class ActionUri
    {
        /// <summary>
        /// The suffix that controller types carry and their names leave out.
        /// </summary>
        private const string ControllerSuffix = "Controller";

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionUri"/> class.
        /// </summary>
        /// <param name="controllerName">The name of the controller.</param>
        /// <param name="actionName">The name of the action.</param>
        public ActionUri(string controllerName, string actionName)
        {
            ControllerName = controllerName;
            ActionName = actionName;
        }

        /// <summary>
        /// Gets the name of the controller.
        /// </summary>
        public string ControllerName { get; }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        public string ActionName { get; }

        /// <summary>
        /// Parses a uri such as "Authentication/StartAuthentication".
        /// </summary>
        /// <exception cref="ArgumentException">The uri does not name both a controller and an action.</exception>
        public static ActionUri Parse(string uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            int separatorIndex = uri.IndexOf('/');
            if (separatorIndex <= 0 || separatorIndex == uri.Length - 1)
            {
                throw new ArgumentException(FormattableString.Invariant($"Action uri '{uri}' should be formatted like Controller/Action"), nameof(uri));
            }

            return new ActionUri(uri.Substring(0, separatorIndex), uri.Substring(separatorIndex + 1));
        }

        /// <summary>
        /// Creates the uri of an action of the specified controller.
        /// </summary>
        public static ActionUri Create(ActionController controller, string actionName) => new ActionUri(controller.Name, actionName);

        /// <summary>
        /// Creates the uri of an action of the named controller.
        /// </summary>
        public static ActionUri Create(string controllerName, string actionName) => new ActionUri(controllerName, actionName);

        /// <summary>
        /// Creates the uri of an action of the controller type.
        /// </summary>
        public static ActionUri Create<TActionController>(string actionName) where TActionController : ActionController
            => new ActionUri(ControllerNameFromControllerType(typeof(TActionController)), actionName);

        /// <summary>
        /// Returns the controller name of a controller type: its type name without the "Controller" suffix.
        /// </summary>
        public static string ControllerNameFromControllerType(Type controllerType)
        {
            string name = controllerType.Name;
            return name.Length > ControllerSuffix.Length && name.EndsWith(ControllerSuffix, StringComparison.Ordinal)
                ? name.Substring(0, name.Length - ControllerSuffix.Length)
                : name;
        }

        /// <summary>
        /// Executes the action at this uri with the parameters and returns its result.
        /// </summary>
        public Task<TResult> ExecuteAsync<TResult>(params object[] parameters) => ActionLinkFactory.ExecuteAsync<TResult>(this, parameters);

        /// <summary>
        /// Returns the uri as "Controller/Action".
        /// </summary>
        public override string ToString() => ControllerName + "/" + ActionName;
    }
}
