/*
 * Wraps a lab order exchange object as an editable model whose typed properties read and write
 * named fields of the underlying data. Getters fill private caches from the fields on first
 * non-null read, and setters update the cache, write the field (date and time only when the field
 * is not read-only) and raise a change notification. CreateField turns three nested fields into
 * typed models so the casts in the getters work. ValidateAsync checks the edited values in a fixed
 * order, and GetPostLabValues packs only the dirty fields into PostValues for sending.
 */
using System;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Globalization;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    internal sealed class LabOrder : ObjectModel, ILabOrder, INodeTreeContextObject
    {
        /// <summary>
        /// Caches of field values. A getter stores a value only when the field gives a non-null
        /// one, so an empty field is read again on every get, while a setter always overwrites the
        /// cache.
        /// </summary>
        private IObjectModel _extractMoment;
        private DateTime? _extractionDate;
        private TimeSpan? _extractionTime;
        private IOrigin _origin;
        private string _originSupplement;
        private IMaterial _material;

        /// <inheritdoc />
        public LabOrder(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Wraps the nested exchange objects of the extraction moment, origin and material fields
        /// in typed models so their values can be cast to those types. Every other field name falls
        /// through to the default field.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "Prikronde":
                    return new ObjectObjectModelField<ExtractMoment>(name, field, obj => new ExtractMoment(obj), this);

                case "Herkomst":
                    return new ObjectObjectModelField<Origin>(name, field, obj => new Origin(obj), this);

                case "Material":
                    return new ObjectObjectModelField<Material>(name, field, obj => new Material(obj), this);
            }

            return base.CreateField(name, field);
        }

        /// <inheritdoc />
        public IObjectModel ExtractMoment
        {
            // The field value is cast to the concrete ExtractMoment type, which holds because
            // CreateField builds that field's values as ExtractMoment objects.
            get { return _extractMoment ?? (_extractMoment = (ExtractMoment)this["Prikronde"].Value); }
            set
            {
                var oldValue = _extractMoment;
                _extractMoment = value;
                this["Prikronde"].Value = value;

                // The field is always written, but a change is raised only for a non-null value
                // whose ObjectId differs from the previous one. Setting null, or another object
                // with the same ObjectId, stays silent.
                if (_extractMoment != null && (oldValue == null || !oldValue.ObjectId.Equals(ExtractMoment.ObjectId)))
                {
                    RaisePropertyChanged(nameof(ExtractMoment));
                }
            }
        }

        /// <inheritdoc />
        public DateTime? ExtractionDate
        {
            get
            {
                if (_extractionDate == null)
                {
                    // Keeps only the date part, so a stored 3 May 08:00 is cached as 3 May 00:00.
                    _extractionDate = ((DateTime?)this["Afnamedatum"].Value)?.Date;
                }

                return _extractionDate;
            }
            set
            {
                // The cache is set even when the field is read-only, so the property then returns
                // the new date while the field keeps its old value, and GetPostLabValues, which
                // reads the field, does not send it.
                _extractionDate = value;
                if (IsEnabledExtractionDate)
                {
                    this["Afnamedatum"].Value = value;
                }
                RaisePropertyChanged(nameof(ExtractionDate));
            }
        }

        /// <inheritdoc />
        public TimeSpan? ExtractionTime
        {
            get
            {
                if (_extractionTime == null)
                {
                    // A field without a value gives no time.
                    _extractionTime = ((DateTime?)this["Afnametijd"].Value)?.TimeOfDay;
                }

                return _extractionTime;
            }
            set
            {
                // As with the date, the cache takes the new time even when the field is read-only
                // and left unchanged.
                _extractionTime = value;
                if (IsEnabledExtractionTime)
                {
                    // The new time is added to the date part of the current field value, or to
                    // the extraction date while the field has none. For example, a stored value
                    // of 3 May 08:00 set to 14:30 becomes 3 May 14:30. A null value sets the
                    // field to null.
                    this["Afnametijd"].Value = (((DateTime?)this["Afnametijd"].Value)?.Date ?? ExtractionDate) + value;
                }
                RaisePropertyChanged(nameof(ExtractionTime));
            }
        }

        /// <inheritdoc />
        public bool IsEnabledExtractionDate => !DataSource.GetField("Afnamedatum", false).ReadOnly;

        /// <inheritdoc />
        public bool IsEnabledExtractionTime => !DataSource.GetField("Afnametijd", false).ReadOnly;

        /// <inheritdoc />
        public string CitoIndication
        {
            get
            {
                return (string)this["Citoindicatie"].Value;
            }
            set
            {
                this["Citoindicatie"].Value = value;
                RaisePropertyChanged(nameof(CitoIndication));
            }
        }

        /// <inheritdoc />
        public bool HasValidCitoIndication => DataSource.GetField("Citoindicatie", false).IsValid.Value;

        /// <inheritdoc />
        public IOrigin Origin
        {
            get
            {
                // The cast holds because CreateField builds this field's values as Origin objects.
                return _origin ?? (_origin = (IOrigin)this["Herkomst"].Value);
            }
            set
            {
                _origin = value;
                this["Herkomst"].Value = value;
                RaisePropertyChanged(nameof(Origin));
            }
        }

        /// <inheritdoc />
        public string OriginSupplement
        {
            get
            {
                // A null supplement is never cached, so an empty field is read again on each get,
                // and ValidateAsync sees the current field value.
                if (_originSupplement == null)
                {
                    _originSupplement = (string)this["HerkomstAanvulling"].Value;
                }

                return _originSupplement;
            }
            set
            {
                _originSupplement = value;
                this["HerkomstAanvulling"].Value = value;
                RaisePropertyChanged(nameof(OriginSupplement));
            }
        }

        /// <inheritdoc />
        public IMaterial Material
        {
            get
            {
                return _material ?? (_material = (IMaterial)this["Material"].Value);
            }
            set
            {
                _material = value;
                this["Material"].Value = value;
                RaisePropertyChanged(nameof(Material));
            }
        }

        /// <summary>
        /// Returns the first failing rule only, in this order: extraction moment, cito indication,
        /// origin, origin supplement, material. The extraction moment is always required, and the
        /// other three objects only when their field says so.
        /// </summary>
        protected override async Task<ValidationResult> ValidateAsync()
        {
            if (ExtractMoment == null || ExtractMoment.ObjectId.IsVoid)
            {
                return ValidationResult.CreateError(ResourceService.GetResource("Lab", "LabOrderNoExtractMoment_Message"));
            }
            // Fails only when the field reports an explicit false and the text is blank. Any
            // non-blank text passes whatever the field reports, and the field's own message is
            // shown.
            if (DataSource.GetField("Citoindicatie", false).IsValid == false && String.IsNullOrWhiteSpace(CitoIndication))
            {
                return ValidationResult.CreateError(DataSource.GetField("Citoindicatie", false).ValidationMessage);
            }
            if (DataSource.GetField("Herkomst", false).IsRequired == true &&
                (Origin == null || Origin.ObjectId.IsVoid))
            {
                // The message is filled with the internal field name, here the origin field's key,
                // not a display label.
                return ValidationResult.CreateError(string.Format(
                    CultureInfo.CurrentCulture,
                    ResourceService.GetResource("Lab", "LabOrder_FieldRequired_Message"),
                    "Herkomst"));
            }
            if (DataSource.GetField("HerkomstAanvulling", false).IsRequired == true &&
                string.IsNullOrEmpty(OriginSupplement))
            {
                return ValidationResult.CreateError(string.Format(
                    CultureInfo.CurrentCulture,
                    ResourceService.GetResource("Lab", "LabOrder_FieldRequired_Message"),
                    "HerkomstAanvulling"));
            }
            if (DataSource.GetField("Material", false).IsRequired == true &&
                (Material == null || Material.ObjectId.IsVoid))
            {
                return ValidationResult.CreateError(string.Format(
                    CultureInfo.CurrentCulture,
                    ResourceService.GetResource("Lab", "LabOrder_FieldRequired_Message"),
                    "Material"));
            }

            return ValidationResult.CreateValid();
        }

        /// <inheritdoc />
        public PostValues GetPostLabValues()
        {
            // The post is built for the class of this object's id, and an order with no dirty
            // fields gives a PostValues with an empty field list.
            var postValues = new PostValues(DataSource.ObjectId.ClassId, PostValuesMode.StandaloneDataobject);
            if (this["Afnamedatum"].IsDirty == true)
            {
                // Date and time go as two separate fields. The time field holds a full date and
                // time, as built by the ExtractionTime setter.
                postValues.Fields.Add(new PostValueField(this["Afnamedatum"].FieldName,
                                                         PostValueFieldType.Date,
                                                         this["Afnamedatum"].Value));
            }
            if (this["Afnametijd"].IsDirty == true)
            {
                postValues.Fields.Add(new PostValueField(this["Afnametijd"].FieldName,
                                                         PostValueFieldType.Time,
                                                         this["Afnametijd"].Value));
            }

            if (this["Citoindicatie"].IsDirty == true)
            {
                postValues.Fields.Add(new PostValueField(this["Citoindicatie"].FieldName,
                                                         PostValueFieldType.String,
                                                         this["Citoindicatie"].Value));
            }
            if (this["Herkomst"].IsDirty == true)
            {
                // Object references send the ObjectId of the cached property, not the raw field
                // value, so a cleared origin sends null.
                postValues.Fields.Add(new PostValueField(this["Herkomst"].FieldName,
                                                         PostValueFieldType.ObjectReference,
                                                         Origin?.ObjectId));
            }
            if (this["HerkomstAanvulling"].IsDirty == true)
            {
                postValues.Fields.Add(new PostValueField(this["HerkomstAanvulling"].FieldName,
                                                         PostValueFieldType.String,
                                                         this["HerkomstAanvulling"].Value));
            }
            if (this["Material"].IsDirty == true)
            {
                postValues.Fields.Add(new PostValueField(this["Material"].FieldName,
                                                         PostValueFieldType.ObjectReference,
                                                         Material?.ObjectId));
            }

            return postValues;
        }
    }
}
