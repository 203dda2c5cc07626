/*
 * Wraps an exchange object as a lab group model, reading its name, parent, header text and RelNr
 * from the record's fields.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    [Model("LAB_LABGROEP")]
    public class LabGroup : ObjectModel, ILabGroup
    {
        public LabGroup(ExchangeObject dataSource, string name)
            : base(dataSource)
        {
            // A null or empty name falls back to the stored group name field, so a supplied name
            // overrides the record.
            if (string.IsNullOrEmpty(name))
                Name = this["Groepsnaam"].Value.ToString();
            else Name = name;
        }

        public LabGroup(ExchangeObject dataSource)
            : this(dataSource, string.Empty) { }

        public string Name { get; set; }

        public ExchangeObject Parent
        {
            get
            {
                // The parent field holds an ObjectModel, and the cast unwraps it to that model's
                // own exchange object.
                return ((ObjectModel)this["OuderObject"].Value).DataSource;
            }
        }

        public string HeaderText { get { return this["Koptekst"].Value.ToString(); } }

        public string RelNr { get { return this["Relnum"].Value.ToString(); } }
    }
}
