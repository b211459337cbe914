/*
 * Starts the front client: log4net with a log folder under the program folder, the main window,
 * and routing of unhandled UI exceptions and warning-level log events into that window. It then
 * starts input processors from Loader with card-reader settings from appSettings, the softphone
 * and browser panels, connects to the server and asks the delivery services for today's orders and
 * stop list, whose answers are reported on the window. When the message loop ends it stops input,
 * disposes each phone and then the browser service.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Brarovo.CefGlue;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Rpc;
using Brarovo.Input.Processors;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace Brarovo.Front
{
    /// <summary>
    /// Запуск фронта: журнал, устройства ввода из Loader с настройками из App.config и окно с тем, что они сообщают
    /// </summary>
    public static class Program
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(Program));

        [STAThread]
        public static void Main()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.SetCurrentDirectory(baseDir);
            LogFactory.Instance.ConfigureFromConfig(Path.Combine(baseDir, "log4net.config"), Path.Combine(baseDir, "Logs"));

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Exceptions on the UI thread are raised as Application.ThreadException, which is
            // logged below, instead of ending the process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            var form = new MainForm();
            Application.ThreadException += (sender, e) => Log.Error("Unhandled exception", e.Exception);
            // Only events at Warn or above reach the window; log4net appenders must have
            // ActivateOptions called before they are attached.
            var appender = new WindowLogAppender(form) { Threshold = Level.Warn };
            appender.ActivateOptions();
            ((Hierarchy)LogManager.GetRepository()).Root.AddAppender(appender);

            var input = new InputProcessorHost(new AppSettingsCardReaderConfig(ConfigurationManager.AppSettings), form);
            input.Start(Loader.GetFrontProcessors());

            // Другие службы фронта запускаются здесь: софтфон и браузер - каждый со своей вкладкой окна (form.AddTab),
            // фабрика служб доставки пишет в общий список событий
            var phones = SoftphonePanel.Start(ConfigurationManager.AppSettings, form);
            BrowserPanel.Start(ConfigurationManager.AppSettings, form);
            ServerConnection.Connect(new BackOfficeServer.Server());
            ReportDeliveries(new DeliveryServiceClientFactory(), form);

            try
            {
                Application.Run(form);
            }
            finally
            {
                // Runs even if the message loop ends with an exception.
                input.Stop();
                foreach (var phone in phones) { phone.Dispose(); }
                ChromiumBrowserService.Instance.Dispose();
            }
        }

        /// <summary>
        /// Заказы доставки на сегодня и стоп-лист - из служб доставки
        /// </summary>
        private static void ReportDeliveries(IDeliveryServiceClientFactory services, MainForm form)
        {
            // The request asks only for today's orders; the error callback reports the server
            // message, and the success callback reports the order count and one line per stop-list
            // item with its balance and terminal.
            services.DeliveryOrdersLoadingService.GetAllDeliveryOrdersBrdData(
                new DeliveryOrdersBrdDataLoadingRequest(null, null, new DeliveryOrdersLoadingRequest(DateTime.Today), null, null, null),
                (e, state) => form.Report("Delivery", "ошибка сервера", null, e.Message), day =>
                {
                    form.Report("Delivery", "заказы на сегодня", day.DeliveryOrdersLoadingResponse.DeliveryOrders.Count().ToString(), null);
                    foreach (var item in day.DeliveryStopListItems)
                    {
                        form.Report("Delivery", "стоп-лист", item.Product.NameLocal, item.Balance + " (" + item.Terminal.NameLocal + ")");
                    }
                });
        }
    }
}
