using System;
using System.Reflection;
using ZenreNor.MacAllan.Properties;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Lets a method of the controller decide whether the action can be executed. The method takes
    /// the <see cref="IActionExecutingContext"/> and returns a <see cref="CanInfo"/> or a bool.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class CanExecuteMethodAttribute : Attribute, ICanActionFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CanExecuteMethodAttribute"/> class.
        /// </summary>
        /// <param name="methodName">The name of the controller method.</param>
        public CanExecuteMethodAttribute(string methodName)
        {
            MethodName = methodName;
        }

        /// <summary>
        /// Gets the name of the controller method.
        /// </summary>
        public string MethodName { get; }

        /// <summary>
        /// Calls the controller method and returns its answer.
        /// </summary>
        public CanInfo CanActivate(IActionExecutingContext actionExecutingContext)
            => ToCanInfo(InvokeControllerMethod(MethodName, actionExecutingContext));

        /// <summary>
        /// Calls the named method of the action's controller with the context.
        /// </summary>
        internal static object InvokeControllerMethod(string methodName, IActionExecutingContext actionExecutingContext)
        {
            ActionController controller = actionExecutingContext.Action.Controller;
            MethodInfo method = controller.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                throw new ActionException(actionExecutingContext.Action.Uri, FormattableString.Invariant($"Can-execute method {methodName} not found on {controller.Name}"));
            }

            return method.Invoke(controller, new object[] { actionExecutingContext });
        }

        /// <summary>
        /// Turns the result of a can-execute method into a <see cref="CanInfo"/>; false gets the
        /// standard reason.
        /// </summary>
        internal static CanInfo ToCanInfo(object result)
        {
            if (result is CanInfo canInfo)
            {
                return canInfo;
            }

            return (bool)result ? CanInfo.Yes : new CanInfo(false, Resources.MacAllan_CanExecuteMethodAttribute_CannotExecute);
        }
    }
}
