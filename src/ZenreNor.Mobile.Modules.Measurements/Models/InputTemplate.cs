namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Core.Data;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;
    using SystemResources.Publics.Models;

    /// <summary>
    /// Het invoertype
    /// </summary>
    internal class InputTemplate : ObjectModel, IInputTemplate
    {
		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSource">Data source van het invoeritem</param>
		public InputTemplate(ExchangeObject dataSource)
            : base(dataSource)
        {
        }
    }
}
