using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Implementation of the IPatientSubDossierResult. this contains the necessary PatientSubDossier and/or an error message.
	/// </summary>
	public class PatientSubDossierResult : IPatientSubDossierResult
	{
		private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// The patientsubdossier.
        /// </summary>
        /// <value>The patientsubdossier.</value>
        public IObjectModel PatientSubDossier { get; set; }

		/// <summary>
		/// The error message, when there was an error while retrieving the patient subdossier.
		/// </summary>
		/// <value>The error message.</value>
		public string ErrorMessage { get; set; }

		/// <summary>
		/// Returns whether there was an error or not.
		/// </summary>
		/// <value>True when there was an error, otherwise false.</value>
		public bool HasError =>  !string.IsNullOrEmpty(ErrorMessage);

		internal void SetPatientSubDossier(ExchangeObjectWithStatus<PatientRecordRetrievalStatus> dataSource)
		{
			// A null source is given the generic "could not retrieve" message.
			if (dataSource == null)
			{
				ErrorMessage = ResourceService.GetResource("Dossier", "CouldNotRetrievePatientRecord");
				return;
			}

			// Any status other than Ok uses the server's message. If that message is empty,
			// the generic "could not retrieve" message is used instead.
			if (dataSource.Status != PatientRecordRetrievalStatus.Ok)
			{
				ErrorMessage = string.IsNullOrEmpty(dataSource.Message)
					? ResourceService.GetResource("Dossier", "CouldNotRetrievePatientRecord")
					: dataSource.Message;
				return;
			}

			// Only a successful result sets the sub-dossier. ErrorMessage is not cleared, so
			// reusing this instance can report an earlier error.
			PatientSubDossier = ObjectModel.For(dataSource.Object);
		}
	}
}
