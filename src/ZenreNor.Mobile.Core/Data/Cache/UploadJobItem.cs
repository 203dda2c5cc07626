using ZenreNor.Mobile.Core.Data.Cache.Has;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents an upload job item.
    /// </summary>
    public sealed class UploadJobItem : JobItem
    {
        private readonly IDisposable _timerDisposable;
        private string _description;

        internal UploadJobItem(StoredUploadServiceCall call)
        {
            Call = call ?? throw new ArgumentNullException(nameof(call));

            // periodically raise propertychanged, because the timer property changes, but the raw member doesn't
            _timerDisposable = Observable.Repeat(Observable.Timer(TimeSpan.FromMinutes(1))).Subscribe(_ => RaisePropertyChanged(nameof(CreatedAt)));
        }

        internal StoredUploadServiceCall Call { get; private set; }

        /// <summary>
        /// Name of the task.
        /// </summary>
        public override string Name
        {
            get
            {
                // Resolves the stored type name at runtime; a type that can't be loaded gives no
                // name at all.
                var definitionType = Type.GetType(Call.CallDefinitionType);
                if (definitionType == null)
                {
                    return null;
                }

                var friendlyName = definitionType.GetCustomAttribute<FriendlyNameAttribute>();
                if (friendlyName == null)
                {
                    return definitionType.Name;
                }

                // A friendly name comes from the resource service using the attribute's group and
                // key.
                return ServiceLocator.Default.GetService<IResourceService>().GetResource(friendlyName.ResourceGroup, friendlyName.ResourceKey);
            }
        }

        /// <summary>
        /// Description of the task.
        /// </summary>
        /// <remarks>
        /// This can be used to show the metadata of the upload. To obtain this metadata the <see cref="LoadDescriptionAsync"/> has to have been called.
        /// </remarks>
        public override string Description => _description;

        /// <summary>
        /// Loads the optional description of the item.
        /// </summary>
        public async Task LoadDescriptionAsync()
        {
            // Only items stored with an encrypted dossier id get a description; for all others it
            // stays null.
            string encryptedDossierId = (Call as StoredHasUploadServiceCall)?.EncryptedDossierId;
            if (encryptedDossierId != null)
            {
                // Decryption needs the upload cache to support encryption; otherwise the
                // description stays unset.
                if (ServiceLocator.Default.GetService<ICacheService>().Upload is ISupportsEncryption supportsEncryption)
                {
                    _description = await supportsEncryption.DecryptDataAsync<string>(encryptedDossierId);
                }
            }
        }

        /// <summary>
        /// The datetime of the item creation.
        /// </summary>
        public override DateTime CreatedAt => Call.Timestamp;

        /// <summary>
        /// Indication whether the item is uploaded silently.
        /// </summary>
        public bool IsSilent
        {
            get
            {
                // An unresolvable type counts as visible, so such items are never dropped from a
                // silent job's filter as silent.
                var definitionType = Type.GetType(Call.CallDefinitionType);
                if (definitionType == null)
                {
                    return false;
                }

                var notVisibleAsJobItem = definitionType.GetCustomAttribute<NotVisibleAsJobItemAttribute>();
                return notVisibleAsJobItem != null;
            }
        }

        /// <summary>
        /// The tracking id of the item.
        /// </summary>
        public override string TrackingId => Call.TrackingId.ToString("B");

        /// <summary>
        /// The session id of the item.
        /// </summary>
        public override Guid SessionId => Call.CurrentSessionId;

        /// <summary>
        /// The tracking id of the item, string variant.
        /// </summary>
        /// <remarks>
        /// This is string.Empty when there was no Error.
        /// </remarks>
        public string TrackingIdAsString
        {
            get
            {
                if (Error == null)
                {
                    return string.Empty;
                }

                return TrackingId;
            }
        }

        /// <summary>
        /// The server user uri of the item.
        /// </summary>
        public override string ServerUserUri => Call.ServerUserUri;

        internal override void Start() => base.Start();

        internal override void Succeed()
        {
            base.Succeed();
            _timerDisposable?.Dispose();
        }

        internal override void Fail(Exception error)
        {
            base.Fail(error);
            // TrackingIdAsString depends on Error, so it must be notified after the failure is
            // recorded.
            RaisePropertyChanged(nameof(TrackingIdAsString));
        }
    }
}
