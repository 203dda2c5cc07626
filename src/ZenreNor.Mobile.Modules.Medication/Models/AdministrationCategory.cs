/*
 * Wraps one administration category, which has a title and a collection of administration groups.
 * AdministrationPatientHolder sets PatientHolder when it builds its categories. This class in turn
 * sets each group's Category when it wraps the Groups collection, so navigation runs both up and
 * down the holder, category, group and item tree. The debugger display shows the category title.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Can be used as a category (e.g. one choice of the pagebar in Medication 3), holding underlying groups.</summary>
    [DebuggerDisplay("{DebugInfo,nq}")]
    public class AdministrationCategory : ObjectModel, IAdministrationCategoryModel
    {
        #region Underlying fields
        /// <inheritdoc />
        public AdministrationPatientHolder PatientHolder { get; set; }
        #endregion

        #region Public properties
        /// <inheritdoc />
        public string Title => this["Title"].ValueAs<string>();

        /// <inheritdoc />
        public IEnumerable<AdministrationGroup> Groups => this["Groups"].ValueAs<IEnumerable<AdministrationGroup>>();
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AdministrationCategory" /> class.</summary>
        /// <param name="dataSource"></param>
        public AdministrationCategory(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Only the Groups field is mapped to typed wrappers here, and every other field name
            // falls through to the base.
            switch (name)
            {
                case "Groups":
                    // The object initializer sets Category on each AdministrationGroup as it is
                    // wrapped, so every group produced by this field points back at this category
                    // instance.
                    return new CollectionObjectModelField<AdministrationGroup>(name, field, obj => new AdministrationGroup(obj) { Category = this }, this);
                default:
                    // Title and other plain fields keep the default wrapper.
                    return base.CreateField(name, field);
            }
        }
        #endregion

        #region Debug properties
        /// <summary>
        /// DebuggerDisplay reads this, so a category shows in the debugger by its Title alone.
        /// </summary>
        private string DebugInfo => Title;
        #endregion
    }
}
