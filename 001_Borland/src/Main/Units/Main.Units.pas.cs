/*
 * Holds the main form reference and the resource keys for the form's text, and applies a
 * command-line locale the first time the class is used. The static constructor forces the system,
 * VCL and I18N type initializers to run, in a fixed order, before it calls ApplyCommandLineLocale.
 * Each initializer runs at most once, so entries that have already run do nothing.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Multilizer.Units;

namespace Main.Units {
    /// <summary><para>Main unit.</para></summary>
    public sealed class Main {
        /// <summary>
        /// Dcalc.RunApplication passes this field to Application.CreateForm by ref and then stores
        /// the returned form here, cast to TMainForm.
        /// </summary>
        public static TMainForm MainForm;
        /// <summary>
        /// Each key follows a Unit:Type.Method:Name pattern. For example, this one combines Main,
        /// TMainForm.InitForm and SLanguage.
        /// </summary>
        [Borland.Delphi.TResourceKeyString]
        public const string LanguageKey = "Main:TMainForm.InitForm:SLanguage";
        [Borland.Delphi.TResourceKeyString]
        public const string MetricDistanceHintKey = "Main:TMainForm.InitForm:SMetricDistanceHint";
        [Borland.Delphi.TResourceKeyString]
        public const string MetricSpeedHintKey = "Main:TMainForm.InitForm:SMetricSpeedHint";
        [Borland.Delphi.TResourceKeyString]
        public const string MetricDistanceLabelKey = "Main:TMainForm.InitForm:SMetricDistanceLabel";
        [Borland.Delphi.TResourceKeyString]
        public const string MetricSpeedLabelKey = "Main:TMainForm.InitForm:SMetricSpeedLabel";
        [Borland.Delphi.TResourceKeyString]
        public const string UsDistanceHintKey = "Main:TMainForm.InitForm:SUsDistanceHint";
        [Borland.Delphi.TResourceKeyString]
        public const string UsSpeedHintKey = "Main:TMainForm.InitForm:SUsSpeedHint";
        [Borland.Delphi.TResourceKeyString]
        public const string UsDistanceLabelKey = "Main:TMainForm.InitForm:SUsDistanceLabel";
        [Borland.Delphi.TResourceKeyString]
        public const string UsSpeedLabelKey = "Main:TMainForm.InitForm:SUsSpeedLabel";
        [Borland.Delphi.TResourceKeyString]
        public const string InvalidDistanceKey = "Main:TMainForm.CalculateButtonClick:SInvalidDistance";
        [Borland.Delphi.TResourceKeyString]
        public const string InvalidSpeedKey = "Main:TMainForm.CalculateButtonClick:SInvalidSpeed";
        [Borland.Delphi.TResourceKeyString]
        public const string CalculateMsgZeroKey = "Main:TMainForm.CalculateButtonClick:SCalculateMsg0";
        [Borland.Delphi.TResourceKeyString]
        public const string CalculateMsgOneKey = "Main:TMainForm.CalculateButtonClick:SCalculateMsg1";
        [Borland.Delphi.TResourceKeyString]
        public const string CalculateMsgManyKey = "Main:TMainForm.CalculateButtonClick:SCalculateMsgN";
        [Borland.Delphi.TResourceKeyString]
        public const string AboutMsgKey = "Main:TMainForm.AboutMenuClick:SAboutMsg";
        static Main () {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // The I18N type initializer calls DetectMeasurementSystem at this point, reading the
            // UI culture before ApplyCommandLineLocale below changes it. A command-line locale
            // therefore does not by itself change MeasurementSystem.
            RuntimeHelpers.RunClassConstructor(typeof(Multilizer.Units.I18N).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            ApplyCommandLineLocale();
        }
        
        /// <summary>
        /// Arguments are lowercased and must start with / or -, then lang, then a colon. For
        /// example, -LANG:fi-FI yields fi-fi; that is a specific culture, so it sets both the UI
        /// culture and the formatting culture. A neutral value such as -lang:fi sets only the UI
        /// culture. If no such argument is found, the UI culture is set to the current culture.
        /// </summary>
        public static void ApplyCommandLineLocale () {
            I18N.SetCommandLineLocale("lang", ":");
        }
    }
}
