using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.MDC.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.Models
{
	/// <summary>
	/// A registration of a patient for a multidisciplinary consultation (MDC_REGISTRATION). It names
	/// its patient, so selecting it selects that patient.
	/// </summary>
	[Model("MDC_REGISTRATION")]
	public class MdcRegistration : ObjectModel, IMdcRegistration, IPatientInfo
	{
		private MdcDefinition _mdcDefinition;
		private IAnswerSet _answerSetPreparationForUser;
		private string _patientNumber;

		/// <summary>
		/// Wraps the registration as the server sent it.
		/// </summary>
		public MdcRegistration(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Gets or sets the kind of consultation; a value set here replaces the one of the data.
		/// </summary>
		public MdcDefinition MdcDefinition
		{
			get => _mdcDefinition ?? this[nameof(MdcDefinition)].Value as MdcDefinition;
			set => _mdcDefinition = value;
		}

		/// <summary>
		/// Gets or sets the preparation form that the current user filled in for this registration;
		/// its id is void while the user has none. A value set here replaces the one of the data.
		/// </summary>
		public IAnswerSet AnswerSetPreparationForUser
		{
			get => _answerSetPreparationForUser ?? this[nameof(AnswerSetPreparationForUser)].Value as IAnswerSet;
			set => _answerSetPreparationForUser = value;
		}

		/// <summary>
		/// Gets or sets the number of the registration's patient, the id of its Patient reference.
		/// </summary>
		public string PatientNumber
		{
			get => _patientNumber ?? (this["Patient"].Value as IObjectModel)?.ObjectId?.ObjectIds.FirstOrDefault();
			set => _patientNumber = value;
		}

		/// <summary>
		/// Gets the first phone number of the patient.
		/// </summary>
		public string PhoneNumber1 => this["PatientPhoneNumber1"].Value as string;

		/// <summary>
		/// Gets the second phone number of the patient.
		/// </summary>
		public string PhoneNumber2 => this["PatientPhoneNumber2"].Value as string;

		/// <inheritdoc />
		string IPatientDossier.Id => PatientNumber;
	}
}
