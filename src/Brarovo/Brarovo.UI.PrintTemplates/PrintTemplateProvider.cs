using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Печать встроенных форм: показывает формы отчёта в окне предварительного просмотра (из него их можно
    /// сохранить в файл) или сразу сохраняет их текст в файл
    /// </summary>
    public class PrintTemplateProvider
    {
        public static readonly PrintTemplateProvider Instance = new PrintTemplateProvider();

        private PrintTemplateProvider()
        {
        }

        /// <summary>
        /// Показать формы отчёта в окне просмотра
        /// </summary>
        /// <param name="factory">данные отчёта</param>
        /// <param name="modal">ждать закрытия окна (иначе окно остаётся открытым рядом с вызвавшим)</param>
        public void ShowReport(IMultiReportFactory factory, bool modal)
        {
            Show(factory.CreateForms(), modal);
        }

        /// <summary>
        /// Показать одну форму в окне просмотра
        /// </summary>
        public void ShowReport(TemplateContainer container, bool modal)
        {
            Show(new[] { container.CreateForm() }, modal);
        }

        /// <summary>
        /// Сохранить формы отчёта в текстовый файл (UTF-8)
        /// </summary>
        public void SaveReport(IMultiReportFactory factory, string fileName)
        {
            File.WriteAllText(fileName, PrintForm.ToText(factory.CreateForms()), Encoding.UTF8);
        }

        private static void Show(IList<PrintForm> forms, bool modal)
        {
            var caption = forms.Count == 0 ? "Предварительный просмотр" : string.Join(", ", forms.Select(form => form.Title).Distinct());
            var window = new PrintPreviewForm(caption, PrintForm.ToText(forms));
            if (modal)
            {
                using (window)
                {
                    window.ShowDialog();
                }
            }
            else
            {
                window.Show();
            }
        }
    }
}
