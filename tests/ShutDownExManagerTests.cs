/*
 * Drives the tray monitor of the ShutDownExManager assembly, reached through an extern alias
 * because that assembly has its own FormMain and WinRegistry types. The tests save registry
 * values, show the form, and check its balloon text, its countdown labels and its computed next
 * time for each repeat mode. They also check the registry helper's message for a missing value and
 * the tray menu. The menu starts ShutDownEx.exe only when none runs, hides the form on close and
 * ends on exit.
 */
extern alias ShutDownExManager;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;
using MonitorForm = ShutDownExManager::ShutDownExManager.FormMain;
using WinRegistry = ShutDownExManager::ShutDownExManager.WinRegistry;

namespace ShutDownExTests
{
    /// <summary>
    /// ShutDownExManager.exe: タスクトレイのモニター
    /// </summary>
    public class ShutDownExManagerTests : TestBase
    {
        // Program.Main と同じく、何も変えずに作って表示する
        private static MonitorForm Open()
        {
            return Show(new MonitorForm());
        }

        [Fact]
        public void Start_BalloonShowsServiceStateAndSavedSettings()
        {
            SaveSettings("KickOff", "1", "ShutDownMethod", "Reboot", "ShutDownTime", "2027/01/02 03:04", "Repeat", "Non",
                "WakeUp", "true", "WakeUpTime", "2027/01/02 05:06");
            MonitorForm form = Open();

            NotifyIcon icon = Field<NotifyIcon>(form, "notifyIcon1");
            Assert.True(icon.Visible);
            Assert.NotNull(icon.Icon);
            Assert.Equal("ShutDownExServiceの現在の設定", icon.BalloonTipTitle);
            // Reboot appears under its Japanese name, and both times are given to the minute. The
            // state is stopped, matching labelTimer1, because this test starts no service.
            Assert.Equal("サービスの状態：停止中\r\n終了：2027年01月02日 03時04分　再起動\r\n復帰：2027年01月02日 05時06分　", icon.BalloonTipText);
            Assert.Equal("停止中", Find<Label>(form, "labelTimer1").Text);
        }

        [Fact]
        public void Monitor_CountsDownToTheNextTimeOfEachRepeat()
        {
            // mono-service returns after the service has been started in the background, so the
            // test waits for the lock file instead.
            Process.Start(new ProcessStartInfo("mono-service", Path.Combine(BinDir, "ShutDownExService.exe")) { UseShellExecute = false }).WaitForExit();
            Assert.True(WaitUntil(() => File.Exists(LockFile), 10000));
            DateTime today = DateTime.Today;
            SaveSettings("KickOff", "1", "ShutDownMethod", "ShutDown", "ShutDownTime", DateTime.Now.AddHours(2).ToString("yyyy/MM/dd HH:mm"), "Repeat", "EveryDay");
            MonitorForm form = Open();
            Label labelTimer1 = Find<Label>(form, "labelTimer1");
            Label labelTimer2 = Find<Label>(form, "labelTimer2");

            Assert.True(WaitUntil(() => labelTimer2.Text != "", 3000));
            Assert.Equal("シャットダウンまで", labelTimer1.Text);
            // The saved time is two hours ahead but cut to the minute, so the remaining time lies
            // between 1h59m and 2h and the hour digit may be 1 or 2.
            Assert.Matches("^残り[12]時間[0-9]+分[0-9]+秒$", labelTimer2.Text);
            Assert.StartsWith("毎日", Find<Label>(form, "labelStatus1").Text);

            // 毎週: 次のその曜日
            SaveSettings("KickOff", "1", "ShutDownMethod", "ShutDown", "ShutDownTime", "2025/01/05 00:00", "Repeat", "EveryWeek",
                "RepeatShutDown", ((int)today.AddDays(2).DayOfWeek).ToString());
            // Only the 00:00 and the weekday count, not the old saved date, so the next time is
            // midnight two days from today.
            Assert.True(WaitUntil(() => Field<DateTime>(form, "_NextShutDownTime") == today.AddDays(2), 3000));
            // 毎月: 前の月に保存した設定でも今月のその日、過ぎていれば来月
            SaveSettings("KickOff", "1", "ShutDownMethod", "ShutDown", "ShutDownTime", "2025/01/05 00:00", "Repeat", "EveryMonth", "RepeatShutDown", "0");
            // "0" is the 1st, and midnight on this month's 1st is never later than now, so the
            // expected time is the 1st of next month.
            Assert.True(WaitUntil(() => Field<DateTime>(form, "_NextShutDownTime") == today.AddDays(1 - today.Day).AddMonths(1), 3000));
            Assert.Equal("シャットダウンまで", labelTimer1.Text);
            // 1回限りで過ぎた日時
            SaveSettings("KickOff", "1", "ShutDownMethod", "ShutDown", "ShutDownTime", "2025/01/05 00:00", "Repeat", "Non");
            // A one-off time that has passed shows the elapsed text and leaves labelTimer2 empty.
            Assert.True(WaitUntil(() => labelTimer1.Text == "すでに経過済み" && labelTimer2.Text == "", 3000));
        }

        [Fact]
        public void Registry_DeleteRegistryOfAMissingValueSaysSo()
        {
            SaveSettings();
            // KickOff is absent here, so DeleteRegistry returns false and records exactly one
            // message naming the key and the value.
            Assert.False(new WinRegistry().DeleteRegistry("KickOff"));
            Assert.Equal(new[] { "レジストリSOFTWARE\\ShutDownExのKickOffがありません！" }, Messages);
        }

        // bin/ の ShutDownEx.exe を動かしているプロセス
        private static Process[] SettingsPrograms()
        {
            string exe = Path.Combine(BinDir, "ShutDownEx.exe");
            // /proc/<pid>/cmdline holds the arguments separated by NUL characters, so an exact
            // element match finds processes, such as mono, started with the full path of
            // ShutDownEx.exe.
            return Array.FindAll(Process.GetProcesses(), p =>
                File.Exists("/proc/" + p.Id + "/cmdline") && Array.IndexOf(File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0'), exe) >= 0);
        }

        [Fact]
        public void TrayMenu_SetStartsShutDownExUnlessItRunsCloseHidesAndExitEnds()
        {
            SaveSettings();
            string currentDirectory = Environment.CurrentDirectory;
            // ログオン時などと同じく、プログラムのフォルダ以外で動かす
            Environment.CurrentDirectory = Path.GetTempPath();
            MonitorForm form = Open();
            ToolStripMenuItem set = Field<ToolStripMenuItem>(form, "toolStripMenuItemSet");
            // Mono では mono で動く ShutDownEx.exe の名前は mono-sgen なので、「ShutDownEx」という名前のプロセスを別に用意する
            string running = Path.Combine(Path.GetTempPath(), "ShutDownEx");
            File.Copy("/bin/sleep", running, true);
            Process named = null;
            try
            {
                // The first click must still find ShutDownEx.exe beside the program, because the
                // current directory is now the temp folder; exactly one such process is expected
                // within 15 seconds.
                set.PerformClick();
                Assert.True(WaitUntil(() => SettingsPrograms().Length == 1, 15000));
                foreach (Process p in SettingsPrograms())
                {
                    p.Kill();
                }
                // While a process named ShutDownEx lives for 60 seconds, the second click is
                // expected to start nothing.
                named = Process.Start(running, "60");
                set.PerformClick();
                // The condition never holds, so WaitUntil just pauses for the full 1500 ms.
                WaitUntil(() => false, 1500);
                Assert.Empty(SettingsPrograms());
            }
            finally
            {
                // This cleanup also runs after a failed assertion, so no started program, copied
                // file or changed current directory carries into later tests.
                foreach (Process p in SettingsPrograms())
                {
                    p.Kill();
                }
                if (named != null)
                {
                    named.Kill();
                    named.WaitForExit();
                }
                File.Delete(running);
                Environment.CurrentDirectory = currentDirectory;
            }

            form.Show();
            // buttonClose only hides the form. The Exit item then removes the tray icon and closes
            // every open form without raising a message.
            Click(form, "buttonClose");
            Assert.False(form.Visible);
            NotifyIcon icon = Field<NotifyIcon>(form, "notifyIcon1");
            Field<ToolStripMenuItem>(form, "toolStripMenuItemExit").PerformClick();
            Assert.False(icon.Visible);
            Assert.True(WaitUntil(() => Application.OpenForms.Count == 0, 2000));
            Assert.Empty(Messages);
        }
    }
}
