/*
 * Wraps an exchange object as an inserted line model, adding nothing beyond what ObjectModel
 * exposes for its fields.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    internal class SessionInsertedLine : ObjectModel, ISessionInsertedLine
    {
        public SessionInsertedLine(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
