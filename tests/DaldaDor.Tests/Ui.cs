/*
 * Test harness that installs a WindowsFormsSynchronizationContext on the test thread, shows a
 * Form1 and drives it from that thread by pumping Application.DoEvents. A 50 ms WinForms timer
 * runs during those pumps, and also inside a modal message box's own loop, and answers each
 * visible dialog: message box text is read from the private msgbox_text field into Messages and
 * the box is closed with OK, and a form holding a TreeView is walked to FolderToPick. The assembly
 * attribute turns off parallel test runs, since all tests share Application.OpenForms, the current
 * folder and the LinkList port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaldaDor.Tests
{
    // Drives Form1 as a user would: message boxes are read and answered with OK, and the folder
    // picker is answered with FolderToPick (Cancel when it is null).
    public sealed class Ui : IDisposable
    {
        public readonly Form1 Form;
        public readonly List<string> Messages = new List<string>();
        public string FolderToPick;
        private readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 50 };

        public Ui()
        {
            // Async continuations posted by the form then come back to this thread and run during
            // Pump.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            answerer.Tick += (s, e) => Answer();
            answerer.Start();
            Form = new Form1();
            Form.Show();
            // A filled folder box is taken as the sign that Form1 has finished starting, splash
            // included.
            Pump(() => Find<TextBox>("dosyakonumu").Text != "");
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        public T Find<T>(string name) where T : Control
        {
            // Single throws when no control or more than one has the name.
            return (T)Form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// For example "Click" invokes the control's protected OnClick, which runs its handlers as
        /// a real event would, without input.
        /// </summary>
        public static void Raise(Control control, string eventName, EventArgs e)
        {
            control.GetType().GetMethod("On" + eventName, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Fails after timeoutMs (20 seconds by default), listing the messages seen so far to show
        /// where the run stopped.
        /// </summary>
        public void Pump(Func<bool> done, int timeoutMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "Timed out; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void Answer()
        {
            // A copy, because pressing a button closes a form and changes OpenForms during the
            // loop.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
            {
                if (dialog.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog));
                    PressButton(dialog, "OK");
                }
                var tree = dialog.Controls.OfType<TreeView>().SingleOrDefault();
                if (tree != null)
                {
                    if (FolderToPick != null)
                        tree.SelectedNode = Browse(tree.Nodes[0], FolderToPick);
                    PressButton(dialog, FolderToPick != null ? "OK" : "Cancel");
                }
            }
        }

        // Opens folders from the top of the picker down to the folder, through My Computer.
        private static TreeNode Browse(TreeNode node, string folder)
        {
            // RealPath is read by reflection from the tree node's runtime type.
            Func<TreeNode, string> realPath = n => (string)n.GetType().GetProperty("RealPath", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(n);
            while (realPath(node) != folder)
            {
                node.Expand();
                var children = node.Nodes.Cast<TreeNode>().ToList();
                // A child matches when its path, followed by a slash, starts the folder followed
                // by a slash: for /tmp/abc the root "/" and then "/tmp" match, but "/tmp/ab" does
                // not; with no match the walk enters My Computer, and First throws if that is
                // absent too.
                node = children.FirstOrDefault(n => (folder + "/").StartsWith(realPath(n).TrimEnd('/') + "/"))
                    ?? children.First(n => n.Text == "My Computer");
            }
            return node;
        }

        private static void PressButton(Form dialog, string text)
        {
            dialog.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// The timer stops first, the form is closed unless a test already closed it, and one
        /// DoEvents lets the close be processed.
        /// </summary>
        public void Dispose()
        {
            answerer.Dispose();
            if (!Form.IsDisposed)
                Form.Close();
            Application.DoEvents();
        }
    }
}
