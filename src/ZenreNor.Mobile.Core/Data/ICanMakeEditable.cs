namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Indicates the requirement of a manual editable method.
    /// </summary>
    /// <remarks>
    /// You don't have to use edit mode, because you can directly assign
    /// the TExchangeObject to the corresponding TModels DataSource property.
    /// </remarks>
    public interface ICanMakeEditable
    {
        /// <summary>
        /// Prepares to type specify it is editable.
        /// </summary>
        void MakeEditable();
    }
}
