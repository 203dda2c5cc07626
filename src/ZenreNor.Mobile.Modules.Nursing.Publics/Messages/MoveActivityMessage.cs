using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;

namespace ZenreNor.Mobile.Modules.Nursing.Publics.Messages
{
    /// <summary>
    /// Message for moving activities, used when <see cref="IActivity"/>'s are moved.
    /// </summary>
    public class MoveActivityMessage : IMessage
    {
        /// <summary>
        /// Date the activity needs to move to.
        /// </summary>
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Activity that is selected and will be moved.
        /// </summary>
        public IActivity SelectedActivity { get; set; }
    }
}
