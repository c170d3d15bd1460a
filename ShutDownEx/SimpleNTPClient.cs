/*
 * Sends one NTP request, built by NtpPacket.CreateSendPacket, over UDP to port 123 of the given
 * IPv4 server and wraps the single reply datagram in an NtpPacket. GetNtpData creates the socket,
 * sends, receives and then disposes it. A silent server ends in a SocketException once the 2000 ms
 * receive timeout passes. Each catch rethrows a NullReferenceException that wraps the original;
 * all other exceptions pass through unchanged.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ShutDownEx
{
    /// <summary>
    /// NTPクライアント用クラスです。簡易的な処理のみを実装しています。
    /// </summary>
    class NtpClient
    {
        /// <summary>
        /// Standard NTP server port.
        /// </summary>
        private const int _port = 123;
        private IPEndPoint _ntpServerEndPoint;

        /// <summary>
        /// NtpClientクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="ipAdress">NTPサーバーのIPアドレス。</param>
        public NtpClient(IPAddress ipAdress)
        {
            try
            {
                this._ntpServerEndPoint = new IPEndPoint(ipAdress, _port);
            }
            catch (NullReferenceException ex1)
            {
                throw new NullReferenceException(ex1.Message, ex1);
            }
        }

        /// <summary>
        /// ネットワークで配信されている日時情報を取得する。
        /// </summary>
        /// <returns>取得したNTPのデータ。</returns>
        public NtpPacket GetNtpData()
        {
            try
            {
                // The using block disposes the socket after the reply is read or when send or
                // receive throws.
                using (Socket socket = this.Connect())
                {
                    this.SendPacket(socket);
                    return this.ReceivePacket(socket);
                }
            }
            catch (NullReferenceException ex1)
            {
                throw new NullReferenceException(ex1.Message, ex1);
            }
        }

        private NtpPacket ReceivePacket(Socket socket)
        {
            try
            {
                // Room for up to 68 bytes; the fixed NTP header is 48 bytes.
                byte[] recvData = new byte[68];
                // ReceiveFrom needs a ref EndPoint to fill in the sender's address; the sender is
                // not compared with the server afterwards.
                EndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);
                // Blocks for at most the receive timeout set in Connect, then throws
                // SocketException.
                socket.ReceiveFrom(recvData, ref endPoint);

                return new NtpPacket(recvData);
            }
            catch (NullReferenceException ex1)
            {
                throw new NullReferenceException(ex1.Message, ex1);
            }
        }

        private void SendPacket(Socket socket)
        {
            try
            {
                NtpPacket ntpPacket = NtpPacket.CreateSendPacket();
                // SendTo on an unbound UDP socket binds it to an ephemeral local port, and the
                // reply is read from that same port.
                socket.SendTo(ntpPacket.PacketData, this._ntpServerEndPoint);
            }

            catch (NullReferenceException ex1)
            {
                throw new NullReferenceException(ex1.Message, ex1);
            }
        }

        private Socket Connect()
        {
            try
            {
                // InterNetwork restricts the socket to IPv4, so the server address given to the
                // constructor must be IPv4.
                Socket socket = new Socket(
                    AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Receive timeout in milliseconds.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);

                return socket;
            }
            catch (NullReferenceException ex1)
            {
                throw new NullReferenceException(ex1.Message, ex1);
            }
        }
    }
}
