/*
 * Republishes members that TCustomControlAction already provides, so that this action shows them
 * in property browsers with declared defaults. Each property, shortcut accessor and event hides
 * the inherited member of the same name and forwards straight to it, so no state lives here and
 * all behaviour stays in the base class. The event accessors take a lock on the instance while
 * forwarding. A static constructor forces the Units.Controls type to initialize, and the nested
 * descriptor class pairs a shared Instance with a Create factory that builds TControlAction
 * objects from an owner.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	/// <summary>
	/// The attribute records Borland.Vcl.Controls as the unit name, separate from the namespace the
	/// class sits in.
	/// </summary>
	[Borland.Delphi.TUnitName("Borland.Vcl.Controls")]
	public class TControlAction : TCustomControlAction
	{
		/// <summary>
		/// Every property below follows one pattern: the getter and setter call the base member, so
		/// any checks or side effects are those of the base; only the Browsable and DefaultValue
		/// metadata are added, and here the default is given as a short rather than a bool.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public bool AutoCheck
		{
			get
			{
				return base.AutoCheck;
			}
			set
			{
				base.AutoCheck = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string Caption
		{
			get
			{
				return base.Caption;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Caption = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public bool Checked
		{
			get
			{
				return base.Checked;
			}
			set
			{
				base.Checked = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public TPopupMenu DropdownMenu
		{
			get
			{
				return base.DropdownMenu;
			}
			set
			{
				base.DropdownMenu = value;
			}
		}
		
		/// <summary>
		/// Enabled, like Visible further down, declares a default of -1, whereas AutoCheck, Checked
		/// and EnableDropdown declare 0; DefaultValue is metadata only and does not set the value
		/// an action starts with.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short)(-1)), System.ComponentModel.Browsable(true)]
		public bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public bool EnableDropdown
		{
			get
			{
				return base.EnableDropdown;
			}
			set
			{
				base.EnableDropdown = value;
			}
		}
		
		
		[System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.Browsable(true)]
		public int GroupIndex
		{
			get
			{
				return base.GroupIndex;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.GroupIndex = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute(0), System.ComponentModel.Browsable(true)]
		public Borland.Vcl.THelpContext HelpContext
		{
			get
			{
				return base.HelpContext;
			}
			set
			{
				base.HelpContext = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.HelpKeyword = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public Borland.Vcl.THelpType HelpType
		{
			get
			{
				return base.HelpType;
			}
			set
			{
				base.HelpType = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string Hint
		{
			get
			{
				return base.Hint;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Hint = value;
			}
		}
		
		/// <summary>
		/// ImageIndex carries TImageIndex on the property, on the getter's return and on the
		/// setter's parameter, and declares -1 as its default.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(- 1), System.ComponentModel.Browsable(true), TImageIndex]
		public int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				return base.ImageIndex;
			}
			[param: TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		
		
		[System.ComponentModel.DefaultValueAttribute((short)0), System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TShortCut ShortCut
		{
			get
			{
				return base.ShortCut;
			}
			set
			{
				base.ShortCut = value;
			}
		}
		
		/// <summary>
		/// SecondaryShortCuts is exposed as explicit get_ and set_ methods instead of a property;
		/// both pass the list object straight through to the base member.
		/// </summary>
		public TShortCutList get_SecondaryShortCuts()
		{
			return base.SecondaryShortCuts;
		}

		public void set_SecondaryShortCuts([System.Runtime.InteropServices.In] TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}

		/// <summary>
		/// Returns whatever the base stored_SecondaryShortCuts reports, unchanged.
		/// </summary>
		public bool stored_SecondaryShortCuts()
		{
			return base.stored_SecondaryShortCuts();
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1)), System.ComponentModel.Browsable(true)]
		public bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		
		/// <summary>
		/// Synchronized on an instance method locks the object itself, so this getter, the setter
		/// and the add and remove accessors below are serialized per action; the lock covers only
		/// these wrappers, not code that reaches the base members directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExecute()
		{
			return base.get_OnExecute();
		} 
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExecute( TNotifyEvent Value)
		{
			base.set_OnExecute(Value);
		} 
		
		/// <summary>
		/// Adding or removing here applies the handler to the base OnExecute event, so the handler
		/// lands in the base's own event storage.
		/// </summary>
		public event TNotifyEvent OnExecute
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnExecute += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExecute -= value;
			}
		} 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public THintEvent get_OnHint()
		{
			return base.get_OnHint();
		} 
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnHint( THintEvent Value)
		{
			base.set_OnHint(Value);
		} 
		
		public event THintEvent OnHint
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		} 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		} 
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnUpdate( TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		} 
		
		public event TNotifyEvent OnUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnUpdate += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnUpdate -= value;
			}
		} 

		/// <summary>
		/// Running the Units.Controls class constructor here makes that type's static setup happen
		/// when TControlAction is first initialized; the runtime runs a class constructor at most
		/// once, so repeated calls do no further work.
		/// </summary>
		static TControlAction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Controls).TypeHandle);
		}
		/// <summary>
		/// The owner is passed unchanged to the base constructor.
		/// </summary>
		public TControlAction(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
		}

		/// <summary>
		/// Run-time descriptor for TControlAction: it records the instance type handle and the
		/// parent descriptor, and builds instances through Create.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class TControlActionClass : Borland.Vcl.TCustomControlAction.TCustomControlActionClass
		{
			public static new TControlAction.TControlActionClass Instance;

			/// <summary>
			/// FClassParent links to the shared Instance of the TCustomControlActionClass
			/// descriptor, forming a chain that mirrors the inheritance; it is read during
			/// construction, so the parent's Instance must already be assigned for the link to be
			/// set.
			/// </summary>
			public TControlActionClass()
			{
				FInstanceTypeHandle = typeof(Borland.Vcl.TControlAction).TypeHandle;
				FClassParent = Borland.Vcl.TCustomControlAction.TCustomControlActionClass.Instance;
			} 

			/// <summary>
			/// Returns the new action typed as object, so code holding only the descriptor can
			/// create a TControlAction without naming the type.
			/// </summary>
			override public object Create(System.ComponentModel.Component AOwner)
			{
				return new Borland.Vcl.TControlAction(AOwner);
			}

			/// <summary>
			/// Creates the single shared descriptor in Instance, then runs the TControlAction static
			/// constructor so the unit setup follows.
			/// </summary>
			static TControlActionClass()
			{
				TControlAction.TControlActionClass.Instance = new TControlAction.TControlActionClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TControlAction).TypeHandle);
			}
		} 
	}
}	
