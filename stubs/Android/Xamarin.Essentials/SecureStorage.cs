// Stand-in for Xamarin.Essentials.SecureStorage: as on Android, the entries are kept in the app's shared preferences
// (which the Android stand-in keeps in the launcher's device folder); off a device they are not encrypted.
using System;
using System.Threading.Tasks;
using Android.Content;
using Application = Android.App.Application;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Keeps string values under string keys, across runs of the app.
    /// </summary>
    public static class SecureStorage
    {
        private static ISharedPreferences Preferences =>
            Application.Context.GetSharedPreferences(Application.Context.PackageName + ".xamarinessentials", FileCreationMode.Private);

        /// <summary>
        /// Gets the value stored under the key, or null when there is none.
        /// </summary>
        public static Task<string> GetAsync(string key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));

            return Task.FromResult(Preferences.GetString(key, null));
        }

        /// <summary>
        /// Stores the value under the key, replacing what was there.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            if (value == null) throw new ArgumentNullException(nameof(value));

            Preferences.Edit().PutString(key, value).Commit();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Removes the key; returns whether it was there.
        /// </summary>
        public static bool Remove(string key)
        {
            var preferences = Preferences;
            if (!preferences.Contains(key)) return false;

            preferences.Edit().Remove(key).Commit();
            return true;
        }

        /// <summary>
        /// Removes every key.
        /// </summary>
        public static void RemoveAll() => Preferences.Edit().Clear().Commit();
    }
}
