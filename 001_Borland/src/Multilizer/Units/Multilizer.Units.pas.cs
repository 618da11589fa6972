using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Delphi;

namespace Multilizer {
    /// <summary>The units that distances and speeds are shown in.</summary>
    public enum TMeasurementSystem {
        msMetric,
        msUs
    }
}

namespace Multilizer.Units {
    /// <summary><para>Unit defining national options.</para></summary>
    public sealed class I18N {
        /// <summary>
        /// Conversion factors to SI units, assigned once in the static constructor. MILE_IN_METERS
        /// is 1609.3, so 5 miles is about 8046.5 m.
        /// </summary>
        public static readonly float INCH_IN_METERS_C;
        public static readonly float FOOT_IN_METERS_C;
        public static readonly float YARD_IN_METERS_C;
        public static readonly float FURLONG_IN_METERS_C;
        public static readonly float MILE_IN_METERS;
        public static readonly float OUNCE_IN_KILOGRAMS_C;
        public static readonly float POUND_IN_KILOGRAMS_C;
        public static readonly float TON_IN_KILOGRAMS_C;
        public static TMeasurementSystem MeasurementSystem;
        /// <summary>
        /// The constants are set first, then the dependent units are forced.
        /// DetectMeasurementSystem runs last and reads whatever UI culture the thread has at that
        /// moment.
        /// </summary>
        static I18N () {
            I18N.INCH_IN_METERS_C = 0.0254F;
            I18N.FOOT_IN_METERS_C = 0.3048F;
            I18N.YARD_IN_METERS_C = 0.9144F;
            I18N.FURLONG_IN_METERS_C = 201.2F;
            I18N.MILE_IN_METERS = 1609.3F;
            I18N.OUNCE_IN_KILOGRAMS_C = 0.02835F;
            I18N.POUND_IN_KILOGRAMS_C = 0.453F;
            I18N.TON_IN_KILOGRAMS_C = 907F;
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            DetectMeasurementSystem();
        }
        
        /// <summary>Parses command line option for locale string.</summary>
        /// <param name="locale">Locale string found on command line.  If no locale string found, this is not changed.</param>
        /// <param name="optionStr">Option used to signify locale string.</param>
        /// <param name="separatorStr">String used to signify where locale string starts. A single space means the locale string is the next argument.</param>
        /// <returns>Returns true if a locale string was found, false otherwise.</returns>
        public static bool GetCommandLineLocale (ref string locale, [In] [DefaultParameterValue("lang")] string optionStr, [In] [DefaultParameterValue(":")] string separatorStr) {
            int argIx;
            string tArg;
            bool Result = false;
            // Arguments are indexed from 1 to ParamCount. argIx is incremented before each
            // ParamStr call, so index 0 is never read.
            if (Borland.Delphi.Units.System.ParamCount() != 0) {
                argIx = 0;
                while (argIx < Borland.Delphi.Units.System.ParamCount()) {
                    argIx++;
                    string argStr = Borland.Delphi.Units.System.ParamStr(argIx);
                    string lowerArg;
                    if (!string.IsNullOrEmpty(argStr)) {
                        // Arguments are lower-cased before matching, so both the option and the
                        // returned locale are lower case. For example, "/LANG:de-DE" yields
                        // "de-de".
                        lowerArg = argStr.ToLower();
                    }
                    else {
                        lowerArg = "";
                    }
                    tArg = lowerArg;
                    if (tArg.Length != 0 && (tArg[0] == '/' || tArg[0] == '-')) {
                        /* Is a command line option */  if (string.IsNullOrEmpty(optionStr)) {
                            // With an empty optionStr, every switch is skipped and only a bare
                            // argument can supply the locale.
                            continue;
                        }
                        
                        tArg = tArg.Substring(1);
                        // This is a prefix match. "/language:x" passes it, then fails the
                        // separator check because ":" is not at the start of "uage:x".
                        if (!string.IsNullOrEmpty(optionStr) && Borland.Delphi.Units.System.Pos(optionStr, tArg) != 1) {
                            /* This is not locale option */  continue;
                        }
                        
                        tArg = tArg.Substring(optionStr?.Length ?? 0);
                        // With a space separator, the next argument becomes the locale and is
                        // consumed. If the option is the last argument, the code falls through to
                        // the separator check below.
                        if (separatorStr == " " && argIx < Borland.Delphi.Units.System.ParamCount()) {
                            argIx++;
                            string nextArg = Borland.Delphi.Units.System.ParamStr(argIx);
                            string lowerNextArg;
                            if (!string.IsNullOrEmpty(nextArg)) {
                                lowerNextArg = nextArg.ToLower();
                            }
                            else {
                                lowerNextArg = "";
                            }
                            tArg = lowerNextArg;
                        }
                        else if (!string.IsNullOrEmpty(separatorStr) && Borland.Delphi.Units.System.Pos(separatorStr, tArg) != 1) {
                            continue;
                        }
                        else {
                            // An empty separator strips nothing, so "/langde" would yield "de".
                            tArg = tArg.Substring(separatorStr?.Length ?? 0);
                        }
                    }
                    else if (!string.IsNullOrEmpty(optionStr)) {
                        // When optionStr is set, bare arguments never count as a locale.
                        continue;
                    }
                    // An empty value, such as from "/lang:", is not accepted, and scanning
                    // continues. The first non-empty match wins.
                    if (!string.IsNullOrEmpty(tArg)) {
                        Result = true;
                        locale = tArg;
                        break;
                    }
                }
            }
            return Result;
        }
        
        /// <summary>Parses command line for locale and sets locale accordingly.</summary>
        /// <param name="optionStr">Option used to signify locale string.</param>
        /// <param name="separatorStr">String used to signify where locale string starts. A single space means the locale string is the next argument.</param>
        public static void SetCommandLineLocale ([In] [DefaultParameterValue("lang")] string optionStr, [In] [DefaultParameterValue(":")] string separatorStr) {
            CultureInfo LCommandLineCulture;
            string locale = null;
            if (GetCommandLineLocale(ref locale, optionStr, separatorStr)) {
                // CultureInfo throws for a name the runtime does not recognise. Nothing in this
                // method catches that.
                LCommandLineCulture = new CultureInfo(locale);
                Thread.CurrentThread.CurrentUICulture = LCommandLineCulture;
                // A neutral culture can serve only as the UI culture. .NET Framework rejects one
                // as CurrentCulture, which drives formatting.
                if (!LCommandLineCulture.IsNeutralCulture) {
                    Thread.CurrentThread.CurrentCulture = LCommandLineCulture;
                }
            }
            else {
                // Without the option, the UI language follows the formatting culture.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
            }
        }

        public static void DetectMeasurementSystem () {
            // Only LCID 1033 selects US units. Every other culture, neutral or specific, gets
            // metric. Call this again after changing the UI culture, because the value is not
            // recomputed on its own.
            if (Thread.CurrentThread.CurrentUICulture.LCID == 1033) {
                MeasurementSystem = TMeasurementSystem.msUs;
            }
            else {
                MeasurementSystem = TMeasurementSystem.msMetric;
            }
        }
    }
}
