/*
 * Checks that the troubleshooter service loop sends this machine's name as a UTF-8 datagram to the
 * given address and port once per period, and that it keeps running until the stop event is set.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Troubleshooter.Core;
using Brarovo.Troubleshooter.Core.Extensions;
using Xunit;

namespace Brarovo.Tests
{
    public class TroubleshooterTests
    {
        [Fact]
        public void ServiceLoopAnnouncesEveryPeriodAndReturnsOnStop()
        {
            // Loopback unicast: the announcements never leave this machine.
            using (var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (var stop = new ManualResetEvent(false))
            {
                // Receive throws after five seconds without a datagram, so a silent loop fails the
                // test instead of hanging.
                receiver.Client.ReceiveTimeout = 5000;
                // Binding to port 0 lets the system pick a free port, which is read back here and
                // passed to the loop.
                var port = ((IPEndPoint)receiver.Client.LocalEndPoint).Port;
                var started = DateTime.UtcNow;
                var loop = Task.Run(() => TroubleshooterWcfService.TroubleshooterServiceLoop(stop, TimeSpan.FromMilliseconds(200), "127.0.0.1", port));
                var from = new IPEndPoint(IPAddress.Any, 0);
                for (var i = 0; i < 3; i++)
                {
                    Assert.Equal(Environment.MachineName, Encoding.UTF8.GetString(receiver.Receive(ref from)));
                }
                // Three sends 200 ms apart span at least 400 ms if the first is immediate. The 350
                // ms bound leaves slack but still fails if the loop does not wait between sends.
                Assert.True(DateTime.UtcNow - started >= TimeSpan.FromMilliseconds(350));
                Assert.False(loop.IsCompleted);
                stop.Set();
                // Once stop is set, the loop must return within two seconds.
                Assert.True(loop.Wait(2000));
            }
        }
    }
}
