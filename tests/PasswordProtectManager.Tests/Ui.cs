using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PasswordProtectManager.Tests
{
    /// <summary>
    /// Drives the program's real forms: each test runs on a thread of its own, clicks their menus and
    /// buttons, and answers every modal dialog that opens, in the order given.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        protected readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ppm-test-" + Guid.NewGuid())).FullName;

        static Ui()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "ppm-registry-" + Guid.NewGuid()));
        }

        protected Ui()
        {
            Registry.LocalMachine.DeleteSubKeyTree("Software", false);
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        protected static void OnUiThread(Action body)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { failure = e; }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    form.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>Lets the thread's message loop run for a while.</summary>
        protected static void Pump(double seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static void Click(object owner, string control, params Action<Form>[] answers)
        {
            Answer(() => Press(Get<object>(owner, control)), answers);
        }

        static void Press(object control)
        {
            if (control is ToolStripItem)
                ((ToolStripItem)control).PerformClick();
            else
                ((Button)control).PerformClick();
        }

        /// <summary>Runs act; each modal dialog that opens meanwhile gets the next answer.</summary>
        protected static void Answer(Action act, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<Form> answered = new List<Form>();
            Exception failure = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                answered.RemoveAll(f => !f.Visible);
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                if (dialog == null)
                    return;
                answered.Add(dialog);
                Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : f => { throw new Exception("Unexpected dialog: " + f.Text + " " + Message(f)); };
                dialog.BeginInvoke((Action)delegate
                {
                    try { answer(dialog); }
                    catch (Exception e) { failure = failure ?? e; dialog.Close(); }
                });
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
            Assert.Empty(queue);
        }

        static string Message(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? "" : (string)text.GetValue(box);
        }

        /// <summary>Fills the dialog's text boxes (name, text, name, text...) and clicks one of its buttons.</summary>
        protected static Action<Form> Fill(string button, params string[] boxes)
        {
            return f =>
            {
                for (int i = 0; i < boxes.Length; i += 2)
                    Get<TextBox>(f, boxes[i]).Text = boxes[i + 1];
                Press(Get<Button>(f, button));
            };
        }

        /// <summary>Checks a message box's text and presses one of its buttons.</summary>
        protected static Action<Form> Reply(string message, string button)
        {
            return f =>
            {
                Assert.Equal(message, Message(f));
                f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
        }

        /// <summary>Types a path into a file dialog and presses its Open or Save button.</summary>
        protected static Action<Form> Choose(string path)
        {
            return f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        protected static PPM.fMain Start(params Action<Form>[] answers)
        {
            PPM.fMain main = new PPM.fMain();
            Answer(main.Show, answers);
            return main;
        }

        /// <summary>File > New through fNewPPMFile.</summary>
        protected static PPM.fMain NewFile(string path, string password)
        {
            PPM.fMain main = Start();
            Click(main, "newToolStripMenuItem", Fill("bOK", "tbPath", path, "tbPass", password));
            return main;
        }

        /// <summary>A new file with password "pw" and, not yet saved, the entry "mail" under its root, selected.</summary>
        protected static PPM.fMain FileWithEntry(string path)
        {
            PPM.fMain main = NewFile(path, "pw");
            Click(main, "newToolStripMenuItem2", Fill("bAdd", "tbName", "mail", "tbLogin", "bob", "tbPass", "pw1", "tbURL", "http://mail.example", "tbOther", "note"));
            return main;
        }

        /// <summary>File > Open of path with password "pw" in a newly started main window.</summary>
        protected static PPM.fMain Reopen(string path)
        {
            PPM.fMain main = Start();
            Click(main, "openToolStripMenuItem", Choose(path), Fill("bOK", "tbPass", "pw"));
            return main;
        }

        /// <summary>Types label into the tree's label editor and ends the edit.</summary>
        protected static void Rename(TreeView tree, string label, params Action<Form>[] answers)
        {
            TreeNode node = Get<TreeNode>(tree, "edit_node");
            Get<TextBox>(tree, "edit_text_box").Text = label;
            Answer(() => node.EndEdit(false), answers);
        }
    }
}
