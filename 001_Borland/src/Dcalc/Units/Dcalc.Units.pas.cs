using Borland.Delphi;
using System.Runtime.CompilerServices;
using Main.Units;
using Multilizer.Units;

namespace Dcalc.Units {
    public sealed class Dcalc {
        /// <summary>
        /// Forcing Main here means the command-line locale is applied to the thread before
        /// RunApplication creates any form.
        /// </summary>
        static Dcalc () {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Main.Units.Main).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Multilizer.Units.I18N).TypeHandle);
        }
        // Runs the application after initialising the Forms library. 
        public static void RunApplication () {
            // Initialize must run before CreateForm.
            Borland.Vcl.Units.Forms.Application.Initialize();
            // CreateForm fills the reference through ref object. The result is cast back and
            // stored, and the cast gives null if the created object is not a TMainForm.
            object mainForm = Main.Units.Main.MainForm;
            Borland.Vcl.Units.Forms.Application.CreateForm(Main.TMainForm.TMainFormClass.Instance, ref mainForm);
            Main.Units.Main.MainForm = mainForm as Main.TMainForm;
            // Run keeps running until the application ends.
            Borland.Vcl.Units.Forms.Application.Run();
        }
    }

    /// <summary>The program's entry point; kept out of Dcalc, where a Main method would hide the namespace Main.</summary>
    static class Program {
        [System.STAThread]
        static void Main () {
            Dcalc.RunApplication();
        }
    }
}
