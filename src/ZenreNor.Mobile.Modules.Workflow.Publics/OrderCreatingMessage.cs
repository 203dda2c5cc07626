using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Workflow.Publics
{
    /// <summary>
    /// Message informing the receivers a create order workflow is starting.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.IMessage" />
    public class OrderCreatingMessage : IMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderCreatingMessage"/> class.
        /// </summary>
        public OrderCreatingMessage()
        {
        }
    }
}
