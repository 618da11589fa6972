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

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TInt32SubrangeAttribute : Attribute {
        public readonly int MinValue, MaxValue;
        public readonly Type BaseType;
        public TInt32SubrangeAttribute (int minValue, int maxValue, Type baseType) {
            MinValue = minValue; MaxValue = maxValue; BaseType = baseType;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TUnitNameAttribute : Attribute {
        public readonly string UnitName;
        public TUnitNameAttribute (string unitName) { UnitName = unitName; }
    }

    /// <summary>Marks a constant that holds the key of a resource string.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TResourceKeyStringAttribute : Attribute {
    }

    /// <summary>The name that the member has in the source language.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TIdentifierAttribute : Attribute {
        public readonly string Identifier;
        public TIdentifierAttribute (string identifier) { Identifier = identifier; }
    }

    /// <summary>Marks a method as the handler of a window message.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MessageMethodAttribute : Attribute {
        public readonly int Message;
        public MessageMethodAttribute (int message) { Message = message; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TImageIndexAttribute : Attribute {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TComponentNameAttribute : Attribute {
    }
}
