/*
 * Model for a lab template object, built from an ExchangeObject whose ObjectId becomes TemplateId,
 * its only data member. Name reads the display value of the SjabloonNaam field, and HeaderText
 * repeats it.
 */
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;

    [Model("LAB_SJABLO")]
    [DataContract]
    public class Template : ObjectModel, ITemplate
    {
        [DataMember]
        public HiXObjectReference TemplateId { get; set; }

        public Template(ExchangeObject dataSource) : base(dataSource)
        {
            TemplateId = dataSource?.ObjectId;
        }

        public object Data
        {
            get { return TemplateId; }
        }

        protected override string ObjectIdForPersistency
        {
            get { return "SelectedTemplateId"; }
        }

        public string Name
        {
            get { return this["SjabloonNaam"].DisplayValue; }
        }

        public string HeaderText
        {
            get { return Name; }
        }

        public bool ShowGroup
        {
            // Groups are shown for any other data template. For LabTempIncludigShowGroupsTemplate
            // the ToonGroepen field decides, and its Value must be a bool or the cast throws.
            get { return this.DataSource.DataTemplate != "LabTempIncludigShowGroupsTemplate" || (bool)this["ToonGroepen"].Value; }
        }
    }
}
