using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes
{
    /// <summary>
    /// Gegevensmodel navigatieknoop
    /// </summary>
    [Model("CONSULT_NODEOBJ")]
    public class NodeObject : BaseNodeObject, INodeObject
    {
        /// <summary>
        /// Inhoudsobject voor het navigatieveld
        /// </summary>
        public ObjectModel ContentObject => NavigationNode.Setting.ContentObject;

		/// <summary>
		/// Instellingstype bepaald over hoe het object moet worden geselecteerd.
		/// </summary>
		private ILibrarySettingMappingType _mappingType;
		public ILibrarySettingMappingType MappingType
		{
			// A value assigned through the setter overrides the data-source field. Assigning null
			// makes the getter read the field again.
			get => _mappingType ?? (ILibrarySettingMappingType) this["MappingType"].Value;

			set => _mappingType = value;
		}

		/// <summary>
		/// Instellingsgegevens
		/// </summary>
		private INavigationNode _navigationNode;
		public INavigationNode NavigationNode
		{
			// Same override rule as MappingType: a set value wins, and null falls back to the
			// field.
			get => _navigationNode ?? (INavigationNode) this["NavigationNode"].Value;

			set => _navigationNode = value;
		}

        /// <summary>
        /// Constructor die een gegevensmodel voor de verstuurde gegevens van een navigatieveldgegevens
        /// construeert op basis van de ontvangen gegevens.
        /// </summary>
        /// <param name="dataSource">Gegevensbron van het gegevensmodel.</param>
        public NodeObject(ExchangeObject dataSource) 
            : base(dataSource) { }

		/// <summary>
		/// Vergelijkt dit object met het opgegeven objct.
		/// </summary>
		/// <param name="obj">Het object om te vergelijken.</param>
		/// <returns>Of dit object gelijk is met het opgegeven object.</returns>
		public override bool Equals(object obj)
		{
			NodeObject otherNodeObject = obj as NodeObject;

			if (otherNodeObject == null)
			{
				return false;
			}
			else
			{
				// Two nodes are equal when their content objects are equal, whatever their own
				// data. ContentObject must resolve to an object on this node.
				return ContentObject.Equals(otherNodeObject.ContentObject);
			}
		}

		/// <summary>
		/// Genereert een hashcode van dit object.
		/// </summary>
		/// <returns>Hashcode van dit object.</returns>
		public override int GetHashCode()
		{
			return ContentObject.GetHashCode();
		}
    }
}
