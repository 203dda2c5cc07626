/*
 * Read-only consult setting with code, description and lookup display value, plus object-model and
 * validation contracts.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface IConsultSetting : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Code { get; }
        string Description { get; }
        string LookupDisplayValue { get; }
    }
}
