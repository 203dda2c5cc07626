using ZenreNor.Mobile.Modules.Medication.Models;

namespace ZenreNor.Mobile.Modules.Medication
{
	/// <summary>
	/// Constants for the medication module
	/// </summary>
	public static class MedicationConstants
	{
		#region Constants

		/// <summary>
		/// Default length in decimals
		/// </summary>
		public const int DefaultDecimalsLength = 2;

		#endregion Constants

		#region Nested Static Classes

		/// <summary>
		/// All constants for Barcode handling
		/// </summary>
		public static class Barcode
		{
			/// <summary>
			/// Administration barcode under double approval prefix
			/// </summary>
			public const string AdministrationDoubleApprovalPrefix = "ADBCR";

			/// <summary>
			/// Administer action barcode under double approval prefix
			/// </summary>
			public const string AdministerActionDoubleApprovalPrefix = "AACTDBCR";

			/// <summary>
			/// Administer action draft barcode under double approval prefix
			/// </summary>
			public const string AdministerActionDraftDoubleApprovalPrefix = "AACTDBCRDRFT";
		}
		/// <summary>
		/// Constants for the service call errors
		/// </summary>
		public static class ServiceCallError
		{
			/// <summary>
			/// Default error length in ticks
			/// </summary>
			public const int DefaultAlertLength = 3000;
		}

		#endregion Nested Static Classes
	}
}
