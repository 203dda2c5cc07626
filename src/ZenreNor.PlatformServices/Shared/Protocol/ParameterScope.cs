namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Indicates the scope of a parameter.
	/// <para>
	/// A parameter is a variable placeholder in the properties of a View, a ViewField, a ViewCommand or a ExchangeObject field.
	/// These variable placeholders are replaced by actual values at the time the View, ViewField, ViewCommand or ExchangeObject is read or saved.
	/// </para>
	/// <para>
	/// To make the chosen scope of a parameter belonging to a ViewField, ViewCommand or ExchangeObjectField visible on the client,
	/// a copy of the parameter is also constructed at the next "higher" level.
	/// For example, if the scope is 'View', the same parameter as was defined at the 'ViewField' level (or ExchangeObject level)
	/// will be stored at the 'View' level (or Collection level), for example in order to be able to be 'seen' by the calling application.
	/// </para>
	/// </summary>
	public enum ParameterScope
	{
		/// <summary>
		/// Parameter scope which is defined at the View level ( and therefore also seen at the field and command levels).
		/// Note that when we are creating a view result containing Objects and Collections it is also possible to set the View scope on 
		/// parameters inside Objects and Collections, from which we can infer that we do not need scope levels to correspond to inheritance as was
		/// previously suggested.
		/// </summary>
		View			= 0, 

		/// <summary>
		/// Parameter scope which is defined at the ViewField level ( and therefore also seen at the View level).
		/// </summary>
		ViewField		= 1, 

		/// <summary>
		/// Parameter scope which is defined at the ViewCommand level ( and therefore also seen at the View level).
		/// </summary>
		ViewCommand		= 2,

		/// <summary>
		/// Parameter scope which is defined at the Collection level ( and therefore also seen at the Object level).
		/// </summary>
		Collection		= 3,

		/// <summary>
		/// Parameter scope which is defined at the Object level ( and therefore also seen at the Collection level).
		/// </summary>
		Object			= 4,

		/// <summary>
		/// Parameter scope which is defined at the ExchangeObjectField level ( and therefore also seen at the ExchangeObject level).
		/// </summary>
		ObjectField		= 5,

		/// <summary>
		/// Parameter scope which is defined at the command level.
		/// </summary>
		Command			= 6,
    }
}
