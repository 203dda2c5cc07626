/*
 * Holds shared string keys for nutrition presentation resources: one animation name and the view
 * and control template names.
 */
namespace ZenreNor.Mobile.Modules.Presentation.XF
{
	public static class NutritionPresentationConstants
	{
		public static class Animations
		{
			public const string Shake = "Shake";
		}

		public static class ViewTemplates
		{
			/// <summary>
			/// nameof makes each value the same as its constant's name, so this one is
			/// "NutritionCardViewTemplate".
			/// </summary>
			public const string NutritionCardViewTemplate = nameof(NutritionCardViewTemplate);
			public const string ReadOnlyNutritionCardViewTemplate = nameof(ReadOnlyNutritionCardViewTemplate);
			public const string NutritionListDishControlTemplate = nameof(NutritionListDishControlTemplate);
			public const string NutritionFreeInputOrderListDishControlTemplate = nameof(NutritionFreeInputOrderListDishControlTemplate);
			public const string NutritionPortionOrderListDishControlTemplate = nameof(NutritionPortionOrderListDishControlTemplate);
		}
	}
}
