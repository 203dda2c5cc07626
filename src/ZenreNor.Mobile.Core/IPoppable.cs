namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Represents something which could handle if its Poppped of the stack.
    /// </summary>
    public interface IPoppable
    {
        /// <summary>
        /// Called after the implementer is removed from the navigation stack, so it can release its
        /// state.
        /// </summary>
        void Popped();
    }
}
