/*
 * Windows service that reads multicast announce settings at start, then runs
 * TroubleshooterWcfService.TroubleshooterServiceLoop again and again on a background thread until
 * stopped. OnStart fills multicastPeriod, multicastPort and multicastIpAddress before it starts
 * the thread that reads them, falling back to defaults on missing or bad values. Between runs the
 * thread waits on the shared stopEvent with a growing delay. OnStop sets that event and waits a
 * bounded time for the thread to end.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Net;
using System.ServiceProcess;
using System.Threading;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Troubleshooter.Core;
using Brarovo.Troubleshooter.Core.Extensions;

namespace Brarovo.Troubleshooter.Service
{
    public class TroubleshooterWindowsService : ServiceBase
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(TroubleshooterWindowsService));

        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);

        /// <summary>
        /// How long OnStop waits for the worker thread before giving up.
        /// </summary>
        private static readonly TimeSpan StopingWcfServiceThreadTimeout = new TimeSpan(0, 0, 10);
        /// <summary>
        /// Delay before each loop run; the first run comes after one second, and the delay doubles
        /// after every run.
        /// </summary>
        private TimeSpan wcfServiceTimeout = new TimeSpan(0, 0, 1);
        /// <summary>
        /// Checked before doubling, so the delay can overshoot it: 1, 2, 4 … 512, then 1024
        /// seconds, after which 1024 is not below 600 and growth stops.
        /// </summary>
        private static readonly TimeSpan wcfServiceTimeoutLimit = new TimeSpan(0, 10, 0);
        private TimeSpan multicastPeriod;
        private IPAddress multicastIpAddress;
        private int multicastPort;
        private Thread wcfServiceWorkingThread;

        public TroubleshooterWindowsService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            Log.Info("Troubleshooter service started");
            var multicastPeriodString = ConfigurationManager.AppSettings["AnnounceMulticastSendPeriod"];
            // A missing key or a value TimeSpan cannot parse both fall back to the default period.
            if (multicastPeriodString == null || !TimeSpan.TryParse(multicastPeriodString, out multicastPeriod))
            {
                Log.WarnFormat("Invalid AnnounceMulticastSendPeriod from current application's default configuration. Setting default value = {0}",
                               TroubleshooterWcfService.DefaultMulticastPeriod);
                multicastPeriod = TroubleshooterWcfService.DefaultMulticastPeriod;
            }
            var multicastPortString = ConfigurationManager.AppSettings["AnnounceMulticastPort"];
            if (multicastPortString == null || !int.TryParse(multicastPortString, out multicastPort))
            {
                Log.WarnFormat("Invalid AnnounceMulticastPort from current application's default configuration. Setting default value = {0}",
                               8511);
                multicastPort = 8511;
            }
            var multicastIpAddressString = ConfigurationManager.AppSettings["AnnounceMulticastIPAddress"];
            if (multicastIpAddressString == null || !IPAddress.TryParse(multicastIpAddressString, out multicastIpAddress))
            {
                Log.WarnFormat("Invalid AnnounceMulticastIPAddress from current application's default configuration. Setting default value = {0}", "224.7.8.9");
                multicastIpAddress = IPAddress.Parse("224.7.8.9");
            }
            else if (!multicastIpAddress.IsMulticastIpv4())
            {
                Log.WarnFormat("AnnounceMulticastIPAddress from current application's default configuration not multicast ipv4 address. Setting default value = {0}", "224.7.8.9");
                multicastIpAddress = IPAddress.Parse("224.7.8.9");
            }
            wcfServiceWorkingThread = new Thread(TroubleshooterThread);
            // The event goes to the thread as its argument, so the thread and OnStop share one
            // stop signal.
            wcfServiceWorkingThread.Start(stopEvent);
        }

        protected override void OnStop()
        {
            stopEvent.Set();
            // If the thread does not end in ten seconds, only an error is logged and OnStop
            // returns anyway.
            if (!wcfServiceWorkingThread.Join(StopingWcfServiceThreadTimeout))
            {
                Log.Error("Unable to stop Troubleshooter thread gracefully");
            }
            Log.Info("Troubleshooter service stopped");
        }

        private void TroubleshooterThread(object obj)
        {
            Log.Info("Troubleshooter thread started");
            var localEvent = (ManualResetEvent) obj;
            // WaitOne returns true once stopEvent is set, which ends the loop; a timeout returns
            // false and starts another run.
            while (!localEvent.WaitOne(wcfServiceTimeout, false))
            {
                try
                {
                    // The loop gets the same stop event plus the settings read in OnStart, with
                    // the address as text.
                    TroubleshooterWcfService.TroubleshooterServiceLoop(localEvent, multicastPeriod,
                                                                       multicastIpAddress.ToString(), multicastPort);
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, so the thread keeps going and retries
                    // after the next delay.
                    Log.Error(ex.Message, ex);
                }
                // The delay grows whether the run ended normally or threw.
                if (wcfServiceTimeout < wcfServiceTimeoutLimit)
                {
                    wcfServiceTimeout += wcfServiceTimeout;
                }
                Log.InfoFormat("Next wcfServiceTimeout will be {0} seconds", wcfServiceTimeout.TotalSeconds);
            }
            Log.Info("Troubleshooter thread stopped");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "TroubleshooterWindowsService";
        }
    }
}
