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
                    Fill("bOK", "tbPath", path)(f);
                    Assert.Equal("Blank password", Get<ErrorProvider>(f, "eProv").GetError(Get<TextBox>(f, "tbPass")));
                    Assert.False(File.Exists(path));
                    Fill("bOK", "tbPass", "pw")(f);
                });
                PPM.fMain reopened = Start();
                Click(reopened, "openToolStripMenuItem", Choose(path), Fill("bOK", "tbPass", "pw"));
                Assert.Equal("new.ppmf", reopened.TrvDirFile.Nodes[0].Text);
            });
        }

        [Fact]
        public void SavedEntryComesBackOnlyWithThePassword()
        {
            string path = Path.Combine(Dir, "mine.ppmf");
            OnUiThread(() =>
            {
                PPM.fMain main = NewFile(path, "s3cret");
                Click(main, "newToolStripMenuItem2", Fill("bAdd", "tbName", "mail", "tbLogin", "bob", "tbPass", "pw1", "tbURL", "http://mail.example", "tbOther", "note"));
                Click(main, "saveToolStripMenuItem");
                Assert.Equal("File saved", Get<ToolStripStatusLabel>(main, "statLabel").Text);

                PPM.fMain reopened = Start();
                Click(reopened, "openToolStripMenuItem", Choose(path),
                    Fill("bOK", "tbPass", "wrong"), Reply("Password incorrect!", "OK"),
                    Fill("bOK", "tbPass", "s3cret"));
                TreeNode entry = reopened.TrvDirFile.Nodes[0].Nodes["mail"];
                reopened.TrvDirFile.SelectedNode = entry;
                Assert.Equal(new[] { "bob", "pw1", "http://mail.example", "note" },
                    new[] { "tbLogin", "tbPass", "tbURL", "tbOther" }.Select(b => Get<TextBox>(reopened, b).Text));
            });
        }
    }
}
