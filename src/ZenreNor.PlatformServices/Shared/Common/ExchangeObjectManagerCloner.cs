using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Component;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Protocol;
using JetBrains.Annotations;

// ReSharper disable ParameterHidesMember

// ReSharper disable once CheckNamespace
namespace ZenreNor.PlatformServices.Shared.Common
{
    /// <summary>
    /// This class allows the copying of data from a <see cref="ExchangeObjectManager"/> instance to a new <see cref="ExchangeObjectManager"/> instance.
    /// <para>
    /// Clones a <see cref="ExchangeObjectManager"/>'s content to a new <see cref="ExchangeObjectManager"/>.
    /// </para>
    /// <para>
    /// This class does not modify your original manager, and instead returns a fresh manager.
    /// </para>
    /// </summary>
    [PublicAPI]
    public sealed class ExchangeObjectManagerCloner
    {
        #region Fields
        private readonly ExchangeObjectManager _oldManager;
        private readonly ExchangeObjectManager _newManager;
        /// <summary>
        /// Holders cloned so far, keyed by object and extra key; a key present here is never cloned
        /// again, which keeps shared or cyclic references from being copied twice.
        /// </summary>
        private readonly Dictionary<ExchangeObjectManagerKey, ExchangeObjectDataHolder> _processedHolders = new Dictionary<ExchangeObjectManagerKey, ExchangeObjectDataHolder>();
        private bool _sealed;
        #endregion
        #region Construction
        /// <summary>
        /// Initializes a new cloner.
        /// </summary>
        /// <param name="sourceManager">The source manager to clone the data from.</param>
        public ExchangeObjectManagerCloner(ExchangeObjectManager sourceManager)
        {
            // Once sealed by GetFinalManager, every further call on this cloner throws
            // InvalidOperationException.
            _sealed = false;
            _oldManager = sourceManager;
            _newManager = new ExchangeObjectManager();
        }
        #endregion
        #region Methods
        private void EnsureUnlocked()
        {
            if (_sealed)
            {
                throw new InvalidOperationException($"{nameof(ExchangeObjectManagerCloner)} is sealed");
            }
        }
        /// <summary>
        /// Returns the manager still being filled, before the collected holders are written into
        /// it.
        /// </summary>
        internal ExchangeObjectManager GetIntermediateManager()
        {
            EnsureUnlocked();
            return _newManager;
        }
        internal ExchangeObjectManager GetFinalManager()
        {
            EnsureUnlocked();

            // Holders are written into the new manager only here, so the new manager lacks them
            // until this runs.
            foreach (KeyValuePair<ExchangeObjectManagerKey, ExchangeObjectDataHolder> kvp in this._processedHolders)
            {
                this._newManager.StoreData(kvp.Key.ObjectId, kvp.Key.ExtraKey, kvp.Value);
            }

            this._processedHolders.Clear();

            // Sealing makes this a one-shot call: a second GetFinalManager throws instead of
            // returning the same manager again.
            this._sealed = true;

            return this._newManager;
        }
        internal void StoreHolder(HiXObjectReference objectId, [CanBeNull] string extraKey, ExchangeObjectDataHolder holder)
        {
            EnsureUnlocked();
            var key = new ExchangeObjectManagerKey(objectId, extraKey);
            // Storing the same object id and extra key twice is a usage error and throws.
            if (_processedHolders.ContainsKey(key))
            {
                throw new InvalidOperationException();
            }
            _processedHolders.Add(key, holder);
        }
        internal void InformRequiredData(HiXObjectReference objectId, [CanBeNull] string extraKey)
        {
            EnsureUnlocked();
            var key = new ExchangeObjectManagerKey(objectId, extraKey);
            // Already cloned, so the holder is not cloned again; this check stops repeated or
            // recursive requests.
            if (this._processedHolders.ContainsKey(key)) return;
            // The source holder's Clone receives this cloner and is expected to hand its copy back
            // through StoreHolder.
            this._oldManager.GetObjectData(objectId, extraKey).Clone(objectId, extraKey, this);
        }
        #endregion
    }
}
