/*
 * Holds a fixed set of wound-order configurations, each linking an order definition to an
 * answer-overview template, a take-photo global action and a check global action, plus a localized
 * check description. AllWoundOrderSettings builds the list on first read and caches it in a static
 * field, and each description is read from the resource service at that moment.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models.Legacy
{
	public class WoundOrderSetting
	{
		private static List<WoundOrderSetting> _allWoundOrderSettings;
		public static List<WoundOrderSetting> AllWoundOrderSettings
		{
			get
			{
				// Built once on first access; later reads return the same list, so descriptions
				// keep the resource text resolved then.
				if (_allWoundOrderSettings == null)
				{
					_allWoundOrderSettings = new List<WoundOrderSetting>
										{
											new WoundOrderSetting("CS00005583", "CS00359623", "CS000691", "CS000689" ) { CheckDescription = ResourceService.GetResource("Workflow", "WoundForm_Check") },
											new WoundOrderSetting("BE00002974", "BE00000089", "BE000030", "DT000060" ) { CheckDescription = ResourceService.GetResource("Workflow", "WoundForm_WoundCare") },
										};
				}

				return _allWoundOrderSettings;
			}
		}

		/// <summary>
		/// Resolved from the service locator on every access rather than stored.
		/// </summary>
		public static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

		public HiXObjectReference OrderDefinitionId { get; }
		public HiXObjectReference AnswerOverviewTemplateId { get; }
		public HiXObjectReference TakePhotoGlobalActionId { get; }
		public HiXObjectReference CheckGlobalActionId { get; }

		/// <summary>
		/// Set only by the object initializers in AllWoundOrderSettings.
		/// </summary>
		public string CheckDescription { get; private set; }

		/// <summary>
		/// Each raw id string is paired with its object type code to form a reference; the two
		/// global actions share the same type code.
		/// </summary>
		public WoundOrderSetting(string orderDefinitionId, string answerOverviewTemplateId, string takePhotoGlobalActionId, string checkGlobalActionId)
		{
			OrderDefinitionId = new HiXObjectReference("ORDERCOM_ORDDEF", orderDefinitionId);
			AnswerOverviewTemplateId = new HiXObjectReference("VRLIJST_BEASJAB", answerOverviewTemplateId);
			TakePhotoGlobalActionId = new HiXObjectReference("ORDERCOM_GLOBACT", takePhotoGlobalActionId);
			CheckGlobalActionId = new HiXObjectReference("ORDERCOM_GLOBACT", checkGlobalActionId);
		}
	}
}
