using System;

namespace ZenreNor.Mobile.Core.Models
{
    /// <summary>
    /// Context that holds information to determine which type called the Filterhandler
    /// </summary>
    public sealed class CallingContext
    {
        /// <summary>
        /// Only this assembly can create instances. CallingType stays null until it is set.
        /// </summary>
        internal CallingContext()
        {
        }

        #region Internal Properties

        internal Type CallingType { get; set; }

        #endregion
    }
}
