/*
 * Drives the Dcalc main window on the test thread through Windows Forms and checks what it shows.
 * Create sets I18N.MeasurementSystem first and then builds the form with Application.CreateForm,
 * so the chosen system is in place while the form is made. Message performs a user action while a
 * timer finds the modal box it opens, keeps the box's label text and closes it; Calculate fills
 * both boxes and clicks through Message. Parallel runs are off because the tests share I18N's
 * static state, Forms.Application and the thread's UI culture.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Borland.Vcl.Units;
using Main;
using Multilizer;
using Multilizer.Units;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DcalcTests {
    /// <summary>Run by the command-line test in a process of its own: makes the main window as Dcalc does and prints what it shows.</summary>
    static void Main () {
        // Runs the Dcalc unit's static constructor before any form exists. The lang test expects
        // the culture from the command line to be in force by the time Create builds the form.
        RuntimeHelpers.RunClassConstructor(typeof(Dcalc.Units.Dcalc).TypeHandle);
        TMainForm form = Create(I18N.MeasurementSystem);
        // UTF-8 here and in the parent's StandardOutputEncoding keep the currency sign and the
        // native culture name intact across the pipe.
        Console.OutputEncoding = Encoding.UTF8;
        Console.Write(form.SpeedingFine.Caption + "|" + form.CurrentLocale.Caption);
    }

    /// <summary>The main window as Application.CreateForm makes it from its form file, shown.</summary>
    static TMainForm Create (TMeasurementSystem system) {
        I18N.MeasurementSystem = system;
        object form = null;
        Forms.Application.CreateForm(TMainForm.TMainFormClass.Instance, ref form);
        ((TMainForm)form).DistanceEdit.FindForm().Show();
        return (TMainForm)form;
    }

    /// <summary>Does what the user does and returns the text of the message box that it opens, closing the box.</summary>
    static string Message (Action userAction) {
        string text = null;
        // ShowDialog blocks inside userAction, so a Windows Forms timer polls every 50 ms for the
        // modal box; it ticks on this thread within the modal loop. If no box opens, text stays
        // null.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) => {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
            if (box == null) return;
            timer.Stop();
            text = box.Controls.OfType<Label>().Single().Text;
            box.Close();
        };
        timer.Start();
        userAction();
        timer.Dispose();
        return text;
    }

    static string Calculate (TMainForm form, string distance, string speed) {
        form.DistanceEdit.Text = distance;
        form.SpeedEdit.Text = speed;
        return Message(form.CalculateButton.PerformClick);
    }

    [Fact]
    public void StartShowsTheLocaleDetails () {
        TMainForm form = Create(TMeasurementSystem.msMetric);
        Assert.Equal(500m.ToString("C"), form.SpeedingFine.Caption);
        // Only the date part, before the first space, is compared, since the time moves on.
        Assert.Equal(DateTime.Now.ToString("d"), form.CurrentTime.Caption.Split(' ')[0]);
        Assert.Equal(CultureInfo.CurrentCulture.NativeName, form.CurrentLocale.Caption);
        Assert.Equal("English", form.CurrentLanguage.Caption);
    }

    [Fact]
    public void MeasurementSystemPicksLabelsDefaultSpeedAndUnits () {
        TMainForm metric = Create(TMeasurementSystem.msMetric);
        Assert.Equal(new[] { "Kilometers:", "Kilometers per hour:", "100" }, new[] { metric.DistanceLabel.Caption, metric.SpeedLabel.Caption, metric.SpeedEdit.Text });
        Assert.Equal("Driving time is 2 hours 0 minutes.", Calculate(metric, "100", "50"));
        TMainForm us = Create(TMeasurementSystem.msUs);
        Assert.Equal(new[] { "Miles:", "Miles per hour:", "65" }, new[] { us.DistanceLabel.Caption, us.SpeedLabel.Caption, us.SpeedEdit.Text });
        // 100 miles are 161 km and 50 mph 80 km/h: 2 hours and 60 * 1 / 80 minutes.
        Assert.Equal("Driving time is 2 hours 1 minutes.", Calculate(us, "100", "50"));

        CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        // The en-US UI culture gives the US system, and en-GB gives metric.
        I18N.DetectMeasurementSystem();
        Assert.Equal(TMeasurementSystem.msUs, I18N.MeasurementSystem);
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");
        I18N.DetectMeasurementSystem();
        Assert.Equal(TMeasurementSystem.msMetric, I18N.MeasurementSystem);
        Thread.CurrentThread.CurrentUICulture = ui;
    }

    [Theory]
    [InlineData("50", "Driving time is 30 minutes.")]
    [InlineData("150", "Driving time is 1 hour 30 minutes.")]
    [InlineData("250", "Driving time is 2 hours 30 minutes.")]
    public void CalculateHasAMessageForNoneOneAndMoreHours (string distance, string message) {
        // At 100 km/h, 50 km is 30 minutes with no hours part, 150 km uses the singular "hour" and
        // 250 km the plural.
        Assert.Equal(message, Calculate(Create(TMeasurementSystem.msMetric), distance, "100"));
    }

    [Fact]
    public void BadInputIsRefusedAndFocused () {
        TMainForm form = Create(TMeasurementSystem.msMetric);
        Assert.Equal("\"abc\" is not a valid distance.", Calculate(form, "abc", "100"));
        Assert.True(form.DistanceEdit.Focused);
        // Distance 0 passes and speed 0 is refused, so focus moves to the speed box.
        Assert.Equal("\"0\" is not a valid speed.", Calculate(form, "0", "0"));
        Assert.True(form.SpeedEdit.Focused);
    }

    [Fact]
    public void AboutShowsTheMessageAndExitCloses () {
        TMainForm form = Create(TMeasurementSystem.msMetric);
        Form window = form.DistanceEdit.FindForm();
        Assert.Equal("Driving Time calculates how long a trip takes.", Message(() => form.AboutMenu.PerformClick()));
        form.ExitMenu.PerformClick();
        Assert.True(window.IsDisposed);
    }

    [Fact]
    public void HintOfTheBoxUnderTheMouseReachesTheStatusBar () {
        TMainForm form = Create(TMeasurementSystem.msUs);
        // OnMouseEnter is protected, so reflection raises MouseEnter as the mouse would. TEdit
        // then sets Application.Hint, whose OnHint handler is expected to fill the status bar.
        MethodInfo raise = typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
        raise.Invoke(form.SpeedEdit, new object[] { EventArgs.Empty });
        Assert.Equal("Enter the speed in miles per hour", form.StatusBar1.SimpleText);
        typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.SpeedEdit, new object[] { EventArgs.Empty });
        Assert.Equal("", form.StatusBar1.SimpleText);
    }

    [Fact]
    public void LangOptionSetsTheCultureBeforeTheWindowIsMade () {
        // "/lang:" is empty, "/language:fr" another option, "fr-FR" no option: only -LANG:de-DE is taken.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(DcalcTests).Assembly.CodeBase).LocalPath + "\" /lang: /language:fr fr-FR -LANG:de-DE") {
            UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8
        };
        Process child = Process.Start(start);
        // Reading all output before WaitForExit keeps the child from blocking on a full pipe.
        string shown = child.StandardOutput.ReadToEnd();
        child.WaitForExit();
        CultureInfo german = new CultureInfo("de-DE");
        // Main prints the fine and the locale joined by '|', and both are expected in German
        // formatting.
        Assert.Equal(500m.ToString("C", german) + "|" + german.NativeName, shown);
    }
}
