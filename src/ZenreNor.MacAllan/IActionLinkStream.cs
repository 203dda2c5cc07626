/*
 * Declares an editable, string-based view of an action link: its Uri, controller and action names,
 * a read-only Stream, a validity flag, and named parameters that can be listed, fetched, added,
 * removed or renamed.
 */
using System;
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
	public interface IActionLinkStream
	{
		// Publiek
		string Uri { get; set; }
		string ActionControllerName { get; set; }
		string ActionName { get; set; }

		string Stream { get; }

		bool IsValid { get; }

		IEnumerable<ActionLinkParameterStream> GetParameters();
		ActionLinkParameterStream GetParameter(string parameterName);
		ActionLinkParameterStream AddParameter(string parameterName);

		bool RemoveParameter(string parameterName);

		bool RenameParameter(string oldName, string newName);
	}
}
