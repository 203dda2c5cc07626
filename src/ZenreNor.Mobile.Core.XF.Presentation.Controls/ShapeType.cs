 namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     Provides the possible types for Shape.
    /// </summary>
    public enum ShapeType
    {
        /// <summary>
        ///     Box.
        /// </summary>
        Box,

        /// <summary>
        ///     Circle.
        /// </summary>
        Circle,

        /// <summary>
        ///     CircleIndicator.
        /// </summary>
        CircleIndicator,
    }
}
