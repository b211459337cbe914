using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using log4net;
using Brarovo.Framework.Common;

namespace Brarovo.Troubleshooter.Core
{
    /// <summary>
    /// Сервис диагностики braratro: объявляет о себе рассылкой UDP multicast.
    /// </summary>
    public static class TroubleshooterWcfService
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(TroubleshooterWcfService));

        /// <summary>
        /// Период рассылки объявлений по умолчанию.
        /// </summary>
        public static readonly TimeSpan DefaultMulticastPeriod = new TimeSpan(0, 0, 5);

        /// <summary>
        /// Рассылает объявление (имя машины, UTF-8) на группу <paramref name="multicastIp"/>:<paramref name="port"/>
        /// каждые <paramref name="period"/>, пока не будет установлено событие <paramref name="stopEvent"/>.
        /// Ошибки рассылки не перехватываются: их обрабатывает вызывающий.
        /// </summary>
        public static void TroubleshooterServiceLoop(ManualResetEvent stopEvent, TimeSpan period, string multicastIp, int port)
        {
            var endPoint = new IPEndPoint(IPAddress.Parse(multicastIp), port);
            var announce = Encoding.UTF8.GetBytes(Environment.MachineName);
            using (var client = new UdpClient(AddressFamily.InterNetwork))
            {
                Log.InfoFormat("Announcing to {0} every {1}", endPoint, period);
                do
                {
                    client.Send(announce, announce.Length, endPoint);
                }
                while (!stopEvent.WaitOne(period, false));
            }
            Log.Info("Announcing stopped");
        }
    }
}
