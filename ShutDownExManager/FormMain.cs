/*
 * Runs as a tray monitor that reads the shutdown and wake-up settings through WinRegistry, turns
 * them into Japanese summary text, and shows the state of the Windows service "ShutDownExService"
 * and a live countdown to the next shutdown. timerService fires every 1000 ms on the UI thread and
 * calls RefreshLabel, which rereads the registry, rebuilds every label, asks the service for its
 * status and, when it is running, computes _NextShutDownTime through SetTheTime and starts or
 * stops timerMain. timerMain then redraws the remaining time from that shared field each second.
 * The tray menu, balloon click and icon double-click launch ShutDownEx.exe from this program's
 * folder.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;
using System.Configuration.Install;
using System.Globalization;

namespace ShutDownExManager
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        // アプリケーション名.
        const string _AppExe = "ShutDownEx.exe";
        // プロセス名.
        const string _AppProc = "ShutDownEx";
        // デザイナ部分
        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItemSet;
        private ToolStripMenuItem toolStripMenuItemExit;
        private ToolStripMenuItem toolStripMenuItemMon;
        private GroupBox groupBox2;
        private Label labelStatus2;
        private GroupBox groupBox1;
        private Label labelStatus1;
        private System.Windows.Forms.CheckBox RememberWakeUpTime;
        private System.Windows.Forms.CheckBox RememberShutdownTime;
        private Button buttonClose;
        /// <summary>
        /// Created inside the components container, so Dispose below releases it along with the
        /// tray icon and its menu.
        /// </summary>
        private ShutDownExCore.CoreComponent coreComponent1;
        /// <summary>
        /// Countdown timer; SynchronizingObject is the form, so Elapsed runs on the UI thread and
        /// may touch labels directly. Only RefreshLabel starts it.
        /// </summary>
        private System.Timers.Timer timerMain;
        /// <summary>
        /// Polling timer that drives RefreshLabel once a second, so settings written elsewhere and
        /// service state changes show up within about a second.
        /// </summary>
        private System.Timers.Timer timerService;
        private GroupBox groupBox0;
        private Label labelTimer1;
        private Label labelTimer2;

        /// <summary>
        /// The container holds notifyIcon1, contextMenuStrip1 and coreComponent1; the two timers
        /// were created outside it and are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code

        /// <summary>
        /// Raw registry strings; null or empty is treated as "not set" throughout RefreshLabel.
        /// </summary>
        private static String _KickOff = "";
        private static String _ShutDownMethod = "";
        private static String _WakeUp = "";
        private string _ShutDownTimeStr = "";
        private string _WakeUpTimeStr = "";
        /// <summary>
        /// _Repeat is shared: RefreshLabel overwrites it while reading the wake-up settings, and
        /// SetTheTime reads whatever value it last holds.
        /// </summary>
        private string _Repeat = "";
        private string _RepeatShutDown = "";
        private string _RepeatWakeUp = "";
        /// <summary>
        /// Written by RefreshLabel through SetTheTime only while the service is running, and read
        /// on every timerMain tick.
        /// </summary>
        private DateTime _NextShutDownTime;
        private DateTime _WakeUpTime;

        /// <summary>
        /// Display texts rebuilt by RefreshLabel; _StrSettingService also feeds the balloon built
        /// in FormMain_Load.
        /// </summary>
        private string _StrSettingService = "";
        private string _StrSetting1 = "";
        private string _StrSetting2 = "";
        private string _StrSettingTimer1 = "";

        /// <summary>
        /// InitializeComponent enables both timers, so timerMain is stopped here and only restarted
        /// once RefreshLabel has confirmed a running service and a future shutdown time.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            if (!notifyIcon1.Visible)
            {
                notifyIcon1.Visible = true;
            }
            // ラベル
            labelTimer1.Text = "";
            labelTimer2.Text = "";
            labelStatus1.Text = "";
            labelStatus2.Text = "";
            // タイマ停止
            timerMain.Stop();
            // タイマ再開
            timerService.Start();

            // The two record checkboxes stay hidden; nothing in this file reads their state.
            RememberShutdownTime.Visible = false;
            RememberWakeUpTime.Visible = false;

            // 和暦スタイル
            if(CultureInfo.CurrentCulture.Calendar.GetType().Name=="JapaneseCalendar")
            {
                // With the Japanese calendar active, one-off dates are shown with the era format
                // "gg" instead of a four-digit year.
                Program.FormatYear = Program.YearFormat.Wareki;
            }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // ラベルのリフレッシュ
            RefreshLabel();

            notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            notifyIcon1.BalloonTipTitle = "ShutDownExServiceの現在の設定";
            notifyIcon1.BalloonTipText = "サービスの状態：" + _StrSettingService + "\r\n"
                                       + "終了：" + _StrSetting1 + "\r\n"
                                       + "復帰：" + _StrSetting2;
            // The balloon is requested for 5000 ms; clicking it launches the settings program
            // through notifyIcon1_BalloonTipClicked.
            notifyIcon1.ShowBalloonTip(5000);
            notifyIcon1.Text = _AppProc;
            // Starting minimized and out of the taskbar leaves only the tray icon visible until
            // the monitor menu item restores the window.
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
        }
       
        /// <summary>
        /// 設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSet_Click(object sender, EventArgs e)
        {
            StartShutDownEx();
        }

        /// <summary>
        /// 終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            // The icon is hidden and released before Application.Exit so it does not linger in the
            // tray; Exit raises FormClosing with ApplicationExitCall, which FormMain_FormClosing
            // lets through.
            notifyIcon1.Visible = false;
            notifyIcon1.Dispose();

            Application.Exit();
        }

        /// <summary>
        /// Man. を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemMon_Click(object sender, EventArgs e)
        {
            // Load leaves the form minimized and buttonClose hides it, so both states are undone
            // before it is brought to the front.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Show();
            this.Activate();
        }

        /// <summary>
        /// バルーンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            StartShutDownEx();
        }

        /// <summary>
        /// アイコンのダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            StartShutDownEx();
        }

        //******************************************************
        // 設定Start
        //******************************************************
        private void StartShutDownEx()
        {
            try
            {
                // Any running process named ShutDownEx, from any path, makes this a silent no-op,
                // which keeps a single settings window open.
                Process[] p = Process.GetProcessesByName(_AppProc);
                if (p.Length > 0)
                {
                    return;
                }

                String AppPath = "";
                AppPath = Path.GetDirectoryName(typeof(FormMain).Assembly.Location); //プログラムのフォルダを取得
                // The executable is looked up next to this assembly; if it is absent nothing
                // happens and no message is shown.
                if (File.Exists(Path.Combine(AppPath, _AppExe)))
                {
                    System.Diagnostics.Process.Start(Path.Combine(AppPath, _AppExe));
                }

            }
            catch (Exception ex)
            {
                // Errors from the process lookup or launch are reported with the code Man 0001 and
                // otherwise ignored.
                MessageBox.Show("Man 0001:" + ex.Message);
            }
        }
        /// <summary>
        /// ラベルのリフレッシュ
        /// </summary>
        private void RefreshLabel()
        {
            // Runs every second from timerService; any exception, such as an unparsable date or a
            // non-numeric repeat index, aborts the refresh midway and is shown as Man 0002,
            // leaving labels as far as they were updated.
            try
            {
                WinRegistry wr = null;
                wr = new WinRegistry();

                // Cleared on each refresh so a setting removed from the registry no longer shows
                // its old text.
                _StrSetting1 = "";
                _StrSetting2 = "";

                // 終了時刻の文字列を取得
                _ShutDownTimeStr = wr.GetRegistry("ShutDownTime");

                if (_ShutDownTimeStr != "" && _ShutDownTimeStr != null)
                {
                    DateTime _ShutDownTime;
                    // Parsed with the invariant culture, so the stored text must be in an
                    // invariant date format whatever the user's locale is.
                    _ShutDownTime = DateTime.Parse(_ShutDownTimeStr, DateTimeFormatInfo.InvariantInfo);

                    // 繰返し設定を取得
                    _Repeat = wr.GetRegistry("Repeat");

                    // 繰返し指定の取得
                    _RepeatShutDown = wr.GetRegistry("RepeatShutDown");

                    string Day = "";
                    
                    // Only "Non", "EveryDay", "EveryWeek" and "EveryMonth" are handled; any other
                    // value leaves the date part empty and only the method name is appended below.
                    switch(_Repeat)
                    {
                        case "Non":
                            if (Program.FormatYear == Program.YearFormat.Wareki)
                            {
                                _StrSetting1 = _ShutDownTime.ToString("ggyy年MM月dd日 HH時mm分　");
                            }
                            else
                            {
                                _StrSetting1 = _ShutDownTime.ToString("yyyy年MM月dd日 HH時mm分　");
                            }
                            break;
                        case "EveryDay":
                            _StrSetting1 = "毎日" + _ShutDownTime.Hour + "時" + _ShutDownTime.Minute + "分　";
                            break;
                        case "EveryWeek":
                            // The stored value is an index 0–6 into the weekday characters
                            // starting at Sunday, matching the DayOfWeek numbering SetTheTime
                            // uses, e.g. "3" gives 水.
                            _StrSetting1 = "毎週" + "日月火水木金土".Substring(Int32.Parse(_RepeatShutDown),1) + "曜日" + _ShutDownTime.Hour + "時" + _ShutDownTime.Minute + "分　";
                            break;
                        case "EveryMonth":
                            Day = "" ;
                            if ( _RepeatShutDown != "" && _RepeatShutDown != null)
                            {
                                // The stored value is a zero-based day offset, so "0" displays as
                                // day 1 and "14" as day 15.
                                Day = (Int32.Parse(_RepeatShutDown) + 1).ToString();
                                _StrSetting1 = "毎月" + Day + "日" + _ShutDownTime.Hour + "時" + _ShutDownTime.Minute + "分　";
                            }
                            else
                            {
                                _StrSetting1 = "";
                            }
                            break;
                    }

                    // シャットダウンメソッドを取得
                    _ShutDownMethod = wr.GetRegistry("ShutDownMethod");
                    // A known method appends its name to the date text and sets the countdown
                    // heading; an unknown or missing method replaces the whole summary with 未設定
                    // instead.
                    if (_ShutDownMethod != "" && _ShutDownMethod != null)
                    {
                        switch (_ShutDownMethod)
                        {
                            case "ShutDown":
                                _StrSetting1 += "シャットダウン";
                                _StrSettingTimer1 = "シャットダウンまで";
                                break;
                            case "Reboot":
                                _StrSetting1 += "再起動";
                                _StrSettingTimer1 = "再起動まで";
                                break;
                            case "LogOff":
                                _StrSetting1 += "ログオフ";
                                _StrSettingTimer1 = "ログオフまで";
                                break;
                            case "Hibernation":
                                _StrSetting1 += "休止状態";
                                _StrSettingTimer1 = "休止状態まで";
                                break;
                            case "StandBy":
                                _StrSetting1 += "スタンバイ";
                                _StrSettingTimer1 = "スタンバイまで";
                                break;
                            case "Sleep":
                                _StrSetting1 += "スリープ";
                                _StrSettingTimer1 = "スリープまで";
                                break;
                            default:
                                _StrSetting1 = "未設定";
                                _StrSettingTimer1 = "稼動していません";
                                break;
                        }
                    }
                    else
                    {
                        _StrSetting1 = "未設定";
                        _StrSettingTimer1 = "稼動していません";
                    }
                }
                else
                {
                    _StrSetting1 = "未設定";
                    _StrSettingTimer1 = "稼動していません";
                }

                _WakeUp = wr.GetRegistry("WakeUp");

                // Wake-up details are shown only when the value is exactly the lowercase string
                // "true".
                if ( _WakeUp == "true")
                {
                    // 復帰時刻の文字列を取得
                    _WakeUpTimeStr = wr.GetRegistry("WakeUpTime");
                    if (_WakeUpTimeStr != "" && _WakeUpTimeStr != null)
                    {

                        _WakeUpTime = DateTime.Parse(_WakeUpTimeStr, DateTimeFormatInfo.InvariantInfo);

                        // 繰返し設定を取得
                        _Repeat = wr.GetRegistry("Repeat");

                        // 繰返し指定の取得
                        _RepeatWakeUp = wr.GetRegistry("RepeatWakeUp");

                        switch(_Repeat)
                        {
                            case "Non":
                                if (Program.FormatYear == Program.YearFormat.Wareki)
                                {
                                    _StrSetting2 = _WakeUpTime.ToString("ggyy年MM月dd日 HH時mm分　");
                                }
                                else
                                {
                                    _StrSetting2 = _WakeUpTime.ToString("yyyy年MM月dd日 HH時mm分　");
                                }
                                break;
                            case "EveryDay":
                                _StrSetting2 = "毎日" + _WakeUpTime.Hour + "時" + _WakeUpTime.Minute + "分　";
                                break;
                            case "EveryWeek":
                                _StrSetting2 = "毎週" + "日月火水木金土".Substring(Int32.Parse(_RepeatWakeUp), 1) + "曜日" + _WakeUpTime.Hour + "時" + _WakeUpTime.Minute + "分　";
                                break;
                            case "EveryMonth":
                                string Day = "";
                                if (_RepeatWakeUp != "" && _RepeatWakeUp != null)
                                {
                                    Day = (Int32.Parse(_RepeatWakeUp) + 1).ToString();
                                    _StrSetting2 = "毎月" + Day + "日" + _WakeUpTime.Hour + "時" + _WakeUpTime.Minute + "分　";
                                }
                                else
                                {
                                    _StrSetting2 = "未設定";
                                }
                                break;
                            // Unlike the shutdown switch, an unknown repeat value here gives 未設定
                            // rather than an empty string.
                            default:
                                _StrSetting2 = "未設定";
                                break;
                        }
                    }
                    else
                    {
                        _StrSetting2 = "未設定";
                    }
                }
                else
                {
                    _StrSetting2 = "未設定";
                }
                _KickOff = wr.GetRegistry("KickOff");
                // A KickOff of "0", empty or null replaces both summaries with 未設定; it does not
                // change _StrSettingTimer1 or the service handling below.
                if ((_KickOff=="0") || (_KickOff=="") || (_KickOff==null))
                {
                        _StrSetting1 = "未設定";
                        _StrSetting2 = "未設定";
                }
                labelTimer1.Text = _StrSettingTimer1;
                labelStatus1.Text = _StrSetting1;
                labelStatus2.Text = _StrSetting2;

                // サービスの状態を取得
                _StrSettingService = GetServiceStatus();

                switch(_StrSettingService)
                {
                    case "稼動中":
                        // With no shutdown time stored, timerMain keeps whatever state it already
                        // had.
                        if (_ShutDownTimeStr != "" && _ShutDownTimeStr != null)
                        {
                            _NextShutDownTime = SetTheTime(_ShutDownTimeStr);
                            // 経過時刻ならタイマ止める
                            if(_NextShutDownTime < DateTime.Now) 
                            {
                                // This replaces the service text, so a balloon built right after
                                // this refresh shows this text instead of the service state.
                                _StrSettingService = "すでに経過済み";
                                labelTimer1.Text = _StrSettingService;
                                labelTimer2.Text = "";
                                timerMain.Stop();
                            }
                            else
                            {
                                // タイマ再開
                                timerMain.Start();
                            }
                        }
                        break;
                    case "停止中":
                        // サービスの稼動状態の取得
                        labelTimer1.Text = _StrSettingService;
                        // 残り時間のラベルをクリア
                        labelTimer2.Text = "";
                        // タイマ停止
                        timerMain.Stop();
                        break;
                    case "一時停止中":
                        // サービスの稼動状態の取得
                        labelTimer1.Text = _StrSettingService;
                        // 残り時間のラベルをクリア
                        labelTimer2.Text = "";
                        // タイマ停止
                        timerMain.Stop();
                        break;
                    // Reached for "不明" and for the not-installed message; the status label is
                    // cleared and the countdown stopped.
                    default:
                        labelTimer1.Text = "";
                        // 残り時間のラベルをクリア
                        labelTimer2.Text = "";
                        // タイマ停止
                        timerMain.Stop();
                        break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Man 0002:" + e.Message);
            }
        }

        /// <summary>
        /// サービスの状態を判定
        /// </summary>
        /// <returns></returns>
        private Boolean CheckServices()
        {
            try
            {
                // Scans every installed service for an exact name match; a failure is reported as
                // Man 0003 and returns false, which GetServiceStatus turns into the not-installed
                // message.
                ServiceController[] srcs = ServiceController.GetServices();
                foreach (ServiceController src in srcs)
                {
                    if (src.ServiceName == "ShutDownExService")
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Man 0003:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// サービス状態の取得
        /// </summary>
        /// <returns></returns>
        private string GetServiceStatus()
        {
            try
            {
                if (!CheckServices())
                {
                    return "ShutDownExServiceがインストールされていません。";
                }

                // コントローラ作成
                ServiceController sc = new ServiceController("ShutDownExService");

                if (sc.Status == ServiceControllerStatus.Paused)
                {
                    return "一時停止中";
                }
                else if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    return "停止中";
                }
                else if (sc.Status == ServiceControllerStatus.Running)
                {
                    return "稼動中";
                }
                else
                {
                    return "不明";
                }
            }
            catch (System.InvalidOperationException e)
            {
                MessageBox.Show("Man 0004:ShutDownExServiceの状態を取得できませんでした。\r\n" + e.Message);
                return "不明";
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Hides without closing, so the tray icon and both timers keep running.
            this.Hide();
        }
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user, an Application.Exit call, Task Manager or Windows shutdown
            // proceeds; any other reason is cancelled and the form is minimized out of the taskbar
            // instead.
            if (e.CloseReason == CloseReason.ApplicationExitCall
                 || e.CloseReason == CloseReason.UserClosing
                 || e.CloseReason == CloseReason.TaskManagerClosing
                 || e.CloseReason == CloseReason.WindowsShutDown)
            {
            }
            else
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the tray icon when the form really closes; since this is the form given to
            // Application.Run, closing it also ends the application.
            notifyIcon1.Visible = false;
            notifyIcon1.Dispose();
        }

        //******************************************************
        // タイマ
        //******************************************************
        private void timerMain_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                DateTime _NowTime = System.DateTime.Now;
                // The timer only runs after RefreshLabel found _NextShutDownTime in the future, so
                // the span is normally positive.
                TimeSpan _TimeSpan = _NextShutDownTime - _NowTime;

                string _Span = "";
                _Span = "残り";

                // Day and hour parts are omitted when zero, minutes and seconds always appear,
                // e.g. 1 day 0 h 5 min 3 s gives "残り1日5分3秒".
                if (_TimeSpan.Days != 0)
                {
                    _Span = _Span + _TimeSpan.Days + "日";
                }
                if (_TimeSpan.Hours != 0)
                {
                    _Span = _Span + _TimeSpan.Hours + "時間";
                }
                labelTimer2.Text = _Span + _TimeSpan.Minutes + "分" + _TimeSpan.Seconds + "秒";
            }
            catch (Exception xe)
            {
                MessageBox.Show("Man 0005:" + xe.Message);
            }
        }

        private void timerService_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The single path that rereads settings after startup; FormMain_Load performs the
            // first refresh.
            RefreshLabel();
        }
        
        //******************************************************
        // 終了時刻の設定
        //******************************************************
        private DateTime SetTheTime(String _ShutDownTimeStr)
        {
            DateTime _NowTime = System.DateTime.Now;
            DateTime _ShutDownTime;

            // Parsed before the try block, so an unparsable string throws out to RefreshLabel
            // rather than being reported as Man 0006.
            _ShutDownTime = DateTime.Parse(_ShutDownTimeStr, DateTimeFormatInfo.InvariantInfo);

            try
            {
                // 繰返し設定の判定
                switch (_Repeat)
                {
                    case "Non":
                        return _ShutDownTime;
                    case "EveryDay":
                        // Combines today's date with the stored hour and minute; a time not
                        // strictly in the future moves to tomorrow, e.g. at 22:00 a stored 21:30
                        // becomes tomorrow 21:30 while 23:00 stays today.
                        String _ShutDownTime1 = "";
                        // 終了時刻の文字列を作成
                        _ShutDownTime1 = _ShutDownTime1 + _NowTime.Year + "/"
                                        + _NowTime.Month + "/"
                                        + _NowTime.Day
                                        + " "
                                        + _ShutDownTime.Hour + ":"
                                        + _ShutDownTime.Minute + ":00";
                        _ShutDownTime = DateTime.Parse(_ShutDownTime1, DateTimeFormatInfo.InvariantInfo);
                        if (_ShutDownTime <= _NowTime)
                        {
                            _ShutDownTime = _ShutDownTime.AddDays(1);
                        }
                        return _ShutDownTime;
                    case "EveryWeek":
                        // The stored index is cast to DayOfWeek (0 is Sunday); GetNearestDayOfWeek
                        // returns today when it already matches, otherwise the next matching date.
                        DateTime tmp = GetNearestDayOfWeek(_NowTime, (System.DayOfWeek)Int32.Parse(_RepeatShutDown));
                        String _ShutDownTime2 = "";
                        _ShutDownTime2 = _ShutDownTime2 + tmp.Year + "/"
                                            + tmp.Month + "/"
                                            + tmp.Day
                                            + " "
                                            + _ShutDownTime.Hour + ":"
                                            + _ShutDownTime.Minute + ":00";
                        _ShutDownTime = DateTime.Parse(_ShutDownTime2, DateTimeFormatInfo.InvariantInfo);
                        // Only when the target day is today can the time already have passed; then
                        // it moves a week ahead, e.g. Wednesday 10:00 with a stored Wednesday
                        // 09:00 gives next Wednesday 09:00.
                        if(_NowTime.DayOfWeek == _ShutDownTime.DayOfWeek)
                        {
                            if (_ShutDownTime <= _NowTime)
                            {
                                _ShutDownTime = _ShutDownTime.AddDays(7);
                            }
                        }
                        return _ShutDownTime;
                    case "EveryMonth":
                        String _ShutDownTime3 = "";
                        // 終了時刻の文字列を作成
                        _ShutDownTime3 = _ShutDownTime3 + _NowTime.Year + "/"
                                        + _NowTime.Month + "/1"
                                        + " "
                                        + _ShutDownTime.Hour + ":"
                                        + _ShutDownTime.Minute + ":00";
                        // 月末を過ぎる日は翌月へ
                        _ShutDownTime = DateTime.Parse(_ShutDownTime3, DateTimeFormatInfo.InvariantInfo).AddDays(Int32.Parse(_RepeatShutDown));
                        if (_ShutDownTime <= _NowTime)
                        {
                            // A passed date moves one calendar month on, e.g. offset 0 at 08:00
                            // checked on the 2nd gives the 1st of next month at 08:00.
                            _ShutDownTime = _ShutDownTime.AddMonths(1);
                        }
                        return _ShutDownTime;
                    default:
                        // An unknown repeat value uses the stored date and time unchanged.
                        return _ShutDownTime;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Man 0006:" + e.Message);
                // Returns whatever the local holds at the failure point, either the original parse
                // or the partly built date.
                return _ShutDownTime;
            }
        }
        /// <summary>
        /// Keeps the time of day of the input; SetTheTime uses only its date parts.
        /// </summary>
        DateTime GetNearestDayOfWeek(DateTime day, DayOfWeek wantDayOfWeek)
        {
            DayOfWeek dow = day.DayOfWeek;

            if (dow == wantDayOfWeek) { return day; }

            // Counts days forward to the wanted weekday, e.g. Friday (5) to Monday (1) gives
            // (6-5+1)%7+1 = 3 days, and Monday (1) to Sunday (0) gives 6.
            return day.AddDays((6 - (int)dow + (int)wantDayOfWeek) % 7 + 1);
        }
        #endregion

    }
}
