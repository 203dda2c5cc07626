/*
 * Models one bed occupation in a shift: its activity holders, its annotation and the bed
 * occupation object. Holders are built lazily from the activities field with the image-only
 * command style and are sorted by activity date and time. ApplyMessage routes incoming messages to
 * adding, replacing or removing a holder, or to editing the annotation. Each change to the holders
 * assigns a new sequence through the setter, so a property change is raised.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Constants.Fields;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.Mobile.Modules.Nursing.Publics.Messages;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nursing.Models.MyShift {
	[Model("VPK_MSBEDOCCUPATION")]
	public class MyShiftBedOccupation : ObjectModel {
		public MyShiftBedOccupation(ExchangeObject dataSource) : base(dataSource) { }

		private IEnumerable<ActivityHolder> _activityHolders;
		public IEnumerable<ActivityHolder> ActivityHolders {
			get {
				// Built only on first read; after that the cached or assigned sequence is
				// returned.
				if (_activityHolders == null) {
					var activities = ActivityHolder.Create(this[MyShiftBedOccupationFields.Activities].ObjectModelFieldValueToCollection<Activity>());
					foreach (var activityHolder in activities) {
						activityHolder.CommandViewStyle = Core.Enums.CommandViewStyles.ImageOnly;
					}
					// OrderBy is deferred, so the sort runs again each time the cached sequence is
					// enumerated.
					_activityHolders = activities.OrderBy(item => item.Activity.DateTime);
				}
				return _activityHolders;
			}
			set {
				_activityHolders = value;
				RaisePropertyChanged();
			}
		}

		public MyShiftAnnotation MyShiftAnnotation => (MyShiftAnnotation)this[MyShiftBedOccupationFields.MyShiftAnnotation].Value;

		/// <summary>
		/// Builds the bed occupation field's value through the bed occupation repository; every
		/// other field uses the base behaviour.
		/// </summary>
		protected override IObjectModelField CreateField(string name, ExchangeField field) {
			if (name.Equals(MyShiftBedOccupationFields.BedOccupation)) {
				return new ObjectObjectModelField<IBedOccupationObject>(name, field, obj => RepositoryService.GetRepository<IBedOccupationRepository>().CreateBedOccupationObject(obj), this);
			}
			return base.CreateField(name, field);
		}

		public IBedOccupationObject BedOccupation => (IBedOccupationObject) this[MyShiftBedOccupationFields.BedOccupation].Value;

		public ActivityHolder GetActivityHolderBasedOnActivity(Activity activity) {
			return ActivityHolders.FirstOrDefault(item => item.Activity.ObjectId.Equals(activity.ObjectId));
		}
		
		/// <summary>
		/// Adds the activity, replacing any existing holder of the same activity, so a repeated add or
		/// edit message leaves no duplicates.
		/// </summary>
		public void AddActivity(Activity activity) {
			var activityHolder = ActivityHolder.Create(activity);
			activityHolder.CommandViewStyle = Core.Enums.CommandViewStyles.ImageOnly;

			// Example: with holders A at 08:00 and B at 10:00, adding an edited B at 07:00 removes
			// the old B and yields B, A.
			var tmpActivities = ActivityHolders.ToList();
			tmpActivities.RemoveAll(item => item.Activity.ObjectId.Equals(activity.ObjectId));
			tmpActivities.Add(activityHolder);
			ActivityHolders = tmpActivities.OrderBy(item => item.Activity.DateTime).ToList();
		}

		public void EditMyShiftAnnotation(string annotationValue) {
			MyShiftAnnotation.AnnotationValue = annotationValue;
		}

		public void DeleteActivityForBedOccupation(Activity activity) {
			var activityHolderToRemove = GetActivityHolderBasedOnActivity(activity);
			// Nothing happens when no holder has the activity's ObjectId.
			if (activityHolderToRemove == null) {
				return;
			}

			var tmpActivities = ActivityHolders.ToList();
			tmpActivities.Remove(activityHolderToRemove);
			ActivityHolders = tmpActivities;
		}
		
		/// <summary>
		/// Returns true only when a change was applied; a null payload for the action, or an
		/// unhandled action, gives false.
		/// </summary>
		public bool ApplyMessage(MyShiftMessage message) {
			switch (message.Action) {
				case MyShiftBedOccupationAction.AddEditActivity when message.Activity != null:
					AddActivity(message.Activity as Activity);
					return true;
				case MyShiftBedOccupationAction.StateChange when message.Activity != null:
					return OrderStateChanged(message.Activity as Activity);
				case MyShiftBedOccupationAction.CareActivityAnnotationAdd when message.AnnotationValue != null:
					EditMyShiftAnnotation(message.AnnotationValue);
					return true;
			}

			return false;
		}
		/// <summary>
		/// Authorised orders are added or replaced; rejected, taped or cancelled ones are removed;
		/// any other state changes nothing and returns false.
		/// </summary>
		private bool OrderStateChanged(Activity activity) {
			switch (activity.OrderState) {
				case OrderState.Authorised:
					AddActivity(activity);
					return true;
				case OrderState.Rejected:
				case OrderState.Taped:
				case OrderState.Cancelled:
					DeleteActivityForBedOccupation(activity);
					return true;
			}

			return false;
		}
	}
}
