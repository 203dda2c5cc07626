using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface to convert a result of a service call to another object.
    /// </summary>
    internal interface IServiceCallResultConverter
    {
        /// <summary>
        /// Converts the specified data.
        /// </summary>
        /// <param name="data">The result.</param>
        /// <param name="context">The context of the executed service call.</param>
        /// <returns>A task with the conversion</returns>
        Task<object> ConvertAsync(object data, ServiceCallContext context);
    }
}
