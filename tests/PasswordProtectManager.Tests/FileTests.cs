/*
 * Tests of the File menu, driven through the real forms: new, save, open with a wrong and a right
 * password, close, delete, default file and exit. Each test works in its own temporary Dir and
 * checks its result by reopening the file in a freshly started main window.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PasswordProtectManager.Tests
{
    public class FileTests : Ui
    {
        [Fact]
        public void NewFileIsWrittenOnlyWithAPasswordAndOpensWithIt()
        {
            string path = Path.Combine(Dir, "new.ppmf");
            OnUiThread(() =>
            {
                Click(Start(), "newToolStripMenuItem", f =>
                {
                    // A path with a blank password is refused: the password box is marked and
                    // nothing is on disk yet.
                    Fill("bOK", "tbPath", path)(f);
                    Assert.Equal("Blank password", Get<ErrorProvider>(f, "eProv").GetError(Get<TextBox>(f, "tbPass")));
                    Assert.False(File.Exists(path));
                    // The same dialog is answered again, now with "pw", and the file must then
                    // open with that password and show its name as the root.
                    Fill("bOK", "tbPass", "pw")(f);
                });
                Assert.Equal("new.ppmf", Reopen(path).TrvDirFile.Nodes[0].Text);
            });
        }

        [Fact]
        public void SavedEntryComesBackOnlyWithThePassword()
        {
            string path = Path.Combine(Dir, "mine.ppmf");
            OnUiThread(() =>
            {
                PPM.fMain main = FileWithEntry(path);
                List<string> created = new List<string>();
                // Records every file created in Dir while saving, so the check below proves that
                // saving leaves no extra file beside the target.
                using (FileSystemWatcher watcher = new FileSystemWatcher(Dir))
                {
                    watcher.Created += (sender, e) => created.Add(e.Name);
                    watcher.EnableRaisingEvents = true;
                    Click(main, "saveToolStripMenuItem");
                    Pump(0.5);
                }
                Assert.Equal("File saved", Get<ToolStripStatusLabel>(main, "statLabel").Text);
                Assert.Empty(created);

                // Snapshots the temp files matching tmp*.tmp, so the later check sees only those
                // that opening leaves behind.
                string[] temporary = Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp");
                PPM.fMain reopened = Start();
                // The wrong password brings up "Password incorrect!" and then the password dialog
                // again, which is answered with "pw". Answers go to the modal dialogs in the order
                // they open.
                Click(reopened, "openToolStripMenuItem", Choose(path),
                    Fill("bOK", "tbPass", "wrong"), Reply("Password incorrect!", "OK"),
                    Fill("bOK", "tbPass", "pw"));
                Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp").Except(temporary));
                reopened.TrvDirFile.SelectedNode = reopened.TrvDirFile.Nodes[0].Nodes["mail"];
                Assert.Equal(new[] { "bob", "pw1", "http://mail.example", "note" },
                    new[] { "tbLogin", "tbPass", "tbURL", "tbOther" }.Select(b => Get<TextBox>(reopened, b).Text));
            });
        }

        [Fact]
        public void CloseAsksToSaveAndClearsTheWindow()
        {
            string path = Path.Combine(Dir, "close.ppmf");
            OnUiThread(() =>
            {
                PPM.fMain main = FileWithEntry(path);
                // Yes saves before closing; the window must then be empty and its save button
                // disabled, and reopening proves the entry was written.
                Click(main, "closeToolStripMenuItem", Reply("Save changes for close.ppmf ?", "Yes"));
                Assert.Empty(main.TrvDirFile.Nodes);
                Assert.Equal("", Get<TextBox>(main, "tbLogin").Text);
                Assert.False(Get<ToolStripButton>(main, "tsButSave").Enabled);

                Click(main, "openToolStripMenuItem", Choose(path), Fill("bOK", "tbPass", "pw"));
                main.TrvDirFile.SelectedNode = main.TrvDirFile.Nodes[0].Nodes["mail"];
                Assert.Equal("bob", Get<TextBox>(main, "tbLogin").Text);
            });
        }

        [Fact]
        public void DeleteRemovesTheFileOnlyAfterYes()
        {
            string path = Path.Combine(Dir, "delete.ppmf");
            OnUiThread(() =>
            {
                PPM.fMain main = FileWithEntry(path);
                // No keeps the file; only the later Yes removes it and empties the tree.
                Click(main, "deleteToolStripMenuItem", Reply("Are you sure you want to delete file delete.ppmf ?", "No"));
                Assert.True(File.Exists(path));
                Click(main, "deleteToolStripMenuItem", Reply("Are you sure you want to delete file delete.ppmf ?", "Yes"));
                Assert.False(File.Exists(path));
                Assert.Empty(main.TrvDirFile.Nodes);

                Click(main, "newToolStripMenuItem", Fill("bOK", "tbPath", path, "tbPass", "pw"));
                Assert.Same(main.TrvDirFile.Nodes[0], main.TrvDirFile.SelectedNode);
            });
        }

        [Fact]
        public void DefaultFileOpensAtStartUntilItIsGone()
        {
            string path = Path.Combine(Dir, "default.ppmf");
            OnUiThread(() =>
            {
                Click(NewFile(path, "pw"), "setFileAsDefaultToolStripMenuItem", Reply("File set as default", "OK"));
                // While a default is set, each start asks for its password. After the file is
                // deleted, one start shows a notice, and the next start opens no dialog, since an
                // unexpected dialog fails the test.
                Assert.Equal("default.ppmf", Start(Fill("bOK", "tbPass", "pw")).TrvDirFile.Nodes[0].Text);
                File.Delete(path);
                Start(Reply("Default file not exists.", "OK"));
                Start();
            });
        }

        [Fact]
        public void ExitSavesAfterYes()
        {
            string path = Path.Combine(Dir, "exit.ppmf");
            // Exit runs on its own UI thread, whose forms are disposed, before a second thread
            // reopens the file to find "mail".
            OnUiThread(() => Click(FileWithEntry(path), "exitToolStripMenuItem", Reply("Save changes for exit.ppmf ?", "Yes")));
            OnUiThread(() => Assert.Equal("mail", Reopen(path).TrvDirFile.Nodes[0].Nodes[0].Text));
        }
    }
}
