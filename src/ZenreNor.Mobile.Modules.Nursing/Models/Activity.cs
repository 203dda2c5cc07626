/*
 * Wraps an exchange record as a nursing activity whose properties read named fields from the
 * underlying object model. ObjectId, ActivityType, OrderState and ResultObject are cached after
 * the first read, and their setters can replace them locally. The Order field is built through the
 * order repository while fields are created, so Order yields an IOrderWithRepetition rather than a
 * raw record.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Factories;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    /// <summary>
    ///     Represents a registration of the nursing activity.
    /// </summary>
    [Model("VPK_ACTIV")]
    public class Activity : ObjectModel, IActivity
    {
        private HiXObjectReference _objectId;

        private ActivityType _activityType;

        /// <summary>
        /// Hides the base ObjectId: the first get copies base.ObjectId into the local field, and
        /// the setter only replaces that local copy, leaving base.ObjectId as it was.
        /// </summary>
        public new HiXObjectReference ObjectId
        {
            get
            {
                if (_objectId == null)
                {
                    _objectId = base.ObjectId;
                }

                return _objectId;
            }

            set => _objectId = value;
        }

        public string CategoryId => (string) this["CategorieID"].Value;

        public DateTime DateTime => (DateTime) this["VirtueleDatumTijd"].Value;

        public ActivityType ActivityType
        {
            get
            {
                // The cache is re-resolved whenever it holds Observation, so an activity whose
                // "Soort" maps to Observation reads and converts the field again on every access,
                // while any other type is converted once.
                if (_activityType == ActivityType.Observation)
                {
                    var typeAsString = (string) this["Soort"].Value;
                    _activityType =  ActivityTypeFactory.GetActivityType(typeAsString);
                }

                return _activityType;
            }
        }
        public ActivityViewItem ActivityViewItem => (ActivityViewItem) this["ActivityViewItem"].Value;

        public IShift Shift => this["Shift"].Value as Shift;

        public IOrderWithRepetition Order => this["Order"].Value as IOrderWithRepetition;

        public OrderState? _orderState;
        public OrderState OrderState
        {
            get
            {
                // A value assigned through the setter wins over the field; the cast needs the
                // "OrderState" field to hold a value.
                if (!_orderState.HasValue)
                {
                    _orderState = (OrderState)this["OrderState"].Value;
                }
                return _orderState.Value;
            }
            set
            {
                _orderState = value;
            }
        }

        /// <summary>
        /// A missing field, a null value or a non-bool value all give false.
        /// </summary>
        public bool CanMove => (this["CanMove"]?.Value as bool?) ?? false;

        public bool NotExactTime => (bool)this["NietExactTijd"].Value;

        public bool HasPossibleResultObject => (bool)this["HasPossibleResultObject"].Value;

        private IObjectModel _resultObject;
        public IObjectModel ResultObject
        {
            get
            {
                // A null field value is not cached, so the field is read again on the next get.
                return _resultObject ?? (_resultObject = (IObjectModel)this["ResultObject"].Value);
            }
            set
            {
                _resultObject = value;
            }
        }

        public Activity(ExchangeObject dataSource) : base(dataSource)
        {
        }

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Only the "Order" field gets a custom field whose value the order repository builds
            // from the nested exchange object; every other name uses the base field.
            if (name == "Order")
            {
                return new ObjectObjectModelField<IOrderWithRepetition>(name, field, dataSource => RepositoryService.GetRepository<IOrderRepository>().CreateOrderFromExchangeObject(dataSource), this);
            }
            return base.CreateField(name, field);
        }
    }
}
