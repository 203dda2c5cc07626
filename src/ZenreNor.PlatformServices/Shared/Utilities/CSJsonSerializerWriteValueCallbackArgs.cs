using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class containing arguments for the WriteValueCallback.
	/// </summary>
	public sealed class CSJsonSerializerWriteValueCallbackArgs : ICSJsonSerializerWriteValueCallbackArgs
	{
		// Native input type
		private Type _inputType;

		// Value to write
		private object _value;

		// Settings to write the value with
		private CSJsonSerializerSettings _currentSettings;

		// Flag telling whether the value was replaced by the callback
		private bool _replaceValue;

		// Flag telling whether the settings were replaced by the callback
		private bool _replaceSettings;

		/// <summary>
		/// Declared type of the value
		/// </summary>
		public Type InputType
		{
			get { return _inputType; }
		}

		/// <summary>
		/// Value to write; assigning it makes the serializer write the assigned value instead.
		/// </summary>
		public object Value
		{
			get { return _value; }
			set
			{
				_value = value;
				_replaceValue = true;
			}
		}

		/// <summary>
		/// Settings the value is written with; assigning them makes the serializer write the value with the assigned settings.
		/// </summary>
		public CSJsonSerializerSettings CurrentSettings
		{
			get { return _currentSettings; }
			set
			{
				_currentSettings = value;
				_replaceSettings = true;
			}
		}

		/// <summary>
		/// True writes the $type member, false leaves it out, null lets the serializer decide.
		/// </summary>
		public bool? TypeName { get; set; }

		/// <summary>
		/// Flag telling if Value was assigned by the callback.
		/// </summary>
		public bool ReplaceValue
		{
			get { return _replaceValue; }
		}

		/// <summary>
		/// Flag telling if CurrentSettings was assigned by the callback.
		/// </summary>
		public bool ReplaceSettings
		{
			get { return _replaceSettings; }
		}

		// The serializer fills the arguments through the interface, which leaves the replace flags unset.
		Type ICSJsonSerializerWriteValueCallbackArgs.InputType
		{
			get { return _inputType; }
			set { _inputType = value; }
		}

		object ICSJsonSerializerWriteValueCallbackArgs.Value
		{
			get { return _value; }
			set { _value = value; }
		}

		CSJsonSerializerSettings ICSJsonSerializerWriteValueCallbackArgs.CurrentSettings
		{
			get { return _currentSettings; }
			set { _currentSettings = value; }
		}
	}
}
