/*
 * Tests of the tree of directories and password entries: the root can't be renamed, directory
 * names need 1 to 100 characters, entries need a name, a login and a password, and renames and
 * deletes survive a save and reopen.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PasswordProtectManager.Tests
{
    public class TreeTests : Ui
    {
        [Fact]
        public void DirectoriesAreNamedOneTo100CharsAndDeleteTakesTheirEntries()
        {
            string path = Path.Combine(Dir, "dirs.ppmf");
            OnUiThread(() =>
            {
                PPM.fMain main = NewFile(path, "pw");
                TreeNode root = main.TrvDirFile.Nodes[0];
                Click(main, "editToolStripMenuItem1");
                // Edit on the root starts no label edit and only reports in the status bar.
                Assert.False(root.IsEditing);
                Assert.Equal("You cann't edit root element!", Get<ToolStripStatusLabel>(main, "statLabel").Text);

                Click(main, "newToolStripMenuItem1");
                Rename(main.TrvDirFile, "Work");
                // The directory keeps its key "New directory" after its label becomes "Work", so
                // this lookup uses the key.
                TreeNode work = root.Nodes["New directory"];
                Click(main, "editToolStripMenuItem1");
                // A 101-character label is refused with a message box, and the label stays "Work".
                Rename(main.TrvDirFile, new string('x', 101), Reply("Length from 1 to 100", "OK"));
                Assert.Equal("Work", work.Text);

                Click(main, "newToolStripMenuItem2", Fill("bAdd", "tbName", "mail", "tbLogin", "bob", "tbPass", "pw1"));
                Click(main, "saveToolStripMenuItem");
                Assert.Equal("mail", Reopen(path).TrvDirFile.Nodes[0].Nodes["Work"].Nodes[0].Text);

                main.TrvDirFile.SelectedNode = work;
                // Deleting the directory also drops the entry under it, so the saved root comes
                // back empty.
                Click(main, "deleteToolStripMenuItem1");
                Click(main, "saveToolStripMenuItem");
                Assert.Empty(Reopen(path).TrvDirFile.Nodes[0].Nodes);
            });
        }

        [Fact]
        public void EntriesNeedNameLoginAndPasswordAndAreRenamedAndDeleted()
        {
            string path = Path.Combine(Dir, "entries.ppmf");
            OnUiThread(() =>
            {
                PPM.fMain main = NewFile(path, "pw");
                Click(main, "newToolStripMenuItem2", f =>
                {
                    // Add with every field blank marks all three boxes and adds nothing to
                    // ArrPassDescr.
                    Fill("bAdd")(f);
                    ErrorProvider flags = Get<ErrorProvider>(f, "eProv");
                    Assert.Equal(new[] { "Blank name", "Blank login", "Blank password" },
                        new[] { "tbName", "tbLogin", "tbPass" }.Select(b => flags.GetError(Get<TextBox>(f, b))));
                    Assert.Empty(main.UfObj.ArrPassDescr);
                    Get<NumericUpDown>(f, "nupPassLenght").Value = 12;
                    // The generator fills the password box with exactly the length set in
                    // nupPassLenght, here 12.
                    Fill("bGenPass")(f);
                    Assert.Equal(12, Get<TextBox>(f, "tbPass").Text.Length);
                    Fill("bAdd", "tbName", "old", "tbLogin", "bob")(f);
                });
                main.TrvDirFile.SelectedNode = main.TrvDirFile.Nodes[0];
                // "gone" is added under the root and deleted at once, so after "old" is renamed
                // the saved root holds only "renamed".
                Click(main, "newToolStripMenuItem2", Fill("bAdd", "tbName", "gone", "tbLogin", "ann", "tbPass", "pw2"));
                Click(main, "deleteToolStripMenuItem2");

                main.TrvDirFile.SelectedNode = main.TrvDirFile.Nodes[0].Nodes["old"];
                Click(main, "editToolStripMenuItem2");
                Rename(main.TrvDirFile, "renamed");
                Click(main, "saveToolStripMenuItem");
                Assert.Equal(new[] { "renamed" }, Reopen(path).TrvDirFile.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void LeavingLoginOrPasswordWritesThemBackUnlessBlank()
        {
            OnUiThread(() =>
            {
                PPM.fMain main = FileWithEntry(Path.Combine(Dir, "details.ppmf"));
                TextBox login = Get<TextBox>(main, "tbLogin"), password = Get<TextBox>(main, "tbPass");
                TreeNode entry = main.TrvDirFile.SelectedNode;
                login.Focus();
                // Emptying the login and moving focus marks it blank, and the tree then refuses to
                // move its selection off the entry.
                login.Text = "";
                password.Focus();
                Assert.Equal("Blank login", Get<ErrorProvider>(main, "eProv").GetError(login));
                main.TrvDirFile.SelectedNode = main.TrvDirFile.Nodes[0];
                Assert.Same(entry, main.TrvDirFile.SelectedNode);

                login.Text = "alice";
                password.Text = "pw2";
                // Moving focus off the boxes writes both values into the entry's PassDescr
                // straight away, without a save.
                login.Focus();
                PPM.PassDescr saved = (PPM.PassDescr)main.UfObj.ArrPassDescr[0];
                Assert.Equal(new[] { "alice", "pw2" }, new[] { saved.Login, saved.Password });
            });
        }
    }
}
