/*
 * Serializable contract pairing an action name with its list of named parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
    [Serializable]
	[DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
	public sealed class ActionDescriptor
	{
		private List<ActionParameterDescriptor> _parameters;

		[DataMember]
		public string Action { get; set; }

		[DataMember]
		public List<ActionParameterDescriptor> Parameters
		{
			// Creates the list on first read, so callers always get a list, even after
			// deserialization left the field null or null was assigned.
			get
			{
				if (_parameters == null)
				{
					_parameters = new List<ActionParameterDescriptor>();
				}

				return _parameters;
			}
			private set
			{
				_parameters = value;
			}

		}
	}
}
