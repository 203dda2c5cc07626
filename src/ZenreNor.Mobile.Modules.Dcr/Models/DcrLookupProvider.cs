/*
 * Holds what is needed to query lookup choices for one registration field, meaning the
 * registration, field name, class id, data template and view. It turns them into a pager through
 * the DCR repository.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models
{
	public class DcrLookupProvider
	{
		#region Fields
		private string _fieldName;
		private string _dataTemplate;
		private string _view;
		private HiXObjectReference _dcrRegistration;
		#endregion

		#region Properties
		/// <summary>
		/// Resolved through the service locator on each access and not cached.
		/// </summary>
		protected IDcrRepository DcrRepository => ZenreNor.Mobile.Core.ServiceLocator.Default.GetService<ZenreNor.Mobile.Core.Services.Interface.IRepositoryService>().GetRepository<IDcrRepository>();

		public string ClassId {get; private set;}
		#endregion

		#region Constructors
		public DcrLookupProvider( HiXObjectReference registration, string fieldName, string classId, string dataTemplate, string view )
		{
			_dcrRegistration = registration;
			_fieldName = fieldName;
			_dataTemplate = dataTemplate;
			_view = view;
			ClassId = classId;
		}
		#endregion

		#region Methods
		public IPager<IEnumerable<IObjectModel>> GetServiceCaller()
		{
			// Each call builds a new pager, which is why PickerViewControlModel keeps the one it
			// gets.
			return DcrRepository.GetViewFieldLookupServiceCaller(_dcrRegistration, _fieldName, ClassId, _dataTemplate, _view ).AsPager();
		}
		#endregion
	}
}
