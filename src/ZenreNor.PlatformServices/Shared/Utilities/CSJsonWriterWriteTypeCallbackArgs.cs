using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class containing arguments for the WriteValueCallback.
	/// </summary>
	public sealed class CSJsonWriterWriteTypeCallbackArgs : ICSJsonWriterWriteTypeCallbackArgs
	{
		// Native input type
		private Type _inputType;

		// Output type
		private string _outputTypeName;

		// Flag telling whether to replace the type in the output
		private bool _replaceType;

		/// <summary>
		/// Native input type
		/// </summary>
		public Type InputType
		{
			get
			{
				return _inputType;
			}
			set
			{
				_inputType = value;
			}
		}

		/// <summary>
		/// Name of the output type for serialization
		/// </summary>
		public string OutputTypeName
		{
			get
			{
				return _outputTypeName;
			}
			set
			{
				_outputTypeName = value;
				// Assigning a name, even null, turns ReplaceType on. Nothing in this class can
				// turn it off again.
				_replaceType = true;
			}
		}

		/// <summary>
		/// Flag telling if the type in OutputTypeName should replace the type. If not, the type will not be serialized in the output.
		/// </summary>
		public bool ReplaceType
		{
			// Stays false until OutputTypeName is assigned, which means the type is left out of
			// the output.
			get
			{
				return _replaceType;
			}
		}
	}
}
