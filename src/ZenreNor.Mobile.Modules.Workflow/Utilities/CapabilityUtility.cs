/*
 * Parses capability strings of the form version:required[optional] and checks them against a fixed
 * list of supported capability codes for each version. Split separates the version from the
 * capability part. PrepareRequiredCapabilities reads the required codes and adds only those
 * optional codes the version supports. The public methods then compare that result with the
 * version table, which is built on first use. Only "v1" has codes, so the empty version and any
 * unknown version support none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZenreNor.Mobile.Modules.Workflow.Utilities
{
    internal static class CapabilityUtility
    {
        private const string VersionOne = "v1";
        /// <summary>
        /// Stays null until SupportedCapabilitiesByVersion is first read, then holds the table for
        /// all later calls.
        /// </summary>
        private static Dictionary<string, List<string>> _supportedCapabilitiesByVersion;

        public static Dictionary<string, List<string>> SupportedCapabilitiesByVersion
            => _supportedCapabilitiesByVersion ?? (_supportedCapabilitiesByVersion = new Dictionary<string, List<string>>
            {
                { string.Empty, GetCapabilities(string.Empty) },
                { VersionOne, GetCapabilities(VersionOne) }
            });

        public static string[] GetSupportedCapabilities(string version)
        {
            // An unknown version leaves result null, which gives an empty array. ToArray returns a
            // new array, so callers cannot change the cached list.
            SupportedCapabilitiesByVersion.TryGetValue(version, out List<string> result);
            return result?.ToArray() ?? new string[0];
        }

        public static string GetCapabilityString(string version)
            => CreateCapabilityString(GetSupportedCapabilities(version));

        public static bool SupportsRequiredCapabilities(string capabilityString)
        {
            // When the pattern yields no required capabilities the loop never runs, so the result
            // stays true.
            var supportsRequiredCapabilities = true;
            (string Version, string CapabilityString) versionWithCapabilityString = Split(capabilityString);
            string version = versionWithCapabilityString.Version;
            capabilityString = versionWithCapabilityString.CapabilityString;
            if (version == null && capabilityString == null)
            {
                return false;
            }

            // For example, "v1:" splits into ("v1", ""), meaning nothing is required.
            if (capabilityString == string.Empty)
            {
                return true;
            }

            string[] requiredCapabilities = PrepareRequiredCapabilities(version, capabilityString);
            foreach (var capability in requiredCapabilities)
            {
                // Optional codes were already filtered to supported ones, so only a required code
                // can make this false. For example, "v1:A-000001[A-999999]" gives true, while
                // "v1:A-000002" gives false.
                supportsRequiredCapabilities = GetSupportedCapabilities(version).Contains(capability);
                if (supportsRequiredCapabilities == false)
                {
                    break;
                }
            }

            return supportsRequiredCapabilities;
        }

        public static (string Version, string CapabilityString) Split(string capabilityString)
        {
            if (string.IsNullOrEmpty(capabilityString))
            {
                return (null, null);
            }

            // For example, "v1:" returns ("v1", "").
            if (capabilityString.EndsWith(":"))
            {
                return (capabilityString.Substring(0, capabilityString.IndexOf(':')), string.Empty);
            }

            // For example, "v1:A-000001;A-000003" gives ("v1", "A-000001;A-000003"). Any text
            // after a second colon is dropped.
            string[] versionPlusCapabilities = capabilityString.Split(':');
            
            return (versionPlusCapabilities[0], versionPlusCapabilities[1]);
        }

        public static string IntersectWithSupportedCapabilities(string capabilityString)
        {
            (string Version, string CapabilityString) versionAndCapabilityString = Split(capabilityString);
            string version = versionAndCapabilityString.Version;
            capabilityString = versionAndCapabilityString.CapabilityString;
            if (version == null && capabilityString == null)
            {
                return string.Empty;
            }

            string[] requiredCapabilities = PrepareRequiredCapabilities(version, capabilityString);
            // Intersect keeps the order of the supported list and removes duplicates. For example,
            // "v1:A-000015;A-000001;A-000015" gives "A-000001;A-000015".
            return CreateCapabilityString(GetSupportedCapabilities(version)
                .ToArray()
                .Intersect(requiredCapabilities)
                .ToList());
        }

        /// <summary>
        /// Empty entries are kept, so an empty string yields a list holding one empty string.
        /// </summary>
        public static List<string> ToList(string capabilityString) => capabilityString.Split(';').ToList();

        private static string[] PrepareRequiredCapabilities(string version, string capabilityString)
        {
            var requiredCapabilityList = new List<string>();
            const string Pattern =
                // Group required with or without brackets: A-000001, or A-000003;A-000015 or A-000001;A-000003[A-222222] or [A-000031]
                @"^(?<required>(?:\w|\-|;)+)?" +
                // Optional brackets
                @"(?>" + 
                // group optional inside square brackets
                    @"\[(?<optional>(?:\w|\-|;|\|)+)\]" + 
                // Above group can also not be found, for example when the capabilityString is : [A-000031] or A-000001
                @")?$"; 

            var capabilityStringRegex = new Regex(Pattern);

            // If the whole string fails the pattern (for example, because it contains a space),
            // both groups are empty and the result is an empty array.
            Match valueMatch = capabilityStringRegex.Match(capabilityString);

            string[] requiredCapabilities = valueMatch.Groups["required"].Value.Split(
                new[] { ';'},
                System.StringSplitOptions.RemoveEmptyEntries);

            requiredCapabilityList.AddRange(requiredCapabilities);

            string optionalCapabilities = valueMatch.Groups["optional"].Value;

            // Within the brackets, ';' and '|' are treated alike. For example, with
            // "A-000001[A-000015|A-999999]" under v1, A-000001 and A-000015 are returned.
            string[] availableCapabilities = optionalCapabilities.Split(new[] { ';', '|' },
                System.StringSplitOptions.RemoveEmptyEntries);

            var supportedCapabilities = GetSupportedCapabilities(version);

            foreach (string availableCapability in availableCapabilities)
            {
                if (supportedCapabilities.Contains(availableCapability))
                {
                    requiredCapabilityList.Add(availableCapability);
                }
            }

            return requiredCapabilityList.ToArray();
        }

        private static List<string> GetCapabilities(string version)
        {
            // Any version other than "v1", including the empty one, gets a new empty list.
            if (version == VersionOne)
            {
                return new List<string>
                {
                    "A-000001", //In arbeidslijsten kan bij handelingen het volgende HiX artikel tonen
                    "A-000003", //In arbeidslijsten kan bij handelingen het online opdracht icoon tonen. Niet bij create/refresh etc.
                    "A-000015", //Object documenten + medicatiebestelling
                    "A-000031", //Multimediale opdrachten (let op; gebruik deze combinatie met a-000001)
                    "A-000204"  //Observaties: Vastleggen op gemeten tijdstip (in rekening te brengen)
                };
            }

            return new List<string>();
        }

        private static string CreateCapabilityString(IEnumerable<string> capabilities)
            => capabilities == null ? string.Empty : string.Join(";", capabilities);
    }
}
