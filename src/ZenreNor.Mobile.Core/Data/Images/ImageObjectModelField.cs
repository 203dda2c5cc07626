/*
 * Object model field for the image value of an ExchangeField. It holds the HiX image as received
 * plus an ImageValue that bound views can show. The constructor sets the starting state: a
 * key-only value has no image yet and turns on caching, while a value with data gets an
 * ImageSource at once. ObtainImageAsync asks the image service, found through ServiceLocator, for
 * the image in the given options and stores the answer in ImageSource, which raises
 * PropertyChanged. The required flag, tooltip and validation results come straight from the data
 * source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Images
{
    public sealed class ImageObjectModelField<TModel> : CustomObjectModelField<TModel>, IImageObjectModelField, ICloneable where TModel : IObjectModel
    {
        private readonly HiXImageValue _originalImageValue;
        private ImageValue _imageSource;

        public ImageObjectModelField(string fieldName, ExchangeField dataSource, TModel parent)
            : base(fieldName, dataSource.Value.ValueType, parent)
        {
            // Any field type other than Image is rejected before the value is cast, since the cast
            // below expects a HiXImageValue.
            if (dataSource.Value.ValueType != ExchangeFieldValueType.Image)
            {
                throw new InvalidCastException("Image Object field requires an image type!");
            }

            this.DataSource = dataSource;
            this._originalImageValue = (HiXImageValue)dataSource.Value.Value;

            // Key-only values carry no bytes, so ImageSource stays null and IsInitialized false
            // until ObtainImageAsync loads the image; UseCache is set so that load may use the
            // cache.
            if (this._originalImageValue.IsKeyOnly)
            {
                this.UseCache = true;
                return;
            }

            // A value with data but no key is wrapped as it is in an ImageValue with a null key;
            // Data is read here, so it must be non-null on this path.
            if (this._originalImageValue.Key == null && this._originalImageValue.Data.Length >= 0)
            {
                this.ImageSource = new ImageValue(null, this._originalImageValue.Data);
            }
            else if (this._originalImageValue.Key != null)
            {
                // With a key, the HiX value is converted through ToImageValue, which keeps the
                // bytes because the value is not key-only.
                this.ImageSource = this._originalImageValue?.ToImageValue();
            }
        }

        object ICloneable.Clone()
        {
            // Rebuilds the field through the constructor from the same name and data source, so
            // ImageSource and UseCache are derived again; a loaded image or a changed UseCache is
            // not carried over.
            return new ImageObjectModelField<TModel>(this.FieldName, this.DataSource, this.OriginalValue);
        }

        /// <summary>
        /// Formats the HiX value received from the data source, not any image loaded later.
        /// </summary>
        public override string DisplayValue => this.ValueFormatter.Format(new ExchangeFieldValue(this.FieldType, this._originalImageValue));

        HiXImageValue IImageObjectModelField.OriginalImageValue => this._originalImageValue;

        /// <summary>
        /// Gets the data source for this field.
        /// </summary>
        public ExchangeField DataSource { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="ImageObjectModelField{TModel}"/> is initialized because of a set ImageSource.
        /// </summary>
        public bool IsInitialized => this.ImageSource != null;

        /// <summary>Specifies if the field is read-only</summary>
        /// <value>
        ///   <c>true</c> if this instance is read-only; otherwise, <c>false</c>
        /// </value>
        /// <inheritdoc />
        /// <remarks>Takes the read-only-ness of the datasource into account.</remarks>
        public override bool IsReadOnly => base.IsReadOnly && this.DataSource.ReadOnly;

        /// <summary>
        /// Gets a value indicating whether this field is required.
        /// </summary>
        /// <value>
        /// <c>true</c> if this field is required; otherwise, <c>false</c>.
        /// </value>
        public override bool? IsRequired => this.DataSource.IsRequired;

        /// <summary>
        /// Validation is delegated to the data source; this field keeps no results of its own.
        /// </summary>
        protected override ValidationResults ValidationResults => this.DataSource.ValidationResults;

        /// <inheritdoc />
        public override string Tooltip => this.DataSource.Tooltip;

        /// <summary>
        /// Resolved from ServiceLocator on every access rather than stored.
        /// </summary>
        private IImageService ImageService => ServiceLocator.Default.GetService<IImageService>();

        /// <inheritdoc />
        public bool UseCache { get; set; }

        /// <inheritdoc />
        public Task<ImageValue> ObtainImageAsync(ImageOptions imageOptions, CancellationToken cancellationToken)
        {
            // The cancellation token goes only to the service. The continuation reads task.Result,
            // so a faulted or cancelled load makes the returned task fault and leaves ImageSource
            // unchanged.
            return this.ImageService.GetImageAsync(this._originalImageValue, imageOptions, this.UseCache, token: cancellationToken)
                                    .ContinueWith(task =>
                                    {
                                        // Runs on the scheduler ContinueWith uses by default, so
                                        // the PropertyChanged raised by this set may arrive on a
                                        // thread other than the caller's.
                                        this.ImageSource = task.Result;
                                        return this.ImageSource;
                                    });
        }

        /// <inheritdoc />
        public ImageValue ImageSource
        {
            get
            {
                return this._imageSource;
            }

            private set
            {
                this._imageSource = value;
                // Raised on every set, even when the same value is assigned again.
                this.RaisePropertyChanged(nameof(this.ImageSource));
            }
        }
    }
}
