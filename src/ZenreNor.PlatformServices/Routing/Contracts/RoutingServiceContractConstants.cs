namespace ZenreNor.PlatformServices.Routing.Contracts
{
	public static class RoutingServiceContractConstants
	{
		public static class Address
		{
			/// <summary>
			/// Class identifier of the address records. These keys are fixed strings, so renaming
			/// one breaks every lookup that matches on it.
			/// </summary>
			public const string ClassId = "ROUTEER_RADRES";

			public static class Commands
			{
				/// <summary>
				/// The update contact address command
				/// </summary>
				public const string UpdateContactAddressCommand = "commands.patient.contactaddress.update";

				/// <summary>
				/// The save contact address command
				/// </summary>
				public const string SaveContactAddressCommand = "commands.contactaddress.save";
			}

			public static class DataTemplates
			{
				/// <summary>
				/// Default data template for address lookups; ContactAddressesTemplate is a
				/// separate one.
				/// </summary>
				public const string Default = "PatientContactAddressesTemplate";

				/// <summary>
				/// The get contact addresses
				/// </summary>
				public const string ContactAddressesTemplate = "ContactAddressesTemplate";
			}

			public static class Fields
			{
				/// <summary>
				/// The address type identifier
				/// </summary>
				public const string AddressTypeId = "RouteerAdresTypeID";
			}

		}

		/// <summary>
		/// Keys for the contact records tied to an address.
		/// </summary>
		public static class AddressContactType
		{
			public const string ClassId = "ROUTEER_RCONTACT";

			public static class Fields
			{
				/// <summary>
				/// The data field
				/// </summary>
				public const string Description = "Omschrijving";

				/// <summary>
				/// Field names are kept in the records' own language and must match the stored
				/// field names exactly.
				/// </summary>
				public const string Contact = "Routeercontact";
			}
		}

		public static class AddressType
		{
			public const string ClassId = "ROUTEER_RADRTYPE";

			public static class DataTemplates
			{
				public const string Default = "AddressTypesTemplate";
			}
		}

		/// <summary>
		/// Class identifier for notification names.
		/// </summary>
		public static class NotificationName
		{
			public const string ClassId = "ZP_NOTIFICATIONNAME";
		}
	}
}
