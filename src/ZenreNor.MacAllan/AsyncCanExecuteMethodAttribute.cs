using System;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Lets an asynchronous method of the controller decide whether the action can be executed. The
    /// method takes the <see cref="IActionExecutingContext"/> and returns a Task of
    /// <see cref="CanInfo"/> or of bool.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class AsyncCanExecuteMethodAttribute : Attribute, IAsyncCanActionFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncCanExecuteMethodAttribute"/> class.
        /// </summary>
        /// <param name="methodName">The name of the controller method.</param>
        public AsyncCanExecuteMethodAttribute(string methodName)
        {
            MethodName = methodName;
        }

        /// <summary>
        /// Gets the name of the controller method.
        /// </summary>
        public string MethodName { get; }

        /// <summary>
        /// Calls the controller method, awaits it and returns its answer.
        /// </summary>
        public async Task<CanInfo> CanActivateAsync(IActionExecutingContext actionExecutingContext)
        {
            var task = (Task)CanExecuteMethodAttribute.InvokeControllerMethod(MethodName, actionExecutingContext);
            await task;

            return CanExecuteMethodAttribute.ToCanInfo(task.GetType().GetProperty(nameof(Task<object>.Result)).GetValue(task));
        }
    }
}
