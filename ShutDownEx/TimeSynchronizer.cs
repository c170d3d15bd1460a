/*
 * Sets the Windows local clock through kernel32 SetLocalTime. Synchronize takes the offset from
 * NtpPacket.DifferentTimeSpan and adds it to DateTime.Now only when its absolute size exceeds
 * AdjustOverOffsetLength milliseconds. In that case it returns true; otherwise it leaves the clock
 * alone and returns false. A refused clock change surfaces as a Win32Exception carrying the last
 * error code.
 */
using System;
using System.Runtime.InteropServices;

namespace ShutDownEx
{
    class TimeSynchronizer
    {
        /// <summary>
        /// SetLastError true lets Marshal.GetLastWin32Error report why the call failed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetLocalTime(ref SystemTime lpSystemTime);

        /// <summary>
        /// Passed by ref to SetLocalTime, so it needs eight ushort fields in exactly this order to
        /// match the Win32 SYSTEMTIME layout.
        /// </summary>
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        public TimeSynchronizer()
        {
            // Threshold in milliseconds; offsets up to this size are ignored.
            this.AdjustOverOffsetLength = 500;
        }

        public int AdjustOverOffsetLength
        {
            get;
            set;
        }


        /// <summary>
        /// システム時刻を設定する。
        /// </summary>
        /// <param name="dateTime">設定する時刻。</param>
        /// <remarks>管理者権限が必要です。</remarks>
        public static void SetLocalTime(DateTime dateTime)
        {
            try
            {
                // Fields are copied from dateTime as they stand, with no Kind conversion, and are
                // applied as local time. wDayOfWeek stays zero.
                SystemTime st = new SystemTime();
                st.wYear = (ushort)dateTime.Year;
                st.wMonth = (ushort)dateTime.Month;
                st.wDay = (ushort)dateTime.Day;
                st.wHour = (ushort)dateTime.Hour;
                st.wMinute = (ushort)dateTime.Minute;
                st.wSecond = (ushort)dateTime.Second;
                st.wMilliseconds = (ushort)dateTime.Millisecond;

                // On failure, for example when the process lacks the right to change the clock,
                // the Win32 error code is thrown as a Win32Exception.
                if (!SetLocalTime(ref st))
                {
                    //失敗した際はLastErrorを通知する
                    throw new System.ComponentModel.Win32Exception(
                        System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                }
            }
            catch (NullReferenceException ex1)
            {
                throw new NullReferenceException(ex1.Message, ex1);
            }
        }

        /// <summary>
        /// NTPから取得した時刻でシステム時刻を修正する
        /// </summary>
        /// <param name="ntpData">NTPのデータ。</param>
        public bool Synchronize(NtpPacket ntpData)
        {
            try
            {
                TimeSpan difTimeSpan = ntpData.DifferentTimeSpan;
                
                // The comparison is strict. An offset of +800 ms gives 800 > 500, so the clock
                // moves forward 0.8 s. An offset of -300 ms or exactly 500 ms leaves the clock
                // unchanged and returns false.
                if (this.AdjustOverOffsetLength < Math.Abs(difTimeSpan.TotalMilliseconds))
                {
                    // Calls the DateTime overload above, which is distinguished from the extern
                    // overload by its parameter type.
                    TimeSynchronizer.SetLocalTime(System.DateTime.Now.Add(difTimeSpan));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (NullReferenceException ex1)
            {
                throw new NullReferenceException(ex1.Message, ex1);
            }
        }
    }
}
