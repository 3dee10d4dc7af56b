using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZalleTor.Tests
{
    /// <summary>
    /// Drives the modal windows a screen opens while a test clicks through it: message boxes are
    /// recorded and answered (Yes/OK), a save dialog gets <see cref="SavePath"/>, a folder dialog
    /// <see cref="FolderPath"/>, and any other
    /// window is offered to <see cref="OnForm"/>. Exceptions raised in event handlers are collected.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static string SavePath, FolderPath;
        /// <summary>Runs inside the timer tick, which Mono does not re-enter: work that opens a message box must be BeginInvoke'd.</summary>
        public static Func<Form, bool> OnForm;
        [ThreadStatic] static Timer timer;

        public static void Start()
        {
            TestEnv.Init();
            if (timer != null) return;
            Program.SetMonoCulture();
            Application.ThreadException += (s, e) => Errors.Add(e.Exception);
            timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(Answer);
            timer.Start();
        }

        static void Answer(Form f)
        {
            if (f.GetType().Name == "MessageBoxForm")
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Find<Button>(f, b => b.Text == "Yes" || b.Text == "OK").PerformClick();
            }
            else if (f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) is FolderBrowserDialog folder && FolderPath != null)
            {
                folder.SelectedPath = FolderPath;
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            }
            else if (f.GetType().Name == "DialogForm" && SavePath != null && Find<ComboBox>(f, c => c.Text.EndsWith(".xls")) is ComboBox name)
            {
                name.Text = SavePath;
                SavePath = null;
                Find<Button>(f, b => b.Text == "Save").PerformClick();
            }
            else if (OnForm != null && OnForm(f))
            {
                OnForm = null;
            }
        }

        /// <summary>First control of type T under c that matches.</summary>
        public static T Find<T>(Control c, Func<T, bool> match = null) where T : Control
        {
            foreach (Control k in c.Controls)
            {
                if (k is T t && (match == null || match(t))) return t;
                var inner = Find(k, match);
                if (inner != null) return inner;
            }
            return null;
        }

        public static T Named<T>(Control c, string name) where T : Control => Find<T>(c, x => x.Name == name);

        /// <summary>A designer field of a form (menu items and other components are not in Controls).</summary>
        public static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);

        /// <summary>Toolstrip or menu item by name, also in the context menus of c's controls.</summary>
        public static ToolStripItem Item(Control c, string name) => Strips(c).SelectMany(s => Items(s.Items)).FirstOrDefault(i => i.Name == name);

        static IEnumerable<ToolStrip> Strips(Control c) =>
            c.Controls.Cast<Control>().SelectMany(k => new[] { k as ToolStrip, k.ContextMenuStrip }.Where(s => s != null).Concat(Strips(k)));

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));

        /// <summary>A left mouse click at p on c, through its protected mouse handlers.</summary>
        public static void Click(Control c, System.Drawing.Point p)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            foreach (var m in new[] { "OnMouseDown", "OnClick", "OnMouseClick", "OnMouseUp" })
            {
                c.GetType().GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { m == "OnClick" ? typeof(EventArgs) : typeof(MouseEventArgs) }, null).Invoke(c, new object[] { e });
            }
        }

        /// <summary>Runs the message loop until the condition holds.</summary>
        public static void Pump(Func<bool> until, int timeoutMs = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static void Wait(int ms) { var end = DateTime.Now.AddMilliseconds(ms); Pump(() => DateTime.Now >= end); }
    }
}
