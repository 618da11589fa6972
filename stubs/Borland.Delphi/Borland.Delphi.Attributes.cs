// Stand-in for the attributes of the Borland.Delphi runtime library, which cannot be had here.
// They only mark the types and members that the compiler of the original code put them on;
// nothing in this project reads them back.
using System;

namespace Borland.Delphi {
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TAliasTypeAttribute : Attribute {
        public TAliasTypeAttribute (Type aliasedType) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TSubrangeAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TSignedSubrangeAttribute : Attribute {
        public TSignedSubrangeAttribute (long minValue, long maxValue, Type baseType) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TUnsignedSubrangeAttribute : Attribute {
        public TUnsignedSubrangeAttribute (ulong minValue, ulong maxValue, Type baseType) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TInt32SubrangeAttribute : Attribute {
        public TInt32SubrangeAttribute (int minValue, int maxValue, Type baseType) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TUnitNameAttribute : Attribute {
        public TUnitNameAttribute (string unitName) { }
    }

    /// <summary>Marks a constant that holds the key of a resource string.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TResourceKeyStringAttribute : Attribute { }

    /// <summary>The name that the member has in the source language.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TIdentifierAttribute : Attribute {
        public TIdentifierAttribute (string identifier) { }
    }

    /// <summary>Marks a method as the handler of a window message.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MessageMethodAttribute : Attribute {
        public MessageMethodAttribute (int message) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TImageIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TComponentNameAttribute : Attribute { }
}
