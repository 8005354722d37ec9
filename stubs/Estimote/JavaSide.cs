// Stand-in for the beacon SDK's Java classes com/estimote/sdk/Utils and Utils$Proximity, which
// the JNI stand-in (stubs/Android/Runtime.cs) finds by those names.
namespace com.estimote.sdk
{
    public class Utils
    {
        public Utils()
        {
        }

        public sealed class Proximity
        {
            public static readonly Proximity IMMEDIATE = new Proximity("IMMEDIATE");
            public static readonly Proximity NEAR = new Proximity("NEAR");
            public static readonly Proximity FAR = new Proximity("FAR");
            public static readonly Proximity UNKNOWN = new Proximity("UNKNOWN");

            readonly string name;

            Proximity(string name)
            {
                this.name = name;
            }

            public static Proximity[] values()
            {
                return new[] { IMMEDIATE, NEAR, FAR, UNKNOWN };
            }

            public override string ToString()
            {
                return name;
            }
        }
    }
}
