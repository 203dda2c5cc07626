/*
 * Round-trips exchange objects and collections through CSDefaultJsonSerializer and checks that the
 * class id, field values and object ids come back. It also checks that ExchangeObjectCreator
 * refuses malformed field names. Each object is built by creating a key for an object reference
 * and setting fields on that key. The keys are then wrapped as a root collection or a root object.
 */
using System;
using System.Linq;
using Xunit;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Platform
{
    /// <summary>
    /// The shared protocol: exchange objects and collections as the CSJson serializer writes them and the parser reads them back.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Builds a two-object collection of one class; the order given to CreateRootCollection is
        /// the order the round-trip test expects back.
        /// </summary>
        private static ExchangeCollection Patients()
        {
            var creator = new ExchangeObjectCreator();
            var first = creator.CreateObjectKey(new HiXObjectReference("PATIENT", "1001"));
            creator.SetFieldValue(first, "PATIENT:Name", true, ExchangeFieldValueType.String, "Jansen");
            creator.SetFieldValue(first, "PATIENT:Age", true, ExchangeFieldValueType.Integer, 71);
            var second = creator.CreateObjectKey(new HiXObjectReference("PATIENT", "1002"));
            creator.SetFieldValue(second, "PATIENT:Name", true, ExchangeFieldValueType.String, "de Vries");
            creator.SetFieldValue(second, "PATIENT:Age", true, ExchangeFieldValueType.Integer, 44);
            return creator.CreateRootCollection(new[] { first, second });
        }

        [Fact]
        public void ExchangeCollectionSurvivesSerializerAndParser()
        {
            var serializer = new CSDefaultJsonSerializer();
            string json = serializer.Serialize(Patients());

            // Deserializing to the concrete collection type is enough to recover class id, objects
            // and fields.
            var back = serializer.Deserialize<ExchangeCollection>(json);

            Assert.Equal("PATIENT", back.ClassId);
            Assert.Equal(new[] { "Jansen", "de Vries" }, back.Select(o => o.GetValue<string>("PATIENT:Name")));
            // Ages are read back with GetValue<int>, so the integer fields must come back readable
            // as int.
            Assert.Equal(new[] { 71, 44 }, back.Select(o => o.GetValue<int>("PATIENT:Age")));
            // Object references compare by value: a new reference with the same class and id
            // equals the deserialized one.
            Assert.Equal(new HiXObjectReference("PATIENT", "1002"), back.Last().ObjectId);
        }

        [Fact]
        public void ExchangeObjectSurvivesSerializerAndParser()
        {
            var creator = new ExchangeObjectCreator();
            var key = creator.CreateObjectKey(new HiXObjectReference("ALLERGY", "7"));
            creator.SetFieldValue(key, "ALLERGY:Description", true, ExchangeFieldValueType.String, "Penicillin");
            var serializer = new CSDefaultJsonSerializer();

            // A single object goes through CreateRootObject instead of a collection, serialized
            // and parsed in one step.
            var back = serializer.Deserialize<ExchangeObject>(serializer.Serialize(creator.CreateRootObject(key)));

            Assert.Equal("Penicillin", back.GetValue<string>("ALLERGY:Description"));
            // The recovered class id matches the class of the reference the object was created
            // with.
            Assert.Equal("ALLERGY", back.ClassId);
        }

        [Fact]
        public void CreatorRejectsFieldNamesWithoutPrefixOrWithPath()
        {
            var creator = new ExchangeObjectCreator();
            var key = creator.CreateObjectKey(new HiXObjectReference("PATIENT", "1"));

            // A field name without the CLASS: prefix is refused.
            Assert.Throws<ArgumentException>(() => creator.SetFieldValue(key, "Name", true, ExchangeFieldValueType.String, "x"));
            // A dotted path after the prefix is refused too, so only a single field name after the
            // prefix is accepted.
            Assert.Throws<ArgumentException>(() => creator.SetFieldValue(key, "PATIENT:A.B", true, ExchangeFieldValueType.String, "x"));
        }
    }
}
