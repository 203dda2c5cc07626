namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// One lab result of a patient with its test, group and other results.
    /// </summary>
    public interface ILabObject : IResult
    {
        /// <summary>
        /// The comment on the result.
        /// </summary>
        string Comment { get; }
    }
}
