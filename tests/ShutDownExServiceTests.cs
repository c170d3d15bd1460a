/*
 * Checks scheduling in two ways. First, a service process started through mono-service must reboot
 * at a saved time and write its reservation to the event log. Second, a CoreComponent is called
 * directly, and its returned messages and the recorded timer calls show the next time computed for
 * each repeat mode and for the wake-up.
 */
using System;
using System.Diagnostics;
using System.IO;
using ShutDownExCore;
using Xunit;

namespace ShutDownExTests
{
    /// <summary>
    /// ShutDownExService.exe と ShutDownExCore: 保存された予定の実行
    /// </summary>
    public class ShutDownExServiceTests : TestBase
    {
        private static void SaveSchedule(string time, string repeat, string repeatDay, string wakeUpTime)
        {
            // The same text goes to ShutDownDate, which StartTheShutDownEx only requires to be
            // present, and to ShutDownTime, which GetNextTime reads. A null wakeUpTime saves
            // WakeUp as "false".
            SaveSettings("KickOff", "1", "ShutDownMethod", "ShutDown", "ShutDownDate", time, "ShutDownTime", time,
                "Repeat", repeat, "RepeatShutDown", repeatDay, "RepeatWakeUp", repeatDay,
                "WakeUp", wakeUpTime == null ? "false" : "true", "WakeUpTime", wakeUpTime ?? time);
        }

        [Fact]
        public void OnStart_ArmsSavedScheduleAndRebootsAtItsTime()
        {
            DateTime at = DateTime.Now.AddSeconds(3);
            // Dropping the sub-second ticks makes the "HH:mm:ss" text name exactly this instant.
            // The later check that now is at or after it then shows the reboot did not fire early.
            at = at.AddTicks(-(at.Ticks % TimeSpan.TicksPerSecond));
            SaveSettings("KickOff", "1", "ShutDownMethod", "Reboot", "ShutDownDate", at.ToString("yyyy/MM/dd HH:mm:ss"),
                "ShutDownTime", at.ToString("yyyy/MM/dd HH:mm:ss"), "Repeat", "Non", "WakeUp", "false");
            // A fresh lock file path per run lets StopService end this service instance.
            string lockFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lock");
            string events = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            ProcessStartInfo start = new ProcessStartInfo("mono-service", "-l:" + lockFile + " " + Path.Combine(BinDir, "ShutDownExService.exe")) { UseShellExecute = false };
            // Sends event log entries to files under the events folder, which the test reads back
            // below.
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + events;
            start.EnvironmentVariables["SHUTDOWNEX_STANDIN_LOG"] = StandInLog;
            Process.Start(start).WaitForExit();
            try
            {
                Assert.True(WaitUntil(() => StandInCalls() != "", 10000));
                // Flags 0x6 are EWX_REBOOT | EWX_FORCE, the pair Execute uses for "Reboot".
                Assert.Equal("ExitWindowsEx flags=0x6 reason=0x0\n", StandInCalls());
                Assert.True(DateTime.Now >= at);
                string entries = "";
                foreach (string entry in Directory.GetFiles(events, "*.log", SearchOption.AllDirectories))
                {
                    entries += File.ReadAllText(entry);
                }
                Assert.Contains("Service 0000:" + at.ToString("yyyy/MM/dd HH:mm") + " Rebootを予約しました。", entries);
            }
            finally
            {
                StopService(lockFile);
                Directory.Delete(events, true);
            }
        }

        [Fact]
        public void StartTheShutDownEx_ArmsTheNextTimeOfEachRepeat()
        {
            // Schedule state in CoreComponent is static, so each StartTheShutDownEx call below
            // replaces the previous reservation.
            CoreComponent core = new CoreComponent();
            DateTime today = DateTime.Today;
            string midnight = "2025/01/05 00:00";

            SaveSettings();
            Assert.StartsWith("Core 0001:", core.StartTheShutDownEx());
            // 1回限り: 過ぎた日時は予約しない
            SaveSchedule(midnight, "Non", "", null);
            Assert.StartsWith("Core 0003:", core.StartTheShutDownEx());
            SaveSchedule(today.AddDays(2).ToString("yyyy/MM/dd 10:20"), "Non", "", null);
            Assert.Equal(today.AddDays(2).ToString("yyyy/MM/dd 10:20") + " ShutDownを予約しました。", core.StartTheShutDownEx());
            // 毎日: 今日の時刻を過ぎていれば明日
            SaveSchedule(midnight, "EveryDay", "", null);
            // Midnight today has always passed, so EveryDay moves to tomorrow.
            Assert.StartsWith(today.AddDays(1).ToString("yyyy/MM/dd 00:00 "), core.StartTheShutDownEx());
            // 毎週: 次のその曜日、今日の曜日で過ぎていれば来週
            SaveSchedule(midnight, "EveryWeek", ((int)today.AddDays(2).DayOfWeek).ToString(), null);
            Assert.StartsWith(today.AddDays(2).ToString("yyyy/MM/dd 00:00 "), core.StartTheShutDownEx());
            SaveSchedule(midnight, "EveryWeek", ((int)today.DayOfWeek).ToString(), null);
            // Today's weekday gives an offset of 0 days; that midnight has passed, so a week is
            // added.
            Assert.StartsWith(today.AddDays(7).ToString("yyyy/MM/dd 00:00 "), core.StartTheShutDownEx());
            // 毎月: 今月のその日(1日)、過ぎていれば来月
            SaveSchedule(midnight, "EveryMonth", "0", null);
            Assert.StartsWith(today.AddDays(1 - today.Day).AddMonths(1).ToString("yyyy/MM/dd 00:00 "), core.StartTheShutDownEx());
            // 復帰: 終了日時よりあとの直近の時刻を復帰タイマに
            SaveSchedule(midnight, "EveryDay", "", "2025/01/05 06:00");
            Assert.EndsWith("復帰 " + today.AddDays(1).ToString("yyyy/MM/dd 06:00"), core.StartTheShutDownEx());
            // The wake-up is computed from the shutdown time, so 06:00 tomorrow follows 00:00
            // tomorrow. period=0 and resume=1 match what Arm passes.
            Assert.EndsWith("SetWaitableTimer due=" + today.AddDays(1).ToString("yyyy/MM/dd 06:00:00") + " period=0 resume=1\n", StandInCalls());
            // 復帰を切って予約し直すと、前の復帰タイマも取り消す
            SaveSchedule(midnight, "EveryDay", "", null);
            core.StartTheShutDownEx();
            // StartTheShutDownEx cancels the open wake-up handle before reading any settings,
            // whether or not WakeUp is still on.
            Assert.EndsWith("CancelWaitableTimer\n", StandInCalls());

            SaveSettings();
            // With KickOff gone, the previous timer has already been disposed before the 0001
            // message returns.
            Assert.StartsWith("Core 0001:", core.StartTheShutDownEx());
        }
    }
}
