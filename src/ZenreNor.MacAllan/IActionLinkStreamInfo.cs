/*
 * Read-only descriptive data for a stored action link: signature and availability flags, uri and
 * texts, folder and image id.
 */
using System;

namespace ZenreNor.MacAllan
{
	public interface IActionLinkStreamInfo
	{
		bool IsValidSignature { get; }
		bool IsAvailable { get; }

		string Uri { get; }
		string Text { get; }
		string Description { get; }

		string Folder { get; }
		Guid ImageId { get; }
	}
}
