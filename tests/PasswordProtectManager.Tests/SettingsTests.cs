/*
 * Tests of the settings menu: the update check at start against a local stub service, and the
 * start-with-Windows Run value. Each tick is checked on a newly started window, which shows that
 * it persists.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PasswordProtectManager.Tests
{
    public class SettingsTests : Ui
    {
        [Fact]
        public void StartTellsOfANewVersionWhileCheckForUpdatesIsTicked()
        {
            OnUiThread(() =>
            {
                PPM.fMain main = Start();
                Click(main, "checkForUpdatesToolStripMenuItem");
                // The stub reports 999.0, so a start with the check ticked shows the new-version
                // box, and a start after unticking shows nothing. With the running version
                // reported, a start stays silent and the item stays ticked.
                WithUpdateService("999.0", () =>
                {
                    Start(Reply("New version is available now on the server", "OK"));
                    Click(main, "checkForUpdatesToolStripMenuItem");
                    Start();
                });
                Click(main, "checkForUpdatesToolStripMenuItem");
                WithUpdateService(Application.ProductVersion, () =>
                    Assert.True(Get<ToolStripMenuItem>(Start(), "checkForUpdatesToolStripMenuItem").Checked));
            });
        }

        [Fact]
        public void StartWithWindowsPutsAndRemovesTheRunValue()
        {
            OnUiThread(() =>
            {
                PPM.fMain main = Start();
                Click(main, "startWithWindowsToolStripMenuItem");
                // Each Ui instance clears LocalMachine Software first, so this value can only come
                // from the tick just made.
                Assert.Equal(Application.ExecutablePath, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("ppm"));
                Assert.True(Get<ToolStripMenuItem>(Start(), "startWithWindowsToolStripMenuItem").Checked);
                Click(main, "startWithWindowsToolStripMenuItem");
                Assert.False(Get<ToolStripMenuItem>(Start(), "startWithWindowsToolStripMenuItem").Checked);
            });
        }

        /// <summary>Runs body while stubs/ppm_ws.py serves on a free port that the program's setting points at.</summary>
        static void WithUpdateService(string latest, Action body)
        {
            // Binding to port 0 lets the OS pick a free port; the listener stops at once so the
            // stub can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            Process service = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} {2}", Path.Combine(dir, "stubs", "ppm_ws.py"), port, latest)) { UseShellExecute = false });
            // Polls up to 100 times at 50 ms, about five seconds, until the stub accepts a
            // connection; body runs even if it never does.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(50); }
            }
            // Reaches the program's settings by reflection and points the service URL at the stub;
            // the client constructor reads it later.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(PPM.fMain).Assembly.GetType("PasswordProtectManager.Properties.Settings").GetProperty("Default").GetValue(null, null);
            settings["ppm_ppmWS_PPM_WebService"] = "http://127.0.0.1:" + port + "/ppm-ws.php";
            try { body(); }
            finally { service.Kill(); }
        }
    }
}
