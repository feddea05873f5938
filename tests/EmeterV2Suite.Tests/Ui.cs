using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Hyperion.Tests
{
    /// <summary>
    /// Drives the program as a user would: calls its private handlers and answers the modal windows
    /// (message boxes, file dialogs, the program's own dialogs) that they open, in order.
    /// </summary>
    static class Ui
    {
        private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Queue<Func<Form, bool>> m_answers = new Queue<Func<Form, bool>>();
        private static readonly List<string> m_messages = new List<string>();
        private static readonly HashSet<Form> m_answered = new HashSet<Form>();
        private static Timer m_timer;

        /// <summary>Texts of the message boxes shown since the last Answer.</summary>
        public static List<string> Messages { get { return m_messages; } }

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, ALL);
                if (f != null) return (T)f.GetValue(o is Type ? null : o);
                PropertyInfo p = t.GetProperty(name, ALL);
                if (p != null) return (T)p.GetValue(o is Type ? null : o);
            }
            throw new MissingMemberException(o.ToString(), name);
        }

        public static void Set(object o, string name, object value)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, ALL);
                if (f != null) { f.SetValue(o, value); return; }
            }
            throw new MissingMemberException(o.ToString(), name);
        }

        /// <summary>Calls a handler (or any method) by name; the arguments pick the overload.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(ALL))
                    if (m.Name == name && m.GetParameters().Length == args.Length)
                    {
                        try { return m.Invoke(o, args); }
                        catch (TargetInvocationException e) { throw e.InnerException; }
                    }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>Queues the answers to the modal windows the next steps open.</summary>
        public static void Answer(params Func<Form, bool>[] answers)
        {
            m_messages.Clear();
            foreach (Func<Form, bool> a in answers) m_answers.Enqueue(a);
            if (m_timer == null)
            {
                m_timer = new Timer();
                m_timer.Interval = 50;
                m_timer.Tick += delegate { Tick(); };
                m_timer.Start();
            }
        }

        /// <summary>Fails when an answer was queued but its window never came.</summary>
        public static void Done()
        {
            int left = m_answers.Count;
            m_answers.Clear();
            if (left > 0) throw new InvalidOperationException(left + " window(s) expected but not shown; messages: " + string.Join(" | ", m_messages));
        }

        private static void Tick()
        {
            foreach (Form f in new List<Form>(OpenForms()))
            {
                if (!f.Visible || !f.Modal || m_answered.Contains(f)) continue;
                m_answered.Add(f);
                if (f.GetType().Name == "MessageBoxForm") m_messages.Add(Get<string>(f, "msgbox_text"));
                if (m_answers.Count == 0)
                {
                    m_messages.Add("unexpected window: " + f.Text);
                    f.DialogResult = DialogResult.Cancel;
                    continue;
                }
                m_answers.Dequeue()(f);
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        /// <summary>Pumps the message loop until the condition holds or the time is up.</summary>
        public static bool Wait(Func<bool> condition, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        #region Answers
        /// <summary>Closes a message box (or any dialog) with the given result.</summary>
        public static Func<Form, bool> Press(DialogResult result)
        {
            return f => { f.DialogResult = result; return true; };
        }

        /// <summary>Types file names into a file dialog and presses its open/save button.</summary>
        public static Func<Form, bool> Files(params string[] paths)
        {
            return Files(1, paths);
        }

        /// <summary>As Files, with the file type list set to the given (1-based) filter first.</summary>
        public static Func<Form, bool> Files(int filter, params string[] paths)
        {
            return f =>
            {
                object dialog = Get<object>(f, "owner");
                Get<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filter - 1;
                Get<ComboBox>(dialog, "fileNameComboBox").Text = paths.Length == 1 ? paths[0] : "\"" + string.Join("\" \"", paths) + "\"";
                Get<Button>(dialog, "openSaveButton").PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Lets a test work a dialog of the program (set its controls, press its buttons). The work
        /// is posted, so that windows it opens in turn get their answers: the timer that gives
        /// them does not fire inside its own tick.
        /// </summary>
        public static Func<Form, bool> With<T>(Action<T> work) where T : Form
        {
            return f => { f.BeginInvoke(work, f); return true; };
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        #endregion

        /// <summary>Creates and shows the main window as Program does, and lets it load.</summary>
        public static EmeterV2SuiteDlg MainWindow()
        {
            // Windows that earlier steps left to the garbage collector are finalized now, while this
            // thread waits: libgdiplus can corrupt its heap when the finalizer thread frees their
            // fonts while this thread draws, and the test host then crashes or hangs.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            EmeterV2SuiteDlg dlg = new EmeterV2SuiteDlg();
            dlg.Show();
            Application.DoEvents();
            // Showing it resized the live view, whose labels each got a new font; the old ones are
            // finalized now too, not by a collection the live readings start on another thread.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return dlg;
        }

        /// <summary>Closes a window without the unsaved-changes prompt getting in the way.</summary>
        public static void Close(Form dlg)
        {
            Answer(Press(DialogResult.No), Press(DialogResult.No), Press(DialogResult.No));
            // Closing a shown window disposes it.
            dlg.Close();
            m_answers.Clear();
            // As in MainWindow: what the window left is finalized now, while this thread waits.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Writes a native .log as SaveSessionToFile does: a header, then per row volts, amps, rpm,
        /// mAh out, mAh in, altitude, seconds (written hh:mm:ss), ambient, temp 1-3, throttle.
        /// </summary>
        public static string WriteLog(string path, params double[][] rows)
        {
            StringBuilder b = new StringBuilder("Volts,Amps ,RPM  ,MaOut,MaIn ,Alt  ,hh:mm:ss,TempA,Temp1,Temp2,Temp3,Throt,Ef,Thrus,Exp\r\n");
            foreach (double[] r in rows)
                b.AppendFormat(CultureInfo.InvariantCulture, "{0:00.00},{1:000.0},{2:00000},{3:00000},{4:00000},{5:00000},{6},{7:000.0},{8:000.0},{9:000.0},{10:000.0},{11:00000},00,00000,000\r\n",
                    r[0], r[1], r[2], r[3], r[4], r[5], TimeSpan.FromSeconds(r[6]), r[7], r[8], r[9], r[10], r[11]);
            File.WriteAllText(path, b.ToString());
            return path;
        }

        /// <summary>A log of n rows, one a second, with values that grow with the row.</summary>
        public static string WriteLog(string path, int n)
        {
            double[][] rows = new double[n][];
            for (int i = 0; i < n; i++)
                rows[i] = new double[] { 11 + i * 0.1, 20 + i, 10000 + 100 * i, 10 * i, 0, 5 * i, i, 20, 30 + i, 31, 32, 1500 };
            return WriteLog(path, rows);
        }

        /// <summary>A new empty folder under the temp folder.</summary>
        public static string TempDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "emeter-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
