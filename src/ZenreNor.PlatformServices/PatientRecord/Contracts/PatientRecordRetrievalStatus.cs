namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
	/// <summary>
	/// Defines an enum for PatientRecord retrieval status
	/// </summary>
	public enum PatientRecordRetrievalStatus
	{
		/// <summary>
		/// More than one active dossier was found.
		/// </summary>
		MultipleActiveDossiersError,

		/// <summary>
		/// No active dossier was found.
		/// </summary>
		NoActiveDossiersError,

		/// <summary>
		/// Only one dossier was found. 
		/// </summary>
		Success
	}
}
