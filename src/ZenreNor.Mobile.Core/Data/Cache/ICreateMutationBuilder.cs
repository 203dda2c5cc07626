using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Create Mutation builder interface
    /// </summary>
    public interface ICreateMutationBuilder : IMutationBuilder
    {
        /// <summary>
        /// Mutates an existing field
        /// </summary>
        /// <param name="fieldPath">Path of the field</param>
        /// <param name="fieldType">Type of the field</param>
        /// <param name="value">Value for the field</param>
        void MutateField(string fieldPath, ExchangeFieldValueType fieldType, object value);
    }
}
