using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    /// <summary>
    /// A <see cref="ServiceCallDefinitionBase{TType,TActionHelperBase}"/> for getting the configuration for lab examination.
    /// </summary>
    [RequiresHasOperation(
        typeof(ILabConfigurationServiceAsync),
        nameof(ILabConfigurationServiceAsync.GetExaminationSequenceSettingAsync))]
    internal class GetExaminationSequenceSettingServiceCallDefinition
        : HasServiceCallDefinition<ILabConfigurationServiceAsync, string>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.UpdateUserInterface;

        /// <inheritdoc />
        protected override string? ResultClassId => null;

        /// <inheritdoc />
        protected override async Task<string?> ExecuteCallAsync(ServiceCallContext context) =>
            await GetService(context).GetExaminationSequenceSettingAsync("LABBR1");
    }
}
