/*
 * Program part model whose start date and time is read from and written back to its underlying
 * field, and is also exposed through ProvideStartDateTime.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Models
{
	[Model("RP_PROGRAMPART")]
	public class ProgramPart : ObjectModel, IProgramPart, IStartDateTimeProvider
	{
		public ProgramPart(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Program.CreateField sets this when it builds parts; a part made directly through the
		/// constructor starts with null.
		/// </summary>
		public IProgram Program { get; internal set; }

		public DateTime StartDateTime
		{
			get => (DateTime)this[ProgramPartFields.StartDateTime].Value;
			set => this[ProgramPartFields.StartDateTime].Value = value;
		}

		public DateTime ProvideStartDateTime()
		{
			return StartDateTime;
		}
	}
}
