// Stand-in for the routines of the Borland.Delphi runtime's System unit that the program calls;
// the runtime itself cannot be had here.
using System;
using System.Resources;

namespace Borland.Delphi.Units {
    public sealed class System {
        /// <summary>The number of arguments on the process's command line.</summary>
        public static int ParamCount () {
            return Environment.GetCommandLineArgs().Length - 1;
        }

        /// <summary>Argument Index of the command line, 0 being the program; empty when out of range.</summary>
        public static string ParamStr (int Index) {
            string[] args = Environment.GetCommandLineArgs();
            return Index >= 0 && Index < args.Length ? args[Index] : "";
        }

        /// <summary>1-based position of Substr in S; 0 when it is absent or empty.</summary>
        public static int Pos (string Substr, string S) {
            return string.IsNullOrEmpty(Substr) ? 0 : S.IndexOf(Substr, StringComparison.Ordinal) + 1;
        }

        /// <summary>The resource string Ident of a unit, in the current UI culture.</summary>
        public static string LoadResString (Type unitType, string Ident) {
            return new ResourceManager(unitType.Name, unitType.Assembly).GetString(Ident);
        }

        /// <summary>The nearest whole number, halves to the even one.</summary>
        public static long Round (double X) {
            return (long)Math.Round(X);
        }
    }
}
