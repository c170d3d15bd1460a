/*
 * Test base class that snapshots every value under the ShutDownEx registry key when it is
 * constructed and gives each test its own stub log file through an environment variable. It also
 * starts a timer that closes message boxes and records their text. Dispose undoes this in order:
 * it stops the timer, disposes leftover forms, kills the service named in the lock file, then
 * rebuilds the key from the snapshot. The helpers write or read settings, show forms, press
 * buttons on their tabs and read private fields. The timer only fires while messages are pumped,
 * as WaitUntil and Click do.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// レジストリとサービスを共有するので、テストは順に動かす
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShutDownExTests
{
    /// <summary>
    /// テスト共通: HKLM\SOFTWARE\ShutDownEx の値、起動したサービスとプロセスを元に戻し、
    /// スタブ(stubs/win32.c)のログを用意し、MessageBox をタイマで閉じてその文を記録する。
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        protected const string KeyName = @"SOFTWARE\ShutDownEx";
        protected const string LockFile = "/tmp/ShutDownExService.exe.lock";
        protected static readonly string BinDir = Path.GetDirectoryName(typeof(TestBase).Assembly.Location);
        /// <summary>
        /// Path.GetTempFileName creates the file empty, so StandInCalls can read it before anything
        /// has been logged.
        /// </summary>
        protected readonly string StandInLog = Path.GetTempFileName();
        protected readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Null means the key did not exist before the test, so Dispose leaves it deleted; an empty
        /// dictionary means the key existed with no values and is recreated empty.
        /// </summary>
        private readonly Dictionary<string, object> _saved;
        /// <summary>
        /// A WinForms timer ticks through this thread's message loop, so it runs only during
        /// DoEvents calls.
        /// </summary>
        private readonly System.Windows.Forms.Timer _messageBoxCloser = new System.Windows.Forms.Timer { Interval = 100 };

        protected TestBase()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName))
            {
                _saved = key == null ? null : new Dictionary<string, object>();
                foreach (string name in key == null ? new string[0] : key.GetValueNames())
                {
                    _saved[name] = key.GetValue(name);
                }
            }
            // Processes started after this point inherit the path to this test's log.
            Environment.SetEnvironmentVariable("SHUTDOWNEX_STANDIN_LOG", StandInLog);
            _messageBoxCloser.Tick += delegate
            {
                // The forms are copied into a list first because closing a form changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        // The text is read from the form's private msgbox_text field by reflection
                        // before the form is closed.
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                }
            };
            _messageBoxCloser.Start();
        }

        public void Dispose()
        {
            _messageBoxCloser.Stop();
            foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
            {
                form.Dispose();
            }
            StopService(LockFile);
            // Passing false means no exception is thrown when the key is already gone.
            Registry.LocalMachine.DeleteSubKeyTree(KeyName, false);
            if (_saved != null)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
                {
                    foreach (KeyValuePair<string, object> value in _saved)
                    {
                        key.SetValue(value.Key, value.Value);
                    }
                }
            }
            File.Delete(StandInLog);
        }

        /// <summary>
        /// ShutDownEx.exe の「設定」が書くのと同じ形で、設定を丸ごと置き換える
        /// </summary>
        protected static void SaveSettings(params string[] nameValues)
        {
            // The key is deleted first, so any value not passed here is removed rather than kept.
            Registry.LocalMachine.DeleteSubKeyTree(KeyName, false);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
            {
                // Arguments are name/value pairs; for example, SaveSettings("A","1","B","2")
                // writes A=1 and B=2.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    key.SetValue(nameValues[i], nameValues[i + 1], RegistryValueKind.String);
                }
            }
        }

        protected static string Setting(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName))
            {
                // This returns null when the key or the value is missing.
                return key == null ? null : (string)key.GetValue(name);
            }
        }

        protected string StandInCalls()
        {
            return File.ReadAllText(StandInLog);
        }

        /// <summary>
        /// ロックファイルの pid のサービス(mono-service)を終わらせる
        /// </summary>
        protected static void StopService(string lockFile)
        {
            if (!File.Exists(lockFile))
            {
                return;
            }
            try
            {
                // The lock file holds the process id as text; GetProcessById throws
                // ArgumentException when no such process runs, and the lock file is still deleted
                // afterwards.
                Process service = Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim()));
                service.Kill();
                // This waits at most 10 seconds for the killed process to exit.
                service.WaitForExit(10000);
            }
            catch (ArgumentException)
            {
            }
            File.Delete(lockFile);
        }

        /// <summary>
        /// メッセージを処理しながら、条件が成り立つまで(最長 ms ミリ秒)待つ
        /// </summary>
        protected static bool WaitUntil(Func<bool> condition, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // The condition is tested before any waiting, so a condition that is already true
            // returns at once; the timeout is checked only after a false result.
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        protected static T Show<T>(T form) where T : Form
        {
            form.Show();
            // The condition is never true, so this just pumps messages for about 300 ms so the
            // form can lay out and paint.
            WaitUntil(() => false, 300);
            return form;
        }

        protected static T Find<T>(Control form, string name) where T : Control
        {
            // The search includes nested controls and takes the first match; it throws
            // IndexOutOfRangeException when none matches.
            return (T)form.Controls.Find(name, true)[0];
        }

        // 利用者と同じく、ボタンのあるタブを開いてから押す
        protected static void Click(Control form, string name)
        {
            Button button = Find<Button>(form, name);
            // A tab is found only when the button sits directly on a TabPage or one container
            // below it; otherwise the current tab is left as it is.
            TabPage page = button.Parent as TabPage ?? button.Parent.Parent as TabPage;
            if (page != null)
            {
                ((TabControl)page.Parent).SelectedTab = page;
            }
            button.PerformClick();
            Application.DoEvents();
        }

        protected static T Field<T>(object target, string name)
        {
            // This finds private fields declared on the object's own runtime type only, not those
            // of its base classes.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
