using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
	/// <summary>
	/// Represents the repository for <see cref="AdministerAction"/> objects.
	/// </summary>
	public class InfusionRepository : Repository, IInfusionRepository
	{
		/// <summary>
		/// Cached after the first lookup; the check-then-assign is not locked, so two threads may
		/// both resolve it, and the later write wins.
		/// </summary>
		private static InfusionRepository _instance;

		/// <summary>
		/// Returns the singleton instance of <see cref="InfusionRepository"/> using the <see cref="ServiceLocator"/>.
		/// This should be preferred over instantiation of a new <see cref="InfusionRepository"/>.
		/// </summary>
		public static InfusionRepository Instance => _instance ?? (_instance =
		            (InfusionRepository) ServiceLocator.Default.GetService<IRepositoryService>()
		                .GetRepository<IInfusionRepository>());

		/// <summary>
		///     This method creates a serviceCaller which return status if administration undo is accepted
		/// </summary>
		/// <param name="administerActionId">Identifier for the Administer action</param>
		public IServiceCaller<bool> UndoAdministrationAction(HiXObjectReference administerActionId)
		{
			// Only builds the caller; nothing is sent until the caller is run, so creating one and
			// dropping it has no effect on the server.
			return Factory.CreateServiceCaller(
				new UndoAdministerActionServiceCallDefinition(administerActionId));
		}

		/// <summary>
		///     This method creates a serviceCaller which returns the status of approval of an administer action
		/// </summary>
		/// <param name="administerActionId">Identifier for the Administer action</param>
		public IServiceCaller<ExchangeObjectWithStatus<PostStatus>> ApproveAdministerAction(HiXObjectReference administerActionId)
		{
			// The "AdministerAction" string is passed as a fixed value; every administer call in
			// this class passes the same one, so changing it here alone would make this call
			// differ from the others.
			return Factory.CreateServiceCaller(
				new ApproveAdministerActionServiceCallDefinition(administerActionId, "AdministerAction"));
		}

		/// <summary>
		///     This method creates a serviceCaller which returns the <see cref="AdministerAction" /> for a given dosage time, item
		///     dosage and administration action type
		/// </summary>
		/// <param name="administerActionId">Identifier for the Administer action</param>
		/// <param name="dosageOnTimeId">Identifier for the scheduled dosage</param>
		/// <param name="actionTypeCode">Represents the ActionType ID</param>
		/// <param name="prescribeActionId">Identifier for the ItemDosage</param>
		/// <param name="editable">Indicates if AdministerAction needs to be editable</param>
		/// <remarks>This method creates a serviceCaller which returns the <see cref="AdministerAction" />.</remarks>
		public IServiceCaller<AdministerAction> GetAdministerAction(HiXObjectReference administerActionId,
		                                                            HiXObjectReference dosageOnTimeId = null,
		                                                            string actionTypeCode = null,
		                                                            bool editable = true,
		                                                            HiXObjectReference prescribeActionId = null)
		{
			// prescribeActionId comes last here, but the definition takes it before editable, so
			// the positional order differs from the method signature.
			return Factory.CreateObjectServiceCaller<AdministerAction>(
				new GetAdministerActionServiceCallDefinition(administerActionId, dosageOnTimeId, actionTypeCode,
				                                             prescribeActionId, editable, "AdministerAction"));
		}

		 /// <summary>
		 /// Check IsUpdateAdministerActionViewData2Available before calling this; the method itself
		 /// builds the caller without checking the server version.
		 /// </summary>
		 public IServiceCaller<AdministerAction> UpdateAdministerActionViewData2(HiXObjectReference administerActionId, HiXObjectReference dosageOnTimeId, string actionTypeCode, List<ElementValue> mutations, HiXObjectReference prescribeActionId = null)
        {
            // Returns the updated AdministerAction object, unlike UpdateAdministerAction, which
            // only returns a post status.
            return Factory.CreateObjectServiceCaller<AdministerAction>(
                new UpdateAdministerActionViewData2ServiceCallDefinition(administerActionId, dosageOnTimeId, actionTypeCode, prescribeActionId, mutations, "AdministerAction"));
        }

		/// <summary>
		///     This method creates a serviceCaller which returns the <see cref="AdministerAction" /> for given values
		/// </summary>
		/// <param name="administerActionId">Representing the administer action identifier</param>
		/// <param name="dosageOnTimeId">Identifier for the scheduled dosage</param>
		/// <param name="actionTypeCode">Representing the action type code</param>
		/// <param name="values">Represents a dictionary with values of Administer Action</param>
		/// <param name="batchnumber">Represents the batchnumber to use when administering</param>
		/// <param name="prescribeActionId">Identifier for the ItemDosage</param>
		public IServiceCaller<ExchangeObjectWithStatus<PostStatus>> UpdateAdministerAction(HiXObjectReference administerActionId,
		                                                                                   HiXObjectReference dosageOnTimeId,
		                                                                                   string actionTypeCode,
		                                                                                   List<ElementValue> values,
		                                                                                   string batchnumber,
		                                                                                   HiXObjectReference prescribeActionId = null)
		{
			// The values list and batchnumber go into the definition as given; nothing here checks
			// them for null or empty.
			return Factory.CreateServiceCaller(
				new UpdateAdministerActionServiceCallDefinition(administerActionId, dosageOnTimeId, actionTypeCode,
				                                                prescribeActionId, values, batchnumber, "AdministerAction"));
		}

		/// <summary>
		///     This method creates a serviceCaller which returns the status of administer
		/// </summary>
		/// <param name="administerActionId">Representing the administer action identifier</param>
		/// <param name="dosageOnTimeId">Identifier for the scheduled dosage</param>
		/// <param name="actionTypeCode">Representing the action type code</param>
		/// <param name="values">Represents a dictionary with values of Administer Action</param>
		/// <param name="batchnumber">Represents the batchnumber to use when administering</param>
		/// <param name="scanTypeId">Represents the scantypeId to use when administering</param>
		/// <param name="prescribeActionId">Identifier for the ItemDosage</param>
		public IServiceCaller<ExchangeObjectWithStatus<PostStatus>> AdministerAdministerAction(HiXObjectReference administerActionId,
		                                                                                       HiXObjectReference dosageOnTimeId,
		                                                                                       string actionTypeCode,
		                                                                                       List<ElementValue> values,
		                                                                                       string batchnumber,
		                                                                                       HiXObjectReference scanTypeId,
		                                                                                       HiXObjectReference prescribeActionId = null)
		{
			// Same as UpdateAdministerAction plus scanTypeId; the definition takes
			// prescribeActionId before values, not at the end as in the signature.
			return Factory.CreateServiceCaller(
				new AdministerAdministerActionServiceCallDefinition(administerActionId, dosageOnTimeId, actionTypeCode,
				                                                    prescribeActionId, values, batchnumber, scanTypeId, "AdministerAction"));
		}

		/// <summary>
		///     A method to know if the service call for updating the administer action view data is available
		/// </summary>
		public Task<bool> IsUpdateAdministerActionViewData2Available()
		{
			// Asks the version checker whether the server offers the view-data-2 call, so callers
			// can fall back when it is not there.
			return VersionChecker.IsAvailableAsync<UpdateAdministerActionViewData2ServiceCallDefinition>();
		}
	}
}
