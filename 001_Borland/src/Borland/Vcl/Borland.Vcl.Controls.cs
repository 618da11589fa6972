/*
 * Paints a control through a canvas that is bound to the device context carried by a paint
 * message. The nested class-reference type keeps a shared instance, creates controls from an
 * owner, and links to the parent class reference. WMPaint locks the canvas, attaches the message's
 * context, calls the overridable Paint, then detaches and unlocks in reverse order. Dispose
 * releases mouse capture if this control holds it, frees the canvas, then disposes the base.
 */
namespace Borland.Vcl
{
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl.Units;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    [TUnitName("Borland.Vcl.Controls")]
    public class TGraphicControl : TControl
    {
        
        static TGraphicControl()
        {
            // Ensures the Controls static initialization has run before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
        }

        [CLSCompliant(false), ComVisibleAttribute(false)]
        public class TGraphicControlClass : TControl.TControlClass
        {
            public static new TGraphicControl.TGraphicControlClass Instance;

            public TGraphicControlClass() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(Borland.Vcl.TGraphicControl).TypeHandle;
                this.FClassParent = Borland.Vcl.TControl.TControlClass.Instance;
            }
            
            static TGraphicControlClass()
            {
                // The shared Instance is assigned before TGraphicControl's static initialization
                // is triggered.
                TGraphicControl.TGraphicControlClass.Instance = new TGraphicControl.TGraphicControlClass();
                RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TGraphicControl).TypeHandle);
            }

            public override object Create(Component AOwner)
            {
                return new TGraphicControl(AOwner);
            }
        }
        internal TCanvas FCanvas;

        internal TCanvas GetCanvas()
        {
            return FCanvas;
        }

        [MessageMethod(15)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            // A DC of 0 means nothing is painted and the canvas is left untouched.
            if (Message.DC != 0)
            {
                this.Canvas.Lock();
                // The nested finally blocks reset Handle to 0 and then unlock even if Paint
                // throws, so the canvas never keeps the message's DC.
                try
                {
                    this.Canvas.Handle = Message.DC;
                    try
                    {
                        this.Paint();
                    }
                    finally
                    {
                        this.Canvas.Handle = 0;
                    }
                }
                finally
                {
                    this.Canvas.Unlock();
                }
            }
        }

        /// <summary>
        /// Empty by default; descendants draw on Canvas here, which holds the message's DC only
        /// during WMPaint.
        /// </summary>
        protected internal virtual void Paint()
        {
        }

        protected internal TCanvas Canvas
        {
            get
            {
                return this.GetCanvas();
            }
        }

        public TGraphicControl(Component AOwner) : 
                base(AOwner)
        {
            // The canvas belongs to this control and is freed in Dispose.
            FCanvas = new TControlCanvas();
            (this.FCanvas as TControlCanvas).Control = this;
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Clears capture if this control holds it, so Controls keeps no reference to a
                // disposed control.
                if (object.Equals(Controls.CaptureControl, this))
                {
                    Controls.SetCaptureControl(null);
                }
                FCanvas.Free();
                base.Dispose();
                // Disposed_ makes a second call do nothing.
                this.Disposed_ = true;
            }
        }
    }
}
