using System;

using ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation
{
	/// <summary>
	/// Model voor NodeObject-velden waarop het gezocht kan worden.
	/// </summary>
	public class NodeKeyword : IComparable<NodeKeyword>
	{
		/// <summary>
		/// De sleutel.
		/// </summary>
		public string Key { get; }

		/// <summary>
		/// De korte code.
		/// </summary>
		public string ShortCode { get; }

		/// <summary>
		/// Het nodeobject.
		/// </summary>
		public NodeObject NodeObject { get; }

		/// <summary>
		/// De geformatteerde zin die getoond kan worden.
		/// </summary>
		public string Sentence { get; }

		/// <summary>
		/// De prioriteit van dit sleutelwoord: hoe lager het getal,
		/// hoe hoger de prioriteit.
		/// </summary>
		public float Priority { get; }

		/// <summary>
		/// Initialiseert een nieuw object van het type <c>NodeKeyword</c>.
		/// </summary>
		/// <param name="nodeObject">NodeObject waarop dit sleutelwoord nu op
		/// gevormd wordt.</param>
		/// <param name="sentence">De geformatteerde zin die getoond kan worden.</param>
		/// <param name="priority">De prioriteit van dit sleutelwoord, hoe lager dit getal,
		/// hoe hoger de prioriteit dat dit sleutelwoord heeft.</param>
		public NodeKeyword(NodeObject nodeObject, string sentence, int priority)
		{
			// The node's NavigationNode must be a NavigationNode with a Setting, or the cast here
			// throws.
			NodeObject = nodeObject;
			Key = ((NavigationNode) nodeObject.NavigationNode).SettingId;
			ShortCode = nodeObject.NavigationNode.Setting.FastCode;
			Sentence = sentence;
			Priority = priority;
		}

		/// <summary>
		/// Vergelijkt dit object met het opgegeven object.
		/// </summary>
		/// <param name="other">Het object waarmee vergeleken wordt.</param>
		/// <returns>Na vergelijking indien groter dan, kleiner dan, of gelijk aan.</returns>
		public int CompareTo(NodeKeyword other)
		{
			// Sorts ascending by priority, with lower numbers first, then by sentence, ignoring
			// case in the current culture. For example, priority 1 "beta" comes before priority 2
			// "alpha".
			var priorityCompare = Priority.CompareTo(other.Priority);

			if (priorityCompare == 0)
			{
				return string.Compare(Sentence, other.Sentence, StringComparison.CurrentCultureIgnoreCase);
			}

			return priorityCompare;
		}

	}
}
