namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Class to store the outcome of a <see cref="ServiceCaller{TResult}.ExecuteAsync"/> call.
    /// </summary>
    /// <typeparam name="TResult">The type of the result.</typeparam>
    public class ServiceCallResult<TResult> : ServiceCallResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCallResult{TResult}"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        public ServiceCallResult(TResult result)
        {
            Result = result;
        }

        /// <summary>
        /// Copies the execution flag and availability from an untyped result while replacing the
        /// payload.
        /// </summary>
        internal ServiceCallResult(ServiceCallResult serviceCallResult, TResult result)
            :this(result)
        {
            DidExecute = serviceCallResult.DidExecute;
            CallAvailability = serviceCallResult.CallAvailability;
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public TResult Result { get; }

        /// <summary>
        /// Lets a typed result be used where the plain result value is expected; a null result
        /// object makes the conversion throw.
        /// </summary>
        public static implicit operator TResult(ServiceCallResult<TResult> result) => result.Result;
    }
}
