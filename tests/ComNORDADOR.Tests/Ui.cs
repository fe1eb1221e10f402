using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComNORDADOR.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a message loop (under Xvfb), answers the message boxes
    /// the program shows, and acts on the dialogs it opens, as a user would.
    /// </summary>
    static class Ui
    {
        static Form _host;
        static Thread _thread;
        static Exception _threadError;
        static readonly Dictionary<Type, Action<Form>> _onForm = new Dictionary<Type, Action<Form>>();
        static readonly Queue<DialogResult> _answers = new Queue<DialogResult>();
        /// <summary>Texts of the message boxes answered so far.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Runs the action on the UI thread and rethrows what it throws.</summary>
        public static void Run(Action action)
        {
            if (_thread == null || !_thread.IsAlive)
            {
                var ready = new ManualResetEvent(false);
                var thread = _thread = new Thread(() =>
                {
                    Application.ThreadException += (s, e) => _threadError = e.Exception;
                    // The program keeps its files beside itself; here that is the test's folder, not the test host's.
                    typeof(Com.NORDADOR.Global.Common).GetField("_sysStartPath", BindingFlags.NonPublic | BindingFlags.Static)
                        .SetValue(null, AppDomain.CurrentDomain.BaseDirectory);
                    // A main form of the loop's own: Mono posts the quit of ExitThread to it, so a later
                    // UI thread's loop ends too (without one it goes to the first thread's queue).
                    var main = new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(-50, -50), Size = new System.Drawing.Size(1, 1) };
                    _host = main;
                    var h = _host.Handle;
                    var timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += delegate { Watch(); };
                    timer.Start();
                    ready.Set();
                    Application.Run(new ApplicationContext(main));
                });
                thread.IsBackground = true;
                thread.Start();
                // A thread that can't open the X display ends without setting ready: fail, don't wait forever.
                while (!ready.WaitOne(100))
                    if (!thread.IsAlive) throw new InvalidOperationException("The UI thread ended before its message loop started.");
            }
            Exception error = null;
            _threadError = null;
            _host.Invoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { _onForm.Clear(); _answers.Clear(); }
            });
            error = error ?? _threadError;
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>Whether the UI thread's message loop has ended (as the program ends) within a few seconds.</summary>
        public static bool LoopEnded()
        {
            return _thread.Join(5000);
        }

        /// <summary>The next message boxes get these answers (OK or Yes when none is left).</summary>
        public static void Answer(params DialogResult[] answers)
        {
            foreach (var a in answers) _answers.Enqueue(a);
        }

        /// <summary>When a form of type T opens, the action runs on it once.</summary>
        public static void OnForm<T>(Action<T> action) where T : Form
        {
            _onForm[typeof(T)] = f => action((T)f);
        }

        /// <summary>Opens a dialog T through the given click, acts on it and closes it if still open. The action runs
        /// from the dialog's own loop, not in the watch timer's tick (Mono doesn't re-enter it) so its message boxes
        /// get answered, and not before Shown (its Load is done).</summary>
        public static void InDialog<T>(Action click, Action<T> act) where T : Form
        {
            Exception error = null;
            OnForm<T>(f =>
            {
                MethodInvoker run = () =>
                {
                    try { act(f); }
                    catch (Exception ex) { error = ex; }
                    finally { if (!f.IsDisposed && f.Visible) f.Close(); }
                };
                if (Get<bool>(f, "shown_raised")) f.BeginInvoke(run); // Mono's mark of a raised Shown
                else f.Shown += (s, e) => f.BeginInvoke(run);
            });
            click();
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>Lets the message loop run for a moment.</summary>
        public static void Pump(int milliseconds = 100)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>A left click (or the second click of a double-click) at a point of the control, as its window gets it.</summary>
        public static void Mouse(Control c, System.Drawing.Point p, bool dbl = false)
        {
            var lp = (IntPtr)((p.Y << 16) | p.X);
            Ui.Call(c, "WndProc", Message.Create(c.Handle, dbl ? 0x203 : 0x201, (IntPtr)1, lp));
            Ui.Call(c, "WndProc", Message.Create(c.Handle, 0x202, IntPtr.Zero, lp));
        }

        /// <summary>Scrolls the grid to its right end with its scroll bar's right arrow, as a user does.</summary>
        public static void ScrollRight(DataGridView g)
        {
            var bar = (ScrollBar)Call(g, "get_HorizontalScrollBar");
            int before;
            do { before = bar.Value; Mouse(bar, new System.Drawing.Point(bar.Width - 4, bar.Height / 2)); Pump(); } while (bar.Value != before);
        }

        static bool _busy;

        static void Watch()
        {
            if (_busy) return;
            _busy = true;
            try
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!form.Visible || form.IsDisposed) continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        var buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        form.DialogResult = _answers.Count > 0 ? _answers.Dequeue()
                            : buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                        return;
                    }
                    Action<Form> act;
                    if (_onForm.TryGetValue(form.GetType(), out act))
                    {
                        _onForm.Remove(form.GetType());
                        _busy = false;
                        act(form);
                        return;
                    }
                }
            }
            finally { _busy = false; }
        }

        /// <summary>Reads a private field of a form (its controls).</summary>
        public static T Get<T>(object owner, string name)
        {
            for (var t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a private method of a form, as its event wiring would.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            for (var t = owner.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }
    }
}
