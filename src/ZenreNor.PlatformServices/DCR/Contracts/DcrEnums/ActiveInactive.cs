namespace ZenreNor.PlatformServices.DCR.Contracts.DcrEnums
{
	/// <summary>
	/// Options to filter automaton's by active status.
	/// </summary>
	public enum ActiveInactive
	{
		/// <summary>
		/// Active and inactive automaton's.
		/// </summary>
		Both,

		/// <summary>
		/// Only active automaton's.
		/// </summary>
		Active,

		/// <summary>
		/// Only inactive automaton's.
		/// </summary>
		Inactive,

		/// <summary>
		/// All automaton's.
		/// </summary>
		ALL,

		/// <summary>
		/// Only active automaton's.
		/// </summary>
		Actief,
    }
}
