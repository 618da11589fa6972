using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl.Units {
    /// <summary><para>Fundamental Borland Delphi component library types and stock data.</para></summary>
    public sealed class Types {
        /// <summary>Declared constant for null valued rectangles.</summary>
        public static TRect EmptyRect;
        /// <summary>
        /// The static constructor zeroes EmptyRect, forces the System unit's static constructor,
        /// and only then runs InitializeUnit, so the unit body sees its dependencies already
        /// initialised.
        /// </summary>
        static Types () {
            EmptyRect.Left = 0;
            EmptyRect.Right = 0;
            EmptyRect.Top = 0;
            EmptyRect.Bottom = 0;
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }
        
        /// <summary>Determines whether two rectangles are equal.</summary>
        /// <param name="R1">First rectangle.</param>
        /// <param name="R2">Second rectangle.</param>
        /// <returns>Returns true if two rectangles are equal.</returns>
        public static bool EqualRect ([In] TRect R1, [In] TRect R2) {
            // Equality is whatever TRect.Equals defines; this wrapper adds no rule of its own.
            return R1.Equals(R2);
        }
        
        /// <summary>Constructs a new rectangle given the corner coordinates.</summary>
        /// <param name="ALeft">The left side of the new rectangle.</param>
        /// <param name="ATop">The top of the new rectangle.</param>
        /// <param name="ARight">The right of the new rectangle.</param>
        /// <param name="ABottom">The bottom of the new rectangle.</param>
        /// <returns>Rectangle with the specified coordinates.</returns>
        public static TRect Rect (int ALeft, int ATop, int ARight, int ABottom) {
            // The arguments are left, top, right, bottom, in that order. This differs from the
            // left, right, top, bottom order the static constructor uses when it fills EmptyRect.
            return TRect.Create(ALeft, ATop, ARight, ABottom);
        }
        
        /// <summary>Determines whether a point resides within the bounds of a rectangle.</summary>
        /// <param name="ARect">The rectangle boundry.</param>
        /// <param name="P">The point of interest.</param>
        /// <returns>Returns true if a point resides within the bounds of a rectangle.</returns>
        public static bool PtInRect ([In] TRect ARect, [In] TPoint P) {
            return ARect.Contains(P);
        }
        
        /// <summary>Retrieves the coordinates of the rectangle formed by the intersection of two given rectangles.</summary>
        /// <param name="ARect">If IntersectRect determines that the rectangles intersect the receiving structure receives the parameters of the largest rectangle contained in both.</param>
        /// <param name="R1">First rectangle.</param>
        /// <param name="R2">Second rectangle.</param>
        /// <returns>Boolean indicating if the rectangles actually intersect.</returns>
        public static bool IntersectRect (out TRect ARect, [In] TRect R1, [In] TRect R2) {
            // ARect is an out parameter, so it is assigned on every call. Callers should still
            // read it only when the result is true.
            return R1.GetIntersect(R2, out ARect);
        }
        
        /// <summary>Indicates if a rectangle is empty.</summary>
        /// <param name="ARect">Structure describing source rectangle.</param>
        /// <returns>Boolean indicating if rectangle is empty.</returns>
        public static bool IsRectEmpty ([In] TRect ARect) {
            return ARect.IsEmpty();
        }
        
        /// <summary>Offsets a rectangles coordinates by a specified amount.</summary>
        /// <param name="ARect">The rectangle we want to offset</param>
        /// <param name="DX">The amount to offset by the X dimension</param>
        /// <param name="DY">The amount to offset by the Y dimension</param>
        /// <returns>Always returns true.</returns>
        public static bool OffsetRect (ref TRect ARect, int DX, int DY) {
            // The offset rectangle replaces the caller's variable through ref, and the result is
            // true on every call. Callers that test the result learn nothing from it.
            ARect = ARect.GetOffset(DX, DY);
            return true;
        }
        
        /// <summary>Determines the dimensions given a width, height, and top left corner.</summary>
        /// <remarks>
        /// Should you need a more elaborate rectangle construction, refer to the Rect and Create methods 
        /// for constructing one using a top,left point and bottom right point. 
        /// </remarks>
        /// <param name="ALeft">Left edge of rectangle.</param>
        /// <param name="ATop">Top edge of rectangle.</param>
        /// <param name="AWidth">Width of rectangle.</param>
        /// <param name="AHeight">Height of rectangle.</param>
        /// <returns>The rectangle with the specified attributes.</returns>
        public static TRect Bounds (int ALeft, int ATop, int AWidth, int AHeight) {
            // The last two arguments are a width and a height, not the right and bottom edges that
            // Rect takes.
            return Borland.Vcl.TRect.Bounds(ALeft, ATop, AWidth, AHeight);
        }
        
        /// <summary>Constructs a TPoint structure from input coordinates.</summary>
        /// <returns>TPoint structure with specified coordinates.</returns>
        /// <param name="AX">X coordinate of point</param>
        /// <param name="AY">Y coordinate of point</param>
        public static TPoint Point (int AX, int AY) {
            return TPoint.Create(AX, AY);
        }
        
        /// <summary>
        /// Both coordinates are short, so callers must narrow their values to the range
        /// -32768..32767 before calling.
        /// </summary>
        public static TSmallPoint SmallPoint (short AX, short AY) {
            return TSmallPoint.Create(AX, AY);
        }
        
        /// <summary>Determines the validity of a specific point.</summary>
        /// <param name="At">The point of interest</param>
        /// <returns>Whether the point is invalid. 	
        /// <para>Returns true if the point specified is invalid.</para>
        /// </returns>
        public static bool InvalidPoint ([In] TPoint At) {
            // Whether a point counts as invalid is decided by TPoint.IsInvalid, not here.
            return At.IsInvalid();
        }
        
        /// <summary>
        /// This is the unit's initialisation body, run last by the static constructor. It is
        /// currently empty.
        /// </summary>
        public static void InitializeUnit () {
        }
    }
}
