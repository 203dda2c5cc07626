namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils
{
    /// <summary>
    ///     Eventhandler called when a TouchState gets recognized by the renderer.
    /// </summary>
    /// <param name="sender">The object that calls this TouchStateRenderer Touchstates handler.</param>
    /// <param name="status">The current Touch status: Default, Pressed or Released.</param>
    public delegate void TouchStateEventHandler(object sender, TouchStates status);
}
