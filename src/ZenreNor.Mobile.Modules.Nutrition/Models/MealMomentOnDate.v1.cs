/*
 * Pairs a meal moment with a date and takes its ObjectId from the meal moment, so the same moment
 * on different dates reports the same ObjectId.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class MealMomentOnDate : ObjectModel
	{
		public MealMomentOnDate(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public override HiXObjectReference ObjectId => MealMoment.ObjectId;

		public ObjectModel MealMoment => (ObjectModel)this["MealMoment"].Value;

		public DateTime Date => (DateTime)this["Date"].Value;
	}
}
