/*
 * A read-only model with just a description, returned for cancellation and blockade reasons.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	public interface ICancellationReason : IObjectModel
	{
		string Description { get; }
	}
}
