/*
 * Base for controls whose value is a looked-up ObjectModel. Loading a field records the class of
 * its current object and builds a DcrLookupProvider for that class and field. Posting sends the
 * chosen object's reference, and change detection compares object references rather than whole
 * objects.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Models.ControlModels
{
	public abstract class BasePickerControlModel : BaseControlModel< ObjectModel >
	{
		#region Properties
		/// <summary>
		/// Class of the field's current object, taken from its ObjectId when a field is loaded, or
		/// empty when there is none.
		/// </summary>
		protected string ClassId {get; set;}

		protected override PostValueFieldType FieldType => PostValueFieldType.Lookup;
		public DcrLookupProvider Provider { get; set; }
		public HiXObjectReference DcrRegistrationId { get; set; }
		#endregion
	
		#region Constructors
		public BasePickerControlModel( string fieldName, string title, HiXObjectReference dcrRegistrationId ) : base( fieldName, title )
		{
			DcrRegistrationId = dcrRegistrationId;
		}
		#endregion

		#region Methods
		public override PostValueField GetPostValueField()
		{
			// With no selection this posts a reference that carries only ClassId, so the field's
			// class is still sent.
			return new PostValueField(this.FieldName, this.FieldType, Value?.ObjectId ?? new HiXObjectReference( ClassId ) );
		}

		protected override void UpdateControlModelWithObjectModelField( IObjectModelField field )
		{
			// First initialize some fields
			if ( field == null ) 
				return;
			
			// ClassId becomes empty when the field's value is not an ObjectModel or has no
			// ObjectId.
			var objRef = (field.Value as ObjectModel)?.ObjectId;
			ClassId = objRef?.ClassId ?? string.Empty;
			var lookupView = DcrUtilities.GetLookupViewNameForField( FieldName, ClassId );
			
			// The provider is replaced before the base update runs, so code that reads
			// Provider.ClassId later, such as PickerViewControlModel.SetValue, sees this field's
			// class.
			Provider = new DcrLookupProvider( DcrRegistrationId, FieldName, ClassId, null, lookupView );

			base.UpdateControlModelWithObjectModelField( field );
		}

		protected override bool HasValueChanged( object newValue )
		{
			// The object function Equals doesn't work when the ClassId is different but the Zib value field is the same. For Example: Value.ZibValue = 123456 and Newvalue.ZibValue = 654321
			if ( newValue != null && DcrUtilities.IsValidHiXObjectReferenceWithObjectId( ( (ObjectModel) newValue )?.ObjectId ) )
			{
				// A valid new reference counts as a change only when its ObjectId differs from the
				// original's.
				return !Equals( OriginalValue?.ObjectId, ( (ObjectModel) newValue )?.ObjectId );
			}
			// When the new value has no valid reference, this counts as a change only if the
			// original had one, so clearing a set value counts and going from empty to empty does
			// not.
			return DcrUtilities.IsValidHiXObjectReferenceWithObjectId( OriginalValue?.ObjectId );
		}
		#endregion
	}
}
