/*
 * Common base for infusion actions. It adds the action type code and start time to the medication
 * base model. The status-carrying constructor forwards to the base, which records the post status
 * and validation messages.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Medication.Models.Infusions.Base
{
	public class InfusionActionBase : MedicationBaseObjectModel
	{
		public InfusionActionBase(ExchangeObject dataSource) : base(dataSource)
		{

		}

		public InfusionActionBase(ExchangeObjectWithStatus<PostStatus> dataSource) : base(dataSource)
		{
		}

		public string ActionTypeCode => this[ExchangeObjectNames.ActionTypeCode].ValueAs<string>();

		public DateTime StartDateTime => this[ExchangeObjectNames.StartDateTime].ValueAs<DateTime>();
	}
}
