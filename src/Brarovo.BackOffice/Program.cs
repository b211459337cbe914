/*
 * Starts the back-office client: fixes the working folder and logging, installs shared hooks for
 * logging, background tasks, departments, licensing and layout storage, and connects to the server
 * before any window exists. It then builds a plugin host from the assembly that declares IPlugin,
 * binds plugins to adapters, merges their menus with the product's own groups and shows MainForm
 * until it closes. The plugin host is deactivated afterwards even if the form throws.
 * Print-template entries are built once at startup from the template repository, one per stored
 * package that is not deleted.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.BackgroundTask.Extensions;
using Brarovo.BackApi.Core.Departments;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.Framework.Common;
using Brarovo.Framework.Rpc;
using Brarovo.Licensing.Client;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Forms;
using Brarovo.UI.PrintTemplates.Core.Repository;
using Brarovo.Windows.Forms.Helper;
using LicenseServer;
using log4net;
using log4net.Config;

namespace Brarovo.BackOffice
{
    /// <summary>
    /// Запуск BackOffice: заполняет точки подключения BackApi, связывает плагины с адаптерами и показывает главное окно
    /// </summary>
    public static class Program
    {
        public static readonly ILog Log = LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// WinForms windows and the modal dialogs opened from them need a single-threaded apartment
        /// on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // Relative paths used later resolve against the program folder, not the folder the
            // program was launched from.
            Directory.SetCurrentDirectory(baseDir);
            XmlConfigurator.Configure(new FileInfo(Path.Combine(baseDir, "log4net.config")));
            // Framework code asks this delegate for loggers, so its output goes to the log4net
            // setup configured just above.
            LogAccessor.GetLoggerOfType = LogManager.GetLogger;
            BackgroundTaskExtension.StartBackgroundTaskFunc = BackgroundTaskContext.Start;
            // The department list is read from the appSettings section of the application
            // configuration.
            MultiDepartmentsProvider.Instance = new SettingsDepartmentsProvider(ConfigurationManager.AppSettings);
            SetLicenseService(Path.Combine(baseDir, "License"));
            // Раскладки гридов и других контролов - у каждого пользователя свои, рядом с программой
            LayoutSaveHelperBuilder.Factory = new RMSLayoutSaveHelperFactory(Path.Combine(baseDir, "Layouts", Environment.UserName));
            ServerConnection.Connect(new BackOfficeServer.Server());

            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Язык дизайнера шаблонов печати - язык интерфейса (из папки Localization рядом с программой, если она есть)
            TemplateLocalization.SetCulture(CultureInfo.CurrentUICulture);
            // Bind pairs the host's plugins with its adapters; the log line that follows records
            // the plugin, adapter and binding counts.
            var host = PluginHost.FromAssembly(typeof(IPlugin).Assembly);
            host.Bind();
            Log.InfoFormat("Плагинов: {0}, адаптеров: {1}, связано: {2}", host.Plugins.Count, host.Adapters.Count, host.Bindings.Count);
            // Собственные вкладки продукта, которых нет ни в одной группе плагинов
            var ownGroups = new[]
            {
                new MenuGroup("Дисконтные карты", new BaseMenuItem[] { new BackApi.Core.MenuItem(new UI.DiscountCards.DiscountCardListTab("Дисконтные карты")) }, "DiscountCards"),
                new MenuGroup("Шаблоны печати", PrintTemplateItems(), "PrintTemplates"),
                new MenuGroup("Администрирование", new BaseMenuItem[]
                {
                    new BackApi.Core.MenuItem(new UI.SystemSettingsTab("Настройки системы"), "SystemSettings"),
                    new BackApi.Core.MenuItem(new UI.DbMaintenance.DbMaintenanceTab("Обслуживание базы данных"), "DbMaintenance"),
                    new BackApi.Core.MenuItem(new UI.Franchise.FranchiseSettingsTab("Группы связи франшизы"), "Franchise"),
                    new BackApi.Core.MenuItem(new UI.SystemEventsPageTab("Журнал системных событий"), "SystemEvents")
                }, "Administration"),
            };
            // У единственного локального пользователя все права
            var navigation = host.BuildNavigation(ownGroups, permission => true);
            try
            {
                var form = new MainForm(navigation);
                // Published before the message loop starts, so code running inside the form can
                // reach the main window through MainFormInstance.
                MainFormInstance.MainForm = form;
                Application.Run(form);
            }
            finally
            {
                // Runs whether the message loop ends normally or through an exception.
                host.Deactivate();
            }
        }

        /// <summary>
        /// Шаблоны печати: новый шаблон (диалог создания, затем дизайнер) и по пункту на каждый сохранённый шаблон (открывает его в дизайнере)
        /// </summary>
        private static BaseMenuItem[] PrintTemplateItems()
        {
            // The first entry is always the new-template item; it is a delegate item, so
            // MainForm.Run invokes it instead of opening a tab.
            var items = new List<BaseMenuItem> { new BackApi.Core.MenuItem("Новый шаблон печати", new LinkClickDelegate(CreatePrintTemplate)) };
            // The repository is read once here, so the list of templates is fixed when the menu is
            // built; deleted packages are filtered out.
            foreach (var package in new RepositoryServer(null).LoadAll().Where(package => !package.Deleted))
            {
                // Each lambda captures the package of its own loop pass, and the package Guid
                // becomes the item id.
                items.Add(new BackApi.Core.MenuItem(package.Name, new LinkClickDelegate(() => new ChildWindowsTemplateManager().ShowDesigner(package)), package.Guid.ToString()));
            }
            return items.ToArray();
        }

        private static void CreatePrintTemplate()
        {
            // Whatever form is active when the item runs owns both the creation dialog and the
            // template director.
            var owner = Form.ActiveForm;
            using (var dialog = new FormCreateTemplate(new TemplateDirector(owner)))
            {
                // The designer opens only when the dialog is confirmed; any other result does
                // nothing more.
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    new ChildWindowsTemplateManager().ShowDesigner(dialog.Package);
                }
            }
        }

        /// <summary>
        /// Клиент лицензий с файловым кэшем в licenseFolder, связанный с главным сервисом лицензий; через него работает LicenseServiceAccessor
        /// </summary>
        public static ILicenseServiceClient SetLicenseService(string licenseFolder)
        {
            // Creates the cache folder if it is absent and leaves an existing one as it is.
            Directory.CreateDirectory(licenseFolder);
            var licenseClient = LicenseServiceClient.CreateFileCached(licenseFolder);
            licenseClient.SetMainLicenseService(new MainLicenseService());
            // A module counts as connected only when GetSingularConnections reports Success; every
            // other status gives false.
            LicenseServiceAccessor.CheckExistingConnectionOrGetNew =
                moduleId => licenseClient.GetSingularConnections(moduleId).Status == GetConnectionsResponse.ResponseStatus.Success;
            LicenseServiceAccessor.ReleaseLicenseConnection = moduleId => licenseClient.TryReleaseConnections(moduleId);
            // Returned so a caller can keep using the same client; Main ignores it.
            return licenseClient;
        }
    }
}
