namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces
{
    /// <summary>
    /// A view model that is part of a parent view model of type <typeparamref name="T"/>.
    /// </summary>
    public interface ISupportParentViewModel<T>
    {
        /// <summary>
        /// The parent view model.
        /// </summary>
        T Parent { get; }
    }
}
