using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Workflow.Publics
{
    /// <summary>
    /// Message informing the receivers an create order workflow has finished (e.g. One or more orders have been created or workflow has been cancelled).
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.IMessage" />
    public class OrderFinishedMessage : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderFinishedMessage"/> class.
        /// </summary>
        public OrderFinishedMessage()
        {
        }
    }
}
