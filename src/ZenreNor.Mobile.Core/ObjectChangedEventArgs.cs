/*
 * Event data that holds a current value and an optional previous one; both are fixed at
 * construction.
 */
using System;

namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Represents the generic changed event data.
    /// </summary>
    public class ObjectChangedEventArgs<TObject> : EventArgs
    {
        /// <summary>
        /// With this constructor PreviousObject stays default(TObject), for example null for a
        /// reference type or 0 for an int.
        /// </summary>
        public ObjectChangedEventArgs(TObject currentObject)
        {
            this.CurrentObject = currentObject;
        }

        public ObjectChangedEventArgs(TObject previousObject, TObject currentObject)
            : this(currentObject)
        {
            this.PreviousObject = previousObject;
        }

        public TObject PreviousObject { get; }

        public TObject CurrentObject { get; }
    }
}
