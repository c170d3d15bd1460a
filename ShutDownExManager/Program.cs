/*
 * Starts the WinForms message loop with FormMain as the main form and holds the year display
 * setting that FormMain switches when the current culture uses the Japanese calendar.
 */
using System;
using System.Windows.Forms;

namespace ShutDownExManager
{
    static class Program
    {
        /// <summary>
        /// 和暦 or 西暦
        /// </summary>
        internal enum YearFormat
        {
            Wareki,
            Seireki
        }
        /// <summary>
        /// 表示フォーマット(和暦orキリスト暦)
        /// </summary>
        internal static YearFormat FormatYear { set; get; } = YearFormat.Seireki;


        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs until FormMain closes or Application.Exit is called from the tray menu.
            Application.Run(new FormMain());
        }

    }
}
