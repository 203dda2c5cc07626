using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Interface for generating Mutations
    /// </summary>
    public interface ISupportsMutation
    {
        /// <summary>
        /// Generates a Mutation builder
        /// </summary>
        IMutationBuilder GenerateMutation(IMutationFactory factory);
    }
}
