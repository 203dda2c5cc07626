/*
 * Model for a lab test object, giving its priority as text, its unit as the field's display text
 * and its group as a typed object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    [Model("LAB_L_B_OMS")]
    public class LabTestObject : ObjectModel, ILabTestObject
    {
        public LabTestObject(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <summary>
        /// Uses the field value's own ToString text, not its display value.
        /// </summary>
        public string Priority => this["Prioriteit"].Value.ToString();

        public string UnstructuredUnit => this["Eenheid"].DisplayValue;
        public ILabGroup Group => (ILabGroup) this["GroepObject"].Value;
    }
}
