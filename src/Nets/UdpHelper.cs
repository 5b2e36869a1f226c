using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace BelviTro.Nets
{
    /// <summary>
    /// UDP 服务：在固定端口上应答每个数据报，回复程序名称和版本。
    /// </summary>
    public class UdpHelper
    {
        public const int Port = 9527;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger("LogFileAppender");
        private static UdpHelper _instance;
        private UdpClient _client;

        /// <summary>
        /// The one instance. The service answers for the process, whichever window asked for it.
        /// </summary>
        public static UdpHelper Instance(Form form)
        {
            if (_instance == null)
            {
                _instance = new UdpHelper();
            }
            return _instance;
        }

        /// <summary>
        /// Listens on Port at ip (null: every address) on a background thread. A port already in
        /// use is logged and the service stays off.
        /// </summary>
        public void Start(string ip, string appName, string version)
        {
            if (_client != null)
            {
                return;
            }
            try
            {
                _client = new UdpClient(new IPEndPoint(ip == null ? IPAddress.Any : IPAddress.Parse(ip), Port));
            }
            catch (SocketException ex)
            {
                Logger.Error("UDP 服务启动失败", ex);
                return;
            }
            byte[] answer = Encoding.UTF8.GetBytes(appName + " " + version);
            Thread thread = new Thread(() =>
            {
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                while (true)
                {
                    try
                    {
                        _client.Receive(ref remote);
                        _client.Send(answer, answer.Length, remote);
                    }
                    catch (SocketException)
                    {
                    }
                }
            })
            {
                IsBackground = true
            };
            thread.Start();
        }
    }
}
