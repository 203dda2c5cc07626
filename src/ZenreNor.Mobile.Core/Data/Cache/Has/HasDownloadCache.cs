/*
 * Caches the results of HAS download calls in the local SQLite database, together with the view
 * definitions those results refer to. ReadAsync and WriteAsync key each stored call on its call
 * type, hashed inputs and, depending on the call's level, a hashed session id and a hashed patient
 * id. Outputs are encrypted with the settings inherited from HasCache. After a write, the view
 * named by the result's view version is stored in HasViews, and sub views reachable from its
 * fields are stored by recursion. Every public method first runs InitializeStorageAsync, so both
 * tables exist before any query or delete.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    internal sealed class HasDownloadCache : HasCache, IDownloadCache
    {
        /// <summary>
        /// Set only after both tables have been ensured, so later calls skip the table setup.
        /// </summary>
        private volatile bool _isInitialized;

        public HasDownloadCache(SQLite.SQLiteAsyncConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Returns an existing call from cache
        /// </summary>
        /// <param name="call">the created call</param>
        /// <param name="context">context that provides the patient for dossier level caching</param>
        /// <returns></returns>
        public async Task<object?> ReadAsync(ISupportsCache call, ServiceCallContext context)
        {
            await InitializeStorageAsync();

            // The cast assumes every cached call also carries a HAS call definition, whose Level
            // decides which keys below are included.
            var callWithDefinition = (IHasServiceCallDefinition)call;

            // The assembly-qualified type name is the key part that tells one call definition from
            // another.
            var callDefinitionType = call.GetType().AssemblyQualifiedName;

            var hashedInputs = call.Inputs is not null
                                ? EncryptionService.HashData(new CacheInputs
                                {
                                    Values = call.Inputs.ToList()
                                })
                                : null;

            // User level and above scope the entry to the session; lower levels leave this key
            // null, so the entry is shared across sessions.
            var hashedSessionId = callWithDefinition.Level >= ClientActionHelperLevel.User
                                    ? EncryptionService.HashData(SessionService.CurrentSessionId)
                                    : null;

            // The legacy session id is also accepted, so entries written under it can still be
            // read. WriteAsync only ever stores the current session id.
            var hashedLegacySessionId = callWithDefinition.Level >= ClientActionHelperLevel.User
                                        ? EncryptionService.HashData(SessionService.LegacySessionId)
                                        : null;

            // Patient level and above also scope the entry to the patient in the context.
            var hashedDossierId = callWithDefinition.Level >= ClientActionHelperLevel.Patient
                                    ? EncryptionService.HashData(context.PatientId)
                                    : null;

            // The newest matching row wins, because rows are ordered by descending Id before the
            // first one is taken.
            var storedServiceCall = await Connection.Table<StoredHasDownloadServiceCall>()
                .Where(c => c.CallDefinitionType == callDefinitionType
                            && c.HashedInputs == hashedInputs
                            && c.HashedDossierId == hashedDossierId
                            && (c.HashedSessionId == hashedSessionId || c.HashedSessionId == hashedLegacySessionId))
                .OrderByDescending(c => c.Id)
                .FirstOrDefaultAsync();

            if (storedServiceCall == null)
            {
                // A cache miss is signalled by this exception, not by a null return.
                throw new NoCachedDataPresentException(call);
            }

            // The stored type name recreates the runtime type that the encrypted output is
            // decrypted into.
            var outputType = Type.GetType(storedServiceCall.OutputType);

            return await EncryptionService.DecryptDataAsync(outputType, storedServiceCall.EncryptedOutput, EncryptionKeyStorageSettings);
        }

        public async Task WriteAsync(ISupportsCache call, object result, ServiceCallContext context)
        {
            await InitializeStorageAsync();

            var definition = (IHasServiceCallDefinition)call;
            // Keys are built the same way as in ReadAsync, so that a later read with the same
            // call, session and patient finds this row.
            var storedServiceCall = new StoredHasDownloadServiceCall
            {
                CallDefinitionType = call.GetType().AssemblyQualifiedName,
                HashedInputs = call.Inputs is not null
                                ? EncryptionService.HashData(new CacheInputs
                                {
                                    Values = call.Inputs.ToList()
                                })
                                : null,
                EncryptedOutput = result != null
                                    ? await EncryptionService.EncryptDataAsync(result, EncryptionKeyStorageSettings)
                                    : null,
                OutputType = result.GetType().AssemblyQualifiedName,
                HashedSessionId = definition.Level >= ClientActionHelperLevel.User
                                    ? EncryptionService.HashData(SessionService.CurrentSessionId)
                                    : null,
                HashedDossierId = definition.Level >= ClientActionHelperLevel.Patient
                                    ? EncryptionService.HashData(context.PatientId)
                                    : null,
                Timestamp = DateTime.UtcNow
            };

            await Connection.InsertOrReplaceAsync(storedServiceCall);

            // The view definitions referenced by the result are stored as well; whether that
            // succeeded does not affect the write.
            await TryWriteViewVersionAsync(GetViewVersionFromResult(result));
        }

        public async Task ClearAsync()
        {
            await InitializeStorageAsync();

            // Both tables are emptied. Running InitializeStorageAsync first makes sure they exist
            // before the DELETE statements run.
            await Connection.ExecuteAsync("DELETE FROM `StoredHasDownloadServiceCall`");
            await Connection.ExecuteAsync("DELETE FROM `HasViews`");
        }

        private async Task<bool> TryWriteViewVersionAsync(ViewVersion? viewVersion)
        {
            // Returns false when the result carries no view version, its Uri is empty, or the
            // accessor finds no view for it.
            if (viewVersion == null || string.IsNullOrEmpty(viewVersion.Uri))
            {
                return false;
            }

            var viewIdentityOnly = viewVersion.GetViewIdentityOnly();
            var accessor = ViewCaching.ViewCacheAccessor.GetAccessor<IViewAccessor>();
            var viewObject = await accessor.GetViewAsync(viewIdentityOnly);

            if (viewObject == null)
            {
                return false;
            }
            // A fresh list per write tracks the Uris already stored, so the recursion below stops
            // on repeated or cyclic references.
            var writtenViews = new List<string>();
            await WriteViewObjectAsync(viewObject, viewVersion, writtenViews);

            return true;
        }

        private async Task WriteViewObjectAsync(ViewObject viewObject, ViewVersion viewVersion, List<string> writtenViews)
        {
            // A Uri already written in this pass is skipped, which also ends cycles between views.
            if (writtenViews.Contains(viewVersion.Uri))
            {
                return;
            }

            var hasView = new HasView
            {
                Uri = viewVersion.Uri,
                ViewObject = JsonUtilities.Default.Serialize(viewObject, typeof(ViewObject))
            };

            await Connection.InsertOrReplaceAsync(hasView);
            writtenViews.Add(viewVersion.Uri);

            foreach (var fieldRef in viewObject.Fields)
            {
                string defaultClassId = TryGetClassIdForFieldRef(viewObject, fieldRef);
                bool hasDefaultClassId = !string.IsNullOrEmpty(defaultClassId);

                // A field's default sub view is followed only when both a class id and a
                // DefaultSubView name are known.
                if (hasDefaultClassId && !string.IsNullOrEmpty(fieldRef.DefaultSubView))
                {
                    var subView = await GetSubViewAsync(viewVersion, fieldRef.DefaultSubView!, defaultClassId!);
                    if (subView != null)
                    {
                        await WriteViewObjectAsync(subView, subView.ViewVersion, writtenViews);
                    }
                }

                foreach (var subView in fieldRef.SubViews)
                {
                    // An entry with an empty value is looked up with that empty name and the
                    // field's default class id. Otherwise the entry's key serves as the class id
                    // and its value as the view name.
                    if (string.IsNullOrEmpty(subView.Value))
                    {
                        if (hasDefaultClassId)
                        {
                            var subViewDefault = await GetSubViewAsync(viewVersion, subView.Value, defaultClassId!);
                            if (subViewDefault != null)
                            {
                                await WriteViewObjectAsync(subViewDefault, subViewDefault.ViewVersion, writtenViews);
                            }
                        }
                    }
                    else
                    {
                        var subViewOverride = await GetSubViewAsync(viewVersion, subView.Value, subView.Key);
                        if (subViewOverride != null)
                        {
                            await WriteViewObjectAsync(subViewOverride, subViewOverride.ViewVersion, writtenViews);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A collection's own view version is preferred, with its first item's version as the
        /// fallback. Any other result type yields null.
        /// </summary>
        private ViewVersion? GetViewVersionFromResult(object result)
        {
            if (result is ExchangeObject exchangeObject)
            {
                return exchangeObject.ViewVersion;
            }

            if (result is ExchangeCollection collection)
            {
                return collection.ViewVersion ?? collection.FirstOrDefault()?.ViewVersion;
            }

            return null;
        }

        private async Task InitializeStorageAsync()
        {
            if (_isInitialized is false)
            {
                await EnsureTableExists<StoredHasDownloadServiceCall>();
                await EnsureTableExists<HasView>();
                _isInitialized = true;
            }
        }

        /// <summary>
        /// Gets a sub view of an already loaded view. A view name without a leading separator is resolved
        /// against the folder of the parent view.
        /// </summary>
        private static async Task<ViewObject?> GetSubViewAsync(ViewVersion parentViewVersion, string viewName, string classId)
        {
            if (!string.IsNullOrEmpty(viewName))
            {
                // Relative names are prefixed with the parent Uri's folder. For example, parent
                // "/views/patient/main" and name "detail" give "/views/patient/detail". Names
                // starting with '/' or '~' are kept as they are.
                if (viewName[0] != '/' && viewName[0] != '~')
                {
                    // Note: '~' is not resolved here.
                    if (parentViewVersion != null && !string.IsNullOrEmpty(parentViewVersion.Uri))
                    {
                        int idx = parentViewVersion.Uri.LastIndexOf('/');
                        if (idx >= 0)
                        {
                            viewName = parentViewVersion.Uri.Substring(0, idx + 1) + viewName;
                        }
                    }
                }
                else if (string.Equals("~inline", viewName, StringComparison.Ordinal))
                {
                    // "~inline" cannot be resolved from a name alone, so this overload rejects it.
                    throw new InvalidOperationException("Call GetSubView() with ViewFieldRef parameter.");
                }
            }

            var accessor = ViewCaching.ViewCacheAccessor.GetAccessor<IViewAccessor>();
            return await accessor.GetViewAsync(viewName!, classId, parentViewVersion.Mode);
        }

        /// <summary>
        /// Finds the class id for a field. A "classId" attribute with no prefix or a "const" prefix
        /// gives the fallback value. A field path with no prefix or a "field" prefix gives a field
        /// name. A domain field whose path matches that name (ignoring case) and has a non-empty
        /// ClassId overrides the attribute. For example, attribute "A" together with a domain entry
        /// for the field with class "B" returns "B".
        /// </summary>
        private static string? TryGetClassIdForFieldRef(ViewObject view, ViewFieldRef field)
        {
            string? classId = null;
            var attrClassId = field.GetAttributeValueOrDefault("classId");
            if (attrClassId != null)
            {
                if (string.IsNullOrEmpty(attrClassId.Prefix) ||
                    string.Equals("const", attrClassId.Prefix, StringComparison.OrdinalIgnoreCase))
                {
                    classId = attrClassId.Value;
                }
            }

            string? fieldName = null;
            ILiveValue fieldPath = field.FieldPath;
            if (string.IsNullOrEmpty(fieldPath.Prefix) ||
                string.Equals("field", fieldPath.Prefix, StringComparison.OrdinalIgnoreCase))
            {
                fieldName = fieldPath.Input;
            }

            if (!string.IsNullOrEmpty(fieldName) && view.Domain != null)
            {
                foreach (var domainField in view.Domain.FieldPaths)
                {
                    if (string.Equals(fieldName, domainField.FieldPath, StringComparison.OrdinalIgnoreCase) &&
                        !string.IsNullOrEmpty(domainField.ClassId))
                    {
                        return domainField.ClassId;
                    }
                }
            }

            return classId;
        }
    }
}
