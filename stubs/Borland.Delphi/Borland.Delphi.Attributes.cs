// Stand-in for the attributes of the Borland.Delphi runtime library, which cannot be had here.
// They only mark the types and members that the compiler of the original code put them on.
using System;

namespace Borland.Delphi {
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TAliasTypeAttribute : Attribute {
        public readonly Type AliasedType;
        public TAliasTypeAttribute (Type aliasedType) { AliasedType = aliasedType; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TSubrangeAttribute : Attribute {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TSignedSubrangeAttribute : Attribute {
        public readonly long MinValue, MaxValue;
        public readonly Type BaseType;
        public TSignedSubrangeAttribute (long minValue, long maxValue, Type baseType) {
            MinValue = minValue; MaxValue = maxValue; BaseType = baseType;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TUnsignedSubrangeAttribute : Attribute {
        public readonly ulong MinValue, MaxValue;
        public readonly Type BaseType;
        public TUnsignedSubrangeAttribute (ulong minValue, ulong maxValue, Type baseType) {
            MinValue = minValue; MaxValue = maxValue; BaseType = baseType;
        }
    }
}
