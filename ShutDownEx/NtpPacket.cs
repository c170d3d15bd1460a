/*
 * Builds and reads 48-byte NTP client packets. CreateSendPacket sets the header byte and writes
 * the current UTC time at offset 40, and the constructor wraps the bytes and records the local UTC
 * arrival time. The properties decode the big-endian 64-bit timestamps at offsets 24, 32 and 40
 * through ReadTimestamp. DifferentTimeSpan combines those timestamps with the arrival time, so a
 * reply should be wrapped as soon as it is received.
 */
using System;

namespace ShutDownEx
{
    /// <summary>
    /// NTPパケット(RFC 5905、クライアントモード)です。簡易的な処理のみを実装しています。
    /// </summary>
    class NtpPacket
    {
        private const int _length = 48;
        // NTP時刻の起点(第0期は1900年、最上位ビットが0の値は2036年からの第1期)
        private static readonly DateTime _era0 = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly DateTime _era1 = new DateTime(2036, 2, 7, 6, 28, 16, DateTimeKind.Utc);
        private DateTime _arrivalTime;

        /// <summary>
        /// 受信したデータからNtpPacketクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="data">受信したデータ。</param>
        public NtpPacket(byte[] data)
        {
            this.PacketData = data;
            // This is the fourth timestamp in DifferentTimeSpan, so any delay before construction
            // counts as network time.
            this._arrivalTime = DateTime.UtcNow;
        }

        /// <summary>
        /// パケットのデータ。
        /// </summary>
        public byte[] PacketData { get; private set; }

        /// <summary>
        /// 送信用のパケット(送信時刻が現在)を作成します。
        /// </summary>
        public static NtpPacket CreateSendPacket()
        {
            byte[] data = new byte[_length];
            // LI = 0, VN = 4, Mode = 3(クライアント)
            data[0] = 0x23;
            WriteTimestamp(data, 40, DateTime.UtcNow);
            return new NtpPacket(data);
        }

        /// <summary>
        /// 問い合わせた時のこのマシンの時刻(ローカル時刻)。
        /// </summary>
        public DateTime OriginateTimestamp
        {
            get { return ReadTimestamp(24).ToLocalTime(); }
        }

        /// <summary>
        /// サーバーが問い合わせを受信した時刻(ローカル時刻)。
        /// </summary>
        public DateTime ReceiveTimestamp
        {
            get { return ReadTimestamp(32).ToLocalTime(); }
        }

        /// <summary>
        /// このマシンの時計のずれ。((受信 - 送信) + (サーバー送信 - 到着)) / 2
        /// </summary>
        public TimeSpan DifferentTimeSpan
        {
            get
            {
                // Example: sent at 10:00:00.0, server received and sent at 10:01:30.1, arrived at
                // 10:00:00.2. That gives (90.1 + 89.9) / 2 = 90 s, meaning the local clock is
                // behind.
                long ticks = ((ReadTimestamp(32) - ReadTimestamp(24)) + (ReadTimestamp(40) - this._arrivalTime)).Ticks;
                return new TimeSpan(ticks / 2);
            }
        }

        private DateTime ReadTimestamp(int offset)
        {
            ulong seconds = 0, fraction = 0;
            for (int i = 0; i < 4; i++)
            {
                // Reads the 32-bit seconds from offset..offset+3 and the 32-bit fraction from
                // offset+4..offset+7, most significant byte first.
                seconds = (seconds << 8) | this.PacketData[offset + i];
                fraction = (fraction << 8) | this.PacketData[offset + 4 + i];
            }
            // Seconds of 2^31 or more, with the top bit set, count from 1900; smaller values count
            // from 2036.
            DateTime era = (seconds & 0x80000000) != 0 ? _era0 : _era1;
            // The fraction is in units of 2^-32 s. Multiplying by 10,000,000 before the shift fits
            // in 64 bits; for example, 0x80000000 becomes 5,000,000 ticks, half a second.
            return era.AddTicks((long)seconds * TimeSpan.TicksPerSecond + (long)((fraction * TimeSpan.TicksPerSecond) >> 32));
        }

        private static void WriteTimestamp(byte[] data, int offset, DateTime utc)
        {
            DateTime era = utc < _era1 ? _era0 : _era1;
            long ticks = (utc - era).Ticks;
            ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
            // Reverses the read conversion. For example, 2,500,000 leftover ticks becomes
            // 0x40000000. The loop then stores each word with its low byte at the highest address.
            ulong fraction = ((ulong)(ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond;
            for (int i = 3; i >= 0; i--)
            {
                data[offset + i] = (byte)seconds;
                data[offset + 4 + i] = (byte)fraction;
                seconds >>= 8;
                fraction >>= 8;
            }
        }
    }
}
