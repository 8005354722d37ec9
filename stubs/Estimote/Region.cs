// Stand-in for the beacon SDK's Region: the beacons with one proximity UUID and, where they are
// set, one major and one minor value.
using System;
using Java.Lang;

namespace EstimoteSdk
{
    public class Region
    {
        public Region(string identifier, string proximityUUID, Integer major, Integer minor)
        {
            Identifier = identifier;
            ProximityUUID = proximityUUID;
            Major = major;
            Minor = minor;
        }

        public string Identifier { get; }

        public string ProximityUUID { get; }

        public Integer Major { get; }

        public Integer Minor { get; }

        internal bool Matches(string proximityUUID, int major, int minor)
        {
            return string.Equals(ProximityUUID, proximityUUID, StringComparison.OrdinalIgnoreCase)
                && (Major == null || Major.IntValue() == major)
                && (Minor == null || Minor.IntValue() == minor);
        }
    }
}
