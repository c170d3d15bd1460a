/*
 * Exercises the settings program ShutDownEx.exe through its FormMain and helper types, reached
 * through an extern alias. The tests restore saved settings into controls, press the
 * immediate-action buttons and check the recorded calls, and save schedules and read them back.
 * They check that a wake-up before the shutdown is refused, and drive the service tab while
 * checking its light and buttons. The NTP tests use a loopback server and hand-built packets to
 * check offset reading, clock correction and timestamp decoding for both eras.
 */
extern alias ShutDownEx;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using FormMain = ShutDownEx::ShutDownEx.FormMain;
using NtpClient = ShutDownEx::ShutDownEx.NtpClient;
using NtpPacket = ShutDownEx::ShutDownEx.NtpPacket;
using TimeSynchronizer = ShutDownEx::ShutDownEx.TimeSynchronizer;
using WinRegistry = ShutDownEx::ShutDownEx.WinRegistry;

namespace ShutDownExTests
{
    /// <summary>
    /// ShutDownEx.exe: 設定画面の各タブ
    /// </summary>
    public class ShutDownExTests : TestBase
    {
        /// <summary>
        /// These are the expected top-left pixels of the service light. Red goes with only Start
        /// enabled, Yellow with a paused service, and Green with a running one.
        /// </summary>
        private static readonly Color Red = Color.FromArgb(200, 0, 0);
        private static readonly Color Yellow = Color.FromArgb(230, 200, 0);
        private static readonly Color Green = Color.FromArgb(0, 160, 0);

        // サービス管理タブ: 信号の色と、開始・停止・一時停止・再開・再起動の押せる状態
        private static void AssertService(FormMain form, Color light, string enabled)
        {
            // Compares ARGB integers, because Color equality also compares how the color was made,
            // not only its value.
            Assert.Equal(light.ToArgb(), ((Bitmap)Find<PictureBox>(form, "pictureBox1").Image).GetPixel(0, 0).ToArgb());
            string actual = "";
            // Builds one digit per button in this order; for example, "01101" means End, Pause and
            // Restart are enabled, while Start and Continue are not.
            foreach (string name in new[] { "buttonStart", "buttonEnd", "buttonPause", "buttonContinue", "buttonRestart" })
            {
                actual += Find<Button>(form, name).Enabled ? "1" : "0";
            }
            Assert.Equal(enabled, actual);
        }

        private static void SaveSchedule(string method, string repeat, string repeatShutDown)
        {
            // Shutdown and wake-up share one repeat day value; both times are remembered and the
            // wake-up is on.
            SaveSettings("KickOff", "1", "ShutDownMethod", method, "RememberShutDownTime", "true",
                "ShutDownDate", "2026/01/02 21:30", "ShutDownTime", "2026/01/02 21:30",
                "Repeat", repeat, "RepeatShutDown", repeatShutDown, "RepeatWakeUp", repeatShutDown,
                "WakeUp", "true", "RememberWakeUpTime", "true", "WakeUpDate", "2026/01/03 06:45", "WakeUpTime", "2026/01/03 06:45");
        }

        [Fact]
        public void Start_RestoresSavedSettingsAndServiceLight()
        {
            SaveSchedule("StandBy", "EveryDay", "2026/01/02 21:30");
            FormMain form = Show(new FormMain());

            Assert.True(Find<RadioButton>(form, "radioButtonStandBy").Checked);
            // Only the time of day is restored, placed on today's date, although the saved value
            // carries another date.
            Assert.Equal(DateTime.Today.AddHours(21).AddMinutes(30), Find<DateTimePicker>(form, "dateTimePickerTime").Value);
            Assert.True(Find<CheckBox>(form, "checkBoxWakeUp").Checked);
            Assert.Equal(DateTime.Today.AddHours(6).AddMinutes(45), Find<DateTimePicker>(form, "dateTimePickerTime2").Value);
            Assert.True(Find<CheckBox>(form, "checkBoxRepeat").Checked);
            Assert.True(Find<RadioButton>(form, "radioButtonEveryDay").Checked);
            // No service runs, so the light is red and only Start can be pressed.
            AssertService(form, Red, "10000");
            Assert.Empty(Messages);
        }

        [Fact]
        public void NowTab_EachButtonMakesItsCall()
        {
            // Pairs each button with the call it must log. 0xC is EWX_POWEROFF|EWX_FORCE, 0x8 is
            // power off alone, 0x6 is a forced reboot, and 0x4 is a forced logoff.
            string[,] buttons = { { "btnForceShutDown", "ExitWindowsEx flags=0xC" }, { "btnNormalShutDown", "ExitWindowsEx flags=0x8" },
                { "btnRebbot", "ExitWindowsEx flags=0x6" }, { "btnLogOff", "ExitWindowsEx flags=0x4" } };
            for (int i = 0; i < buttons.GetLength(0); i++)
            {
                // The log is emptied for each button so StartsWith sees only that button's call. A
                // new form is shown each time because these buttons close the form.
                File.WriteAllText(StandInLog, "");
                FormMain form = Show(new FormMain());
                Click(form, buttons[i, 0]);
                Assert.StartsWith(buttons[i, 1] + " ", StandInCalls());
                Assert.True(WaitUntil(() => !form.Visible, 2000), buttons[i, 0] + " は画面を閉じる");
            }

            File.WriteAllText(StandInLog, "");
            FormMain locking = Show(new FormMain());
            Click(locking, "btnLock");
            Click(locking, "btnHibernation");
            Click(locking, "btnStandBy");
            // Of the three clicks, only the lock is logged, and the form stays open after all of
            // them.
            Assert.Equal("LockWorkStation\n", StandInCalls());
            Assert.True(locking.Visible);
        }

        [Fact]
        public void EditTime_SetSavesWeeklyScheduleStartsServiceAndRestores()
        {
            SaveSettings();
            FormMain form = Show(new FormMain());
            Find<CheckBox>(form, "checkBoxRepeat").Checked = true;
            Find<RadioButton>(form, "radioButtonEveryWeek").Checked = true;
            // Index 3 is saved as RepeatShutDown "3" and shown as 水 on restore. This matches the
            // DayOfWeek numbering used by GetNextTime, where 3 is Wednesday.
            Find<ComboBox>(form, "comboBoxShutDown").SelectedIndex = 3;
            Click(form, "btnReset");
            Click(form, "btn1Hour");
            Click(form, "btnMinutesTo0");
            DateTime time = Find<DateTimePicker>(form, "dateTimePickerTime").Value;
            // The picker value is read after Reset, +1 hour and the minute rounding, so the saved
            // ShutDownTime can be compared with it. The test only requires the minute to be a
            // multiple of ten.
            Click(form, "buttonSet");

            Assert.Empty(Messages);
            Assert.Equal(time.ToString("yyyy/MM/dd HH:mm"), Setting("ShutDownTime"));
            Assert.Equal(0, time.Minute % 10);
            Assert.Equal("ShutDown", Setting("ShutDownMethod"));
            Assert.Equal("false", Setting("WakeUp"));
            Assert.Equal("EveryWeek", Setting("Repeat"));
            Assert.Equal("毎週", Setting("RepeatInterval"));
            Assert.Equal("3", Setting("RepeatShutDown"));
            Assert.Equal("1", Setting("KickOff"));
            // Set also starts the service, so the light turns green.
            AssertService(form, Green, "01101");
            form.Dispose();

            FormMain restored = Show(new FormMain());
            Assert.True(Find<RadioButton>(restored, "radioButtonEveryWeek").Checked);
            Assert.Equal("水", Find<ComboBox>(restored, "comboBoxShutDown").SelectedItem);
            restored.Dispose();

            SaveSchedule("Hibernation", "EveryMonth", "14");
            FormMain monthly = Show(new FormMain());
            Assert.True(Find<RadioButton>(monthly, "radioButtonEveryMonth").Checked);
            // Monthly days are saved zero-based: RepeatShutDown "14" shows as day 15, the same +1
            // that GetNextTime applies.
            Assert.Equal("15", Find<ComboBox>(monthly, "comboBoxShutDown").SelectedItem);
            Assert.Equal("15", Find<ComboBox>(monthly, "comboBoxWakeUp").SelectedItem);
        }

        [Fact]
        public void Registry_DeleteRegistryRemovesTheValue()
        {
            SaveSettings("KickOff", "1", "ShutDownMethod", "ShutDown");
            WinRegistry winRegistry = new WinRegistry();
            // Deleting removes only the named value; a second delete of the same value returns
            // false and adds one message.
            Assert.True(winRegistry.DeleteRegistry("KickOff"));
            Assert.Null(Setting("KickOff"));
            Assert.Equal("ShutDown", Setting("ShutDownMethod"));
            Assert.False(winRegistry.DeleteRegistry("KickOff"));
            Assert.Equal(new[] { @"レジストリSOFTWARE\ShutDownExのKickOffがありません！" }, Messages);
        }

        [Fact]
        public void EditTime_WakeUpBeforeShutDownIsRefused()
        {
            SaveSettings();
            FormMain form = Show(new FormMain());
            Find<RadioButton>(form, "radioButtonHibernation").Checked = true;
            Find<CheckBox>(form, "checkBoxWakeUp").Checked = true;
            Click(form, "btnReset");
            Click(form, "btn1Day");
            Click(form, "btnReset2");
            // Shutdown moves a day ahead while the wake-up picker is reset, so the wake-up falls
            // before the shutdown. Set must then refuse with an "ex 0006:" message and write
            // neither KickOff nor the method.
            Click(form, "buttonSet");

            Assert.Single(Messages);
            Assert.StartsWith("ex 0006:", Messages[0]);
            Assert.Null(Setting("KickOff"));
            Assert.Null(Setting("ShutDownMethod"));
        }

        [Fact]
        public void ServiceTab_StartPauseContinueRestartStop()
        {
            SaveSchedule("ShutDown", "Non", "");
            FormMain form = Show(new FormMain());
            AssertService(form, Red, "10000");

            Click(form, "buttonStart");
            AssertService(form, Green, "01101");
            // The lock file holds the service process id, which Restart must change.
            string pid = File.ReadAllText(LockFile);
            Click(form, "buttonPause");
            AssertService(form, Yellow, "01011");
            // 一時停止中に保存し直した予定は、再開で予約し直す
            SaveSchedule("Reboot", "Non", "");
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName, true))
            {
                // The time is written with seconds, two seconds ahead, so the Reboot saved while
                // paused comes due within the wait below.
                key.SetValue("ShutDownTime", DateTime.Now.AddSeconds(2).ToString("yyyy/MM/dd HH:mm:ss"));
            }
            // Continue reads the schedule again, so the Reboot flags 0x6 appear within ten
            // seconds.
            Click(form, "buttonContinue");
            AssertService(form, Green, "01101");
            Assert.True(WaitUntil(() => StandInCalls().StartsWith("ExitWindowsEx flags=0x6 "), 10000));
            Click(form, "buttonRestart");
            AssertService(form, Green, "01101");
            Assert.NotEqual(pid, File.ReadAllText(LockFile));
            Click(form, "buttonEnd");
            AssertService(form, Red, "10000");
            Assert.Empty(Messages);
        }

        // NTP時刻(1900年からの秒と、2^32分の1秒の小数)を data[offset..] に書く
        private static void PutTimestamp(byte[] data, int offset, ulong seconds, ulong fraction)
        {
            // Seconds go into the high 32 bits and the fraction into the low 32 bits; the loop
            // then writes the value big-endian, starting from the last byte.
            ulong value = (seconds << 32) | fraction;
            for (int i = 7; i >= 0; i--, value >>= 8)
            {
                data[offset + i] = (byte)value;
            }
        }

        [Fact]
        public void Ntp_ClockIsCorrectedByTheServerOffset()
        {
            TimeSpan shift = TimeSpan.FromSeconds(90);
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)))
            {
                // 時計が90秒進んだNTPサーバー
                Thread answer = new Thread(() =>
                {
                    IPEndPoint client = null;
                    byte[] request = server.Receive(ref client);
                    byte[] reply = new byte[48];
                    // 0x24 is LI 0, version 4 and mode 4 (server), and byte 1 is stratum 2. The
                    // client's transmit timestamp is echoed into the originate field.
                    reply[0] = 0x24;
                    reply[1] = 2;
                    Array.Copy(request, 40, reply, 24, 8);
                    // Receive and transmit are both now plus 90 s, converted the same way as
                    // NtpPacket.WriteTimestamp.
                    long ticks = (DateTime.UtcNow + shift - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks;
                    PutTimestamp(reply, 32, (ulong)(ticks / TimeSpan.TicksPerSecond), ((ulong)(ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond);
                    Array.Copy(reply, 32, reply, 40, 8);
                    server.Send(reply, reply.Length, client);
                });
                answer.Start();
                NtpPacket np = new NtpClient(IPAddress.Loopback).GetNtpData();
                answer.Join();

                // With T2 = T3 ≈ T1 + 90 s and T4 ≈ T1, ((T2 - T1) + (T3 - T4)) / 2 is about 90 s;
                // the 0.2 s margin covers loopback delay.
                Assert.InRange(np.DifferentTimeSpan.TotalSeconds, 89.8, 90.2);
                Assert.InRange((np.ReceiveTimestamp - np.OriginateTimestamp - shift).TotalSeconds, -0.2, 0.2);
                Assert.True(new TimeSynchronizer().Synchronize(np));
                // Synchronize is expected to log one SetLocalTime call to the millisecond; it is
                // parsed back and compared with now plus the offset.
                DateTime corrected = DateTime.ParseExact(StandInCalls().Trim(), "'SetLocalTime 'yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                Assert.InRange((corrected - DateTime.Now - shift).TotalSeconds, -0.5, 0.2);
            }
        }

        [Fact]
        public void NtpPacket_ReadsTimestampsOfBothErasAndWritesNow()
        {
            // Only bytes 24 to 39 are filled before reading, so the size beyond the 48-byte header
            // does not affect the decoded values.
            byte[] data = new byte[68];
            // 第0期: 2026/01/01 00:00:00.5 UTC
            PutTimestamp(data, 32, 3976214400, 0x80000000);
            // 最上位ビットが0なら第1期(2036/02/07 06:28:16 UTC から)
            PutTimestamp(data, 24, 16, 0x40000000);
            NtpPacket packet = new NtpPacket(data);
            Assert.Equal(new DateTime(2026, 1, 1, 0, 0, 0, 500, DateTimeKind.Utc), packet.ReceiveTimestamp.ToUniversalTime());
            Assert.Equal(new DateTime(2036, 2, 7, 6, 28, 32, 250, DateTimeKind.Utc), packet.OriginateTimestamp.ToUniversalTime());

            NtpPacket send = NtpPacket.CreateSendPacket();
            Assert.Equal(48, send.PacketData.Length);
            Assert.Equal(0x23, send.PacketData[0]);
            // Copies a fresh transmit timestamp into the originate slot, so reading it back checks
            // that WriteTimestamp and ReadTimestamp round-trip the current time.
            Array.Copy(send.PacketData, 40, data, 24, 8);
            Assert.InRange((DateTime.Now - new NtpPacket(data).OriginateTimestamp).TotalSeconds, 0, 1);
        }
    }
}
