/*
 * Main window of a travel-time calculator: the user enters a distance and a speed, and the button
 * handler validates both, converts them when the measurement system is US, splits the quotient
 * into hours and minutes and shows a localized message. FormCreate calls InitForm, which chooses
 * labels, hints and a default speed by measurement system, fills in a sample currency amount, the
 * time and the locale, and routes application hints to the status bar. User-facing strings come
 * from resources looked up through LoadResString with keys of the form
 * "Main:TMainForm.Method:Name".
 */
using Borland.Delphi;

namespace Main
{
	using System;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Multilizer;
	using System.Globalization;
	[Borland.Delphi.TUnitName("Main")]
	public class TMainForm : TForm
	{
		public TMainMenu MainMenu1;
		public TMenuItem File1;
		public TMenuItem ExitMenu;
		public TMenuItem Help1;
		public TMenuItem AboutMenu;
		public TGroupBox DistanceGroup;
		public TEdit DistanceEdit;
		public TLabel DistanceLabel;
		public TGroupBox SpeedGroup;
		public TLabel SpeedLabel;
		public TEdit SpeedEdit;
		public TButton CalculateButton;
		public TLabel SpeedingFineLabel;
		public TLabel SpeedingFine;
		public TLabel CurrentTimeLabel;
		public TLabel CurrentTime;
		public TLabel CurrentLocaleLabel;
		public TLabel CurrentLocale;
		public TLabel CurrentLanguageLabel;
		public TLabel CurrentLanguage;
		public TStatusBar StatusBar1;

		private static string LoadResString(string Ident)
		{
			return Borland.Delphi.Units.System.LoadResString(typeof(Main.Units.Main), Ident);
		}

		public void CalculateButtonClick( object Sender)
		{
			int dist;
			int speed;
			int travelTime;
			int travelMin;
			string msg;
			// StrToIntDef yields -1 for text that is not an integer, so the dist < 0 test rejects
			// both unparsable and negative entries, while a distance of 0 is accepted.
			dist = SysUtils.StrToIntDef(DistanceEdit.Text, - 1);
			if (dist < 0)
			{
				Dialogs.MessageDlg(SysUtils.Format(LoadResString("Main:TMainForm.CalculateButtonClick:SInvalidDistance"), new object[]{DistanceEdit.Text}), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
				DistanceEdit.SetFocus();
			}
			else
			{
				speed = SysUtils.StrToIntDef(SpeedEdit.Text, - 1);
				// Zero is rejected along with bad input, which also keeps the later division and
				// modulo from dividing by zero.
				if (speed <= 0)
				{
					Dialogs.MessageDlg(SysUtils.Format(LoadResString("Main:TMainForm.CalculateButtonClick:SInvalidSpeed"), new object[]{SpeedEdit.Text}), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
					SpeedEdit.SetFocus();
				}
				else
				{
					// Both values are multiplied by the same factor, MILE_IN_METERS divided by
					// 1000, so the hours-and-minutes ratio stays about the same and differs only
					// through rounding each value to an integer.
					if (Multilizer.Units.I18N.MeasurementSystem == TMeasurementSystem.msUs)
					{
						dist = (int) Borland.Delphi.Units.System.Round((double)Multilizer.Units.I18N.MILE_IN_METERS * dist / 1000);
						speed = (int) Borland.Delphi.Units.System.Round((double)Multilizer.Units.I18N.MILE_IN_METERS * speed / 1000);
					}
					// Integer division gives whole hours and the remainder becomes minutes; for
					// example, 250 and 100 give 2 hours and round(3000 / 100) = 30 minutes.
					travelTime = dist / speed;
					// Math.Round rounds exact halves to the even integer, so distance 1 at speed
					// 120 gives 0.5 and then 0 minutes; distance 399 at speed 400 gives 59.85,
					// which becomes 60 and triggers the carry below.
					travelMin = (int) System.Math.Round((double)(60 * (dist % speed)) / speed);
					// A remainder just below the speed rounds up to 60 minutes, which carry into the hours.
					if (travelMin == 60)
					{
						travelTime = travelTime + 1;
						travelMin = 0;
					}
					// Zero and one hour use messages that take only the minutes; any other count
					// uses the message that takes hours and minutes.
					switch (travelTime)
					{
						case 0:
							msg = SysUtils.Format(LoadResString("Main:TMainForm.CalculateButtonClick:SCalculateMsg0"), new object[]{travelMin});
							break;
						
						case 1:
							msg = SysUtils.Format(LoadResString("Main:TMainForm.CalculateButtonClick:SCalculateMsg1"), new object[]{travelMin});
							break;
						
						default:
							msg = SysUtils.Format(LoadResString("Main:TMainForm.CalculateButtonClick:SCalculateMsgN"), new object[]{travelTime, travelMin});
							break;
						
					}
					Dialogs.MessageDlg(msg, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
				}
			}
		} 
		
		public void AboutMenuClick( object Sender)
		{
			Dialogs.MessageDlg(LoadResString("Main:TMainForm.AboutMenuClick:SAboutMsg"), TMsgDlgType.mtCustom, TMsgDlgButtons.mbOK, 0);
		} 
		
		public void ExitMenuClick( object Sender)
		{
			Close();
		} 
		
		public void FormCreate( object Sender)
		{
			InitForm();
		}
		/// <summary>
		/// Puts the long part of the application's current hint, as split by GetLongHint, into the
		/// status bar's simple text.
		/// </summary>
		internal void DisplayHint( object Sender)
		{
			StatusBar1.SimpleText = Controls.GetLongHint(Borland.Vcl.Units.Forms.Application.Hint);
		}

		internal void InitForm()
		{
			// DisplayHint is registered only here, so without this line the status bar text is
			// never set.
			Borland.Vcl.Units.Forms.Application.set_OnHint(new TNotifyEvent(DisplayHint));
			// The %m specifier formats 500 as a money amount using the current currency settings,
			// giving the sample fine shown on the form.
			SpeedingFine.Caption = SysUtils.Format("%m", new object[]{500d});
			// The time is captured once, so the label shows when the form was set up and is not
			// refreshed afterwards.
			TDateTime t = TDateTime.Now();
			CurrentTime.Caption = SysUtils.DateTimeToStr(t);
			CurrentLocale.Caption = CultureInfo.CurrentCulture.NativeName;
			CurrentLanguage.Caption = LoadResString("Main:TMainForm.InitForm:SLanguage");
			// Any measurement system other than metric takes the US branch, which defaults the
			// speed to 65 instead of 100 and loads the US-prefixed strings.
			if (Multilizer.Units.I18N.MeasurementSystem == TMeasurementSystem.msMetric)
			{
				DistanceEdit.Hint = LoadResString("Main:TMainForm.InitForm:SMetricDistanceHint");
				DistanceLabel.Caption = LoadResString("Main:TMainForm.InitForm:SMetricDistanceLabel");
				SpeedEdit.Text = "100";
				SpeedEdit.Hint = LoadResString("Main:TMainForm.InitForm:SMetricSpeedHint");
				SpeedLabel.Caption = LoadResString("Main:TMainForm.InitForm:SMetricSpeedLabel");
			}
			else
			{
				DistanceEdit.Hint = LoadResString("Main:TMainForm.InitForm:SUsDistanceHint");
				DistanceLabel.Caption = LoadResString("Main:TMainForm.InitForm:SUsDistanceLabel");
				SpeedEdit.Text = "65";
				SpeedEdit.Hint = LoadResString("Main:TMainForm.InitForm:SUsSpeedHint");
				SpeedLabel.Caption = LoadResString("Main:TMainForm.InitForm:SUsSpeedLabel");
			}
		}

		/// <summary>
		/// Forces the Main.Units.Main type, which LoadResString also names, to run its static setup
		/// when TMainForm is first initialized.
		/// </summary>
		static TMainForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Main.Units.Main).TypeHandle);
		}
		public TMainForm(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
		}
		
		/// <summary>
		/// CreateNew-style overload: Dummy and f are passed unchanged to the matching base
		/// constructor, defaulting to 0 and bmNormal.
		/// </summary>
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TMainForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.sm.bmNormal)] Borland.Vcl.sm f) : 
				base(AOwner, Dummy, f)
		{
		}

		/// <summary>
		/// Descriptor for TMainForm, linked to the TForm descriptor, with Create and CreateNew
		/// factories that mirror the two constructors and return the new form typed as object.
		/// </summary>
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public class TMainFormClass : Borland.Vcl.TForm.TFormClass
		{
			public static new TMainForm.TMainFormClass Instance;

			public TMainFormClass()
			{
				FInstanceTypeHandle = typeof(Main.TMainForm).TypeHandle;
				FClassParent = Borland.Vcl.TForm.TFormClass.Instance;
			} 

			override public object Create(System.ComponentModel.Component AOwner)
			{
				return new Main.TMainForm(AOwner);
			}

			override public object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.sm.bmNormal)] Borland.Vcl.sm f)
			{
				return new Main.TMainForm(AOwner, Dummy, f);
			}

			/// <summary>
			/// Creates the shared descriptor in Instance, then runs the TMainForm static constructor.
			/// </summary>
			static TMainFormClass()
			{
				TMainForm.TMainFormClass.Instance = new TMainForm.TMainFormClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Main.TMainForm).TypeHandle);
			}
		} 
	}
}
