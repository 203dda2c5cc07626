namespace ZenreNor.Mobile.Modules.OR.Publics.Filter.Base
{
    /// <summary>
    /// A filter option whose choice is of type <typeparamref name="T"/>.
    /// </summary>
    public interface IBaseFilterOption<T> : IBaseFilterOption
    {
        /// <summary>
        /// The chosen value.
        /// </summary>
        T Selected { get; set; }
    }
}
