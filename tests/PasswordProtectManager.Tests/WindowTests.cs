/*
 * Tests of the main window: the copy buttons beside an entry's fields, and hiding to the tray on
 * minimise or close, with the tray menu and a double-click on the icon bringing the window back.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PasswordProtectManager.Tests
{
    public class WindowTests : Ui
    {
        [Fact]
        public void CopyPutsTheFieldOnTheClipboardAndSaysSo()
        {
            OnUiThread(() =>
            {
                PPM.fMain main = FileWithEntry(Path.Combine(Dir, "copy.ppmf"));
                ToolStripStatusLabel status = Get<ToolStripStatusLabel>(main, "statLabel");
                // Each row gives a button, the text it must put on the clipboard, and the status
                // message it must show.
                string[][] copies =
                {
                    new[] { "bCLog", "bob", "Login in clipboard" },
                    new[] { "bCPass", "pw1", "Password in clipboard" },
                    new[] { "bCURL", "http://mail.example", "URL in clipboard" },
                    new[] { "bCOther", "note", "Other information in clipboard" },
                };
                foreach (string[] copy in copies)
                {
                    Click(main, copy[0]);
                    Assert.Equal(copy[1], Clipboard.GetText());
                    Assert.Equal(copy[2], status.Text);
                }
                // An empty URL isn't copied: the status says so and the clipboard keeps the
                // previous value, "note".
                Get<TextBox>(main, "tbURL").Text = "";
                Click(main, "bCURL");
                Assert.Equal("URL is empty", status.Text);
                Assert.Equal("note", Clipboard.GetText());

                // About three and a half seconds later the status text goes back to "none".
                Pump(3.5);
                Assert.Equal("none", status.Text);
            });
        }

        [Fact]
        public void MinimisingOrClosingHidesTheWindowToTheTray()
        {
            OnUiThread(() =>
            {
                PPM.fMain main = Start();
                NotifyIcon tray = Get<NotifyIcon>(main, "niTray");
                main.WindowState = FormWindowState.Minimized;
                Pump(0.5);
                Assert.False(main.Visible);
                Assert.True(tray.Visible);

                // Under Mono a window hidden while minimised is shown minimised again at its first
                // restore, so Open program and then a double-click on the icon bring it back.
                Click(main, "openProgramToolStripMenuItem");
                Pump(0.5);
                // The double-click is raised through NotifyIcon's protected OnMouseDoubleClick by
                // reflection, since no real mouse input is sent.
                typeof(NotifyIcon).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tray, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                Pump(0.5);
                Assert.True(main.Visible);
                Assert.False(tray.Visible);

                // Closing hides the window instead of ending the program, and the tray icon
                // reappears.
                main.Close();
                Pump(0.5);
                Assert.False(main.Visible);
                Assert.True(tray.Visible);
            });
        }
    }
}
