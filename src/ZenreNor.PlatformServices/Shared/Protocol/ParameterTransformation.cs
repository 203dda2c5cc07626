/*
 * Groups transformation references under parameter names for data-contract exchange.
 * ParameterTransformationCollection keeps a name-keyed ParameterTransformations collection, which
 * it creates on the first Add. Add finds or creates the entry for a parameter name, then appends
 * one ParameterTransformationInfo that pairs a source object reference with a transformation
 * reference. Get returns that entry, or null if there is none. Repeated Add calls with the same
 * name therefore collect their infos on a single ParameterTransformation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// Pairs one source object reference with one transformation reference, and both members carry
    /// DisableHiXClassIdValidation.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class ParameterTransformationInfo
    {
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference SourceObjectId { get; set; }

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference TransformationId { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class ParameterTransformation : INamedItem
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool FallbackToVoid { get; set; }

        /// <summary>
        /// Backing list that the getter creates on first read, so Transformations never returns
        /// null, even when deserialization assigned nothing.
        /// </summary>
        List<ParameterTransformationInfo> _transformations;

        [DataMember]
        public List<ParameterTransformationInfo> Transformations
        {
            get
            {
                if (_transformations == null)
                    _transformations = new List<ParameterTransformationInfo>();
                return _transformations;
            }
            private set
            {
                _transformations = value;
            }
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class ParameterTransformations : NamedCollection<ParameterTransformation>
    { }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public sealed class ParameterTransformationCollection
    {
        ParameterTransformations _transformations;

        /// <summary>
        /// Private, so callers go through Add and Get, while the DataMember attribute still lets
        /// the serializer read and write it. Nothing creates it on read, so it stays null until the
        /// first Add or until deserialization fills it.
        /// </summary>
        [DataMember]
        private ParameterTransformations Transformations
        {
            get { return _transformations; }
            set { _transformations = value; }
        }

        public ParameterTransformation Add(string parameterName, HiXObjectReference transformationId, HiXObjectReference sourceObjectId)
        {
            if (_transformations == null)
                _transformations = new ParameterTransformations();

            ParameterTransformation transformation;
            // The first Add for a name creates and registers the entry, and later Adds for that
            // name reuse it. Example: Add("p", t1, s1) then Add("p", t2, s2) gives one entry named
            // p whose Transformations list holds two infos, in that order.
            if (!_transformations.ContainsKey(parameterName))
            {
                transformation = new ParameterTransformation
                {
                    Name = parameterName
                };
                _transformations.Add(transformation);
            }
            else
            {
                transformation = _transformations[parameterName];
            }

            transformation.Transformations.Add(new ParameterTransformationInfo
            {
                SourceObjectId = sourceObjectId,
                TransformationId = transformationId
            });
            return transformation;
        }

        public ParameterTransformation Get(string parameterName)
        {
            // No Add has run yet, so no name can match.
            if (_transformations == null)
                return null;

            ParameterTransformation transformation;
            if (!_transformations.TryGetValue(parameterName, out transformation))
            {
                return null;
            }
            return transformation;
        }
    }
}
