using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Common.ChildWindow;
using Brarovo.UI.PrintTemplates.Core.Properties;
using Brarovo.Windows.Forms.Helper;
using Stimulsoft.Report;
using Stimulsoft.Report.Design;

namespace Brarovo.UI.PrintTemplates.Core
{
    /// <summary>
    /// Окно редактора шаблонов
    /// </summary>
    public sealed partial class TemplateEditorWindow : ChildWindowBase
    {
        #region Constructor

        static TemplateEditorWindow()
        {
            StiOptions.Engine.GlobalEvents.SavingReportInDesigner += GlobalEventsSavingReportInDesigner;
            StiOptions.Engine.GlobalEvents.ClosingDesigner += GlobalEventsClosingDesigner;

            StiOptions.Designer.DontAskSaveReport = true;

            //Отключаем неиспользуемые элементы в ленте
            StiOptions.Designer.Ribbon.ShowMainMenuReportOpen = false;
            StiOptions.Designer.Ribbon.ShowMainMenuNew = false;
            StiOptions.Designer.Ribbon.ShowMainMenuReportSaveAs = false;
            StiOptions.Designer.Ribbon.ShowMainMenuRecentFiles = false;
            StiOptions.Designer.Ribbon.ShowMainMenuOptions = false;
            StiOptions.Designer.Ribbon.ShowMainMenuClose = false;
            StiOptions.Designer.Ribbon.ShowMainMenuExit = false;

            StiOptions.Designer.Ribbon.ShowAbout = false;
            StiOptions.Designer.Ribbon.ShowMainMenuCheckForIssues = false;
            StiOptions.Designer.Ribbon.ShowMainMenuReportSetup = false;
        }

        private TemplateEditorWindow() : this(new TemplatePackage())
        { }

        public TemplateEditorWindow(TemplatePackage package) : base(package.Guid)
        {
            InitializeComponent();
            Icon = CompanySetup.AppIcon;

            Package = package;
            Director = new TemplateDirector(this);

            stiRibbonDesignerControl.Report = package.GetStiReport();
            stiRibbonDesignerControl.Tag = this;

            Text = $"{Text} - {Package.Name}.mrt";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Признак несохраненных модификаций.
        /// При переходе на диалоговое окно редактирования атрибутов они сбрасывается.
        /// Используется при последующем закрытии окна редактирования.
        /// </summary>
        private bool ModifyBeforeClosing { get; set; }

        /// <summary>
        /// Пакет шаблонов печати
        /// </summary>
        public TemplatePackage Package { get; private set; }

        /// <summary>
        /// Директор шаблонов печати
        /// </summary>
        private Interfaces.ITemplateDirector Director { get; set; }

        /// <summary>
        /// Флаг закрытия редактора отчетов
        /// </summary>
        private bool IsClosingDesigner { get; set; }

        /// <summary>
        /// Отчет изменен и не сохранен пользователем
        /// </summary>
        public override bool IsModify { get { return stiRibbonDesignerControl.Report.IsModified; } }

        #endregion

        #region Methods

        /// <summary>
        /// Проверяет шаблон на наличие ошибок
        /// </summary>
        /// <returns>True - есть ошибки, False - ошибок нет</returns>
        private bool CheckReportErrors()
        {
            var report = stiRibbonDesignerControl.Report;

            try
            {
                //Компилируем перед проверкой
                report.Compile();
            }
            catch {  }   

            var checker = new Stimulsoft.Report.Check.StiCheckEngine();
            var checks = checker.CheckReport(report);
            var totalResult = checks.Any(r => r.Status == Stimulsoft.Report.Check.StiCheckStatus.Error);

            return totalResult;
        }

        /// <summary>
        /// Обработчик события. Перед закрытием дизайнера отчетов
        /// </summary>
        /// <param name="sender"> Дизайнер отчетов </param>
        /// <param name="cancelEventArgs"> Аргументы </param>
        private static void GlobalEventsClosingDesigner(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            var designer = sender as StiDesignerControl;
            if (designer == null)
            {
                return;
            }

            var window = designer.Tag as TemplateEditorWindow;
            if (window == null)
            {
                return;
            }

            //Сохраняем признак закрытия окна и признак модификации
            window.IsClosingDesigner = true;
            window.ModifyBeforeClosing = window.IsModify;
        }        

        /// <summary>
        /// Обработчик события. Сохраняем шаблон печати
        /// </summary>
        /// <param name="sender"> Дизайнер отчетов </param>
        /// <param name="e"> Аргументы </param>
        private static void GlobalEventsSavingReportInDesigner(object sender, StiSavingObjectEventArgs e)
        {
            var designer = sender as StiDesignerControl;
            if (designer == null)
            {
                return;
            }

            var window = designer.Tag as TemplateEditorWindow;
            if (window == null)
            {
                return;
            }

            if (window.IsClosingDesigner)
            {
                return;
            }

            window.SaveReport();
        }

        private bool SaveReport()
        {
            var package = Package;
            var report = stiRibbonDesignerControl.Report;
            if (report == null)
            {
                return true;
            }

            package.SaveData(report);
            if (!Director.Repository.Save(package))
            {
                return false;
            }

            //Информируем пользователя
            GuiUtil.ShowInfoMessage(this, Resources.PrintTemplateManagerSaveTemplateSucceed);
            RaiseSavingEvent();
            return true;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Обработчик события. Закрытие редактора отчетов
        /// </summary>
        /// <param name="e"> Аргументы </param>
        protected override void OnFormClosingProcess(FormClosingEventArgs e)
        {
            IsClosingDesigner = false;

            //При закрытии устанавливаем признак модификации,
            //чтобы вопрос о сохранении был задан корректно
            if (ModifyBeforeClosing)
            {
                stiRibbonDesignerControl.Report.IsModified = ModifyBeforeClosing;
            }
            
            //Проверяем шаблон на наличие ошибок
            if (CheckReportErrors() && 
                GuiUtil.ShowMessageBox(this,
                    string.Format(Resources.PrintTemplateReportContainsErrors, Package.Name),
                    Framework.Properties.Resources.GuiUtilWarningMessageCaption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
            {
                //Открыли проверку
                stiRibbonDesignerControl.sbpReportChecker_Click(this, EventArgs.Empty);
                e.Cancel = true;
                return;
            }

            //Если ничего не изменилось, не беспокоим вопросом о сохранении
            if (!IsModify)
            {
                return;
            }

            //Спрашиваем о сохранении
            var dialogResult = GuiUtil.ShowYesNоCancelMessageBox(this,
                string.Format(Resources.PrintTemplateSaveQuestion, Package.Name)
            );

            //Не закрываем форму редактора отчетов, если перешли на окно редактирования атрибутов
            if (dialogResult == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            //Закрываем окно, если выполнили сохранение
            if (dialogResult == DialogResult.Yes)
            {
                e.Cancel = !SaveReport();
            }
        }


        public override bool CloseWithCheck()
        {
            if (!IsModify)
            {
                Close();
                return true;
            }

            SetToFront();
            Close();

            return Decision == CloseDecision.OK;
        }
        #endregion
    }
}
