using System;

namespace ZenreNor.Mobile.Core.Exceptions
{
	/// <summary>
	/// Only used internally
	/// </summary>
	/// <seealso cref="ArgumentNullException" />
	internal class NoEnvironmentChosenException : ArgumentNullException
	{
		/// <summary>
		/// The single string is passed to ArgumentNullException as the parameter name, not as the
		/// message.
		/// </summary>
		public NoEnvironmentChosenException(string paramName) : base(paramName)
		{
		}
	}
}
