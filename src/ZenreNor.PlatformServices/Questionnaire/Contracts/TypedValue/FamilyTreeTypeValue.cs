/*
 * Serializable record of one person in a family tree, used by MemoValue.FamilyTree. It has value
 * equality over all eleven data members, and a hash over four of them. It does not derive from
 * TypedValueBase, so no base comparison applies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public class FamilyTreeTypeValue
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Initials { get; set; }

        /// <summary>
        /// BirthDate, DeceasedDate and the other dates and ages are plain ints, and they default to
        /// 0 when unset.
        /// </summary>
        [DataMember]
        public int BirthDate { get; set; }

        [DataMember]
        public int DeceasedDate { get; set; }

        [DataMember]
        public bool Deceased { get; set; }

        [DataMember]
        public string CauseOfDeath { get; set; }

        [DataMember]
        [HiXClassId("STAMBOOM_AILMTRANS")]
        public HiXObjectReference AilmentId { get; set; }

        [DataMember]
        public int DiagnosedAge { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public int YearOfPregnancy { get; set; }

        [DataMember]
        public int PregnancyDuration { get; set; }

        /// <summary>
        /// Every field takes part in equality, so two distinct instances with the same values
        /// are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If obj is null or of another type, the cast yields null and the method returns
            // false.
            FamilyTreeTypeValue other = obj as FamilyTreeTypeValue;
            // Static String.Equals is ordinal and null-safe, so a null Name differs from an empty
            // one. AilmentId goes through the default EqualityComparer, which is also null-safe.
            return other != null && String.Equals(Name, other.Name)
                && String.Equals(Initials, other.Initials) && BirthDate == other.BirthDate
                && DeceasedDate == other.DeceasedDate && Deceased == other.Deceased
                && String.Equals(CauseOfDeath, other.CauseOfDeath) && DiagnosedAge == other.DiagnosedAge
                && String.Equals(Note, other.Note) && YearOfPregnancy == other.YearOfPregnancy
                && PregnancyDuration == other.PregnancyDuration && EqualityComparer<HiXObjectReference>.Default.Equals(AilmentId, other.AilmentId);
        }

        /// <summary>
        /// Value hash over a subset of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked makes the multiply wrap on overflow instead of throwing in a checked
            // build.
            unchecked
            {
                // All four hashed fields are also compared in Equals, so equal objects get equal
                // hashes. Example: with null Name and Initials, BirthDate 1 and DeceasedDate 0,
                // the hash goes 0, then 0, then 1, then 397.
                int hash = Name != null ? Name.GetHashCode() : 0;
                hash = (hash * 397) ^ (Initials != null ? Initials.GetHashCode() : 0);
                hash = (hash * 397) ^ BirthDate;
                hash = (hash * 397) ^ DeceasedDate;
                return hash;
            }
        }
    }
}
