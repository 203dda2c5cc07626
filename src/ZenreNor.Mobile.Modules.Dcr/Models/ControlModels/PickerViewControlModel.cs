/*
 * Lookup picker that holds a pager of selectable objects and keeps it in step with the value it is
 * given. The pager comes from the inherited Provider. SetValue either clears the value and pager
 * together or keeps a valid value and creates a pager once. RefreshAsync runs that pager.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Dcr.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
	public class PickerViewControlModel : BasePickerControlModel
	{
		#region Fields
		private IPager<IEnumerable<IObjectModel>> _itemsCaller;
		#endregion

		#region Properties
		public IPager<IEnumerable<IObjectModel>> ItemsCaller 
		{ 
			get { return _itemsCaller; } 
			set 
			{
				// A change notice is raised only when a different pager is assigned.
				if( !Equals( _itemsCaller, value ) )
				{
					_itemsCaller = value;
					RaisePropertyChanged( nameof( ItemsCaller ) );
				}
			}
		}
		#endregion

		#region Constructors
		public PickerViewControlModel( string fieldName, string title, HiXObjectReference dcrRegistrationId ) : base( fieldName, title, dcrRegistrationId ) {}
		#endregion

		#region Methods
		public override async Task RefreshAsync()
		{
			// Nothing is refreshed when ItemsCaller is null, which SetValue allows for virtual or missing
			// classes and for disabled controls.
			var itemsCaller = ItemsCaller;
			if( itemsCaller == null )
				return;
			await itemsCaller.ExecuteAsync();
		}

		protected override void SetValue( ObjectModel newValue )
		{
			// A missing class id, the "~virtual" class or a null value clears both the value and
			// the pager.
			if( string.IsNullOrEmpty( Provider?.ClassId ) || Provider?.ClassId == "~virtual" || newValue == null )
			{
				Value = null;
				ItemsCaller = null;
				return;
			}

			// A value without a valid object reference is stored as null, but the pager is still
			// set up.
			Value = DcrUtilities.IsValidHiXObjectReferenceWithObjectId( newValue.ObjectId ) ? newValue : null;
			// The pager is created only once and only while the control is enabled. Later calls
			// reuse it even if the value changes.
			if(ItemsCaller == null && IsEnabled)
				ItemsCaller = Provider.GetServiceCaller();
		}
		#endregion
	}
}
