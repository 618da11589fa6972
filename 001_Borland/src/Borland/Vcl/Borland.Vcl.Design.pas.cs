/*
 * Declares the enums, delegates and interfaces that the Vcl component, control, form, help and
 * designer code shares, with no method bodies and no state. Every enum is byte-backed, and its
 * members are numbered consecutively from zero, so a member's value is its position in the list.
 * The interfaces only list the calls an implementer must answer. The three that carry a Guid
 * attribute get a fixed COM interface identity, and the two marked ComVisible(false) are kept out
 * of COM.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

#region Namespace Borland.Vcl
namespace Borland.Vcl {
    /// <summary>
    /// Values are explicit ordinals. Inserting or reordering a member renumbers every later one,
    /// which changes what any stored or compared byte means.
    /// </summary>
    public enum ComponentStyle : byte
    {
        csInheritable = 0,
        csCheckPropAvail = 1,
        csSubComponent = 2,
        csTransient = 3
    }
    
    public delegate void ObjectEventHandler(object Sender);
    
    public delegate void ExceptionEventHandler(System.Exception E);
    
    public enum ShiftState : byte
    {
        ssShift = 0,
        Alt = 1,
        Ctrl = 2,
        ssLeft = 3,
        ssRight = 4,
        ssMiddle = 5,
        ssDouble = 6
    }
    
    public enum TextFormatOption : byte
    {
        sdDelimiter = 0,
        sdQuoteChar = 1,
        sdNameValueSeparator = 2,
        sdLineBreak = 3
    }
    
    public enum ToolBarStyle : byte
    {
        tbNoEdges = 0,
        tbHiliteHotTrack = 1,
        tbNoOffset = 2,
        tbNoMark = 3,
        tbNoEtchedEffect = 4
    }
    
    public enum ReplaceFlags : byte
    {
        rfReplaceAll = 0,
        rfIgnoreCase = 1
    }
    
    public enum AtlOption : byte
    {
        Atl = 0
    }
    
    public enum ControlState : byte
    {
        csLButtonDown = 0,
        csClicked = 1,
        csPalette = 2,
        csReadingState = 3,
        csAlignmentNeeded = 4,
        csFocusing = 5,
        csCreating = 6,
        csPaintCopy = 7,
        csCustomPaint = 8,
        csDestroyingHandle = 9,
        csDocking = 10
    }
    
    public enum ControlStyle : byte
    {
        csAcceptsControls = 0,
        csCaptureMouse = 1,
        csDesignInteractive = 2,
        csClickEvents = 3,
        csFramed = 4,
        csSetCaption = 5,
        csOpaque = 6,
        csDoubleClicks = 7,
        csFixedWidth = 8,
        csFixedHeight = 9,
        csNoDesignVisible = 10,
        csReplicatable = 11,
        csNoStdEvents = 12,
        csDisplayDragImage = 13,
        csReflector = 14,
        csActionClient = 15,
        csMenuEvents = 16,
        csNeedsBorderPaint = 17,
        csParentBackground = 18
    }
    
    internal enum AtoFlag : byte
    {
        Ato = 0
    }
    
    public enum FormState : byte
    {
        fsCreating = 0,
        fsVisible = 1,
        fsShowing = 2,
        fsModal = 3,
        fsCreatedMDIChild = 4,
        fsActivated = 5
    }
    
    public enum OwnerDrawState : byte
    {
        odSelected = 0,
        odGrayed = 1,
        odDisabled = 2,
        odChecked = 3,
        odFocused = 4,
        odDefault = 5,
        odHotLight = 6,
        odInactive = 7,
        odNoAccel = 8,
        odNoFocusRect = 9,
        /// <summary>
        /// The two reserved members hold 10 and 11 so that odComboBoxEdit stays at 12; dropping
        /// them would move it to 10.
        /// </summary>
        odReserved1 = 10,
        odReserved2 = 11,
        odComboBoxEdit = 12
    }
    
    public enum AtmOption : byte
    {
        Atm = 0
    }
    
    public enum FormStoredProperty : byte
    {
        sfLeft = 0,
        sfTop = 1,
        sfWidth = 2,
        sfHeight = 3,
        sfFont = 4,
        sfDesignSize = 5
    }
    
    public delegate void DataModuleEventHandler(TDataModule DataModule);
    
    public enum AtnOption : byte
    {
        Atn = 0
    }
    
    public enum ComponentState : byte
    {
        csLoading = 0,
        csReading = 1,
        csWriting = 2,
        csDestroying = 3,
        csDesigning = 4,
        csAncestor = 5,
        csUpdating = 6,
        csFixups = 7,
        csFreeNotification = 8,
        csInline = 9,
        csDesignInstance = 10,
        csNotificationSent = 11
    }
    
    /// <summary>
    /// Has the same signature as DataModuleEventHandler but is a separate delegate type, so a
    /// delegate of one type cannot be assigned to a variable of the other without wrapping it.
    /// </summary>
    public delegate void DataModuleActionHandler(TDataModule DataModule);
    
    public enum CustomDrawState : byte
    {
        cdsSelected = 0,
        cdsGrayed = 1,
        cdsDisabled = 2,
        cdsChecked = 3,
        cdsFocused = 4,
        cdsDefault = 5,
        cdsHot = 6,
        cdsMarked = 7,
        cdsIndeterminate = 8
    }
    
    /// <summary>
    /// Matches ObjectEventHandler's signature but is a distinct type; C# does not convert between
    /// delegate types just because their parameters agree.
    /// </summary>
    internal delegate void InternalObjectNotify(object Sender);
    
    /// <summary>
    /// Likewise not interchangeable with ExceptionEventHandler, despite taking the same parameter.
    /// </summary>
    internal delegate void InternalExceptionNotify(System.Exception E);
    
    internal enum ShortCutEventKind : byte
    {
        crDisabled = 0,
        crClicked = 1,
        crShortCutMoved = 2,
        crShortCutFreed = 3
    }
    
    internal enum StretchMode : byte
    {
        sNone = 0,
        sReg = 1,
        sStretch = 2,
        sOther = 3
    }
    
    internal enum AnimationType : byte
    {
        atSlideNeg = 0,
        atSlidePos = 1,
        atBlend = 2
    }
        
    /// <summary>
    /// CLSCompliant(false) marks the interface as outside the Common Language Specification.
    /// ComVisible(false) hides it from COM clients even when the assembly is COM-visible.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public interface IComponentHost
    {
        void set_Name([In] [TComponentName] string NewName);
        bool UpdateAction(TBasicAction Action);
        void SetParentComponent(System.ComponentModel.Component Value);
        bool HasParent();
        System.ComponentModel.Component GetParentComponent();
        bool ExecuteAction(TBasicAction Action);
        void WriteState(TWriter Writer);
        void ValidateInsert(System.ComponentModel.Component AComponent);
        void ValidateContainer(System.ComponentModel.Component AComponent);
        void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName);
        void Updated();
        void Updating();
        void SetChildOrder(System.ComponentModel.Component Child, int Order);
        /// <summary>
        /// Has the same parameter as set_Name above. No Name property is declared, so set_Name is
        /// an ordinary method, and an implementer must supply both methods separately.
        /// </summary>
        void SetName([In] [TComponentName] string NewName);
        void ReadState(TReader Reader);
        void PaletteCreated();
        void Notification(System.ComponentModel.Component AComponent, TOperation Operation);
        void Loaded();
        System.ComponentModel.Component GetChildParent();
        System.ComponentModel.Component GetChildOwner();
        void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root);
    }
    
    [CLSCompliant(false)]
    [ComVisible(false)]
    public interface IComponentPersistence
    {
        IDesignerNotify GetRootDesigner();
        string GetNamePath();
        void Assign(System.MarshalByRefObject Source);
        System.MarshalByRefObject GetOwner();
        void DefineProperties(TFiler Filer);
        void AssignTo(System.MarshalByRefObject Dest);
    }
    
    public interface IControl
    {
        /// <summary>
        /// Browsable(false) keeps the property out of property browsers such as a designer's grid.
        /// The same holds for every property with this attribute in this interface and in
        /// IDesignerHook.
        /// </summary>
        [Browsable(false)]
        TDragMode DragMode { get; set; }
        /// <summary>
        /// HookDelegate and UnhookDelegate name the event by a string, so a misspelt event name is
        /// not caught at compile time.
        /// </summary>
        void HookDelegate(string EventName, System.MulticastDelegate Handler);
        [Browsable(false)]
        TPopupMenu PopupMenu { get; set; }
        void UnhookDelegate(string EventName, System.MulticastDelegate Handler);
        /// <summary>
        /// Msg is passed by ref, so an implementation can change the message in place and the
        /// caller sees the change. The same is true of IsDesignMsg in IDesignerHook.
        /// </summary>
        void WndProc(ref TMessage Msg);
        void RestoreWndProc();
        TFont GetFont();
        [Browsable(false)]
        bool MouseCapture { get; set; }
    }

    public interface IDesignCollection
    {
        int GetAttrCount();
        string GetAttr(int Index);
        string GetItemAttr(int Index, int ItemIndex);
    }
    
    public interface IDesignCollectionItem
    {
        System.MarshalByRefObject GetOwner();
    }
    
    /// <summary>
    /// The Guid fixes the COM interface ID. COM clients bind to that ID, so changing it breaks
    /// them.
    /// </summary>
    [Guid("B971E807-E3A6-11D1-AAB1-00C04FB16FBC")]
    public interface IDesignerNotify : IServiceProvider
    {
        /// <summary>
        /// Because IDesignerNotify extends IServiceProvider, an implementer must also supply
        /// GetService(Type) along with these two methods.
        /// </summary>
        void Modified();
        void Notification(System.MarshalByRefObject AnObject, TOperation Operation);
    }

    [Guid("B0FC9364-5F0E-11D3-A3B9-00C04F79AD3A")]
    public interface ICustomHelpViewer
    {
        string GetViewerName();
        int UnderstandsKeyword([In] string HelpString);
        TStringList GetHelpStrings([In] string HelpString);
        bool CanShowTableOfContents();
        void ShowTableOfContents();
        void ShowHelp([In] string HelpString);
        void NotifyID([In] int ViewerID);
        void SoftShutDown();
        void ShutDown();
    }

    [Guid("1FB62321-44A7-11D0-9E93-0020AF3D82DA")]
    public interface IChangeNotifier
    {
        void Changed();
    }

    /// <summary>
    /// IServiceProvider already comes in through IDesignerNotify, so listing it again adds no
    /// member.
    /// </summary>
    public interface IDesignerHook : IDesignerNotify, IServiceProvider
    {
        [Browsable(false)]
        TCustomForm Form { get; set; }
        [Browsable(false)]
        bool IsControl { get; set; }
        bool IsDesignMsg(TControl Sender, ref TMessage Message);
        void PaintGrid();
        void PaintMenu();
        /// <summary>
        /// Its signature matches IComponentHost.ValidateRename, so a class implementing both
        /// interfaces can satisfy both with one public method.
        /// </summary>
        void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName);
        string UniqueName([In] string BaseName);
        System.ComponentModel.Component GetRoot();
    }
}
#endregion
