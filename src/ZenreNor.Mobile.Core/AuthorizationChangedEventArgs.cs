/*
 * Carries a changed authorization flag together with the ServiceCallContext it came from; the
 * context is visible only inside this assembly.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core
{
    public sealed class AuthorizationChangedEventArgs : ObjectChangedEventArgs<bool>
    {
        /// <summary>
        /// PreviousObject stays false, the default of bool, with this constructor.
        /// </summary>
        public AuthorizationChangedEventArgs(bool currentObject, ServiceCallContext context)
            : base(currentObject)
        {
            this.Context = context;
        }

        public AuthorizationChangedEventArgs(bool previousObject, bool currentObject, ServiceCallContext context)
            : base(previousObject, currentObject)
        {
            this.Context = context;
        }

        internal ServiceCallContext Context { get; }
    }
}
