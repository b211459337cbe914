// Stand-in for Stimulsoft.Report.StiOptions, StiConfig and the designer's saving event (Stimulsoft Reports.Net, not
// served): the global designer options and events the designer control reads and raises, and the localisation file.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Stimulsoft.Report
{
    /// <summary>Глобальные настройки.</summary>
    public static class StiOptions
    {
        public static class Designer
        {
            /// <summary>Не спрашивать о сохранении изменённого отчёта при закрытии дизайнера.</summary>
            public static bool DontAskSaveReport { get; set; }

            /// <summary>Пункты главного меню дизайнера.</summary>
            public static class Ribbon
            {
                static Ribbon()
                {
                    ShowMainMenuReportOpen = ShowMainMenuNew = ShowMainMenuReportSaveAs = ShowMainMenuRecentFiles = true;
                    ShowMainMenuOptions = ShowMainMenuClose = ShowMainMenuExit = true;
                    ShowAbout = ShowMainMenuCheckForIssues = ShowMainMenuReportSetup = true;
                }

                public static bool ShowMainMenuReportOpen { get; set; }

                public static bool ShowMainMenuNew { get; set; }

                public static bool ShowMainMenuReportSaveAs { get; set; }

                public static bool ShowMainMenuRecentFiles { get; set; }

                public static bool ShowMainMenuOptions { get; set; }

                public static bool ShowMainMenuClose { get; set; }

                public static bool ShowMainMenuExit { get; set; }

                public static bool ShowAbout { get; set; }

                public static bool ShowMainMenuCheckForIssues { get; set; }

                public static bool ShowMainMenuReportSetup { get; set; }
            }
        }

        public static class Engine
        {
            public static class GlobalEvents
            {
                /// <summary>Дизайнер (sender) закрывается вместе со своим окном; Cancel оставляет окно открытым.</summary>
                public static event CancelEventHandler ClosingDesigner;

                /// <summary>В дизайнере (sender) нажали «Сохранить».</summary>
                public static event StiSavingObjectEventHandler SavingReportInDesigner;

                /// <summary>Построенный отчёт (sender) сейчас будет показан в окне просмотра.</summary>
                public static event System.EventHandler ShowingReport;

                internal static void InvokeShowingReport(StiReport report)
                {
                    ShowingReport?.Invoke(report, System.EventArgs.Empty);
                }

                internal static void InvokeClosingDesigner(object sender, CancelEventArgs e)
                {
                    ClosingDesigner?.Invoke(sender, e);
                }

                /// <returns>false, если сохранять некому.</returns>
                internal static bool InvokeSavingReportInDesigner(object sender, StiSavingObjectEventArgs e)
                {
                    var handler = SavingReportInDesigner;
                    if (handler == null)
                    {
                        return false;
                    }

                    handler(sender, e);
                    return true;
                }
            }
        }
    }

    public class StiSavingObjectEventArgs : System.EventArgs
    {
    }

    public delegate void StiSavingObjectEventHandler(object sender, StiSavingObjectEventArgs e);

    /// <summary>Настройки: локализация интерфейса.</summary>
    public static class StiConfig
    {
        private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>();

        /// <summary>
        /// Загружает строки интерфейса из XML-файла: каждый элемент без вложенных элементов — строка
        /// с ключом «родитель.элемент» (например, &lt;Designer&gt;&lt;Save&gt;Сохранить&lt;/Save&gt;&lt;/Designer&gt;).
        /// </summary>
        public static void LoadLocalization(string fileName)
        {
            var xml = XElement.Load(fileName);
            Strings.Clear();
            foreach (var element in xml.Descendants().Where(element => !element.HasElements))
            {
                Strings[element.Parent.Name.LocalName + "." + element.Name.LocalName] = element.Value;
            }
        }

        /// <summary>Строка интерфейса из загруженной локализации, иначе <paramref name="text"/>.</summary>
        internal static string Localize(string key, string text)
        {
            string localized;
            return Strings.TryGetValue(key, out localized) ? localized : text;
        }
    }
}
