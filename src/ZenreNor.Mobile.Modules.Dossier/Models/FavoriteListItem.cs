using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Model to describe a FavoriteListItem.
	/// </summary>
	[Model("DOSSIER_LIJSTOBJ")]
	public class FavoriteListItem : ObjectModel, IFavoriteListItem
	{
		/// <summary>
		/// Field key in the data source. The value stored under it must be an IPatientObject, or
		/// the Patient getter throws.
		/// </summary>
		private const string _patientFieldName = "Patient";

        /// <summary>
        /// Initializes a new instance of the <see cref="FavoriteListItem" /> class.
        /// </summary>
        /// <param name="dataSource">The data source which holds the information about the object.</param>
        public FavoriteListItem(ExchangeObject dataSource)
            : base(dataSource)
        {
        }
        /// <summary>
        /// Gets the patient
        /// </summary>
        /// <value>The patient</value>
        public IPatientObject Patient => (IPatientObject)this[_patientFieldName].Value;
    }
}
