/*
 * Supplies a fixed placeholder whose members all return constants: a null parameter and edit
 * target, a dash as text, an invalid object id and an unchanged state. Commit and discard complete
 * at once, Edit and CreateResult return null, and validation always succeeds. Code that treats it
 * as an ordinary object model therefore sees a valid entry with nothing to save.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements;

namespace ZenreNor.Mobile.Modules.Measurements.Models.TabularMeasurements
{
    /// <summary>
    /// <see cref="ITabularMeasurementsValue"/> that's used when no <see cref="ITabularMeasurementsValue"/> is present in the model.
    /// </summary>
    internal class DummyTabularMeasurementsValue : ITabularMeasurementsValue
    {
        #region ITabularMeasurementsValue

        public IParameter TemplateParameter => null;

        /// <summary>
        /// The text is a dash. This differs from the empty text that makes the column data fall
        /// back to this placeholder.
        /// </summary>
        public string TabularText => "-";

        #endregion

        #region IObjectModel

        public IObjectModel ObjectToEdit => null;

        public object DataSource => null;

        /// <summary>
        /// HiXObjectReference.Invalid is used instead of null, so ObjectId can be read without a
        /// null check.
        /// </summary>
        public PlatformServices.Shared.Protocol.HiXObjectReference ObjectId => PlatformServices.Shared.Protocol.HiXObjectReference.Invalid;

        public ObjectModelState ObjectState { get; } = ObjectModelState.Unchanged;

        /// <summary>
        /// No validation results are held, since nothing here can be edited.
        /// </summary>
        public PlatformServices.Shared.Protocol.ValidationResults ValidationResults => null;

        public Task CommitChangesAsync()
        {
            return Task.CompletedTask;
        }

        public TResult CreateResult<TResult>() where TResult : class
        {
            return default;
        }

        public Task DiscardChangesAsync()
        {
            return Task.CompletedTask;
        }

        public IObjectModel Edit()
        {
            return null;
        }

        public Task<ValidationResult> ValidateAsync()
        {
            return Task.FromResult(ValidationResult.CreateValid());
        }

        #endregion
    }
}
