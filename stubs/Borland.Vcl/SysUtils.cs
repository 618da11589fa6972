// Stand-in for the units SysUtils and Dialogs of the Borland.Vcl library, built on the .NET
// Framework and Windows Forms; the library cannot be had here.
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Borland.Vcl {
    public struct TDateTime {
        internal DateTime Value;

        public static TDateTime Now () {
            return new TDateTime { Value = DateTime.Now };
        }
    }

    public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }

    [Flags]
    public enum TMsgDlgButtons { mbOK = 4 }
}

namespace Borland.Vcl.Units {
    public sealed class SysUtils {
        /// <summary>The whole number that S holds, or Default when it holds none.</summary>
        public static int StrToIntDef (string S, int Default) {
            int result;
            return int.TryParse(S, NumberStyles.AllowLeadingWhite | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result) ? result : Default;
        }

        /// <summary>Fills %s (text), %d (whole number) and %m (money of the current culture) from Args in turn; %% is %.</summary>
        public static string Format (string Format, object[] Args) {
            int next = 0;
            return Regex.Replace(Format, "%([%sdm])", match => {
                switch (match.Groups[1].Value[0]) {
                    case '%': return "%";
                    case 'd': return Convert.ToInt64(Args[next++]).ToString();
                    case 'm': return Convert.ToDecimal(Args[next++]).ToString("C");
                    default: return Convert.ToString(Args[next++]);
                }
            });
        }

        /// <summary>Date and time in the current culture's short date and long time formats.</summary>
        public static string DateTimeToStr (TDateTime DateTime) {
            return DateTime.Value.ToString("G");
        }
    }

    public sealed class Dialogs {
        /// <summary>Shows Msg in a modal box with an OK button and the icon of its type; returns the modal result.</summary>
        public static int MessageDlg (string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx) {
            Icon[] icons = { SystemIcons.Warning, SystemIcons.Error, SystemIcons.Information, SystemIcons.Question, null };
            using (Form box = new Form()) {
                box.Text = DlgType == TMsgDlgType.mtCustom ? Application.ProductName : DlgType.ToString().Substring(2);
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MinimizeBox = box.MaximizeBox = box.ShowInTaskbar = false;
                box.StartPosition = FormStartPosition.CenterScreen;
                Label text = new Label { Text = Msg, AutoSize = true, Left = 64, Top = 24 };
                box.Controls.Add(new PictureBox { Image = icons[(int)DlgType]?.ToBitmap(), Left = 16, Top = 16, Size = new Size(32, 32) });
                box.Controls.Add(text);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                box.Controls.Add(ok);
                box.AcceptButton = ok;
                box.ClientSize = new Size(Math.Max(text.PreferredWidth + 88, 200), text.PreferredHeight + 88);
                ok.Location = new Point((box.ClientSize.Width - ok.Width) / 2, box.ClientSize.Height - ok.Height - 16);
                return (int)box.ShowDialog();
            }
        }
    }
}
