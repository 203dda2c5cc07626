/*
 * Exposes one template-collection combination entry as strings that fall back to an empty string
 * when the field is absent or its value is not a string. A HiXObjectReference is built from the
 * class id and the template object id.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;

    using PlatformServices.Shared.Protocol;

    using Publics.Models;

    public class MeasurementTemplateCollectionCombination : ObjectModel, IMeasurementTemplateCollectionCombination
    {
        public MeasurementTemplateCollectionCombination( ExchangeObject dataSource ) : base( dataSource )
        {
        }

        public string ClassId => this[ "ClassID" ]?.Value as string ?? string.Empty;

        public string Description => this[ "Omschrijving" ]?.Value as string ?? string.Empty;

        public string TemplateObjectId => this[ "ObjectID" ]?.Value as string ?? string.Empty;

        public string ContextTypeId => this[ "KoppelID" ]?.Value as string ?? string.Empty;

        /// <summary>
        /// A new reference is built on every read; with both fields absent it holds two empty
        /// strings.
        /// </summary>
        public HiXObjectReference TemplateObjectReference => new HiXObjectReference( ClassId, TemplateObjectId );
    }
}
