/*
 * Helpers for tests that drive Windows Forms code on the test thread, with parallel test runs
 * turned off for the assembly. The wait helpers keep the message loop running with
 * Application.DoEvents, so form events fire while a test blocks. The reflection helpers read
 * fields and call methods regardless of access. OnDialog must be set up before the code that opens
 * the modal dialog.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives forms under Xvfb: pumps messages while waiting, reaches a form's private parts.</summary>
    static class Ui
    {
        public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before the timeout, so a condition that is already true
            // returns at once, even with a timeout of zero.
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out waiting");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            // Returns at once when ms is zero or negative.
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            var type = owner.GetType();
            FieldInfo field = null;
            // Walks up the base types because private fields declared in a base class are not
            // found through the derived type. If no match is found, field stays null and GetValue
            // throws.
            for (; field == null && type != null; type = type.BaseType)
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            // Unlike Field, this searches only the runtime type, so private methods of base
            // classes are not found.
            var m = owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            return m.Invoke(owner, args);
        }

        /// <summary>Runs the handler for the next modal dialog that opens, from a timer on this thread; disposing stops waiting.</summary>
        public static IDisposable OnDialog(Func<Form, bool> accept, Action<Form> handle)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && accept(f));
                if (dlg == null)
                    return;
                // Stops and disposes before calling handle, so a tick raised while handle pumps
                // messages cannot handle the same dialog twice.
                timer.Stop();
                timer.Dispose();
                handle(dlg);
            };
            timer.Start();
            return timer;
        }

        public static Control Find(Control parent, string name)
        {
            // Searches all nested controls and returns null when nothing matches.
            return parent.Controls.Find(name, true).FirstOrDefault();
        }
    }
}
