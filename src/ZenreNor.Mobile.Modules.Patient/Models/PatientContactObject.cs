/*
 * Wraps an exchange object that holds one patient contact and exposes its name, phone numbers,
 * relation, alias and a list of properties. On first access each string getter reads the display
 * value of its field and keeps it in a backing field, so later reads skip the lookup. The property
 * list is projected from a nested collection field into PatientContactProperty wrappers, whose
 * Description returns the raw Value as a string.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.Models
{
    /// <summary>
    /// An <see cref="IPatientContact"/> implementation to represent a patient contact.
    /// </summary>
    internal class PatientContactObject : ObjectModel, IPatientContact
    {
        /// <inheritdoc />
        public PatientContactObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Backing cache for Name, where null means not yet read; a field whose display value is
        /// null is looked up again on every get.
        /// </summary>
        private string _name;
        /// <inheritdoc />
        public string Name
        {
            get
            {
                if (_name == null)
                {
                    _name = this["Schrijfnaam"].DisplayValue;
                }
                return _name;
            }
            private set
            {
                _name = value;
            }
        }
        private string _telephone1;
        /// <inheritdoc />
        public string Telephone1
        {
            get
            {
                if (_telephone1 == null)
                {
                    _telephone1 = this["Telefoon1"].DisplayValue;
                }
                return _telephone1;
            }
            private set
            {
                _telephone1 = value;
            }
        }
        private string _telephone2;
        /// <inheritdoc />
        public string Telephone2
        {
            get
            {
                if (_telephone2 == null)
                {
                    _telephone2 = this["Telefoon2"].DisplayValue;
                }
                return _telephone2;
            }
            private set
            {
                _telephone2 = value;
            }
        }
        private string _relation;
        /// <inheritdoc />
        public string Relation
        {
            get
            {
                if (_relation == null)
                {
                    _relation = this["RelatieType"].DisplayValue;
                }
                return _relation;
            }
            private set
            {
                _relation = value;
            }
        }
        /// <summary>
        /// Same read-once pattern as the getters above, applied to the alias field.
        /// </summary>
        private string _relatieAlias;

        /// <summary>
        /// The relation alias.
        /// </summary>
        public string RelatieAlias
        {
            get
            {
                if (_relatieAlias == null)
                {
                    _relatieAlias = this["RelatieAlias"].DisplayValue;
                }
                return _relatieAlias;
            }
            private set
            {
                _relatieAlias = value;
            }
        }


        /// <summary>
        /// Holds the projected sequence once it is built; it stays null when the field holds no
        /// collection or reading it throws.
        /// </summary>
        private IEnumerable<IPatientContactProperty> _properties;
        /// <inheritdoc />
        public IEnumerable<IPatientContactProperty> Properties
        {
            get
            {
                if (_properties == null)
                {
                    try
                    {
                        // Only a value that is an ExchangeCollection is used; any other value
                        // leaves _properties null, so the getter returns null and tries again on
                        // the next read.
                        if (DataSource.GetField("Eigenschappen", false).Value.Value is ExchangeCollection eigenschappen)
                        {
                            // Select is deferred, so the stored sequence builds new
                            // PatientContactProperty wrappers, one per object in the collection,
                            // each time it is enumerated.
                            _properties = eigenschappen.Select((ExchangeObject contactProperty) =>
                                         new PatientContactProperty(contactProperty));
                        }
                    }
                    catch (System.Exception)
                    {
                        // Any exception while reading the field yields null without caching, so
                        // the next read repeats the attempt.
                        return null;
                    }
                }
                return _properties;
            }
        }
    }

    internal class PatientContactProperty : ObjectModel, IPatientContactProperty
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientContactProperty"/> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public PatientContactProperty(ExchangeObject dataSource) : base(dataSource) { }

        public string Description
        {
            get
            {
                // Explicit cast, so a null Value gives null and a non-string Value throws
                // InvalidCastException.
                return (string)this["Description"].Value;
            }
        }
    }
}
