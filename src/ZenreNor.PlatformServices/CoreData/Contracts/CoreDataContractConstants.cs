namespace ZenreNor.PlatformServices.CoreData.Contracts
{
	/// <summary>
	/// Global constants for the CoreData service contracts.
	/// </summary>
	public static class CoreDataContractConstants
	{
		/// <summary>
		/// Global constants for the CoreDataGroup.
		/// </summary>
		public static class CoreDataGroup
		{
			/// <summary>
			/// The reference classid of the CoreDataGroup. ("DOSSIER_KERNGROEP").
			/// </summary>
			public const string ClassId = "DOSSIER_KERNGROEP";
			/// <summary>
			/// DataTemplate constants for the CoreDataGroup.
			/// </summary>
			public static class DataTemplates
			{
				/// <summary>
				/// Default template for the CoreDataGroup ("CoreDataGroupTemplate").
				/// </summary>
				public const string Default = "CoreDataGroupTemplate";
			}
			/// <summary>
			/// Fields constants for the CoreDataGroup.
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// The XPath to the name of the CoreDataGroup ("Naam").
				/// </summary>
				public const string Name = "Naam";
				/// <summary>
				/// The XPath to the description of the CoreDataGroup ("Omschrijving").
				/// </summary>
				public const string Description = "Omschrijving";
			}
		}
		/// <summary>
		/// Global constants for the CoreDataItem.
		/// </summary>
		public static class CoreDataItem
		{
			/// <summary>
			/// The reference classid of the CoreDataItem. ("DOSSIER_KERNGEGEVEN").
			/// </summary>
			public const string ClassId = "DOSSIER_KERNGEGEVEN";
		}
	}
}
