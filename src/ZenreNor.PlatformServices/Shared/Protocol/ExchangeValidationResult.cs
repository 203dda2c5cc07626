/*
 * A validation message with an Error or Warning severity. Both properties have private setters, so
 * only the constructor or deserialization can set them.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ExchangeValidationResult
	{
		/// <summary>
		/// Leaves Text null and Severity at Error, the enum's zero value.
		/// </summary>
		private ExchangeValidationResult()
		{
		}

		public ExchangeValidationResult(SeverityLevel severity, string text)
		{
			this.Severity = severity;
			this.Text = text;
		}
		
		[DataMember]
		public string Text { get; private set; }

		[DataMember]
		public SeverityLevel Severity { get; private set; }

		public enum SeverityLevel
		{
			Error,
			Warning
		}
	}
}
