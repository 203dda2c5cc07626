using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Represents a group of administration items for one medicine within a category.</summary>
    [DebuggerDisplay("{DebugInfo,nq}")]
    public class AdministrationGroup : ObjectModel, IAdministrationGroupModel
    {
        #region Public properties
        /// <inheritdoc />
        /// <remarks>The category is assigned to the group when the medicines are fetched from PlatformServices.</remarks>
        public AdministrationCategory Category { get; set; }

        /// <inheritdoc />
        public string MedicineDescription => this["MedicineDescription"].ValueAs<string>();

        /// <inheritdoc />
        public IEnumerable<AdministrationItem> Items => this["Items"].ValueAs<IEnumerable<AdministrationItem>>();

        /// <inheritdoc />
        public ObjectModel CurrentPrescription =>  this["CurrentPrescription"].ValueAs<ObjectModel>();

        /// <inheritdoc />
        public IEnumerable<ObjectModel> Prescriptions => this["Prescriptions"].ValueAs<IEnumerable<ObjectModel>>();

        /// <inheritdoc />
        public DateTime PrescriptionMutationDateTime => this["PrescriptionMutationDateTime"].ValueAs<DateTime>();

        /// <inheritdoc />
        public DateTime AdministrationMutationDateTime => this["AdministrationMutationDateTime"].ValueAs<DateTime>();

        /// <summary>Gets the continuous infusion item of the group, if any.</summary>
        public AdministrationItem InfusionContiniousItem => Items.FirstOrDefault(item => item.ItemTypeCode == "L");

        /// <summary>Gets the items of the group that are not continuous infusion items.</summary>
        public IEnumerable<AdministrationItem> InfusionItems => Items.Where(item => item.ItemTypeCode != "L");

        /// <summary>Gets a value indicating whether the group contains a continuous infusion item.</summary>
        public bool IsInfusionContiniousGroup => Items.Any(item => item.ItemTypeCode == "L");
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AdministrationGroup" /> class.</summary>
        /// <param name="dataSource"></param>
        public AdministrationGroup(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Items need a custom field so each wrapped item gets its back-reference to this
            // group.
            switch (name)
            {
                case "Items":
                    // Setting Group here passes through the item's Group setter, which also fills
                    // its fallback field.
                    return new CollectionObjectModelField<AdministrationItem>(name, field, obj => new AdministrationItem(obj) { Group = this }, this);
                default:
                    return base.CreateField(name, field);
            }
        }
        #endregion

        #region Debug properties
        /// <summary>
        /// Joins all item times, for example "Paracetamol 08:00/14:00/20:00" for three items.
        /// </summary>
        private string DebugInfo => MedicineDescription + " " + string.Join("/", Items.Select(item => item.TimeText));
        #endregion
    }
}
