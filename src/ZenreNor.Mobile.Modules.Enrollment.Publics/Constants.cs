namespace ZenreNor.Mobile.Modules.Enrollment.Publics
{
	/// <summary>
	/// Constants of the enrollment data contracts.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// The data contract namespace of the stored enrollments and of the server's enrollment responses.
		/// </summary>
		public const string DtoNamespace = "http://schemas.zenrenor.com/mobile/datacontract";
	}
}
