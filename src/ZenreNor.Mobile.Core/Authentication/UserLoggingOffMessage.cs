using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Message that is sent when the current user is logging off
    /// </summary>
    public class UserLoggingOffMessage : IMessage
    {
        internal UserLoggingOffMessage()
        {
            // Subscribers add tasks to this list, and log-off waits for them before it continues.
            WorkBeforeLoggingOff = new List<Task>();
        }

        /// <summary>
        /// A list of tasks that need to complete before logging off can continue.
        /// </summary>
        public List<Task> WorkBeforeLoggingOff { get; set; }
    }
}
