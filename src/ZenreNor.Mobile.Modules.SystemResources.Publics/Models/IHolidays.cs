/*
 * Read-only holiday entry exposing an id and its date, both as strings.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Models
{
    public interface IHolidays : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Id { get; }

        string Date { get; }
    }
}
