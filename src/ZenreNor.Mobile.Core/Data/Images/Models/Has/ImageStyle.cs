namespace ZenreNor.Mobile.Core.Data.Images.Models.Has {
    /// <summary>
    /// The style of the image. (This is currently only used for pincode images, other images do not have a style.)
    /// </summary>
    public enum ImageStyle {

        /// <summary>
        /// The default image style designed for a dark background.
        /// </summary>
        Dark,

        /// <summary>
        /// The default image style designed for a light background.
        /// </summary>
        Light,
        HasValue,
        Medium,
    }
}
