namespace ZenreNor.Mobile.Modules.Medication
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Modules.Medication.Models.View;
    using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
    using ZenreNor.PlatformServices.Medication.Contracts;
    using ZenreNor.PlatformServices.Shared.Common;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    ///   Provides a set of static methods for <see cref="IObjectModel" /> instances.
    /// </summary>
    internal static class MedicationExtensions
    {
        /// <summary>
        ///   Removes the last occurence of "Controller" from the string.
        /// </summary>
        /// <param name="source"> The string. </param>
        public static string ToControllerPrefix(this string source) =>
            ReplaceLast(source, "Controller", "", StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        ///   Replaces the last occurence of a value in a string with a new one.
        /// </summary>
        /// <param name="source">The string.</param>
        /// <param name="oldValue">The string that has to be replaced.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>The replaced string.</returns>
        public static string ReplaceLast(this string source, string oldValue, string newValue, StringComparison comparison)
        {
            // The search is case-insensitive under the current culture when called from
            // ToControllerPrefix, so "AdministerActionController" becomes "AdministerAction". Only
            // the last match is removed, so "ControllerXController" becomes "ControllerX".
            var start = source.LastIndexOf(oldValue, comparison);
            // When the value is not found, the source comes back unchanged rather than null.
            if (start < 0)
            {
                return source;
            }

            // For example, "FooController" with oldValue "Controller" gives start 3 and end 13, so
            // the result is "Foo" + newValue + "".
            var end = start + oldValue.Length;
            return source.Substring(0, start) + newValue + source.Substring(end, source.Length - end);
        }

        /// <summary>
        ///   Gets the typed value of a <see cref="IObjectModelField" />.
        /// </summary>
        /// <typeparam name="T">The typed value type.</typeparam>
        /// <param name="field">The field.</param>
        /// <returns>The value.</returns>
        internal static T ValueAs<T>(this IObjectModelField field)
        {
            // A missing field yields default(T), which is null for reference types and zero or
            // false for value types. A present field whose value has another type throws on the
            // cast.
            if (field == null)
            {
                return default;
            }

            return (T)field.Value;
        }

        /// <summary>
        ///   Is the <see cref="ObjectModel" /> allowed to execute a command.
        /// </summary>
        /// <param name="model">The <see cref="ObjectModel" />.</param>
        /// <param name="commandName">The command name.</param>
        /// <returns> <c>true</c> if the command is available, <c>false</c> otherwise. </returns>
        internal static bool CanExecuteCommand(this ObjectModel model, string commandName) => model.DataSource.ExchangeCommands.ValueOrDefault(commandName)?.IsEnabled ?? false;

        /// <summary>
        /// Gets the list from the service caller.
        /// </summary>
        /// <typeparam name="T">The list content type.</typeparam>
        /// <param name="serviceCaller">The service caller.</param>
        /// <returns>A task containing the resulting list.</returns>
        internal static async Task<List<T>> GetListAsync<T>(this IServiceCaller<IEnumerable<T>> serviceCaller) =>
            (await serviceCaller.ExecuteAsync().ConfigureAwait(false)).Result?.ToList();

        /// <summary>
        ///   Converts the <see cref="IEnumerable{T}" /> to a <see cref="HiXCollectionReference" />.
        /// </summary>
        /// <param name="objectModels">The models.</param>
        /// <returns>The resulting reference.</returns>
        internal static HiXCollectionReference ToHiXCollectionReference<T>(this IEnumerable<T> objectModels) where T : IObjectModel
        {
            // Stays null when the sequence is empty, so callers get null rather than an empty
            // reference.
            HiXCollectionReference collection = null;

            foreach (var objectModel in objectModels)
            {
                // The class id comes from the first model only. All later ids are added to a
                // collection of that class.
                if (collection == null)
                {
                    collection = new HiXCollectionReference(objectModel.ObjectId.ClassId);
                }

                collection.Add(objectModel.ObjectId);
            }

            return collection;
        }

        /// <summary>
        ///   Is the <see cref="ObjectModel" /> valid?
        /// </summary>
        /// <param name="model"> The <see cref="ObjectModel" />. </param>
        /// <returns> <c>true</c> if the model is valid, <c>false</c> if they invalid. </returns>
        public static bool IsValid(this ObjectModel model)
        {
            // A null model counts as invalid, while a data source that reports no validity (null)
            // counts as valid.
            if (model == null)
            {
                return false;
            }

            return model.DataSource.IsValid ?? true;
        }

        /// <summary>
        ///   Is the <see cref="ExchangeObjectWithStatus{TExecutionStatus}" /> valid?
        /// </summary>
        /// <returns> True if is valid, False otherwise. </returns>
        public static bool IsValid(this ExchangeObjectWithStatus<PostStatus> model) => model != null && model.Status == PostStatus.OK;

        /// <summary>
        ///   Gets the <see cref="ObjectModel" /> in the <see cref="ExchangeObjectWithStatus{TExecutionStatus}" />.
        /// </summary>
        /// <typeparam name="T"> The ObjectModel type. </typeparam>
        /// <returns> The object model. </returns>
        public static T GetObjectModel<T>(this ExchangeObjectWithStatus<PostStatus> model) where T : ObjectModel => (T)Activator.CreateInstance(typeof(T), model.Object);

        /// <summary>
        ///   Gets the error messages of the <see cref="ExchangeObjectWithStatus{TExecutionStatus}" />.
        /// </summary>
        /// <returns> The error messages. </returns>
        public static string[] GetErrorMessages(this ExchangeObjectWithStatus<PostStatus> model) =>
            model.Message.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        ///   Sets the value of a <see cref="IObjectModelField" />.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="value">The value.</param>
        public static void SetValue(this IObjectModelField field, object value)
        {
            // Writes to read-only fields are silently ignored rather than thrown.
            if (field.IsReadOnly)
            {
                return;
            }

            field.Value = value;
        }

        /// <summary>
        /// A model counts as void when it is null or its object id carries no ids at all.
        /// </summary>
        public static bool IsVoid(this ObjectModel model) => model == null || !model.ObjectId.ObjectIds.Any();

        /// <summary>
        /// The patient read by its number, as the patient title does: the patient page's patient is the row it was opened
        /// from (a clinic admission, a registration, an appointment), which may hold no name, and a binding can't read its
        /// PatientNumber (an explicit interface member). The patient itself where none is found.
        /// </summary>
        public static async Task<IPatientInfo> ReadByNumberAsync(this IPatientInfo patient) =>
            (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(patient.PatientNumber).ExecuteAsync()).Result?.FirstOrDefault() ?? patient;
    }
}
