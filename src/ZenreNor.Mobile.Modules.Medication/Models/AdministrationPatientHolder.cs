using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Holds the Hix medication administration categories of a patient.</summary>
    [DebuggerDisplay("{DebugInfo,nq}")]
    public class AdministrationPatientHolder : ObjectModel
    {
        #region Public properties
        /// <summary>Gets a list of AdministrationCategories containing the patient's administrations</summary>
        public IEnumerable<AdministrationCategory> Categories => this["Categories"].ValueAs<IEnumerable<AdministrationCategory>>();

        /// <summary>Gets the location object.</summary>
        public ObjectModel Location => this["Location"].ValueAs<ObjectModel>();
        #endregion

        /// <summary>Initializes a new instance of the <see cref="AdministrationPatientHolder" /> class.</summary>
        /// <param name="dataSource"></param>
        public AdministrationPatientHolder(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Categories need a custom field so each wrapped category gets its back-reference to
            // this holder.
            switch (name)
            {
                case "Categories":
                    // The factory sets PatientHolder on every category it creates; categories
                    // built elsewhere keep a null holder.
                    return new CollectionObjectModelField<AdministrationCategory>(name, field, obj => new AdministrationCategory(obj) { PatientHolder = this }, this);
                default:
                    return base.CreateField(name, field);
            }
        }

        /// <summary>
        /// Shown by the DebuggerDisplay attribute on the class.
        /// </summary>
        private string DebugInfo => string.Join("/", Categories.Select(category => category.Title));
    }
}
