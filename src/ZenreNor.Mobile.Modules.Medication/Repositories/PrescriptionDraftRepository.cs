/*
 * Wraps each edit of a prescription draft in a service call definition and hands it to the
 * inherited Factory, so each public method returns a service caller instead of a result. The Alter
 * methods, SetWarningHandlingText and the two Add methods expect one EditablePrescription back
 * through CreateObjectServiceCaller. The two Get methods expect a list of options through
 * CreateCollectionServiceCaller. No method keeps state between calls, so they can be used in any
 * order the server allows.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Prescription.Draft;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
	/// <summary>
	/// Represents the repository for <see cref="EditablePrescription"/> objects.
	/// </summary>
	internal class PrescriptionDraftRepository : Repository, IPrescriptionDraftRepository
	{
		/// <summary>
		/// Asks the repository service for the IPrescriptionDraftRepository registration on every
		/// access, with no cached field. The cast throws InvalidCastException if that registration
		/// is a different implementation.
		/// </summary>
		public static PrescriptionDraftRepository Instance =>
			(PrescriptionDraftRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPrescriptionDraftRepository>();

		/// <summary>
		/// Takes the date and time as separate DateTime values, paired with AlterStartTime. Each
		/// method here passes its arguments to its definition unchanged and does no checking of its
		/// own.
		/// </summary>
		public IServiceCaller<EditablePrescription> AlterStartDate(HiXObjectReference prescription, DateTime startDate)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterStartDateServiceCallDefinition(prescription, startDate));
		}

		public IServiceCaller<EditablePrescription> AlterStartTime(HiXObjectReference prescription, DateTime startTime)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterStartTimeServiceCallDefinition(prescription, startTime));
		}

		public IServiceCaller<EditablePrescription> AlterStopDate(HiXObjectReference prescription, DateTime stopDate)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterStopDateServiceCallDefinition(prescription, stopDate));
		}

		public IServiceCaller<EditablePrescription> AlterStopTime(HiXObjectReference prescription, DateTime stopTime)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterStopTimeServiceCallDefinition(prescription, stopTime));
		}

		public IServiceCaller<EditablePrescription> AlterAsNeeded(HiXObjectReference prescription, bool asNeeded)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterAsNeededServiceCallDefinition(prescription, asNeeded));
		}

		/// <summary>
		/// Passes the amount and the unit reference as one definition, so both parts of the
		/// frequency are sent in a single request rather than two.
		/// </summary>
		public IServiceCaller<EditablePrescription> AlterFrequency(HiXObjectReference prescription, double amount, HiXObjectReference unit)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterFrequencyServiceCallDefinition(prescription, amount, unit));

		}

		/// <summary>
		/// Sends the dosage as a plain double with no unit, unlike AlterFrequency.
		/// </summary>
		public IServiceCaller<EditablePrescription> AlterDosage(HiXObjectReference prescription, double dosage)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterDosageServiceCallDefinition(prescription, dosage));
		}

		public IServiceCaller<EditablePrescription> AlterNote(HiXObjectReference prescription, string note)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterNoteServiceCallDefinition(prescription, note));
		}

		/// <summary>
		/// Builds a separate definition from AlterDosage, so the parameter dosage amount and the
		/// plain dosage are changed by different requests.
		/// </summary>
		public IServiceCaller<EditablePrescription> AlterParameterDosageAmount(HiXObjectReference prescription, double parameterDosage)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterParameterDosageAmountServiceCallDefinition(prescription, parameterDosage));
		}

		/// <summary>
		/// Takes a template reference, not a prescription reference, and the EditablePrescription
		/// it expects back is the new draft.
		/// </summary>
		public IServiceCaller<EditablePrescription> AddPrescriptionDraftFromTemplate(HiXObjectReference templateId)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AddPrescriptionDraftFromTemplateServiceCallDefinition(templateId));
		}

		/// <summary>
		/// Takes the draft's reference and expects an EditablePrescription back. Its definition is
		/// the only one in this class whose name includes Async.
		/// </summary>
		public IServiceCaller<EditablePrescription> AddPrescriptionFromPrescriptionDraft(HiXObjectReference prescriptionDraftId)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AddPrescriptionFromPrescriptionDraftAsyncServiceCallDefinition(prescriptionDraftId));
		}

		/// <summary>
		/// Passes both the prescription and the warning reference, so handling text is set for one
		/// warning on one prescription at a time.
		/// </summary>
		public IServiceCaller<EditablePrescription> SetWarningHandlingText(HiXObjectReference prescription, HiXObjectReference warning, string handlingText)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new SetWarningHandlingTextServiceCallDefinition(prescription, warning, handlingText));
		}

		/// <summary>
		/// Only sends a reference to the chosen indication.
		/// GetSupplementalProductIndicationsForPrescriptionDraft below can supply the options for a
		/// draft.
		/// </summary>
		public IServiceCaller<EditablePrescription> AlterSupplementalProductIndication(HiXObjectReference prescription, HiXObjectReference supplementalProductIndication)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterSupplementalProductIndicationServiceCallDefinition(prescription, supplementalProductIndication));
		}

		/// <summary>
		/// Only sends a reference to the chosen Dbc. GetDbcsForPrescriptionDraft below can supply
		/// the options for a draft.
		/// </summary>
		public IServiceCaller<EditablePrescription> AlterDbc(HiXObjectReference prescription, HiXObjectReference dbc)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterDbcServiceCallDefinition(prescription, dbc));
		}

		/// <summary>
		/// Sends the indication as free text rather than as a reference.
		/// </summary>
		public IServiceCaller<EditablePrescription> AlterExpensiveMedicineCustomIndication(HiXObjectReference prescription, string expensiveMedicineCustomIndication)
		{
			return Factory.CreateObjectServiceCaller<EditablePrescription>(
				new AlterExpensiveMedicineCustomIndicationServiceCallDefinition(prescription, expensiveMedicineCustomIndication));
		}

		/// <summary>
		/// Expects a sequence of Dbc objects for the given draft, through
		/// CreateCollectionServiceCaller rather than the object caller used above.
		/// </summary>
		public IServiceCaller<IEnumerable<Dbc>> GetDbcsForPrescriptionDraft(HiXObjectReference prescription)
		{
			return Factory.CreateCollectionServiceCaller<Dbc>(
				new GetDbcsForPrescriptionDraftServiceCallDefinition(prescription)
			);
		}

        /// <summary>
        /// Works the same way as GetDbcsForPrescriptionDraft, but expects a sequence of
        /// SupplementalProductIndication objects.
        /// </summary>
        public IServiceCaller<IEnumerable<SupplementalProductIndication>> GetSupplementalProductIndicationsForPrescriptionDraft(HiXObjectReference prescription)
        {
            return Factory.CreateCollectionServiceCaller<SupplementalProductIndication>(
                new GetSupplementalProductIndicationsForPrescriptionDraftServiceCallDefinition(prescription)
            );
        }
    }
}
