/*
 * Wraps the period information of a tabular measurement overview as an object model, adding
 * nothing to the base ObjectModel behavior.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;

    using PlatformServices.Shared.Protocol;

    using Publics.Models;

    public class MeasurementsTabularPeriodData : ObjectModel, IMeasurementsTabularPeriodData
    {
        public MeasurementsTabularPeriodData( ExchangeObject dataSource ) : base( dataSource )
        {
        }
    }
}
