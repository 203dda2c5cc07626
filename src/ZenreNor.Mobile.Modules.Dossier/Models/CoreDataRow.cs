/*
 * Model for DOSSIER_KERNGEGEVEN records that exposes a description, falling back to the label, and
 * the row's value object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models {
    [Model("DOSSIER_KERNGEGEVEN")]
    public class CoreDataRow : ObjectModel, ICoreDataRow {

        public CoreDataRow(ExchangeObject dataSource) : base(dataSource) {
        }

        #region Properties

        public string Description {
            get {
                string descriptionString = this["Description"].DisplayValue;
                // Label is used when Description is null or exactly Unknown (case-sensitive
                // Equals); an empty string is returned as is.
                if (descriptionString != null && !descriptionString.Equals("Unknown")) {
                    return descriptionString;
                } else {
                    return this["Label"].DisplayValue;
                }
            }
        }

        /// <summary>
        /// Null when the WaardeObject value is not an IObjectModel.
        /// </summary>
        public IObjectModel ValueObject => this["WaardeObject"].Value as IObjectModel;

        #endregion
    }
}
