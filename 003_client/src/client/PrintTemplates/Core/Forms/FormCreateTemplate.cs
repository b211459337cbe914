/*
 * Dialog that lets the user name a new print-template package and tick the model types it covers.
 * The list is filled from TemplateModelTypes when the form loads. On OK the input is validated, a
 * name already in the director's repository needs a Yes confirmation, and the director then builds
 * and saves the package. A successful package is kept in Package and the dialog closes with
 * DialogResult.OK. Any refusal or failure leaves the form open. Enter and Escape in the name field
 * act as the OK and Cancel buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Core.Properties;
using Brarovo.Windows.Forms.Helper;

namespace Brarovo.UI.PrintTemplates.Core.Forms
{
    public partial class FormCreateTemplate : XtraForm
    {
        #region Constructor

        public FormCreateTemplate(ITemplateDirector director)
        {
            InitializeComponent();
            Director = director;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Менеджер управления шаблонами печати
        /// </summary>
        private ITemplateDirector Director { get; set; }

        /// <summary>
        /// Список выбранных моделей печати
        /// </summary>
        private List<IModelTemplate> SelectedModels
        {
            get
            {
                 // Rebuilt from the checked items on every read, so DoValidate and CreateTemplate
                 // each see the current ticks; an item that is not an IModelTemplate becomes a
                 // null entry rather than being dropped.
                 var templates = listBoxModels.CheckedItems
                    .Cast<object>()
                    .Select(item => item as IModelTemplate).ToList();

                 return templates;
            }
        }

        /// <summary>
        /// Наименование шаблона
        /// </summary>
        private string PackageName { get { return textEditName.Text; } }

        #endregion

        #region Interface

        /// <summary>
        /// Созданный пользователем шаблон
        /// </summary>
        public TemplatePackage Package { get; set; }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Обработчик события. Загрузка диалогового окна
        /// </summary>
        private void FormLoad(object sender, EventArgs e)
        {
            listBoxModels.DataSource = TemplateModelTypes.GetModels();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Валидация заполненных данных от пользователя при создании шаблона
        /// </summary>
        /// <returns>True - валидация прошла успешно</returns>
        private bool DoValidate()
        {
            // Only a null or empty name is rejected; a name made of spaces passes.
            if (string.IsNullOrEmpty(PackageName))
            {
                GuiUtil.ShowErrorMessage(this, Resources.EnterTemplateName);
                return false;
            }
            if (SelectedModels == null || !SelectedModels.Any())
            {
                GuiUtil.ShowErrorMessage(this, Resources.SelectTemplateModel);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Создает пакет шаблонов печати
        /// </summary>
        /// <param name="packageName">Наименование пакета</param>
        /// <returns>Пакет шаблонов печати</returns>
        private TemplatePackage CreateTemplate(string packageName)
        {
            // A duplicate name is not an error: the user may confirm, and the director is then
            // invoked with that same name. Any answer other than Yes returns null, so
            // buttonOk_Click keeps the dialog open.
            if (Director.Repository.IsPresent(packageName))
            {
                var message = string.Format(Resources.ErrorTemplateAlreadyPresent, packageName);
                var dialogResult = GuiUtil.ShowYesNoMessageBox(this, message);
                if (dialogResult != DialogResult.Yes)
                {
                    return null;
                }
            }

            // Package is assigned even when Invoke returns null, so a failed attempt clears any
            // earlier result.
            Package = Director.Invoke(SelectedModels, packageName);
            if (Package == null)
            {
                GuiUtil.ShowErrorMessage(this, Resources.ErrorTemplateCreate);
            }
            return Package;
        }

        #endregion

        #region Events

        /// <summary>
        /// Обработчик события. Нажали на кнопку "Отмена"
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Обработчик события. Нажали на кнопку "Ок"
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!DoValidate()) return;

            var package = CreateTemplate(PackageName);
            if (package == null) return;

            // Set before Close so the caller of ShowDialog receives OK rather than the default
            // result.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Обработчик события. Отпустили клавишу на поле "Наименование"
        /// </summary>
        private void textEditName_KeyUp(object sender, KeyEventArgs e)
        {
            // Handled on KeyUp, so a released Enter runs the full OK path (validation, duplicate
            // check, creation); keys other than Enter and Escape are ignored.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    buttonOk_Click(this, new EventArgs());
                    break;

                case Keys.Escape:
                    buttonCancel_Click(this, new EventArgs());
                    break;
            }
        }

        #endregion
    }
}
