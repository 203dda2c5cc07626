namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Class to store the result of a ServiceCaller.ExecuteAsync call.
    /// </summary>
    public class ServiceCallResult
    {
        /// <summary>
        /// Gets or sets the status result  + is it available.
        /// </summary>
        /// <value>
        /// The <see cref="CallAvailability"/> object.
        /// </value>
        public CallAvailability CallAvailability { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has called the executeAsync on the serviceCallDefinition.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance did execute; otherwise, <c>false</c>.
        /// </value>
        public bool DidExecute { get; set; }
    }
}
