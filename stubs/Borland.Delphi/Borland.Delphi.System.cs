// Stand-in for the System unit of the Borland.Delphi runtime library, which cannot be had here:
// the class descriptor type, the text file type and the unit's exception slot.
using System;

namespace Borland.Delphi {
    /// <summary>Class descriptor: the instance type and the descriptor of the parent class.</summary>
    public class TClass {
        protected RuntimeTypeHandle FInstanceTypeHandle;
        protected TClass FClassParent;
    }

    /// <summary>A text file variable.</summary>
    public class Text {
    }
}

namespace Borland.Delphi.System {
    public sealed class Unit {
        /// <summary>The exception being handled in an except block; null outside one.</summary>
        public static Exception CurrentException;
    }
}
