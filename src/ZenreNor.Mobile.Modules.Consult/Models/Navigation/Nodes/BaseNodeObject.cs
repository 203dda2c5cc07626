using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes
{
	/// <summary>
	/// ObjectModel voor gemeenschappelijke properties van navigatie object.
	/// </summary>
	public abstract class BaseNodeObject : ObjectModel
	{
		/// <summary>
		/// Kindnodes
		/// </summary>
		public IEnumerable<NodeObject> NodeObjects => BaseUtil.ObjectModelFieldValueToCollection<NodeObject>(this["NodeObjects"]);

		/// <summary>
		/// Protected constructor om het navigatieobject (bouwsteen) te maken.
		/// </summary>
		/// <param name="dataSource">ExchangeObject die de bron voor dit object bevat.</param>
		protected BaseNodeObject(ExchangeObject dataSource)
			: base(dataSource) {}

		/// <summary>
		/// Geeft een platgemaakte navigatieboomstructuur terug.
		/// </summary>
		/// <returns>Platgemaakte enumerable navigatieboomstructuur.</returns>
		public IEnumerable<NodeObject> Flatten() {
			// Depth-first pre-order: every node comes before its descendants. The recursion runs
			// on the received node, while the typed node added to the list is built from the same
			// DataSource.
			var nodeObjectList = new List<NodeObject>();

			foreach (var node in NodeObjects) {
				nodeObjectList.Add(CreateTypedNode(node));
				nodeObjectList.AddRange(node.Flatten());
			}

			return nodeObjectList;
		}

		/// <summary>
		/// Maakt een getypt nodeobject gebaseerd op het nodeobject.
		/// </summary>
		/// <param name="node">Nodeobject om van te lezen</param>
		/// <returns>Getypte nodeobject</returns>
		private NodeObject CreateTypedNode(NodeObject node) {
			// The content object's class id picks the subclass. Unknown ids log a warning and keep
			// the plain node, so flattening still continues. This needs
			// NavigationNode.Setting.ContentObject to be non-null.
			var classId = node.ContentObject.ObjectId.ClassId;
			switch (classId) {
				case "CONSULT_CATEGORY":
					return new CategoryNode(node.DataSource);
				case "PDTEXT_PREDEFTEX":
					return new PredefinedTextNode(node.DataSource);
				case "CONSULT_NAVFOLDERTYP":
					return new FolderTypeNode(node.DataSource);
				default:
					ServiceLocator.Default.GetService<ILogService>()?.LogWarning($"Could not determine node type for node : {classId}");
					return node;
			}
		}
	}
}
