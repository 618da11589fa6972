// Stand-in for the forms and standard controls of the Borland.Vcl library (units Forms, StdCtrls,
// ComCtrls, Menus), built on Windows Forms; the library cannot be had here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl {
    public enum sm { bmNormal }

    public class TCustomForm : TControl {
        /// <summary>The window that shows the form.</summary>
        internal readonly Form Window = new Form();

        public TCustomForm (Component AOwner) : base(AOwner) { }

        public void Close () {
            Window.Close();
        }
    }

    public class TForm : TCustomForm {
        /// <summary>
        /// Reads the form file of the class (the resource named after the class, ending in .nfm),
        /// creates its components into the fields of the same name, sets their properties, binds
        /// their events to the handlers named there, and fires OnCreate.
        /// </summary>
        public TForm (Component AOwner) : base(AOwner) {
            if (GetType() == typeof(TForm)) return;
            string name = GetType().FullName + ".nfm";
            Stream stream = GetType().Assembly.GetManifestResourceStream(name);
            // A missing form resource throws MissingManifestResourceException here, where the VCL
            // raises EResNotFound.
            if (stream == null) throw new MissingManifestResourceException(name);
            TNotifyEvent onCreate = null;
            Stack<object> parents = new Stack<object>();
            using (StreamReader reader = new StreamReader(stream)) {
                for (string line; (line = reader.ReadLine()) != null; ) {
                    line = line.Trim();
                    if (line.StartsWith("object ")) {
                        string[] decl = line.Substring(7).Split(':');
                        parents.Push(parents.Count == 0 ? Window : CreateComponent(decl[0].Trim(), decl[1].Trim(), parents.Peek()));
                    } else if (line == "end") {
                        parents.Pop();
                    } else if (line.Length > 0) {
                        int eq = line.IndexOf('=');
                        string property = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                        object target = parents.Peek();
                        if (property.StartsWith("On")) {
                            TNotifyEvent handler = (TNotifyEvent)Delegate.CreateDelegate(typeof(TNotifyEvent), this, value);
                            if (target == Window && property == "OnCreate") onCreate = handler;
                            else target.GetType().GetEvent(property.Substring(2)).AddEventHandler(target, new EventHandler((sender, e) => handler(sender)));
                        } else {
                            // Only quoted strings and whole numbers are read as values, and
                            // Caption is set as the Windows Forms Text. The VCL reader also takes
                            // values such as True or enumeration identifiers, which make int.Parse
                            // throw here.
                            target.GetType().GetProperty(property == "Caption" ? "Text" : property).SetValue(target,
                                value.StartsWith("'") ? value.Substring(1, value.Length - 2).Replace("''", "'") : (object)int.Parse(value));
                        }
                    }
                }
            }
            if (onCreate != null) onCreate(this);
        }

        /// <summary>CreateNew: a form with no components.</summary>
        public TForm (Component AOwner, int Dummy, sm f) : base(AOwner) {
        }

        private object CreateComponent (string name, string className, object parent) {
            object component = Activator.CreateInstance(typeof(TForm).Assembly.GetType("Borland.Vcl." + className, true));
            GetType().GetField(name).SetValue(this, component);
            if (component is Control) {
                ((Control)component).Name = name;
                ((Control)parent).Controls.Add((Control)component);
            } else if (component is MainMenu) {
                Window.Menu = (MainMenu)component;
            } else {
                ((Menu)parent).MenuItems.Add((MenuItem)component);
            }
            return component;
        }

        /// <summary>Class descriptor for TForm.</summary>
        public class TFormClass : TControl.TControlClass {
            public static new TFormClass Instance;

            public TFormClass () {
                FInstanceTypeHandle = typeof(TForm).TypeHandle;
                FClassParent = TControl.TControlClass.Instance;
            }

            static TFormClass () {
                Instance = new TFormClass();
            }

            public override object Create (Component AOwner) {
                return new TForm(AOwner);
            }

            public virtual object CreateNew (Component AOwner, int Dummy, sm f) {
                return new TForm(AOwner, Dummy, f);
            }
        }
    }

    public class TDataModule : Component { }

    public class TApplication : Component {
        private TForm FMainForm;
        private string FHint = "";
        private TNotifyEvent FOnHint;

        public void Initialize () {
            Application.EnableVisualStyles();
        }

        /// <summary>Creates a form through its descriptor; the first one becomes the main form.</summary>
        public void CreateForm (TControl.TControlClass InstanceClass, ref object Reference) {
            Reference = InstanceClass.Create(this);
            if (FMainForm == null) FMainForm = (TForm)Reference;
        }

        /// <summary>Shows the main form and runs until it closes.</summary>
        public void Run () {
            Application.Run(FMainForm.Window);
        }

        /// <summary>The hint of the control under the mouse; OnHint is fired when it changes.</summary>
        public string Hint {
            get { return FHint; }
            set {
                if (FHint == value) return;
                FHint = value;
                if (FOnHint != null) FOnHint(this);
            }
        }

        public void set_OnHint (TNotifyEvent Value) {
            FOnHint = Value;
        }
    }

    public class TMainMenu : MainMenu { }

    public class TMenuItem : MenuItem { }

    public class TPopupMenu : ContextMenu { }

    public class TGroupBox : GroupBox { }

    public class TButton : Button { }

    public class TLabel : Label {
        public TLabel () {
            AutoSize = true;
        }

        public string Caption {
            get { return Text; }
            set { Text = value; }
        }
    }

    public class TEdit : TextBox {
        /// <summary>Becomes Application.Hint while the mouse is over the box.</summary>
        public string Hint { get; set; }

        public TEdit () {
            MouseEnter += (sender, e) => Units.Forms.Application.Hint = Hint ?? "";
            MouseLeave += (sender, e) => Units.Forms.Application.Hint = "";
        }

        public void SetFocus () {
            Focus();
        }
    }

    public class TStatusBar : StatusBar {
        public string SimpleText {
            get { return Text; }
            set { Text = value; }
        }
    }
}

namespace Borland.Vcl.Units {
    public sealed class Forms {
        public static TApplication Application = new TApplication();
    }

    public sealed class Menus { }

    public sealed class ComCtrls { }

    public sealed class StdCtrls { }
}
