namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IKeyboardService
    {
        //make sure to fire on main thread
        event KeyboardEventHandler KeyboardIsShown;
        /// <summary>
        /// Paired with KeyboardIsShown; both events use KeyboardEventHandler.
        /// </summary>
        event KeyboardEventHandler KeyboardIsHidden;
    }
}
