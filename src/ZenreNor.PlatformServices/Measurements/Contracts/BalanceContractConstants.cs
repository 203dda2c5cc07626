namespace ZenreNor.PlatformServices.Measurements.Contracts
{
	/// <summary>
	/// Constants related to the balance routines.
	///
	/// To prevent clutter, we have logically grouped some constants inside static classes.
	/// </summary>
	public static class BalanceContractConstants
	{
		/// <summary>
		/// Constants related to the FluidBalance
		/// </summary>
		public static class FluidBalance
		{
			/// <summary>
			/// The class id for the FluidBalance class
			/// </summary>
			public const string ClassId = "METINGEN_FLDBALNC";
		}

		/// <summary>
		/// Constants related to the FluidBalanceDetail (response object) class
		/// </summary>
		public static class FluidBalanceDetail
		{
			/// <summary>
			/// The class id for the FluidBalanceDetail class
			/// </summary>
			public const string ClassId = "METINGEN_VCHTBLNSDET";

			/// <summary>
			/// Constants related to the fields of the FluidBalanceDetail class
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// The field containing the total balance numerical value (Netto). This is type = HiXSingle
				/// </summary>
				public const string Total = "Totaal";

				/// <summary>
				/// The field containing a collection of FluidBalanceGroup objects
				/// </summary>
				public const string Groups = "Groepen";
			}
		}

		/// <summary>
		/// Constants related to the FluidBalanceDetailInfo class
		/// </summary>
		public static class FluidBalanceDetailInfo
		{
			/// <summary>
			/// The class id for the FluidBalanceDetailInfo class
			/// </summary>
			public const string ClassId = "METINGEN_VCHTBLDETIN";

			/// <summary>
			/// Constants related to the datatemplates of the FluidBalanceDetailInfo class
			/// </summary>
			public static class DataTemplates
			{
				/// <summary>
				/// The datatemplate containing a summary for this class.
				/// This summary starts with an start datetime and an end datetime, taken from the corresponding validation routine.
				/// It then continues with a summary of the fluid balance. 
				/// The fluid balance consists out of a calculation of the input and the output, respectively marked as DetailIn and DetailUit.
				/// </summary>
				public const string DetailInfoSummary = "FluidBalanceDetailInfoSummary";
			}

			/// <summary>
			/// Constants related to the fields of the FluidBalanceDetailInfo class
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// The field containing the 'IN' measurements of a fluid balance. This is type = HiXLong
				/// </summary>
				public const string DetailIn = "DetailIn";

				/// <summary>
				/// The field containing the 'OUT' measurements of a fluid balance. This is type = HiXLong
				/// </summary>
				public const string DetailOut = "DetailUit";

				/// <summary>
				/// The field containing the value of the fluid measurements minus the value of the loss measurements. This is type = HiXLong.
				/// </summary>
				public const string Total = "Totaal";

				/// <summary>
				/// The field of the start date and time of the validation system object (VRLIJST_STDWRN) validating a measurement in a fluid balance. This is type = HiXDateTime.
				/// </summary>
				public const string From = "VanafDatumTijd";

				/// <summary>
				/// The field of the end date and time of the validation system object (VRLIJST_STDWRN) validating a measurement in a fluid balance.  This is type = HiXDateTime.
				/// </summary>
				public const string To = "TotDatumTijd";
			}
		}

		/// <summary>
		/// Constants related to the FluidBalanceGroup class
		/// </summary>
		public static class FluidBalanceGroup
		{
			/// <summary>
			/// The class id for the FluidBalanceGroup class
			/// </summary>
			public const string ClassId = "METINGEN_VCHTBLGRDET";

			/// <summary>
			/// Constants related to the fields of the FluidBalanceGroup class
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// The field containing the description of this fluid balance group. This is type = HiXString.
				/// </summary>
				public const string Description = "Omschrijving";

				/// <summary>
				/// The field containing the total value of this fluid balance group. This is type = HiXLong.
				/// </summary>
				public const string Total = "Totaal";
			}
		}

		/// <summary>
		/// Constants related to the FluidBalanceTemplate class
		/// </summary>
		public static class FluidBalanceTemplate
		{
			/// <summary>
			/// The class if for the FluidBalanceTemplate class
			/// </summary>
			public const string ClassId = "METINGEN_FLDBSJA";

			/// <summary>
			/// Constants related to the Datatemplates of the FluidBalanceTemplate class
			/// </summary>
			public static class DataTemplates
			{
				/// <summary>
				/// The datatemplate containing the identifier of the datasource type assigned to the FluidBalanceTemplate object.
				/// </summary>
				public const string DataSourceType = "FluidBalanceTemplateDataSourceType";
			}

			/// <summary>
			/// Constants related to the Fields of the FluidBalanceTemplate class
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// The identifier of the datasource type assigned to this FluidBalanceTemplate object.
				/// </summary>
				public const string DataSourceType = "KoppelID";
			}
		}

		/// <summary>
		/// Constants related to the ValidatedFluidBalance class
		/// </summary>
		public static class ValidatedFluidBalance
		{
			/// <summary>
			/// The class id for the ValidatedFluidBalance class
			/// </summary>
			public const string ClassId = "METINGEN_FLDBNCVD";

			/// <summary>
			/// Constants related to the datatemplates of the ValidatedFluidBalance class
			/// </summary>
			public static class DataTemplates
			{
				/// <summary>
				/// The datatemplate containing the identifier and the datetimestamps from the previous and next validation routines,
				/// combined with the FluidBalanceDetailInfo object that contains the summary of this ValidatedFluidBalance object.
				/// </summary>
				public const string DetailInfoAndPrevNext = "FluidBalanceValidated";
			}

			/// <summary>
			/// Constants related to the fields of the ValidatedFluidBalance class
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// The identifier of the previous validation routine that contains a fluid balance summary.
				/// </summary>
				public const string PrevItem = "PrevItem";

				/// <summary>
				/// The identifier of the next validation routine that contains a fluid balance summary.
				/// </summary>
				public const string NextItem = "NextItem";

				/// <summary>
				/// The field containing a FluidBalanceDetailInfo object, which contains the summary of the fluid balance saved with the validation routine.
				/// </summary>
				public const string DetailInfo = "DetailOverzicht";
			}
		}
	}
}
