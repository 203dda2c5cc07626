/*
 * Models a multimedia document (MULTIMED_MULTMDOC), built either from an exchange object or
 * locally from a mobile action and a patient. Most read-only properties read a named field through
 * the indexer and cast it. The "VirtualMimeType" field drives the TIFF, PDF, office and image
 * checks, and the extra info's modality code drives the DICOM and ECG checks. Each
 * object-reference property returns an explicitly assigned reference first and otherwise derives
 * one from the matching assigned object. CreateField turns "ReferencedDocuments" and
 * "PreferredImages" into collections of nested MultimediaObject instances, which DicomSeries and
 * PreferredImages copy into new observable collections.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [Core.Data.ModelAttribute("MULTIMED_MULTMDOC")]
    [DataContract]
    public class MultimediaObject : ObjectModel, IMultimediaDocument, IPatientInfo, IPatientDossier
    {
        public Color BackgroundColor
        {
            get
            {
                // Only a non-ECG DICOM document is black. Example: modality "CT" on a non-PDF
                // makes IsDicom true and IsEcg false, so the result is Black; an ECG or any
                // non-DICOM document is White.
                return IsEcg || !IsDicom
                    ? Color.White
                    : Color.Black;
            }
        }

        public bool IsEcg
        {
            get
            {
                // The comparison ignores case, so "ecg" counts too. The result is false when there
                // is no extra info or the modality code is null or empty.
                return ExtraInfoObject != null && !string.IsNullOrEmpty(ExtraInfoObject.ModalityCode) && ExtraInfoObject.ModalityCode.Equals("ECG", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The two named fields become collections whose items are each wrapped in a new
        /// MultimediaObject, with this model passed along. Every other field uses the base field
        /// creation.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "ReferencedDocuments":
                case "PreferredImages":
                    return new CollectionObjectModelField<MultimediaObject>(name, field, eo => new MultimediaObject(eo), this);
                default:
                    return base.CreateField(name, field);
            }
        }

        public ObservableCollection<IMultimediaDocument> PreferredImages
        {
            get
            {
                // A new ObservableCollection is built on every read, so edits to it are not
                // written back and two reads give different instances. The result is null when the
                // field is empty or is not a sequence of IMultimediaDocument.
                if (this["PreferredImages"].Value != null)
                {
                    if (this["PreferredImages"].Value is IEnumerable<IMultimediaDocument> preferedImages)
                    {
                        return new ObservableCollection<IMultimediaDocument>(preferedImages);
                    }
                }

                return null;
            }
        }

        public IPrintDocument PrintDocument
        {
            get
            {
                if (this["PrintDocument"].Value != null)
                {
                    // This is a direct cast, so a non-null value of another type throws
                    // InvalidCastException.
                    return (IPrintDocument)this["PrintDocument"].Value;
                }
                return null;
            }
        }

        private IPacsEcgStorage _pacsEcgStorage;

        public IPacsEcgStorage PacsEcgStorage
        {
            get
            {
                // An assigned value overrides the "EcgMeasurement" field. Assigning null makes
                // reads fall back to that field again.
                if (_pacsEcgStorage != null)
                {
                    return _pacsEcgStorage;
                }

                if (this["EcgMeasurement"].Value != null)
                {
                    return (IPacsEcgStorage)this["EcgMeasurement"].Value;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                _pacsEcgStorage = value;
                RaisePropertyChanged(nameof(PacsEcgStorage));
            }
        }

        [IgnoreDataMember]
        public bool IsOnlyImage
        {
            // This checks only for the absence of the other kinds and does not read IsImage.
            // Because IsDicom is part of the check, documents with a modality code are excluded.
            get { return (!IsTiff && !IsDicom && !IsPdf && !IsOfficeDocument); }
        }

        [DataMember]
        public IExtraInfoObject ExtraInfoObject
        {
            get
            {
                if (this["ExtraInfo"].Value != null)
                {
                    return (IExtraInfoObject)this["ExtraInfo"].Value;
                }
                return null;
            }
        }

        [DataMember]
        public bool IsTiff
        {
            // Requires "VirtualMimeType" to hold a non-null string, because Equals is called on
            // the cast value; IsPdf and IsOfficeDocument have the same precondition.
            get { return ((string)this["VirtualMimeType"].Value).Equals("image/tiff", StringComparison.OrdinalIgnoreCase); }
        }

        [DataMember]
        public bool IsPdf
        {
            get { return ((string)this["VirtualMimeType"].Value).Equals("application/pdf", StringComparison.OrdinalIgnoreCase); }
        }

        [DataMember]
        public bool IsOfficeDocument
        {
            get
            {
                // Matches any of the five listed Word, Excel and rich-text MIME types, ignoring
                // case; the field is cast again for each comparison.
                return ((string)this["VirtualMimeType"].Value).Equals("application/msword", StringComparison.OrdinalIgnoreCase) ||
                       ((string)this["VirtualMimeType"].Value).Equals("application/vnd.openxmlformats-officedocument.wordprocessingml.document", StringComparison.OrdinalIgnoreCase) ||
                       ((string)this["VirtualMimeType"].Value).Equals("application/vnd.ms-excel", StringComparison.OrdinalIgnoreCase) ||
                       ((string)this["VirtualMimeType"].Value).Equals("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", StringComparison.OrdinalIgnoreCase) ||
                       ((string)this["VirtualMimeType"].Value).Equals("application/richtext", StringComparison.OrdinalIgnoreCase);
            }
        }

        public ObservableCollection<IMultimediaDocument> DicomSeries
        {
            get
            {
                // Uses the "ReferencedDocuments" field, whose items CreateField wraps as
                // MultimediaObject. A new collection is returned on each read, or null when the
                // field is unset.
                if (this["ReferencedDocuments"].Value != null)
                {
                    if (this["ReferencedDocuments"].Value is IEnumerable<IMultimediaDocument> list)
                    {
                        return new ObservableCollection<IMultimediaDocument>(list);
                    }
                }

                return null;
            }
        }

        [DataMember]
        public bool SeriesRequired
        {
            get
            {
                // The result is true when the document is in a group or the extra info reports
                // more than one image, and false if either field is null. Example:
                // DocumentZitInGroep false with ImageCount 3 gives 3 > 1, so true. Requires
                // ExtraInfo to be an ObjectModel whose "ImageCount" holds an int.
                return this["DocumentZitInGroep"].Value != null && this["ExtraInfo"].Value != null &&
                       ((bool)this["DocumentZitInGroep"].Value || (int)((ObjectModel)this["ExtraInfo"].Value)["ImageCount"].Value > 1);
            }
        }

        [DataMember]
        public string DocumentId
        {
            get
            {
                // Returns an empty string, never null, when the field is unset.
                if (this["DocumentID"].Value != null)
                {
                    return (string)this["DocumentID"].Value;
                }

                return string.Empty;
            }
        }

        [DataMember]
        public string ThumbnailStyle
        {
            get
            {
                // May be null; ThumbnailWidth, ThumbnailHeight and CanBeShownInMobile each handle
                // null before comparing with "ICO".
                return (string)this["DocumentThumbnailStyle"].Value;
            }
        }

        private HiXImageValue _thumbnail;

        [DataMember]
        public HiXImageValue Thumbnail
        {
            get
            {
                // The backing field is overwritten on every read, so the result always mirrors the
                // current "AlsThumbnail" field, including null.
                if ((HiXImageValue)this["AlsThumbnail"].Value != null)
                {
                    _thumbnail = (HiXImageValue)this["AlsThumbnail"].Value;
                }
                else
                {
                    _thumbnail = null;
                }

                return _thumbnail;
            }
        }

        private HiXImageValue _loadedImage;

        [DataMember]
        public HiXImageValue LoadedImage
        {
            get
            {
                // An explicitly assigned image wins over both the preferred-image rule and the
                // thumbnail field.
                if (_loadedImage != null)
                {
                    return _loadedImage;
                }

                // Om te voorkomen dat er teruggevallen wordt op het preferred image, indien het
                // geladen is dan moet er altijd een explicit thumbnail worden ingesteld
                if (ExtraInfoObject != null && ExtraInfoObject.IsPreferredImage)
                {
                    return null;
                }

                return (HiXImageValue)this["AlsThumbnail"].Value;
            }
            set
            {
                _loadedImage = value;
                RaisePropertyChanged(nameof(LoadedImage));
            }
        }

        /// <summary>
        /// Sizes for the "ICO" thumbnail style and for every other style, chosen by ThumbnailWidth
        /// and ThumbnailHeight.
        /// </summary>
        private int _thumbnailSizeIcon = 32;
        private int _thumbnailSizeImage = 110;

        private HiXImageValue _overlayIcon;

        [DataMember]
        public HiXImageValue OverLayIcon
        {
            get
            {
                // Keeps the last overlay icon that had data. A field value without Data leaves the
                // previously cached icon in place, so once one is cached the getter never goes
                // back to null.
                HiXImageValue loadedOverLayIcon = null;
                if ((HiXImageValue)this["OverLayIcon"].Value != null)
                {
                    loadedOverLayIcon = (HiXImageValue)this["OverLayIcon"].Value;
                }

                if (loadedOverLayIcon != null && loadedOverLayIcon.Data != null)
                {
                    _overlayIcon = loadedOverLayIcon;
                }

                return _overlayIcon;
            }
        }

        private IDocumentType _documentTypeObject;

        [DataMember]
        public IDocumentType DocumentType
        {
            get { return _documentTypeObject ?? (IDocumentType)this["DocumentType"].Value; }
            // A locally assigned document type wins over the "DocumentType" field.
            set { _documentTypeObject = value; }
        }

        [DataMember]
        public ICategory ThumbnailCategory
        {
            get { return (ICategory)this["CategorieObject"].Value; }
        }

        [DataMember]
        public bool CanBeShownInMobile
        {
            get
            {
                // Office, PDF and image documents always qualify; any other document qualifies
                // only when a thumbnail style is set and is not "ICO". Example: a TIFF with style
                // "ICO" and IsAfbeelding false gives false.
                if (IsOfficeDocument || IsPdf || IsImage)
                {
                    return true;
                }
                return ThumbnailStyle != null && !ThumbnailStyle.Equals("ICO", StringComparison.OrdinalIgnoreCase);
            }
        }

        [DataMember]
        public int ThumbnailWidth
        {
            // Example: style "ico" gives 32, and a null or any other style gives 110.
            // ThumbnailHeight below always returns the same value.
            get => ThumbnailStyle != null && ThumbnailStyle.Equals("ICO", StringComparison.OrdinalIgnoreCase) ? _thumbnailSizeIcon : _thumbnailSizeImage;
        }
        public int ThumbnailHeight
        {
            get => ThumbnailStyle != null && ThumbnailStyle.Equals("ICO", StringComparison.OrdinalIgnoreCase) ? _thumbnailSizeIcon : _thumbnailSizeImage;
        }

        [DataMember]
        public bool IsDicom
        {
            // Any non-PDF document with a non-empty modality code counts, ECG included, and IsEcg
            // separates the two cases where needed.
            get { return ExtraInfoObject != null && !IsPdf && !string.IsNullOrEmpty(ExtraInfoObject.ModalityCode); }
        }

        [IgnoreDataMember]
        public bool IsImage
        {
            // A null field counts as false; a non-null value must be a boxed bool.
            get { return this["IsAfbeelding"].Value != null && (bool)this["IsAfbeelding"].Value; }
        }

        private IConfig _multimediaConfiguration;

        [DataMember]
        public IConfig MultimediaConfiguration
        {
            get => _multimediaConfiguration;
            set => _multimediaConfiguration = value;
        }

        private HiXObjectReference _patientObjectId;

        public HiXObjectReference PatientObjectId
        {
            get
            {
                // An assigned reference wins. Otherwise a new PATIENT_PATIENT reference is built
                // from the patient's number on each read, and the result is null when neither is
                // set.
                if (_patientObjectId != default(HiXObjectReference))
                {
                    return _patientObjectId;
                }
                if (Patient != null)
                {
                    return new HiXObjectReference("PATIENT_PATIENT", Patient.PatientNumber);
                }

                return null;
            }
            set => _patientObjectId = value;
        }

        private HiXObjectReference _lateralityObjectId;

        public HiXObjectReference LateralityObjectId
        {
            get
            {
                // Laterality, category and body part use the same fallback below: the assigned
                // reference first, then the ObjectId of the assigned object, else null.
                if (_lateralityObjectId != default(HiXObjectReference))
                {
                    return _lateralityObjectId;
                }
                if (Laterality != null)
                {
                    return Laterality.ObjectId;
                }

                return null;
            }
            set => _lateralityObjectId = value;
        }

        private HiXObjectReference _categoryObjectId;

        public HiXObjectReference CategoryObjectId
        {
            get
            {
                if (_categoryObjectId != default(HiXObjectReference))
                {
                    return _categoryObjectId;
                }
                if (Category != null)
                {
                    return Category.ObjectId;
                }

                return null;
            }
            set => _categoryObjectId = value;
        }

        private HiXObjectReference _bodypartObjectId;

        public HiXObjectReference BodyPartObjectId
        {
            get
            {
                if (_bodypartObjectId != default(HiXObjectReference))
                {
                    return _bodypartObjectId;
                }
                if (BodyPart != null)
                {
                    return BodyPart.ObjectId;
                }

                return null;
            }
            set => _bodypartObjectId = value;
        }

        /// <summary>
        /// The null-conditional access plus "as" give null for a missing field or a value that is
        /// not a string, instead of throwing.
        /// </summary>
        string IPatientInfo.PhoneNumber1 => this["PatientPhoneNumber1"]?.Value as string;

        string IPatientInfo.PhoneNumber2 => this["PatientPhoneNumber2"]?.Value as string;

        private HiXObjectReference _multimediaConfigurationObjectId;

        public HiXObjectReference MultimediaConfigurationObjectId
        {
            get
            {
                // Same fallback as the other references: an assigned reference, then the
                // configuration's ObjectId, else null.
                if (_multimediaConfigurationObjectId != default(HiXObjectReference))
                {
                    return _multimediaConfigurationObjectId;
                }

                if (MultimediaConfiguration != null)
                {
                    return MultimediaConfiguration.ObjectId;
                }

                return null;
            }
            set => _multimediaConfigurationObjectId = value;
        }

        private ICategory _categoryObject;

        [DataMember]
        public ICategory Category
        {
            get => _categoryObject;
            set => _categoryObject = value;
        }

        private IBodyPart _bodyPart;

        [DataMember]
        public IBodyPart BodyPart
        {
            get => _bodyPart;
            set => _bodyPart = value;
        }

        private ILaterality _laterality;

        [DataMember]
        public ILaterality Laterality
        {
            get => _laterality;
            set => _laterality = value;
        }

        private string _patientNumber;

        [IgnoreDataMember]
        public string PatientNumber
        {
            get
            {
                // Caches the patient's number on the first read that has a patient. A later change
                // of patient does not update it, and a number passed to the constructor or the
                // interface setter takes precedence.
                if (_patientNumber == null && Patient != null)
                {
                    _patientNumber = Patient.PatientNumber;
                }

                return _patientNumber;
            }
        }

        private HiXImageValue _imageSource;

        [DataMember]
        public HiXImageValue ImageSource
        {
            get
            {
                // Until a value is assigned, reads "AlsAfbeelding" from the data source. Without a
                // data source it returns the assigned value, which starts as null.
                if (DataSource != null && _imageSource == null)
                {
                    return (HiXImageValue)this["AlsAfbeelding"].Value;
                }
                return _imageSource;
            }
            set
            {
                _imageSource = value;
            }
        }

        private IPatientInfo _patient;

        [IgnoreDataMember]
        public IPatientInfo Patient
        {
            get => _patient;
            set => _patient = value;
        }

        /// <summary>
        /// The dossier id is the same cached patient number that PatientNumber returns.
        /// </summary>
        string IPatientDossier.Id => PatientNumber;

        string IPatientInfo.PatientNumber
        {
            // Shares the _patientNumber cache with the public PatientNumber; the setter replaces
            // whatever is cached there.
            get
            {
                if (_patientNumber == null && Patient != null)
                {
                    _patientNumber = Patient.PatientNumber;
                }

                return _patientNumber;
            }

            set
            {
                _patientNumber = value;
            }
        }

        private bool _uploaded;

        [IgnoreDataMember]
        public bool Uploaded
        {
            get { return _uploaded; }
            set { _uploaded = value; RaisePropertyChanged(nameof(Uploaded)); }
        }

        [IgnoreDataMember]
        public bool Persisted { get; set; }

        private bool _isDummyDocument;

        [IgnoreDataMember]
        public bool IsDummyDocument
        {
            get { return _isDummyDocument; }
            set { _isDummyDocument = value; }
        }

        [IgnoreDataMember]
        public bool PrivacySensitive { get; set; }

        [IgnoreDataMember]
        public string DocumentName { get ; set; }

        public MultimediaObject(ExchangeObject dataSource) : base(dataSource)
        {
            ShouldUseImageCache = false;
        }

        public MultimediaObject()
        {
        }

        /// <summary>
        /// Local document: it is marked persisted only when a non-empty time identifier is given,
        /// and DeleteFromPersistedStore later needs that identifier. The patient id is stored
        /// directly as the patient number. Requires an IEnrollmentService to be resolvable from the
        /// service locator.
        /// </summary>
        public MultimediaObject(string timeIdentifier, string patientId)
        {
            Persisted = false;
            var environment = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment;
            
            if (!string.IsNullOrEmpty(timeIdentifier))
            {
                Persisted = true;
                _persistedTimeIdentifier = timeIdentifier;
            }
            _patientNumber = patientId;
            Uploaded = false;
        }

        public MultimediaObject(IMobileAction mobileAction, IPatientInfo patient)
        {
            // Requires mobileAction to be non-null. The action's own category wins over the
            // configuration's category, so Config must be non-null when the action has no
            // category.
            var configuration = mobileAction.Config;

            if (mobileAction.Category != null)
            {
                Category = mobileAction.Category;
            }
            else
            {
                Category = configuration.Category;
            }

            Patient = patient;
            MultimediaConfiguration = configuration;
        }

        private string _persistedTimeIdentifier;

        public void Persist()
        {
       
        }

        public void DeleteFromPersistedStore()
        {
            // Does nothing unless the object is persisted. It clears the flag and identifier
            // afterwards, so a second call does nothing.
            if (Persisted)
            {
                // Uses the stored patient number, or the patient's when none was stored.
                DeleteFromPersistantStorage(_persistedTimeIdentifier, ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment.Id, PatientNumber);
                Persisted = false;
                _persistedTimeIdentifier = null;
            }
        }

        internal static void DeleteFromPersistantStorage(string timeIdentifier, string environment, string patientnumber)
        {
            var loadSvc = ServiceLocator.Default.GetService<IPersistencyService>();
        }
    }
}
