/*
 * Runs as a Windows service that, on start and on resume, asks CoreComponent to start the shutdown
 * and logs any message it returns to the Application event log. A System.Timers.Timer is created
 * in InitializeComponent during OnStart. It then checks the settings every two minutes. On each
 * tick it builds a fresh CoreComponent and reads the kick-off flag, shutdown method and shutdown
 * date. It stops the service when the flag isn't "1" or either setting is null or empty. Pause and
 * stop halt the timer, and continue restarts it.
 */
using System;

using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.Timers;

using ShutDownExCore;

namespace ShutDownExService
{
    class ShutDownExService : ServiceBase
    {
        const string SERVICE_NAME = "ShutDownExService";
        /// <summary>
        /// Stays null until OnStart runs InitializeComponent, so OnStop, OnPause and OnContinue
        /// depend on OnStart having run first.
        /// </summary>
        private System.Timers.Timer timerCheck = null;

        public ShutDownExService()
        {
            this.ServiceName = ShutDownExService.SERVICE_NAME;
            // Source is assigned before the check below creates it; entries are only written
            // later, from OnStart onwards, once the source exists.
            this.EventLog.Source = ShutDownExService.SERVICE_NAME;
            this.EventLog.Log = "Application";
            this.CanHandlePowerEvent = true;
            this.CanHandleSessionChangeEvent = true;
            this.CanPauseAndContinue = true;
            this.CanShutdown = true;
            this.CanStop = true;

            // Eventソース作成
            if (!System.Diagnostics.EventLog.SourceExists(ShutDownExService.SERVICE_NAME))
            {
                System.Diagnostics.EventLog.CreateEventSource(ShutDownExService.SERVICE_NAME, "Application");
            }
        }

        static void Main()
        {
            System.ServiceProcess.ServiceBase.Run(new ShutDownExService());
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                this.InitializeComponent();

                CoreComponent core = null;
                core = new CoreComponent();

                // WindowsService0000: サービス開始
                string resCore = "";
                resCore = core.StartTheShutDownEx();

                // An empty result writes nothing here, whereas OnContinue logs the result even
                // when it is empty.
                if (resCore != "")
                {
                    this.EventLog.WriteEntry("Service 0000:" + resCore, System.Diagnostics.EventLogEntryType.Information);
                }

                // InitializeComponent already enabled the timer with a one-second interval; this
                // spaces the checks two minutes (120000 ms) apart.
                this.timerCheck.Interval = 120000;
                this.timerCheck.Start();

                base.OnStart(args);
            }
            catch (NullReferenceException nre)
            {
                // WindowsService0001: サービス開始失敗
                this.EventLog.WriteEntry("Service 0001:" + nre.Message, System.Diagnostics.EventLogEntryType.Error);
                // Rethrowing makes the service start fail. Only NullReferenceException is caught,
                // so any other exception escapes without this log entry.
                throw;
            }
        }

        protected override void OnStop()
        {
            this.timerCheck.Stop();
            base.OnStop();
        }

        protected override void OnPause()
        {
            this.timerCheck.Stop();
            base.OnPause();
        }

        protected override void OnContinue()
        {
            // 一時停止中に保存された設定で予約し直す
            this.EventLog.WriteEntry("Service 0000:" + new CoreComponent().StartTheShutDownEx(), System.Diagnostics.EventLogEntryType.Information);
            this.timerCheck.Start();
            base.OnContinue();
        }

        /// <summary>
        /// CanShutdown, CanHandlePowerEvent and CanHandleSessionChangeEvent are set in the
        /// constructor, so these notifications arrive here, but each override only passes them on
        /// to ServiceBase.
        /// </summary>
        protected override void OnShutdown()
        {
            base.OnShutdown();
        }

        protected override void OnCustomCommand(int command)
        {
            base.OnCustomCommand(command);
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            return base.OnPowerEvent(powerStatus);
        }

        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            base.OnSessionChange(changeDescription);
        }

        /// <summary>
        /// Enabled is set between BeginInit and EndInit, so the timer starts running when EndInit
        /// is called, before OnStart changes the interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.timerCheck = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timerCheck)).BeginInit();
            this.timerCheck.Enabled = true;
            this.timerCheck.Interval = 1000;
            this.timerCheck.Elapsed += new System.Timers.ElapsedEventHandler(this.timerCheck_Elapsed);
            ((System.ComponentModel.ISupportInitialize)(this.timerCheck)).EndInit();
        }

        /// <summary>
        /// Each tick builds a new CoreComponent, so settings saved between ticks are read on the
        /// next tick.
        /// </summary>
        private void timerCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                CoreComponent core = null;
                core = new CoreComponent();

                // 起動ファイル存在チェック
                if (core.GetKickOff() == "1")
                {
                    // 終了方法チェック
                    if ((core.GetShutDownMethod() == null) || (core.GetShutDownMethod() == ""))
                    {
                        //終了方法が登録されていない場合、サービス停止!
                        // WindowsService0100: サービス停止
                        this.EventLog.WriteEntry("Service 0100:終了方法が設定されていないため停止します。", System.Diagnostics.EventLogEntryType.Information);
                        // Stop makes the service controller call OnStop, which halts the timer.
                        // The return skips the date check for this tick.
                        this.Stop();
                        return;
                    }

                    // 終了日時チェック
                    if ((core.GetShutDownDate() == null) || (core.GetShutDownDate() == ""))
                    {
                        // 終了日時が登録されていない場合、サービス停止!
                        // WindowsService0101: サービス停止
                        this.EventLog.WriteEntry("Service 0101:終了日時が設定されていないため停止します。", System.Diagnostics.EventLogEntryType.Information);
                        this.Stop();
                    }
                }
                else
                {
                    // 起動ファイル未設定のためサービス停止
                    // WindowsService0102: サービス停止
                    this.EventLog.WriteEntry("Service 0102:設定されていないため停止します。", System.Diagnostics.EventLogEntryType.Information);
                    this.Stop();
                }
            }
            catch (NullReferenceException nre)
            {
                // WindowsService0103: サービス停止失敗
                this.EventLog.WriteEntry("Service 0103:" + nre.Message, System.Diagnostics.EventLogEntryType.Information);
            }
        }
    }
}
