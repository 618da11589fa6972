/*
 * Declares two boolean-like enums, small callback interfaces and delegate types for the Delphi
 * runtime layer. Nothing here holds state or runs code, so there is no call order to keep.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi {
    /// <summary>
    /// MaxValue is -1, the sbyte with all eight bits set, so the two members mark the all-clear and
    /// all-set byte patterns.
    /// </summary>
    [TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool))]
    [TSubrange]
    public enum ByteBool : sbyte
    {
        MinValue = 0,
        MaxValue = -1,
    }
    
    public interface IFreeNotify
    {
        void BeforeFree();
    }
    
    public interface IProxySystemSupport
    {
        bool GetMethodAddress([TAliasType(typeof(TClass))] TClass AClass, [In] string AName, out global::System.Reflection.MemberInfo ACode);
    }
    
    public interface ITextDeviceFactory
    {
        int Open(Text t, ushort Mode);
        int Close(Text t);
    }
    
    public enum TTextLineBreakStyle : byte
    {
        LF = 0,
        CRLF = 1,
    }
    
    public delegate void TVCLFreeNotify(object AInstance);
    
    public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);

    public delegate void TVCLInitLocaleOverride();

    /// <summary>
    /// Same pattern over a 16-bit short, where -1 sets all sixteen bits.
    /// </summary>
    [TSubrange]
    [TInt32Subrange(-2147483648, 2147483647, typeof(WordBool))]
    public enum WordBool : short
    {
        MinValue = 0,
        MaxValue = -1,
    }
    
    public delegate void _FinalizeHandler();
}
