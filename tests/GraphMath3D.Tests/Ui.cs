using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GraphMath;
using GraphWinForm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GraphMath3D.Tests
{
    /// <summary>
    /// Drives FormGraph as a user would: the form is shown, a control's tab is selected before
    /// the control is used, and private members are read by reflection.
    /// </summary>
    static class Ui
    {
        public static FormGraph Open()
        {
            FormGraph form = new FormGraph();
            // the pointer is moved off the graph, so that no real hover shows the handles in a test
            Cursor.Position = new System.Drawing.Point(0, 0);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static Surface Surface(FormGraph form)
        {
            return (Surface)typeof(FormGraph).GetField("surface", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Click(Form form, string button)
        {
            Button b = Get<Button>(form, button);
            Show(b);
            b.PerformClick();
            Application.DoEvents();
        }

        public static void Show(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            Application.DoEvents();
        }

        /// <summary>
        /// The folder savedGraphs beside the running executable, emptied of .grs files.
        /// </summary>
        public static string ClearSaved()
        {
            string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "savedGraphs");
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(folder, "*.grs"))
                File.Delete(file);
            return folder;
        }

        /// <summary>
        /// Raises a control's event as the user's action does, through its protected On method.
        /// </summary>
        public static void Raise(Control control, string handler, EventArgs args)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { args });
            Application.DoEvents();
        }

        public static void Mouse(Control control, string handler, int x, int y)
        {
            Raise(control, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, null);
            Application.DoEvents();
        }

        public static void Type(Form form, string box, string text)
        {
            Control c = Get<Control>(form, box);
            Show(c);
            c.Text = text;
            Application.DoEvents();
        }
    }
}
