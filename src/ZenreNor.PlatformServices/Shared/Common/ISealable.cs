namespace ZenreNor.PlatformServices.Shared.Common
{
	/// <summary>
	///  An interface for a class that can be sealed. <br />
	///  When Seal() is executed the object shouldn't be mutable anymore. <br />
	/// </summary>
	public interface ISealable
	{
		/// <summary>
		///  Seals the object, can only be done once.
		/// </summary>
		void Seal();

		/// <summary>
		///  True when the object is sealed ( eg. immutable )
		/// </summary>
		bool IsSealed
		{
			get;
		}
	}
}
