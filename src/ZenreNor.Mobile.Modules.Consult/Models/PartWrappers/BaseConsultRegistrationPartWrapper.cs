using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Models;

using ZenreNor.Mobile.Modules.Consult.Publics.Models;

namespace ZenreNor.Mobile.Modules.Consult.Models.PartWrappers
{
	/// <summary>
	/// Consultregistratieverslagdeelinhoud tijdelijk model.
	/// </summary>
	public abstract class BaseConsultRegistrationPartWrapper : Notifier
	{
		private NodeKeywords _nodeKeywords;
		private string _partError;
		private bool _isFocused;

		/// <summary>
		/// Bepaalt of het gegevensmodel aangepast mag worden.
		/// </summary>
		public abstract bool IsEditable { get; set; }

		/// <summary>
		/// Servicecaller voor het bijwerken van het verslagdeelinhoud.
		/// </summary>
		/// <returns>Servicecaller voor het bijwerken van het verslagdeelinhoud.</returns>
		public abstract IServiceCaller<IConsultRegistrationPart> GetUpdateServiceCaller();

		/// <summary>
		/// Repository-service
		/// </summary>
		protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

		/// <summary>
		/// Consultregistratieverslagdeelinhoud gegevensmodel
		/// </summary>
		public IConsultRegistrationPart ConsultRegistrationPart { get; }
		
		/// <summary>
		/// Gegevensmodel voor de tekstdeelsleutelwoorden (Trefwoord).
		/// </summary>
		public NodeKeywords NodeKeywords
		{
			get => _nodeKeywords;
			// Always notifies, even when the same keywords are assigned again.
			set
			{
				_nodeKeywords = value;
				RaisePropertyChanged("NodeKeywords");
			}
		}

		/// <summary>
		/// Foutsituatie omtrent dit invulveld.
		/// </summary>
		public string PartError
		{
			get => _partError;
			set
			{
				_partError = value;
				RaisePropertyChanged("PartError");
			}
		}

		/// <summary>
		/// Advies van wrapper om focus te geven.
		/// </summary>
		public bool IsFocused {
			// Notifies only on a real change, so repeated focus requests with the same value raise
			// no events.
			get => _isFocused;
			set {
				if (_isFocused != value)
				{
					_isFocused = value;
					RaisePropertyChanged("IsFocused");
				}
			}
		}

		/// <summary>
		/// The part is fixed for the wrapper's lifetime. NodeKeywords is set through its property,
		/// so it raises a notification here and can be replaced later.
		/// </summary>
		public BaseConsultRegistrationPartWrapper(IConsultRegistrationPart consultRegistrationPart, NodeKeywords nodeKeywords)
		{
			ConsultRegistrationPart = consultRegistrationPart;
			NodeKeywords = nodeKeywords;
		}
	}
}
