// Test helper: runs each test body on one UI thread, answers the message boxes the code shows, and
// makes Application.StartupPath the bin folder where every part is installed, as for the programs.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Ui
{
    [DllImport("__Internal")]
    private static extern int mono_runtime_set_main_args(int argc, string[] argv);

    private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    /// <summary>Text of every message box closed so far, in order.</summary>
    public static readonly List<string> Boxes = new List<string>();
    public static readonly string Bin = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
    public static readonly string Data = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/WELSAVO/WebScan";

    static Ui()
    {
        mono_runtime_set_main_args(1, new[] { Path.Combine(Bin, "WebScan.Tests.dll") });
        var thread = new Thread(() =>
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) => CloseBoxes();
            timer.Start();
            foreach (var action in work.GetConsumingEnumerable()) action();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>Runs the body on the UI thread and rethrows what it throws.</summary>
    public static void Run(Action body)
    {
        Exception error = null;
        using (var done = new ManualResetEventSlim())
        {
            work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
        }
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>Pumps the UI thread's messages until the condition holds; false on timeout.</summary>
    public static bool Wait(Func<bool> condition, int ms = 15000)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.ElapsedMilliseconds > ms) return false;
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return true;
    }

    public static void Pump(int ms) => Wait(() => false, ms);

    private static void CloseBoxes()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            if (form.GetType().Name != "MessageBoxForm") continue;
            lock (Boxes) Boxes.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
            form.Close();
        }
    }

    /// <summary>Texts of the message boxes closed while the action ran.</summary>
    public static List<string> BoxesDuring(Action action)
    {
        int before;
        lock (Boxes) before = Boxes.Count;
        action();
        lock (Boxes) return Boxes.Skip(before).ToList();
    }

    public static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);

    public static object Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

    public static void Click(object form, string button) => Get<IButtonControl>(form, button).PerformClick();
}
