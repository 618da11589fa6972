// Stand-in for the parts of the Borland.Vcl form and control library (units Controls, Graphics,
// Messages, Types, ActnList, Classes) that this project calls; the library cannot be had here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Borland.Delphi;

namespace Borland.Vcl {
    public delegate void TNotifyEvent(object Sender);

    public delegate void THintEvent(ref string HintStr, ref bool CanShow);

    public class TControl : Component {
        /// <summary>Set by a descendant's Dispose once the control is gone.</summary>
        protected bool Disposed_;

        public TControl (Component AOwner) {
        }

        public new virtual void Dispose () {
            base.Dispose();
        }

        /// <summary>Class descriptor for TControl.</summary>
        public class TControlClass : TClass {
            public static TControlClass Instance;

            public TControlClass () {
                FInstanceTypeHandle = typeof(TControl).TypeHandle;
            }

            static TControlClass () {
                Instance = new TControlClass();
            }

            public virtual object Create (Component AOwner) {
                return new TControl(AOwner);
            }
        }
    }

    /// <summary>A drawing surface; Lock and Unlock keep other threads off it.</summary>
    public class TCanvas : Component {
        public int Handle;

        public void Lock () {
            Monitor.Enter(this);
        }

        public void Unlock () {
            Monitor.Exit(this);
        }

        public void Free () {
            Dispose();
        }
    }

    public class TControlCanvas : TCanvas {
        public TControl Control;
    }

    /// <summary>The WM_PAINT message: the device context to paint on, 0 for none.</summary>
    public struct TWMPaint {
        public int DC;
    }

    public struct TPoint {
        public int X, Y;

        public static TPoint Create (int AX, int AY) {
            return new TPoint { X = AX, Y = AY };
        }

        /// <summary>(-1, -1) stands for no point.</summary>
        public bool IsInvalid () {
            return X == -1 && Y == -1;
        }
    }

    public struct TSmallPoint {
        public short X, Y;

        public static TSmallPoint Create (short AX, short AY) {
            return new TSmallPoint { X = AX, Y = AY };
        }
    }

    /// <summary>A rectangle whose right and bottom edges lie outside it.</summary>
    public struct TRect {
        public int Left, Top, Right, Bottom;

        public static TRect Create (int ALeft, int ATop, int ARight, int ABottom) {
            return new TRect { Left = ALeft, Top = ATop, Right = ARight, Bottom = ABottom };
        }

        public static TRect Bounds (int ALeft, int ATop, int AWidth, int AHeight) {
            return Create(ALeft, ATop, ALeft + AWidth, ATop + AHeight);
        }

        public bool Contains (TPoint P) {
            return P.X >= Left && P.X < Right && P.Y >= Top && P.Y < Bottom;
        }

        public bool IsEmpty () {
            return Right <= Left || Bottom <= Top;
        }

        /// <summary>The overlap of both rectangles in R; an empty R and false when there is none.</summary>
        public bool GetIntersect (TRect Other, out TRect R) {
            R = Create(Math.Max(Left, Other.Left), Math.Max(Top, Other.Top),
                Math.Min(Right, Other.Right), Math.Min(Bottom, Other.Bottom));
            if (R.IsEmpty()) R = new TRect();
            return !R.IsEmpty();
        }

        public TRect GetOffset (int DX, int DY) {
            return Create(Left + DX, Top + DY, Right + DX, Bottom + DY);
        }
    }

    public enum THelpType { htKeyword, htContext }

    [TSubrange]
    public enum THelpContext : int { MinValue = -2147483647, MaxValue = 2147483647 }

    /// <summary>A key with its Shift, Ctrl and Alt flags.</summary>
    [TSubrange]
    public enum TShortCut : ushort { MinValue = 0, MaxValue = 65535 }

    /// <summary>The texts of further shortcuts, such as "Ctrl+S".</summary>
    public class TShortCutList : List<string> {
    }

    /// <summary>An action for controls: the state that its clients show and its three events.</summary>
    public class TCustomControlAction : TBasicAction {
        public bool AutoCheck;
        public string Caption = "";
        public bool Checked;
        public TPopupMenu DropdownMenu;
        public bool Enabled = true;
        public bool EnableDropdown;
        public int GroupIndex;
        public THelpContext HelpContext;
        public string HelpKeyword = "";
        public THelpType HelpType;
        public string Hint = "";
        public int ImageIndex = -1;
        public TPopupMenu PopupMenu;
        public TShortCut ShortCut;
        public bool Visible = true;
        private TShortCutList FSecondaryShortCuts;
        private TNotifyEvent FOnExecute, FOnUpdate;
        private THintEvent FOnHint;

        public TCustomControlAction (Component AOwner) {
        }

        /// <summary>Made on first use.</summary>
        public TShortCutList SecondaryShortCuts {
            get { return FSecondaryShortCuts ?? (FSecondaryShortCuts = new TShortCutList()); }
            set { FSecondaryShortCuts = value; }
        }

        /// <summary>The list is written out only when it holds a shortcut.</summary>
        public bool stored_SecondaryShortCuts () {
            return FSecondaryShortCuts != null && FSecondaryShortCuts.Count > 0;
        }

        public TNotifyEvent get_OnExecute () { return FOnExecute; }
        public void set_OnExecute (TNotifyEvent Value) { FOnExecute = Value; }
        public event TNotifyEvent OnExecute { add { FOnExecute += value; } remove { FOnExecute -= value; } }

        public THintEvent get_OnHint () { return FOnHint; }
        public void set_OnHint (THintEvent Value) { FOnHint = Value; }
        public event THintEvent OnHint { add { FOnHint += value; } remove { FOnHint -= value; } }

        public TNotifyEvent get_OnUpdate () { return FOnUpdate; }
        public void set_OnUpdate (TNotifyEvent Value) { FOnUpdate = Value; }
        public event TNotifyEvent OnUpdate { add { FOnUpdate += value; } remove { FOnUpdate -= value; } }

        /// <summary>Class descriptor for TCustomControlAction.</summary>
        public class TCustomControlActionClass : TClass {
            public static TCustomControlActionClass Instance;

            public TCustomControlActionClass () {
                FInstanceTypeHandle = typeof(TCustomControlAction).TypeHandle;
            }

            static TCustomControlActionClass () {
                Instance = new TCustomControlActionClass();
            }

            public virtual object Create (Component AOwner) {
                return new TCustomControlAction(AOwner);
            }
        }
    }

    // Types that only the designer interfaces name.
    public class TBasicAction : Component { }
    public class TFiler { }
    public class TWriter : TFiler { }
    public class TReader : TFiler { }
    public enum TOperation { opInsert, opRemove }
    public delegate void TGetChildProc(Component Child);
    public enum TDragMode { dmManual, dmAutomatic }
    public struct TMessage { }
    public class TFont { }
    public class TStringList { }
}

namespace Borland.Vcl.Units {
    public sealed class Controls {
        /// <summary>The control that receives all mouse input, or null.</summary>
        public static TControl CaptureControl { get; private set; }

        public static void SetCaptureControl (TControl Control) {
            CaptureControl = Control;
        }

        /// <summary>The part of a hint after "|", or the whole hint when it has none.</summary>
        public static string GetLongHint (string Hint) {
            return Hint.Substring(Hint.IndexOf('|') + 1);
        }
    }

    public sealed class Classes { }
}
