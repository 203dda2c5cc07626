namespace ZenreNor.Mobile.Modules.Medication.Models
{
	/// <summary>
	///  Medication drug state.
	/// </summary>
	public enum AdministrationState
	{
		/// <summary>
		///  Not determined
		/// </summary>
		None,

		/// <summary>
		///  This medication has been postponed.
		/// </summary>
		Postponed,

		/// <summary>
		/// Registered after the stop date/time.
		/// </summary>
		RegisteredAfterStopDate,

		/// <summary>
		/// Medication has been administered manual or via medEye
		/// </summary>
		Administered,

		/// <summary>
		/// Medication has been administered via the scanner application
		/// </summary>
		AdministeredWithScanner,

		/// <summary>
		/// Medication has been administered via the medEye application
		/// </summary>
		AdministeredWithMedEye,

		/// <summary>
		/// a MedEye drug that cannot be scanned. To administer this medication check the given 5 digits.
		/// </summary>
		AdministeredUnscannable,

		/// <summary>
		/// Medication has been dispensed
		/// </summary>
		Dispensed,

		/// <summary>
		/// Medication has not been administered
		/// </summary>
		NotAdministered,

		/// <summary>
		/// A different drug was administered for this medication
		/// </summary>
		AdministeredWithOtherDosage,

		/// <summary>
		/// This medication has expired - unlikely that you will receive this one
		/// </summary>
		Expired,

		/// <summary>
		///  This medication is planned for a future date - unlikely that you will receive this one
		/// </summary>
		Future,

		/// <summary>
		/// This medication planned for preparation.
		/// </summary>
		Preparation,

		/// <summary>
		///  This medication is stopped until further notice
		/// </summary>
		StoppedUntilFurtherNotice,

		/// <summary>
		/// Medication has been administered after the stop date/time of the prescription
		/// </summary>
		AdministeredAfterStop,

		/// <summary>
		/// Medication has been administered after the end date of a prescription change
		/// </summary>
		AdministeredAfterPrescriptionChangeEndDate,

		/// <summary>
		/// Medication has been administered for a changed prescription
		/// </summary>
		AdministeredPrescriptionChange,

		/// <summary>
		/// Medication has been administered for a prescription changed at intake
		/// </summary>
		AdministeredPrescriptionChangeIntake,

		/// <summary>
		/// Medication has been administered for a renewed prescription
		/// </summary>
		AdministeredPrescriptionChangeRenewed,

		/// <summary>
		/// Administering this medication is not allowed
		/// </summary>
		NotAllowed
	}
}
