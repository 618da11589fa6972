/*
 * Tests a VCL-style control library through xUnit facts. They check that TControlAction's public
 * properties and events forward to storage on TCustomControlAction and start at their DefaultValue
 * attributes. They check that WMPaint lends the paint DC to the canvas and holds the canvas lock
 * only while Paint runs, and that disposing releases mouse capture and frees the canvas once. The
 * last fact checks the rectangle and point helpers in Types. The nested Painted control records
 * what its Paint override sees, so the paint and dispose facts can inspect it afterwards.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using Borland.Vcl;
using Xunit;
using Types = Borland.Vcl.Units.Types;
using Controls = Borland.Vcl.Units.Controls;

public class LibraryTests {
    [Fact]
    public void ControlActionForwardsToItsBaseAndStartsAtItsDefaults () {
        // The action is built through its class reference's Create, not the constructor, and is
        // also held as TCustomControlAction so that reads go through the base members.
        TControlAction action = (TControlAction)TControlAction.TControlActionClass.Instance.Create(null);
        TCustomControlAction inner = action;
        foreach (PropertyInfo property in typeof(TControlAction).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
            // Single() fails the test unless each property declared on TControlAction has exactly
            // one same-named field or property on the base.
            MemberInfo member = typeof(TCustomControlAction).GetMember(property.Name).Single();
            Func<object> readInner = () => member is FieldInfo ? ((FieldInfo)member).GetValue(inner) : ((PropertyInfo)member).GetValue(inner);
            DefaultValueAttribute initial = property.GetCustomAttribute<DefaultValueAttribute>();
            object actual = property.GetValue(action);
            // The attributes write true as -1 and false as 0.
            if (initial != null)
                Assert.Equal(Convert.ToInt64(initial.Value), actual is bool ? ((bool)actual ? -1L : 0L) : Convert.ToInt64(actual));
            // Each value is chosen to differ from the default: bools are flipped, strings get
            // "text", a popup menu gets a new instance, enums get ordinal 1, and any other type
            // gets 7.
            object value = actual is bool ? !(bool)actual
                : property.PropertyType == typeof(string) ? "text"
                : property.PropertyType == typeof(TPopupMenu) ? new TPopupMenu()
                : property.PropertyType.IsEnum ? Enum.ToObject(property.PropertyType, 1) : (object)7;
            property.SetValue(action, value);
            // Reading the value back through the base shows the setter wrote to the base's
            // storage, e.g. 7 set on the action reads as 7 from inner.
            Assert.Equal(value, readInner());
        }

        // The stored_ check is false for an empty shortcut list and true once it has an entry.
        // Assigning a new empty list hands that exact instance to the base, so the check is false
        // again.
        Assert.False(action.stored_SecondaryShortCuts());
        action.get_SecondaryShortCuts().Add("Ctrl+S");
        Assert.True(action.stored_SecondaryShortCuts());
        TShortCutList list = new TShortCutList();
        action.set_SecondaryShortCuts(list);
        Assert.Same(list, inner.SecondaryShortCuts);
        Assert.False(action.stored_SecondaryShortCuts());
    }

    [Fact]
    public void ControlActionEventsShareOneSlotWithTheirAccessors () {
        TControlAction action = new TControlAction(null);
        TNotifyEvent first = sender => { }, second = sender => { };
        THintEvent hint = (ref string text, ref bool show) => { }, otherHint = (ref string text, ref bool show) => { };
        action.OnExecute += first;
        action.OnUpdate += first;
        action.OnHint += hint;
        Assert.Same(first, action.get_OnExecute());
        Assert.Same(first, action.get_OnUpdate());
        Assert.Same(hint, action.get_OnHint());
        // The set_ accessors replace the handler added with += rather than adding to it, which is
        // why removing second leaves null instead of first.
        action.set_OnExecute(second);
        action.set_OnUpdate(second);
        action.set_OnHint(otherHint);
        Assert.Same(second, action.get_OnExecute());
        Assert.Same(second, action.get_OnUpdate());
        Assert.Same(otherHint, action.get_OnHint());
        action.OnExecute -= second;
        Assert.Null(action.get_OnExecute());
    }

    /// <summary>
    /// PaintedOn starts at -1 so that a Paint that never ran can be told apart from one that saw DC
    /// 0. CanvasFreed counts the canvas's Disposed events.
    /// </summary>
    class Painted : TGraphicControl {
        public int PaintedOn = -1;
        public bool LockedWhilePainting, Throws;
        public int CanvasFreed;

        public Painted () : base(null) {
            Canvas.Disposed += (sender, e) => CanvasFreed++;
        }

        /// <summary>
        /// Exposes the protected Canvas so the tests can check its handle and lock after painting.
        /// </summary>
        public TCanvas CanvasOf => Canvas;

        protected override void Paint () {
            PaintedOn = Canvas.Handle;
            LockedWhilePainting = Monitor.IsEntered(Canvas);
            if (Throws) throw new InvalidOperationException();
        }
    }

    [Fact]
    public void PaintMessageLendsTheCanvasItsDCWhilePaintRuns () {
        Painted control = new Painted();
        TWMPaint none = new TWMPaint();
        // A message with the default DC of 0 must not reach Paint, so PaintedOn stays -1.
        control.WMPaint(ref none);
        Assert.Equal(-1, control.PaintedOn);

        // With DC 42, Paint sees handle 42 while holding the canvas monitor. Afterwards the handle
        // is back to 0 and the monitor is released.
        TWMPaint message = new TWMPaint { DC = 42 };
        control.WMPaint(ref message);
        Assert.Equal(42, control.PaintedOn);
        Assert.True(control.LockedWhilePainting);
        Assert.Equal(0, control.CanvasOf.Handle);
        Assert.False(Monitor.IsEntered(control.CanvasOf));

        // The same handle reset and unlock must happen when Paint throws, and the exception must
        // still reach the caller.
        control.Throws = true;
        Assert.Throws<InvalidOperationException>(() => control.WMPaint(ref message));
        Assert.Equal(0, control.CanvasOf.Handle);
        Assert.False(Monitor.IsEntered(control.CanvasOf));
    }

    [Fact]
    public void DisposeReleasesCaptureAndFreesTheCanvasOnce () {
        Assert.IsType<TGraphicControl>(TGraphicControl.TGraphicControlClass.Instance.Create(null));
        Painted holder = new Painted(), other = new Painted();
        // Disposing a control that does not hold capture leaves capture with the holder. Disposing
        // the holder twice clears capture and frees its canvas only once.
        Controls.SetCaptureControl(holder);
        other.Dispose();
        Assert.Same(holder, Controls.CaptureControl);
        holder.Dispose();
        holder.Dispose();
        Assert.Null(Controls.CaptureControl);
        Assert.Equal(1, holder.CanvasFreed);
    }

    [Fact]
    public void RectanglesPointsAndTheirRules () {
        // Rect takes right and bottom edges while Bounds takes width and height, so Bounds(10, 20,
        // 20, 20) equals Rect(10, 20, 30, 40).
        TRect r = Types.Rect(10, 20, 30, 40);
        Assert.True(Types.EqualRect(r, Types.Bounds(10, 20, 20, 20)));
        Assert.False(Types.EqualRect(r, Types.Rect(10, 20, 30, 41)));
        Assert.True(Types.PtInRect(r, Types.Point(10, 20)));
        // The right edge is excluded: x 30 equals Right, so (30, 39) is outside even though the
        // top-left corner (10, 20) is inside.
        Assert.False(Types.PtInRect(r, Types.Point(30, 39)));

        // The overlap is x 25..30 by y 20..25. Rectangles that only share the edge x = 30 do not
        // intersect, and the out rectangle is set to EmptyRect.
        Assert.True(Types.IntersectRect(out TRect overlap, r, Types.Rect(25, 0, 50, 25)));
        Assert.True(Types.EqualRect(Types.Rect(25, 20, 30, 25), overlap));
        Assert.False(Types.IntersectRect(out TRect touching, r, Types.Rect(30, 20, 40, 40)));
        Assert.True(Types.EqualRect(Types.EmptyRect, touching));
        Assert.False(Types.IntersectRect(out TRect apart, r, Types.Rect(100, 100, 110, 110)));
        Assert.True(Types.IsRectEmpty(apart));
        Assert.False(Types.IsRectEmpty(r));

        // Offsetting by (5, -5) moves (10, 20, 30, 40) to (15, 15, 35, 35).
        Assert.True(Types.OffsetRect(ref r, 5, -5));
        Assert.True(Types.EqualRect(Types.Rect(15, 15, 35, 35), r));
        // Only the two cases shown are checked: (-1, -1) counts as invalid and (-1, 0) does not.
        Assert.True(Types.InvalidPoint(Types.Point(-1, -1)));
        Assert.False(Types.InvalidPoint(Types.Point(-1, 0)));
        TSmallPoint small = Types.SmallPoint(-3, 4);
        Assert.Equal(new short[] { -3, 4 }, new[] { small.X, small.Y });
    }
}
